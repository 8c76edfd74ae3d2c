using System;
using System.Collections.Generic;
using System.IO;
using global::ComBusinessLayer.BaseBusiness.ALiAbcpBusiness;
using Xunit;

namespace Enterprise.Tests.CloudSync
{
    /// <summary>
    /// The ABCP cashier service through AbcpInvoke/AbcpNative, loaded from stubs/abcp's libabcp.so (the kernel32 loader
    /// calls are mapped to libabcploader.so by ComBusinessLayer.dll.config).
    /// </summary>
    public class AbcpTests
    {
        private static readonly string Lib = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libabcp.so");

        private static Tuple<int, string, string> Finish(Action<AbcpInvoke.CallbackResponse> call)
        {
            Tuple<int, string, string> answer = null;
            call((code, subCode, subMsg, result) => answer = Tuple.Create(code, subCode, result));
            Assert.NotNull(answer);
            return answer;
        }

        [Fact]
        public void Cashier_Init_Subscribe_Start_Stop()
        {
            AbcpInvoke.SetAPIPathFile(Lib);
            Assert.Equal("E69002", Finish(f => AbcpInvoke.AbcpStartService("A1", AbcpInvoke.ABCPBPaaSCashier, "{}", null, f)).Item2);

            Assert.Equal(0, Finish(f => AbcpInvoke.AbcpInit("A1", AbcpInvoke.ABCP_APP_VERSION, "{}", null, f)).Item1);
            Assert.Contains("\"appId\":\"A1\"", Finish(f => AbcpInvoke.AbcpGetMetaInfo("A1", "{}", null, f)).Item3);
            Assert.Equal(0, Finish(f => AbcpInvoke.AbcpSubscribeEvent("A1", "{}", null, f)).Item1);

            List<string> events = new List<string>();
            Tuple<int, string, string> started = Finish(f => AbcpInvoke.AbcpStartService("A1", AbcpInvoke.ABCPBPaaSCashier, "{\"amount\":12.5}",
                (code, subCode, subMsg, result) => events.Add(result), f));
            Assert.Equal(0, started.Item1);
            Assert.Contains("\"amount\":12.5", Assert.Single(events));
            Assert.Equal("E69005", Finish(f => AbcpInvoke.AbcpStartService("A1", AbcpInvoke.ABCPBPaaSCashier, "{}", null, f)).Item2);

            Assert.Equal(0, Finish(f => AbcpInvoke.AbcpStopService("A1", AbcpInvoke.ABCPBPaaSCashier, "{}", null, f)).Item1);
            Assert.Equal("E69007", Finish(f => AbcpInvoke.AbcpStopService("A1", AbcpInvoke.ABCPBPaaSCashier, "{}", null, f)).Item2);
        }
    }
}
