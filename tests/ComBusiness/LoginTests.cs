using System;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    public class LoginTests : ComBusinessDb
    {
        [Fact]
        public void OffLineLogin_ByCodeOrMobile_ReturnsStoreAndUser_AndRepairsBillCounter()
        {
            // the counter says 9 bills were made, the sale table holds bill 5 of this till: login takes the table's
            SetParam(Sid, Constants.BillNoCounter, "9", "0");
            CommBusiness.MachNo = "01";
            Exec("insert into t_sale_master (id, sid, spid, saleid, billno, status) values (1, @sid, @spid, 'S1', @billno, 1)",
                P("@sid", Sid), P("@spid", Spid), P("@billno", "01" + DateTime.Now.ToString("yyMMdd") + "000005"));

            BusunessResult byCode = new LoginBusiness().OffLineLoginData("A001", "1001", "123");
            Assert.True(byCode.Success, byCode.Message);
            Assert.Equal(Sid, ((sys_store_Model)byCode.ArrayData[0]).id);
            Assert.Equal("U1", ((sys_user_Model)byCode.ArrayData[1]).userid);
            Assert.Equal(5, CommBusiness.GetBillNoCounter());

            BusunessResult byMobile = new LoginBusiness().OffLineLoginData("A001", "13800000002", "456");
            Assert.True(byMobile.Success, byMobile.Message);
            Assert.Equal("U2", ((sys_user_Model)byMobile.ArrayData[1]).userid);
        }

        [Theory]
        [InlineData("", "1001", "123", "商户号不能为空")]
        [InlineData("A001", "1001", "999", "用户密码不正确")]
        [InlineData("A001", "9999", "123", "用户[ 9999 ]在本地无效")]
        public void OffLineLogin_Refuses(string account, string code, string pwd, string message)
        {
            BusunessResult result = new LoginBusiness().OffLineLoginData(account, code, pwd);
            Assert.False(result.Success);
            Assert.Equal(message, result.Message);
        }

        [Fact]
        public void OffLineLogin_ExpiredStore_IsRefused()
        {
            Exec("update sys_store set validtime = @t where id = @id", P("@t", DateTime.Now.AddDays(-1)), P("@id", Sid));
            BusunessResult result = new LoginBusiness().OffLineLoginData("A001", "1001", "123");
            Assert.False(result.Success);
            Assert.Equal("该商户已过有效期", result.Message);
        }

        [Fact]
        public void DutyOn_SecondCashierCannotLogIn_WhileFirstIsOnDuty()
        {
            SetParam(Sid, Constants.OpenDutyFunc, "1", "");
            LoginBusiness login = new LoginBusiness();
            BusunessResult first = login.OffLineLoginData("A001", "1001", "123");
            Assert.True(first.Success, first.Message);
            Assert.Equal(1, login.CheckAfterHandOverFirstLoginTime((sys_store_Model)first.ArrayData[0], (sys_user_Model)first.ArrayData[1]));
            Assert.Equal(1L, Convert.ToInt64(DbHelper.ExecuteScalar("select count(1) from t_sale_login where operid = 'U1' and dutyflag = 1")));

            BusunessResult second = login.OffLineLoginData("A001", "1002", "456");
            Assert.False(second.Success);
            Assert.Contains("正在当班中", second.Message);
            Assert.True(login.CheckDutyUser(Sid, "U1").Success);
        }
    }
}
