using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using global::ComBusinessLayer.BaseBusiness;
using global::IxroLix.ViewModels;
using global::Models.DBModels;
using Enterprise.Tests.CloudSync;
using Enterprise.Tests.DralaLio;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.ShelfLabel.IxroLix
{
    /// <summary>
    /// One pass of 003 PosMainViewModel's send loop (BWUpdateData_DoWork) for 思飞, the type that shows stock: the
    /// batch's stocked products are looked up in one remote query (QueryBatchStockListBySale, /saleproduct/proLoseStorage
    /// on the cloud stand-in), each label carries its product's stock to the vendors' stand-in, and the batch is
    /// written back as sent. The view model is made without its constructor (which starts WPF timers and windows).
    /// </summary>
    public class StockLookupTests : CloudDb
    {
        private readonly StandIn vendors = new StandIn("esl_vendors/esl_vendors.py");

        public StockLookupTests()
        {
            WpfForMono.Register();
            SetParam(Sid, "SiFeiLabelSendURL", vendors.Url + "/sifei", Constants.SYS_PARAMETER);
            SetParam(Sid, "ElecLabelType", "思飞", Constants.SYS_PARAMETER);
            SetParam(Sid, "ElecLabelAccount", "1001", Constants.SYS_PARAMETER);
            SetParam(Sid, "ElecLabelStoreCode", "2", Constants.SYS_PARAMETER);
            SetParam(Sid, "ElecLabelAppKey", "sifei-key", Constants.SYS_PARAMETER);
            LoginAndLoadSettings();
            SetProgramParam();
        }

        public override void Dispose()
        {
            vendors.Dispose();
            base.Dispose();
        }

        /// <summary>The login's step: Program.systemParam = InitParameter(...) (Program holds WPF windows: not inlined into the constructor before Register).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetProgramParam()
        {
            global::IxroLix.Program.systemParam = CommBusiness.systemParam;
        }

        private static t_label_queue_info_Model Row(long id, string productid, string name, int stockflag)
        {
            return new t_label_queue_info_Model
            {
                id = id, productid = productid, sid = Sid, spid = Spid, code = productid, barcode = "69" + id, name = name, unit = "个",
                sellprice = 5m, promotionprice = 0m, mprice1 = 0m, validday = 0, sendstatus = 0, status = 1, itemstatus = 0,
                stockflag = stockflag, operatetime = DateTime.Now.AddSeconds(-id)
            };
        }

        [Fact]
        public void SendLoop_LabelsCarryTheStockOfTheRemoteLookup()
        {
            new CompareSynBusiness().UpdateLabelQueueInfo(new List<t_label_queue_info_Model>
            {
                Row(1, "P1", "牛奶", 1), Row(2, "P2", "面包", 1), Row(3, "P3", "购物袋", 0)
            });
            Load(new
            {
                stock = new object[]
                {
                    new { sid = Sid, productid = "P1", batchno = "B1", qty = 3 },
                    new { sid = Sid, productid = "P1", batchno = "B2", qty = 4.5 },
                    new { sid = 999, productid = "P2", batchno = "B1", qty = 50 },
                    new { sid = Sid, productid = "P3", batchno = "B1", qty = 9 }
                }
            });
            PosMainViewModel vm = (PosMainViewModel)FormatterServices.GetUninitializedObject(typeof(PosMainViewModel));
            vm.labelDBBusiness = new LabelDBBusiness();
            vm.comparmSynBusiness = new CompareSynBusiness();
            vm.CurrSystemParam = global::IxroLix.Program.systemParam;

            typeof(PosMainViewModel).GetMethod("BWUpdateData_DoWork", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(vm, new object[] { new BackgroundWorker(), new DoWorkEventArgs(null) });

            JObject sent;
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                sent = JObject.Parse(client.DownloadString(vendors.Url + "/_stub/state"));
            }
            Dictionary<string, decimal> stock = sent["sifei"].ToDictionary(c => (string)c["outerid"], c => (decimal)c["Stock"]);
            Assert.Equal(7.5m, stock["P1"]);
            Assert.Equal(0m, stock["P2"]);
            Assert.Equal(0m, stock["P3"]);
            JToken asked = State()["requests"].Single(c => ((string)c["path"]).EndsWith("/saleproduct/proLoseStorage"));
            Assert.Equal(new[] { "P1", "P2" }, JArray.Parse((string)asked["form"]["prolist"]).Select(c => (string)c["productid"]).OrderBy(c => c).ToArray());
            Assert.Empty(new LabelDBBusiness().QuerySendLabelQueue(900));
        }
    }
}
