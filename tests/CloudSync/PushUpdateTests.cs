using System;
using System.Threading;
using global::ComBusinessLayer.BaseBusiness;
using global::NorleRio.ViewModels;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.CloudSync
{
    /// <summary>
    /// The apps' push listener (CommViewModel.RabbitUpdate → RabbitMQBusiness) against the RabbitMQ server on
    /// 127.0.0.1 that .ci/run starts; the cloud stand-in publishes the pushes (/_stub/push).
    /// </summary>
    public class PushUpdateTests : CloudDb
    {
        private readonly UpdateDataBusiness update = new UpdateDataBusiness();

        public override void Dispose()
        {
            CommViewModel.RabbitUpdate(false);
            base.Dispose();
        }

        /// <summary>The cloud publishes; retried while the server starts or the listener's queue is not bound yet.</summary>
        private void Push(int sid, string flag)
        {
            DateTime end = DateTime.Now.AddSeconds(90);
            string ret;
            while (!ClientSynBusiness.isSuccess(JObject.Parse(ret = Post("/_stub/push", "sid=" + sid + "&flag=" + flag))))
            {
                Assert.True(DateTime.Now < end, ret);
                Thread.Sleep(500);
            }
        }

        private static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "push not received");
                Thread.Sleep(200);
            }
        }

        [Fact]
        public void Push_ForTheStore_SetsTheFlagsThePollReads_AndThePollStepsClearThem()
        {
            Load(new { rabbitmq = "127.0.0.1" });
            Assert.True(new LoginBusiness().OnLineLoginData(JObject.Parse(ClientSynBusiness.LoginSystem("A001", "13800000001", "123")), false).Success);
            LoginAndLoadSettings();
            CommViewModel.RabbitUpdate(true);
            string before = update.GetRabbitReceiveDate();

            Push(Sid, "RabbitUpdateFlag");
            Push(Sid, Constants.RabbitDelDataFlag);
            Push(Sid, Constants.RabbitPromotionFlag);
            WaitFor(() => update.GetRabbitPromotionFlag() == "1");

            Assert.NotEqual(before, update.GetRabbitReceiveDate());
            Assert.Equal("1", update.GetRabbitServerStatusFlag());
            Assert.Equal("1", update.GetRabbitUpdateFlag());
            Assert.Equal("1", update.GetRabbitDelDataUpdateFlag());
            // the poll's steps: parameters reloaded, promotion flag reset
            update.ChangeUpdateFlag();
            Assert.Equal(Sid, new ParamBusiness().InitParameter(CommBusiness.systemParam.StoreInfo, CommBusiness.systemParam.SysUserModel).sid);
            update.ResetRabbitPromotionFlag();
            Assert.Equal("0", update.GetRabbitUpdateFlag());
            Assert.Equal("0", update.GetRabbitPromotionFlag());
        }

        [Fact]
        public void Push_ForAnotherStore_IsIgnored()
        {
            SetParam(0, Constants.RabbitMQServerIP, "127.0.0.1", "");
            LoginAndLoadSettings();
            CommViewModel.RabbitUpdate(true);

            Push(Sid + 1, Constants.RabbitDelALLDataFlag);
            Push(Sid, Constants.RabbitPromotionFlag);
            WaitFor(() => update.GetRabbitPromotionFlag() == "1");

            Assert.Equal("0", update.GetRabbitDelALLDataUpdateFlag());
        }
    }
}
