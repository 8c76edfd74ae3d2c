using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.PrintModels;
using Xunit;

namespace Enterprise.Tests.Receipts
{
    /// <summary>
    /// Job 2 (layout back end): user-defined receipt layouts in t_print_item_set — saved, listed, reordered, items
    /// deleted — and a receipt printed from such a layout (PrnTabModelName naming a "自定义" report).
    /// </summary>
    public class PrintItemSetTests : ReceiptDb
    {
        private const string Rep = "自定义小票1";

        private static PrnItemSet Item(int area, int sort, string name, string memo, int width, int align, int wrap, int namePrn = 0, string value = "")
        {
            return new PrnItemSet
            {
                sRepName = Rep, iRepType = 3, iAreaSort = area, iPrnSortNo = sort, sItemName = name, sUserDefStr = name, sMemo = memo, sItemValue = value,
                iItemWidth = width, iPrnAlign = align, iAutoWordrap = wrap, iItemNamePrnYN = namePrn, iOverWidth = 2, iPrnFontNo = 8, iSolid = 0,
                iHeigtTimes = 0, iItemValueType = 0, iItemDigits = 2
            };
        }

        private static void SaveLayout()
        {
            PrnModelBusiness.InsertItemList(new List<PrnItemSet>
            {
                Item(1, 1, "抬头", "TicketTitle", 32, 2, 1, 0, "自定义小票"),
                Item(1, 2, "流水号", "BillNo", 32, 0, 1, 1),
                Item(2, 1, "品名", "ProductName", 14, 0, 0),
                Item(2, 2, "数量", "ProductNums", 8, 1, 0),
                Item(2, 3, "金额", "ProductAmount", 10, 1, 1),
                Item(3, 1, "合计", "TotalAmount", 32, 0, 1, 1),
            });
        }

        [Fact]
        public void UserDefinedLayout_PrintsTheSaleFromItsRows()
        {
            using (var printer = DeviceStandIn.Serial("COM5"))
            {
                PrintSettings("PrnPort", printer.Port, "PrnTabModelName", Rep);
                SaveLayout();
                PrnModelBusiness.PrnTickInfo(Master(), Details(), Pays(), null, CommBusiness.sysPrnParam, new PrnSendModel(), 0);
                Assert.Equal("[INIT]\n           自定义小票\n流水号:0101202612130001\n矿泉水               3      7.50\n进口有机特级初       1     20.00\n榨橄榄油礼盒装\n合计:27.50\n[FEED 3]\n[CUT]\n",
                    printer.WaitFor("[CUT]"));
            }
        }

        [Fact]
        public void Layout_IsListedReorderedAndItemsDeleted()
        {
            PrintSettings();
            SaveLayout();
            Assert.Contains(Rep, PrnModelBusiness.GetJZDRepName());
            Assert.Equal(-1, PrnModelBusiness.RepExist(Rep, 1));      // the name is taken by a report of another type
            Assert.Equal(0, PrnModelBusiness.RepExist(Rep, 3));

            PrnModelBusiness.PrnItemMoveUp(Rep, "ProductAmount", 2, 3);
            Assert.Equal(new[] { "ProductName", "ProductAmount", "ProductNums" }, PrnModelBusiness.GetRepAreaDBItemSetList(Rep, 3, 2).Select(c => c.sMemo).ToArray());

            PrnModelBusiness.DeletePrintItemSetInfo(Rep, "ProductName", 2);
            List<PrnItemSet> left = PrnModelBusiness.GetRepAreaDBItemSetList(Rep, 3, 2);
            Assert.Equal(new[] { "ProductAmount", "ProductNums" }, left.Select(c => c.sMemo).ToArray());
            Assert.Equal(new int?[] { 1, 2 }, left.Select(c => c.iPrnSortNo).ToArray());
        }

        [Fact]
        public void SavingALayout_KeepsTheSameNamedLayoutOfAnotherStore()
        {
            PrintSettings();
            Exec("insert into t_print_item_set (sStoreID, sRepName, sItemName, sMemo, iRepType, iAreaSort, iPrnSortNo) values ('999', @rep, '抬头', 'TicketTitle', 3, 1, 1)", P("@rep", Rep));
            SaveLayout();
            Assert.Equal(1L, System.Convert.ToInt64(global::SeviceLayer.DbService.DbHelper.ExecuteScalar("select count(1) from t_print_item_set where sStoreID = '999'")));
        }
    }
}
