using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::Models.PrintModels;
using Xunit;

namespace Enterprise.Tests.Receipts
{
    /// <summary>
    /// Job 2: kitchen slips to the network printers of t_bi_print_info, the member slip, and the report slips
    /// (sale summary, takings, shift, hand-over) through AllPrnContent.
    /// </summary>
    public class SlipTests : ReceiptDb
    {
        [Fact]
        public void KitchenSlip_GoesToNetworkPrinterOfTheStore()
        {
            using (var kitchen = DeviceStandIn.Network())
            {
                SetParam(Sid, "MakeTableNoMode", "餐桌", Constants.SYS_PARAMETER);
                SetParam(Sid, Constants.PrnDishFlag, "1", "");
                PrintSettings();
                Exec("insert into t_bi_print_info (sid, name, ip, port, status, stopflag, printtype, printway, printtimes, sPrnRepName, PrinterPortType) values (@sid, '热菜', '127.0.0.1', @port, 1, 0, 1, 0, 1, '默认格式', 0)",
                    P("@sid", Sid), P("@port", kitchen.Port));
                t_sale_master_Model master = Master();
                master.tableno = "A08";
                List<t_sale_detail_Model> details = Details();
                details[0].cookflag = 1;     // only dishes marked for the kitchen

                PrnModelBusiness.PrnDishInfo(master, details, Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel());

                string text = kitchen.WaitFor("[CUT]");
                Assert.Contains("[2x][b]    厨打单\n[2x]桌台号：A08\n", text);
                Assert.Contains("矿泉水", text);
                Assert.DoesNotContain("橄榄油", text);
            }
        }

        [Fact]
        public void KitchenPrinterThatDoesNotAnswer_GivesNetError()
        {
            int port;
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            PrintSettings();
            var lines = new List<PrnTicketInfo> { new PrnTicketInfo { sPrnLineStr = "x", iPrnFontNo = 8, iSolid = 0, iUnderLine = 0, iHeigtTimes = 0 } };
            Assert.Equal(EnumPrinterStatus.NetError, PrnModelBusiness.PrintByNET(lines, CommBusiness.sysPrnParam, new t_bi_print_info_Model { IP = "127.0.0.1", Port = port.ToString() }));
        }

        [Fact]
        public void MemberSlip_PrintsTheRecharge()
        {
            using (var printer = DeviceStandIn.Serial("COM5"))
            {
                PrintSettings("PrnPort", printer.Port);
                var oper = new PrnVipOperInfo { VipOperType = 1, VipAddMemo = "会员充值", VipOperPayType = "现金", VipOperPayMoney = 100m, VipOperAddMoney = 100m, VipOperSendMoney = 20m, VipOperChangeYe = 170m, VipOperUser = "张三" };
                var member = new MemberInfoModel { vipno = "V0001", vipname = "王五", nowmoney = 50m, nowpoint = 12m };

                Assert.Equal(EnumPrinterStatus.Normal, PrnModelBusiness.PrnVipTickInfo(oper, member, new PrnSendModel()));

                string text = printer.WaitFor("[CUT]");
                Assert.Contains("\n会员卡号:V0001\n会员姓名:王五\n", text);
                Assert.Contains("充值金额:100.00", text);
                Assert.Contains("储卡余额:170.00", text);
            }
        }

