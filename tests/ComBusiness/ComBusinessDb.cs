using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    /// <summary>
    /// A fresh Data/CGFS.db3 made from the base schema, upgraded by DBSyntaxService as the apps do at start,
    /// with one store (id 101 under 100), its cashier and the last-login rows an online login leaves.
    /// </summary>
    public abstract class ComBusinessDb : IDisposable
    {
        protected static readonly string DbFile = AppDomain.CurrentDomain.BaseDirectory + "Data/CGFS.db3";
        protected const int Sid = 101;
        protected const int Spid = 100;

        protected ComBusinessDb()
        {
            DbHelper.Dispose();
            if (File.Exists(DbFile))
            {
                File.Delete(DbFile);
            }
            ResetGlobals();
            DBSyntaxService.CheckSyntax();
            Exec("insert into sys_store (id, spid, account, code, name, validtime, status, paytype, mobilepay) values (@id, @spid, 'A001', '0001', '测试门店', @valid, 1, 0, 0)",
                P("@id", Sid), P("@spid", Spid), P("@valid", DateTime.Now.AddYears(1)));
            Exec("insert into sys_user (sid, spid, userid, code, name, mobile, pwd, status, stopflag, cashflag) values (@sid, @spid, 'U1', '1001', '张三', '13800000001', '123', 1, 0, 1)",
                P("@sid", Sid), P("@spid", Spid));
            Exec("insert into sys_user (sid, spid, userid, code, name, mobile, pwd, status, stopflag, cashflag) values (@sid, @spid, 'U2', '1002', '李四', '13800000002', '456', 1, 0, 1)",
                P("@sid", Sid), P("@spid", Spid));
            SetParam(0, Constants.LAST_LOGIN_STORE_ID, Sid.ToString(), "");
            SetParam(0, Constants.LAST_LOGIN_ACCOUNT, "A001", "");
            SetParam(Sid, Constants.MACH_NO, "01", "");
        }

        public virtual void Dispose()
        {
            ResetGlobals();
            DbHelper.Dispose();
            File.Delete(DbFile);
        }

        private static void ResetGlobals()
        {
            CommBusiness.systemParam = null;
            CommBusiness.sysElecParam = null;
            CommBusiness.sysPrnParam = null;
            CommBusiness.SID = 0;
            CommBusiness.SPID = 0;
            CommBusiness.MachNo = "";
            CommBusiness.PaymentPlat = EnumPaymentPlatForm.Nothing;
            CommBusiness.OpenDutyFunc = "";
            CommBusiness.ColorSizeFlag = "";
            CommBusiness.BatchFlag = "";
            CommBusiness.RabbitDelDateTime = "";
            CommBusiness.promMaster = new List<t_mp_pt_master_Model>();
            CommBusiness.promDetail = new List<t_mp_pt_detail_Model>();
            CommBusiness.promFree = new List<t_mp_pt_free_Model>();
            CommBusiness.promInvalidItem = new List<t_mp_pt_item_Model>();
            CommBusiness.promRules = new List<t_mp_pt_rules_Model>();
            CommBusiness.productTypes = new List<t_bi_type_Model>();
        }

        protected static SQLiteParameter P(string name, object value)
        {
            return new SQLiteParameter(name, value ?? DBNull.Value);
        }

        protected static void Exec(string sql, params SQLiteParameter[] ps)
        {
            Assert.True(DbHelper.ExecuteSql(sql, ps), sql);
        }

        protected static void SetParam(int sid, string code, string value, string type)
        {
            Exec("replace into t_bi_parameter (sid, spid, code, value, type, createtime, updatetime) values (@sid, @spid, @code, @value, @type, @t, @t)",
                P("@sid", sid), P("@spid", sid == 0 ? 0 : Spid), P("@code", code), P("@value", value), P("@type", type), P("@t", DateTime.Now));
        }

        /// <summary>
        /// Offline login with the seeded cashier, then the settings load the apps run after it.
        /// </summary>
        protected static void LoginAndLoadSettings()
        {
            BusunessResult login = new LoginBusiness().OffLineLoginData("A001", "1001", "123");
            Assert.True(login.Success, login.Message);
            ParamBusiness param = DBBusiness.ParamBusiness;
            param.InitParameter((sys_store_Model)login.ArrayData[0], (sys_user_Model)login.ArrayData[1]);
            CommBusiness.sysPrnParam = param.InitPrnParameter();
            CommBusiness.sysCashBoxScreenParam = param.InitsysCashBoxScreenParameter();
            CommBusiness.sysCustomMadeParam = param.InitsysCustomMadeParameter();
        }

        protected static void AddProduct(string productid, string code, string barcode, string name, decimal sellprice, int pricetype = 0, string typeid = "T1")
        {
            Exec("insert into t_bi_product (productid, spid, code, barcode, name, typeid, unit, sellprice, pricetype, status, sellflag, itemstatus, dscflag) values (@pid, @spid, @code, @barcode, @name, @typeid, '个', @price, @pt, 1, 1, 1, 1)",
                P("@pid", productid), P("@spid", Spid), P("@code", code), P("@barcode", barcode), P("@name", name), P("@typeid", typeid), P("@price", sellprice), P("@pt", pricetype));
        }
    }
}
