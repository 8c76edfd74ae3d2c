using global::ComBusinessLayer.BaseBusiness;
using Enterprise.Tests.Receipts;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    /// <summary>
    /// 004's VDM worker hands each checkout line to CommBusiness.VDMUtilSendInfo, which sends it to the
    /// VDM display at VDMDevIP:VDMDevPort (here the posdev network stand-in).
    /// </summary>
    public class VDMDisplayTests : ComBusinessDb
    {
        [Fact]
        public void VDMUtilSendInfo_SendsTwoCheckoutsLinesToTheDisplayInOrder()
        {
            using (var vdm = DeviceStandIn.Network())
            {
                SetParam(Sid, "VDMDevIP", "127.0.0.1", Constants.SYS_sysCashBoxParam);
                SetParam(Sid, "VDMDevPort", vdm.Port, Constants.SYS_sysCashBoxParam);
                LoginAndLoadSettings();

                foreach (string billno in new[] { "0120250101000001", "0120250101000002" })
                {
                    CommBusiness.VDMUtilSendInfo("", "收银单号:" + billno + "   开始结算");
                    CommBusiness.VDMUtilSendInfo("", "结算人: 张三 1001");
                }

                string sent = "收银单号:0120250101000001   开始结算\n结算人: 张三 1001\n收银单号:0120250101000002   开始结算\n结算人: 张三 1001\n";
                Assert.Equal(sent, vdm.WaitFor(sent));
            }
        }
    }
}
