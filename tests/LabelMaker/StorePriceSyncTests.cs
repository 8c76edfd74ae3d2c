using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using global::ComBusinessLayer.BaseBusiness;
using global::FENNENIA.MakeLabels;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy;
using global::Models.LabelModel;
using global::SeviceLayer.DbService;
using global::ValroFen.WinModules.LabelBuilder.AppFace.Face;
using global::ValroFen.WinModules.LabelBuilder.Index;
using Enterprise.Tests.CloudSync;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// "同步门店最新价格" in the product picker downloads the store prices from the cloud (stand-in stubs/vendor_cloud).
    /// </summary>
    public class StorePriceSyncTests : CloudDb
    {
        public StorePriceSyncTests()
        {
            SetParam(0, Constants.LAST_LOGIN_USERID, "U1", "");
            global::AutoMapper.Mapper.Reset();
            Assert.Null(Program.Start());
            AddProduct("P1", "001", "6901234567892", "可口可乐500ml", 3.5m);
        }

        public override void Dispose()
        {
            CommBusiness.PrintInfo = null;
            global::AutoMapper.Mapper.Reset();
            base.Dispose();
        }

        [Fact]
        public void SyncLatestStorePrices_StoresTheCloudPriceOfTheStore()
        {
            Load(new { tables = new { t_bi_product_store = new[]
            {
                new { id = 1, sid = Sid, spid = Spid, productid = "P1", sellprice = 2.9m, mprice1 = 2.5m, status = 1, updatetime = "2099-01-01 08:00:00" }
            } } });
            var form = new LabelManageForm();
            form.Config.PrintItemProxy = new PrintItemProxy();
            using (var list = new PrintLaberList(form))
            using (var frm = new SelectProductForm(list, new PrintItemProxy().GetPresent().Data))
            {
                frm.Show();
                Dialogs.AnswerMessageBox(DialogResult.OK);
                typeof(SelectProductForm).GetMethod("buttonEx1_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { null, EventArgs.Empty });
                frm.Close();
            }
            Assert.Equal(2.9m, Convert.ToDecimal(DbHelper.ExecuteScalar("select sellprice from t_bi_product_store where sid=" + Sid + " and productid='P1'")));
        }
    }
}
