using System.Collections.Generic;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    public class SettingsTests : ComBusinessDb
    {
        [Fact]
        public void SchemaUpgrade_TakesBaseDatabaseToLastStep_AndRunsOnce()
        {
            Assert.Equal("2025-03-20", DBSyntaxService.GetDBVersion());
            Assert.False(DBSyntaxService.CheckSyntaxUpdate());
            Assert.True(DbHelper.TableExist("t_mp_pt_rules"));
            Assert.True(DbHelper.FieldExist("t_sale_login", "dutyflag"));
            Assert.True(DbHelper.FieldExist("t_bi_product", "colorgroupid"));

            DBSyntaxService.CheckSyntax();
            Assert.Equal("2025-03-20", DBSyntaxService.GetDBVersion());
        }

        [Fact]
        public void InitParameter_LoadsEachSettingsGroupIntoTheGlobals()
        {
            SetParam(Sid, "AmountHandle", "4", Constants.SYS_PARAMETER);
            SetParam(Sid, "DigitalScaleBarCodeId", "22", Constants.SYS_PARAMETER);
            SetParam(Sid, "PrnWordWidth", "42", Constants.SYS_PRNPARAM);
            LoginAndLoadSettings();

            Assert.Equal(Sid, CommBusiness.GetSID());
            Assert.Equal(Spid, CommBusiness.GetSPID());
            Assert.Equal("4", CommBusiness.systemParam.AmountHandle);
            Assert.Equal("22", CommBusiness.sysElecParam.DigitalScaleBarCodeId);   // scale settings follow the system ones
            Assert.Equal("42", CommBusiness.sysPrnParam.PrnWordWidth);
            Assert.Equal("U1", CommBusiness.GetLoginUserId());
        }

        [Fact]
        public void Parameters_WriteReadAndDefault()
        {
            LoginAndLoadSettings();
            ParamBusiness param = DBBusiness.ParamBusiness;
            param.UpdateParameter(new t_bi_parameter_Model(Sid, Spid, "ItemDiscount1", "95") { type = Constants.SYS_PARAMETER });
            param.UpdateParameter(new List<t_bi_parameter_Model>
            {
                new t_bi_parameter_Model(Sid, Spid, "ItemTare1", "0.05") { type = Constants.SYS_PARAMETER },
                new t_bi_parameter_Model(Sid, Spid, "StoreInfo", "x") { type = Constants.SYS_PARAMETER }
            });

            Assert.Equal("95", param.GetParameter(Sid, "ItemDiscount1").value);
            Assert.Equal("0.05", DBBusiness.GetParameter(Sid, "ItemTare1").value);
            Assert.Null(DBBusiness.GetParameter(Sid, "StoreInfo"));                     // runtime objects are never stored
            Assert.Equal("dflt", param.GetParameter(Sid, "NoSuchCode", "dflt").value);

            List<t_bi_parameter_Model> discounts = param.GetDiscountParameterList(0);
            Assert.Equal(new[] { "95", "80", "70" }, discounts.ConvertAll(c => c.value).ToArray());
        }
    }
}