        /// <summary>Report slips: the lines as given, the title line bold where the report has one.</summary>
        [Theory]
        [InlineData("SaleSum", "销售汇总", true)]
        [InlineData("GetMoney", "收款统计", true)]
        [InlineData("WorkInTurn", "交班对账", false)]
        [InlineData("HandOver", "交接班", false)]
        public void ReportSlip_PrintsItsLines(string report, string title, bool boldTitle)
        {
            using (var printer = DeviceStandIn.Serial("COM5"))
            {
                PrintSettings("PrnPort", printer.Port);
                var lines = new List<string> { title, "现金:  120.00", "微信:   35.50", "合计:  155.50" };
                EnumPrinterStatus status = report == "SaleSum" ? PrnModelBusiness.PrnSaleSumRep(lines, CommBusiness.sysPrnParam, new PrnSendModel())
                    : report == "GetMoney" ? PrnModelBusiness.PrnGetMoneyRep(lines, CommBusiness.sysPrnParam, new PrnSendModel())
                    : report == "WorkInTurn" ? PrnModelBusiness.PrnWorkInTurnMoneyInfo(lines, CommBusiness.sysPrnParam, new PrnSendModel())
                    : PrnModelBusiness.PrnHandOverInfo(lines, CommBusiness.sysPrnParam, new PrnSendModel());
                Assert.Equal(EnumPrinterStatus.Normal, status);
                string text = printer.WaitFor("[CUT]");
                Assert.Contains((boldTitle ? "[b]" : "") + title + "\n现金:  120.00\n微信:   35.50\n合计:  155.50\n", text);
            }
        }

        /// <summary>A takeout order prints as a receipt with its platform title, delivery address and fees.</summary>
        [Fact]
        public void TakeoutTicket_PrintsTheOrderWithDelivery()
        {
            using (var printer = DeviceStandIn.Serial("COM5"))
            {
                PrintSettings("PrnPort", printer.Port);
                var order = new t_takeout_order_master_Model
                {
                    orderview = "MT20261213001", takeout = 1, sort = 12, paytype = 2, amt = 30m, rramt = 27m, takeoutfavour = 3m,
                    deliverfee = 5m, freedeliverfee = 2m, packageamt = 1m, address = "南山区科技园科苑路一号创业大厦十二楼", printmark = "不要辣",
                    detail = new List<t_takeout_order_detail_Model>
                    {
                        new t_takeout_order_detail_Model { code = "200001", name = "矿泉水", qty = 2, price = 2.5m, total = 5m },
                        new t_takeout_order_detail_Model { code = "300001", name = "牛肉面", qty = 1, price = 25m, total = 25m },
                    }
                };

                Assert.Equal(EnumPrinterStatus.Normal, PrnModelBusiness.PrnTakeOutOrderInfo(order, new t_vip_info_Model()));

                string text = printer.WaitFor("[CUT]");
                Assert.Contains("\n            美团 #12\n", text);
                Assert.Contains("单号:MT20261213001\n", text);
                Assert.Contains("牛肉面\n      1.00     25.00     25.00\n", text);
                Assert.Contains("外卖网上支付               27.00\n", text);
                Assert.Contains("配送地址：南山区科技园科苑路一号\n创业大厦十二楼\n配送费：3.00\n打包费：1.00\n备注：不要辣\n", text);
            }
        }

        /// <summary>A stock bill slip (PrnBillBusinessInfo, not sent to the cloud printer) prints its lines ActPrnNums times.</summary>
        [Fact]
        public void BillSlip_PrintsItsCopies()
        {
            using (var printer = DeviceStandIn.Serial("COM5"))
            {
                PrintSettings("PrnPort", printer.Port);
                var lines = new List<PrnTicketInfo>
                {
                    new PrnTicketInfo { sPrnLineStr = "采购入库单", iPrnFontNo = 18, iSolid = 1, iUnderLine = 0, iHeigtTimes = 1 },
                    new PrnTicketInfo { sPrnLineStr = "矿泉水  x24  60.00", iPrnFontNo = 8, iSolid = 0, iUnderLine = 0, iHeigtTimes = 0 },
                };
                Assert.Equal(EnumPrinterStatus.Normal, PrnModelBusiness.PrnBillBusinessInfo(lines, CommBusiness.sysPrnParam, new PrnSendModel(), 2));
                DeviceStandIn.Wait(() => System.Text.RegularExpressions.Regex.Matches(printer.Transcript, @"\[CUT\]").Count == 2, 3000);
                Assert.Equal(string.Concat(Enumerable.Repeat("[INIT]\n[2x][b]采购入库单\n矿泉水  x24  60.00\n[FEED 3]\n[CUT]\n", 2)), printer.Transcript);
            }
        }
    }
}