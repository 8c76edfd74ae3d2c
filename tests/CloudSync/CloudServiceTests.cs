using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::Models.DtoModels;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.CloudSync
{
    /// <summary>Third-party (QDD) members, bakery pre-orders and store messages, all kept by the cloud.</summary>
    public class CloudServiceTests : CloudDb
    {
        [Fact]
        public void QDDMember_Search_StoredValueMoves_AndHistory()
        {
            LoginAndLoadSettings();
            Load(new { qddvips = new[] { new { vipid = "Q1", vipno = "8001", mobile = "13900000001", name = "王五", nowmoney = 50, nowpoint = 10 } } });
            QDDMemberBusinesss qdd = new QDDMemberBusinesss();

            BusunessResult found = qdd.GetMemberInfo("13900000001");
            Assert.True(found.Success, found.Message);
            Assert.Equal(50m, Convert.ToDecimal(DbHelper.ExecuteScalar("select nowmoney from t_vip_info where vipid = 'Q1'")));

            Assert.True(qdd.MemberAddMoney("Q1", "8001", null, 20, "整单退回", "R0126010100001").Success);
            BusunessResult over = qdd.MemberAddMoney("Q1", "8001", null, -100, "消费", "0126010100002");
            Assert.False(over.Success);
            Assert.Equal("会员余额不足", over.Message);
            Assert.False(qdd.MemberAddMoney("Q1", "8001", null, 20, "整单退回", "R0126010100001").Success);

            BusunessResult list = qdd.GetVipMoneyList(DateTime.Today, DateTime.Today, "13900000001", "", 1, 20);
            Assert.True(list.Success, list.Message);
            Assert.Equal(1, (int)list.ArrayData[0]);
            Assert.Equal(20m, (decimal)list.ArrayData[2]);
            Assert.Equal(70m, Convert.ToDecimal(DbHelper.ExecuteScalar("select nowmoney from t_vip_info where vipid = 'Q1'")));
        }

        [Fact]
        public void Booking_New_List_Detail_Pay_ThenNoMoreEdits()
        {
            global::AutoMapper.Mapper.Reset();
            global::SeviceLayer.InterfaceService.MapperProfile.InitMapperConfig();
            LoginAndLoadSettings();
            BookingBusiness booking = new BookingBusiness();
            t_sale_due_master_Model master = booking.NewMaster();
            master.vipmobile = "13900000001";
            master.amt = 88;
            master.dueamt = 20;
            master.detailList = new List<t_sale_due_detail_Model> { new t_sale_due_detail_Model { saleid = master.saleid, productid = "P9", productname = "生日蛋糕", qty = 1 } };
            PaywayinfoModel cash = new PaywayinfoModel { payid = Constants.PAY_CASH, name = "现金", rate = 1 };
            master.paywayList = new List<t_sale_due_payway_Model> { booking.NewPaywayInfo(cash, master.saleid, 20, 0) };

            BusunessResult added = booking.NewBooking(master, cash);
            Assert.True(added.Success, added.Message);

            BusunessResult list = booking.GetBookingList(0, DateTime.Today, DateTime.Today, "", "13900000001", "-1", "", 20, 1);
            Assert.True(list.Success, list.Message);
            t_sale_due_master_Model listed = ((ObservableCollection<t_sale_due_master_Model>)list.ArrayData.OfType<ObservableCollection<t_sale_due_master_Model>>().Single()).Single();
            Assert.Equal(68m, listed.restamt);
            BusunessResult detail = booking.GetBookingDetailList(listed);
            Assert.Equal("生日蛋糕", ((ObservableCollection<t_sale_due_detail_Model>)detail.Data).Single().productname);

            t_sale_master_Model sale = new t_sale_master_Model { saleid = "S77" };
            List<t_sale_payway_Model> pays = new List<t_sale_payway_Model> { new t_sale_payway_Model { saleid = "S77", payid = Constants.PAY_CASH, payname = "现金", payamt = 68, rramt = 68 } };
            BusunessResult paid = booking.PayBooking(master.saleid, sale, pays);
            Assert.True(paid.Success, paid.Message);
            BusunessResult edit = booking.EditBooking(master);
            Assert.False(edit.Success);
            Assert.Equal("预定单已结账", edit.Message);
        }

        [Fact]
        public void Messages_FilteredAndMarkedRead_StockWarningsByShelfLife()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Load(new
            {
                messages = new[]
                {
                    new { id = 1, title = "调价通知", msgtype = "1", content = "苹果调价", issuetime = today + " 09:00:00", isread = 0 },
                    new { id = 2, title = "系统升级", msgtype = "2", content = "今晚升级", issuetime = today + " 10:00:00", isread = 0 }
                },
                stock = new[]
                {
                    new { code = "P1", name = "牛奶", barcode = "690001", qty = 5, validdate = DateTime.Today.AddDays(2).ToString("yyyy-MM-dd") },
                    new { code = "P2", name = "面包", barcode = "690002", qty = 3, validdate = DateTime.Today.AddDays(30).ToString("yyyy-MM-dd") }
                }
            });
            MessageCenterBusiness center = new MessageCenterBusiness();

            List<t_storemessage_Model> prices = center.GetStoreMessageList(today + " 00:00:00", today + " 23:59:59", "1", "");
            Assert.Equal("调价通知", prices.Single().title);
            center.SynMessageStatus("1", "调价通知");
            Assert.Equal(1, (int)State()["messages"].First()["isread"]);

            Assert.Equal("牛奶", center.GetStoreInventoryWarningInfo("7").Single().name);
        }

        [Fact]
        public void GroupBuyCoupon_Query_Verify_UnVerify()
        {
            LoginAndLoadSettings();
            Load(new { groupbuys = new[] { new { code = "DY100", name = "双人套餐", dytype = 1, productprice = 99, verify_token = "VT1", order_id = "DO1", certificates = new[] { "C1", "C2" } } } });
            DouYinPayBusiness douyin = new DouYinPayBusiness();

            BusunessResult found = douyin.Query("DY100", false);
            Assert.True(found.Success, found.Message);
            DouYinFavourableModel coupon = (DouYinFavourableModel)found.Data;
            coupon.useQty = 2;
            Assert.True(douyin.Verify("0126010100001", "S1", coupon).Success);
            BusunessResult used = douyin.Query("DY100", false);
            Assert.False(used.Success);
            Assert.Equal("券码[DY100]已核销", used.Message);

            Assert.True(douyin.UnVerify("S1").Success);
            Assert.True(douyin.Query("DY100", false).Success);
        }

        [Fact]
        public void OneCard_Pay_Refund_AndNoAnswerIsReversed()
        {
            LoginAndLoadSettings();
            Load(new { jkvips = new[] { new { vipid = "J1", vipno = "5001", name = "赵六", mobile = "13700000001", nowmoney = 100 } } });
            JKCardMemberBusiness card = new JKCardMemberBusiness();
            Assert.Equal("J1", ((List<MemberInfoModel>)card.GetOneCardMemberList("13700000001").Data).Single().vipid);

            Assert.True(card.OneCardMemberPay("J1", "5001", "jkcard", "一卡通", 30, "0126010100001").Success);
            BusunessResult poor = card.OneCardMemberPay("J1", "5001", "jkcard", "一卡通", 500, "0126010100002");
            Assert.False(poor.Success);
            Assert.Equal("会员余额不足", poor.Message);
            Assert.True(card.OneCardMemberUnPay("J1", "5001", "jkcard", "一卡通", 30, "0126010100001").Success);
            Assert.Equal(100m, (decimal)State()["jkvips"].Single()["nowmoney"]);

            // no answer to the charge nor to its 10 result queries: the client reverses it on its own
            Post("/_stub/drop", "{\"path\": \"/jk-card/pay.do\", \"times\": 11}");
            Assert.False(card.OneCardMemberPay("J1", "5001", "jkcard", "一卡通", 40, "0126010100003").Success);
            DateTime until = DateTime.Now.AddSeconds(10);
            while (State()["requests"].Count(r => (string)r["path"] == "/YzmSvr/jk-card/pay.do" && r["dropped"] == null) < 3 && DateTime.Now < until)
            {
                System.Threading.Thread.Sleep(50);
            }
            Assert.Equal("-40", (string)State()["requests"].Last(r => (string)r["path"] == "/YzmSvr/jk-card/pay.do")["form"]["payamt"]);
        }

        [Fact]
        public void OrderVerifyConfirm_Once()
        {
            Load(new { verifyorders = new Dictionary<string, object> { { "0126010100009", new { billno = "0126010100009", saleid = "S9", amt = 66 } } } });
            DRANELIXOrderVerificationBusiness verify = new DRANELIXOrderVerificationBusiness();
            BusunessResult first = verify.Verifyconfirm("0126010100009");
            Assert.True(first.Success, first.Message);
            Assert.Equal("S9", ((t_sale_master_Model)first.Data).saleid);
            BusunessResult again = verify.Verifyconfirm("0126010100009");
            Assert.False(again.Success);
            Assert.Equal("订单[0126010100009]已核销", again.Message);
        }

        [Fact]
        public void ScaleBinding_AddScale_BindProducts_Unbind_Delete()
        {
            LoginAndLoadSettings();
            global::ComBusinessLayer.BaseBusiness.BarcodeScaleBindingProduct.ScaleManageBusiness scales = new global::ComBusinessLayer.BaseBusiness.BarcodeScaleBindingProduct.ScaleManageBusiness();
            BusunessResult added = scales.AddScale(new t_scale_info_Model { scalename = "生鲜秤1", ipaddress = "192.0.2.10" });
            Assert.True(added.Success, added.Message);
            string scaleid = ((t_scale_info_Model)added.Data).scaleid;
            BusunessResult clash = scales.AddScale(new t_scale_info_Model { scalename = "生鲜秤2", ipaddress = "192.0.2.10" });
            Assert.False(clash.Success);
            Assert.Equal("IP地址[192.0.2.10]已绑定其他条码秤", clash.Message);

            Assert.True(scales.ScaleBingdingProduct(new List<t_scale_product_Model>
            {
                new t_scale_product_Model { scaleid = scaleid, productid = "P1", productname = "苹果" },
                new t_scale_product_Model { scaleid = scaleid, productid = "P2", productname = "香蕉" }
            }).Success);
            Assert.True(scales.DeleteScaleBingding(scaleid, new[] { "P1" }).Success);
            Assert.Equal("P2", ((List<t_scale_product_Model>)scales.FindDetailsList("0", "", "", "192.0.2.10").Data).Single().productid);

            Assert.True(scales.DeleteScale(scaleid).Success);
            Assert.Empty((List<t_scale_info_Model>)scales.QueryScaleList().Data);
        }

        [Fact]
        public void LabelGroups_CloudPart_Add_Fill_Read_Delete()
        {
            LoginAndLoadSettings();
            global::ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness.LabelProductGroupBusiness groups = new global::ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness.LabelProductGroupBusiness();
            global::Models.LabelModel.t_label_product_group_Model group = new global::Models.LabelModel.t_label_product_group_Model { groupname = "周末促销", datatype = 0, starttime = DateTime.Today, endtime = DateTime.Today.AddDays(2) };
            Assert.True(groups.APIInsert(group).Success);
            Assert.False(groups.APIInsert(group).Success);
            group = ((List<global::Models.LabelModel.t_label_product_group_Model>)groups.APIGetProductGroupList().Data).Single();

            Assert.True(groups.APIUpdateDetail(group, new List<global::Models.LabelModel.DataGridProdutList>
                { new global::Models.LabelModel.DataGridProdutList { productid = "P1", productcode = "1001", productname = "苹果", validday = "3", sellprice = "5" } }).Success);
            global::Models.LabelModel.DataGridProdutList line = ((List<global::Models.LabelModel.DataGridProdutList>)groups.APIGetGroupDetail(group).Data).Single();
            Assert.Equal("1001", line.baractvalue);
            Assert.Equal(DateTime.Now.AddDays(3).ToString("yyyy-MM-dd"), line.validdate.Substring(0, 10));

            Assert.True(groups.APIDelete(group).Success);
            Assert.False(groups.APIGetGroupDetail(group).Success);
        }

        [Fact]
        public void CloudPrinter_NeedsAPrinterAndADefaultTemplate()
        {
            CloudPrintBusiness print = new CloudPrintBusiness();
            Load(new { cloudprinters = new[] { new { code = "BY01", pono = "PO100", name = "前台云打印" } } });
            Assert.Equal("PO100", ((List<CloudPrintDto>)print.FindBoyouPrintList().Data).Single().pono);

            BusunessResult none = print.PrintTaskBoyou("1", "PO100", "B1");
            Assert.False(none.Success);
            Assert.Equal("未设置默认打印模板", none.Message);
            Assert.True(print.SetDefData("1").Success);
            Assert.Single((List<CloudPrintTemplateDto>)print.GetPrintTemplateByBoyou("1").Data);
            Assert.True(print.PrintTaskBoyou("1", "PO100", "B1").Success);
            Assert.Equal("B1", (string)State()["printtasks"].Single()["billid"]);
        }

        [Fact]
        public void MemberStoredValue_PayThroughTheCloud_ReturnMoneyGivesItBack()
        {
            LoginAndLoadSettings();
            Load(new { vips = new[] { new { vipid = "V1", vipno = "8001", name = "孙七", mobile = "13600000001", nowmoney = 100 } } });
            MemberBusiness member = new MemberBusiness();
            BusunessResult paid = member.MemberPay("V1", "8001", Constants.PAY_MEMBERCARD, "储值卡", 30, 100, "0126010100001");
            Assert.True(paid.Success, paid.Message);
            Assert.Equal(70m, Convert.ToDecimal(DbHelper.ExecuteScalar("select nowmoney from t_vip_info where vipid = 'V1'")));
            BusunessResult poor = member.MemberPay("V1", "8001", Constants.PAY_MEMBERCARD, "储值卡", 500, 70, "0126010100002");
            Assert.False(poor.Success);
            Assert.Equal("会员余额不足", poor.Message);

            Exec("insert into t_bi_payway (payid, spid, code, name, status) values (@id, @spid, '02', '储值卡', 1)", P("@id", Constants.PAY_MEMBERCARD), P("@spid", Spid));
            ObservableCollection<t_sale_payway_Model> pays = new ObservableCollection<t_sale_payway_Model>
            {
                new t_sale_payway_Model { sid = Sid, spid = Spid, saleid = "S1", payid = Constants.PAY_MEMBERCARD, payname = "储值卡", payamt = 30, rramt = 30, vipid = "V1", vipno = "8001" }
            };
            object[] back = new ReturnBusiness().ReturnMoney(pays, "0126010100001");
            Assert.True((bool)back[0], (string)back[1]);
            Assert.Equal(100m, (decimal)State()["vips"].Single()["nowmoney"]);
        }

        [Fact]
        public void SortingBill_DeleteOneProduct_SendsTheProduct()
        {
            new SortingBusiness().DeleteSortingProduct(new t_sorting_bill_master_Model { billid = "B1", billno = "FJ001" }, "P2");
            Assert.Equal("P2", (string)State()["requests"].Last(r => ((string)r["path"]).EndsWith("/api-sorting/bill/deleteSorting.do"))["form"]["productid"]);
        }
    }
}
