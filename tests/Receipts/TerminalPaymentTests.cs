using System.Collections.ObjectModel;
using System.Threading.Tasks;
using global::ComBusinessLayer.BaseBusiness;
using global::ComBusinessLayer.BaseBusiness.DevBusiness;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.Receipts
{
    /// <summary>
    /// Job 6: paying on the canteen card terminal (LANNEDEXPosBusiness) over its serial port, through
    /// IPayBusiness.LANNEDEXConsumerMachinePay; the stand-in (posdev lannedex) holds one card and answers the
    /// charge frame with the reply frame the driver checks (header, result code, checksum, balance, serial number).
    /// </summary>
    public class TerminalPaymentTests : ReceiptDb
    {
        private DeviceStandIn terminal;

        public TerminalPaymentTests()
        {
            CommBusiness.LANNEDEXPosserialPort = null;
        }

        public override void Dispose()
        {
            // the till closes its port while the terminal is still there
            new LANNEDEXPosBusiness().CloseLANNEDEXPosDev();
            CommBusiness.LANNEDEXPosserialPort = null;
            terminal.Dispose();
            base.Dispose();
        }

        [Theory]
        [InlineData("5000", true, "扣款成功", "FA50120A00000000000000000000000000BE0A0000D2EB")]
        [InlineData("1000", false, "余额不足", "FA50120A00000000000000000000000000BE0A0000D2EB")]
        public void CardTerminal_ChargesTheSale(string cardBalanceFen, bool paid, string message, string chargeFrame)
        {
            terminal = DeviceStandIn.Serial("COM3", " lannedex " + cardBalanceFen);
            PrintSettings();
            var driver = new LANNEDEXPosBusiness();
            Assert.True(driver.OpenLANNEDEXPosDev(terminal.Port, "9600"));
            t_sale_master_Model master = Master();
            master.Dueinamt = 27.5m;

            Task<object[]> pay = Task.Run(() => new PayBusiness().LANNEDEXConsumerMachinePay(driver, "consumermachine", master, 0, "", new ObservableCollection<t_sale_detail_Model>(Details())));
            Assert.True(pay.Wait(5000), "the terminal's reply was not taken: " + terminal.Transcript);

            var result = (PaymentResult)pay.Result[0];
            var rows = (ObservableCollection<t_sale_payway_Model>)pay.Result[1];
            Assert.Contains("<< " + chargeFrame + "\n", terminal.Transcript);    // 2750 fen = 0x0ABE, little-endian
            Assert.Equal(paid, result.Success);
            Assert.Equal(message, result.Message);
            Assert.Equal(paid ? 1 : 0, rows.Count);
            if (paid)
            {
                Assert.Equal(27.5m, rows[0].payamt);
                Assert.Equal("101", rows[0].wxtrade);
            }
        }

        /// <summary>The JuYun keypad terminal: charge frame with the amount in BCD, paid when the reply starts 01 04.</summary>
        [Theory]
        [InlineData("5000", true, "扣款成功")]
        [InlineData("1000", false, "余额不足")]
        public void JuYunTerminal_ChargesTheSale(string cardBalanceFen, bool paid, string message)
        {
            terminal = DeviceStandIn.Serial("COM3", " juyun " + cardBalanceFen);
            PrintSettings();
            var driver = new JuYunPosBusiness();
            Assert.True(driver.OpenLANNEDEXPosDev(terminal.Port, "9600"));
            t_sale_master_Model master = Master();
            master.Dueinamt = 27.5m;

            Task<object[]> pay = Task.Run(() => new PayBusiness().LANNEDEXConsumerMachinePay(driver, "consumermachine", master));
            Assert.True(pay.Wait(5000), "the terminal's reply was not taken: " + terminal.Transcript);

            var result = (PaymentResult)pay.Result[0];
            Assert.Contains("<< 020202010600002750000072\n", terminal.Transcript);   // 2750 fen in BCD, XOR check
            Assert.Equal(paid, result.Success);
            Assert.Equal(message, result.Message);
            Assert.Equal(paid ? 1 : 0, ((ObservableCollection<t_sale_payway_Model>)pay.Result[1]).Count);
        }

        /// <summary>
        /// The HaiPuTian T12 face consumption machine (ConsumptionMachineBusiness, chosen by LANNEDEXPosType): charge
        /// frame with the store's running packet number and the amount in BCD; the reply's result byte decides. The status
        /// query and the cancel that follow name the same packet.
        /// </summary>
        [Theory]
        [InlineData("5000", true, "扣款成功")]
        [InlineData("1000", false, "扣款失败,其他原因消费失败")]
        public void FaceConsumptionMachine_ChargesTheSale(string cardBalanceFen, bool paid, string message)
        {
            terminal = DeviceStandIn.Serial("COM3", " haiputian " + cardBalanceFen);
            PrintSettings();
            CashBoxSettings("LANNEDEXPosType", "海普天人脸消费机T12");
            var driver = new global::ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness.ConsumptionMachineBusiness();
            Assert.True(driver.OpenLANNEDEXPosDev(terminal.Port, "9600"));
            t_sale_master_Model master = Master();
            master.Dueinamt = 27.5m;

            Task<object[]> pay = Task.Run(() => new PayBusiness().LANNEDEXConsumerMachinePay(driver, "consumermachine", master));
            Assert.True(pay.Wait(5000), "the terminal's reply was not taken: " + terminal.Transcript);

            var result = (PaymentResult)pay.Result[0];
            Assert.Equal(paid, result.Success);
            Assert.Equal(message, result.Message);

            // the status query and the cancel ask about the charge's packet number
            driver.PayQry();
            driver.CancelLANNEDEXPosPay();
            string transcript = terminal.WaitFor("<< AA5A00070003");
            Assert.Contains("<< AA5A000F00020000000000002750000075303F\n", transcript);   // charge, packet 0, 2750 fen, 30 s
            Assert.Contains("<< AA5A000700040000000003\n", transcript);                  // query, packet 0
            Assert.Contains("<< AA5A000700030000000004\n", transcript);                  // cancel, packet 0
        }

        /// <summary>
        /// The ChenFeng terminal: when the charge frame cannot be written (its port was closed), the pay ends at once
        /// as a failure instead of waiting for a reply to a frame never sent.
        /// </summary>
        [Fact]
        public void ChenFengTerminal_UnsentChargeFails()
        {
            terminal = DeviceStandIn.Serial("COM3");
            PrintSettings();
            var driver = new global::ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness.ChenFengConsumptionBusiness();
            Assert.True(driver.OpenLANNEDEXPosDev(terminal.Port, "9600"));
            Assert.True(driver.CloseLANNEDEXPosDev());
            t_sale_master_Model master = Master();
            master.Dueinamt = 27.5m;

            Task<object[]> pay = Task.Run(() => new PayBusiness().LANNEDEXConsumerMachinePay(driver, "consumermachine", master));
            Assert.True(pay.Wait(5000), "the pay still waits for a reply to a frame never sent");

            Assert.False(((PaymentResult)pay.Result[0]).Success);
        }

        /// <summary>
        /// The HaiKang terminal sends its charge result in the same read as a heartbeat: the result is still taken.
        /// </summary>
        [Fact]
        public void HaiKangTerminal_TakesTheResultReadWithAHeartbeat()
        {
            terminal = DeviceStandIn.Serial("COM3", " haikang 5000");
            PrintSettings();
            var driver = new global::ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness.HaiKangWeiShiPosBusiness();
            Assert.True(driver.OpenLANNEDEXPosDev(terminal.Port, "9600"));
            t_sale_master_Model master = Master();
            master.Dueinamt = 27.5m;

            Task<object[]> pay = Task.Run(() => new PayBusiness().LANNEDEXConsumerMachinePay(driver, "consumermachine", master));
            Assert.True(pay.Wait(5000), "the charge result was not taken: " + terminal.Transcript);

            var result = (PaymentResult)pay.Result[0];
            Assert.True(result.Success);
            Assert.Equal("扣款成功", result.Message);
        }
    }
}