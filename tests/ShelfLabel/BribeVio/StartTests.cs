using System;
using System.Collections.Generic;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.ShelfLabel.BribeVio
{
    /// <summary>
    /// 001 has no login screen: App start (App.Application_Startup) runs Program.LoadParam, which logs in offline
    /// with the last login of the terminal and loads the parameters the monitor window binds to.
    /// </summary>
    public class StartTests : ShelfLabelDb
    {
        [Fact]
        public void Start_LoadsTheLastLoggedInStoreAndCashier_Offline()
        {
            SetParam(Sid, "ElecLabelType", "汉朔", Constants.SYS_PARAMETER);
            SetParam(Sid, "ElecLabelAccount", "C001", Constants.SYS_PARAMETER);

            Assert.Equal("", global::BribeVio.Program.LoadParam());

            SystemParam param = global::BribeVio.Program.systemParam;
            Assert.Equal("测试门店", param.StoreInfo.name);
            Assert.Equal("张三", param.SysUserModel.name);
            Assert.Same(CommBusiness.systemParam, param);
            Assert.False(param.IsOnline);
            Assert.Equal("汉朔", param.ElecLabelType);
            Assert.Equal("C001", param.ElecLabelAccount);
            Assert.Equal(Vendors.Url + "/hanshow", param.HanShuoLabelSendURL);
        }

        [Theory]
        [InlineData("", "", "本地没有当前门店信息")]
        [InlineData("101", "999", "用户密码不正确")]
        public void Start_WithoutAUsableLastLogin_IsRefusedWithTheReason(string storeId, string pwd, string message)
        {
            SetParam(0, Constants.LAST_LOGIN_STORE_ID, storeId, "");
            SetParam(0, Constants.LAST_LOGIN_USERPWD, pwd, "");

            Assert.Equal(message, global::BribeVio.Program.LoadParam());
        }

        [Fact]
        public void Start_ExpiredStore_IsRefused()
        {
            Exec("update sys_store set validtime = @t where id = @id", P("@t", DateTime.Now.AddDays(-1)), P("@id", Sid));

            Assert.Equal("该商户已过有效期", global::BribeVio.Program.LoadParam());
        }

        [Fact]
        public void SavedSettings_AreWhatTheNextStartLoads()
        {
            Assert.Equal("", global::BribeVio.Program.LoadParam());
            SystemParam param = global::BribeVio.Program.systemParam;
            // SaveParamCommandEvent: the settings page writes these rows
            param.ElecLabelType = "思飞";
            param.ElecLabelAccount = "1001";
            param.ElecLabelStoreCode = "2";
            param.ElecLabelAppKey = "sifei-key";
            var rows = new List<t_bi_parameter_Model>
            {
                new t_bi_parameter_Model(param.sid, param.spid, "ElecLabelType", param.ElecLabelType, "NONE"),
                new t_bi_parameter_Model(param.sid, param.spid, "ElecLabelAccount", param.ElecLabelAccount, ""),
                new t_bi_parameter_Model(param.sid, param.spid, "ElecLabelStoreCode", param.ElecLabelStoreCode, ""),
                new t_bi_parameter_Model(param.sid, param.spid, "ElecLabelAppKey", param.ElecLabelAppKey, ""),
            };
            rows.ForEach(c => c.type = Constants.SYS_PARAMETER);
            new CompareSynBusiness().UpdateParameter(rows);

            CommBusiness.systemParam = null;
            Assert.Equal("", global::BribeVio.Program.LoadParam());
            param = global::BribeVio.Program.systemParam;
            Assert.Equal("思飞", param.ElecLabelType);
            Assert.Equal("1001", param.ElecLabelAccount);
            Assert.Equal("2", param.ElecLabelStoreCode);
            Assert.Equal("sifei-key", param.ElecLabelAppKey);
        }

        [Fact]
        public void AutoStart_IsRegisteredAndRemoved_AndTheFlagKept()
        {
            Assert.Equal("", global::BribeVio.Program.LoadParam());
            // AutoStartCommandEvent with the box ticked, then cleared
            Assert.NotEqual(-2, CommBusiness.AutoInitStartLabelSendExe());
            DBBusiness.UpdateLabelAutoStartFlag("1");
            Assert.Equal("1", DBBusiness.GetLabelAutoStartFlag());
            string runKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
            using (var run = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(runKey))
            {
                Assert.NotNull(run.GetValue(CommBusiness.GetApplicationName()));
            }

            Assert.NotEqual(-2, CommBusiness.CancelAutoInitStartLabelSendExe());
            DBBusiness.UpdateLabelAutoStartFlag("0");
            Assert.Equal("0", DBBusiness.GetLabelAutoStartFlag());
            using (var run = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(runKey))
            {
                Assert.Null(run.GetValue(CommBusiness.GetApplicationName()));
            }
        }
    }
}
