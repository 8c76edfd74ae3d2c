/*
 * Defines two unrelated data holders used for printing. PrnCDDItem is a notifying record whose
 * string properties each keep a private field that starts as "" and raise RaisePropertyChanged on
 * assignment. It places store, table, bill, printer and dish fields side by side in one flat
 * object, so one instance carries all of them. PrnItemDetailSet is a static table of integer
 * settings, grouped by item name into SortNo, Line and sometimes Width values. Neither type
 * references the other, and both only hold values for other code to read or change.
 */
using System;


namespace Models.PrintModels
{
    /// <summary>
    /// Serializers that honour this attribute write every private field, including PrinterName and
    /// PrinterIP, so any field added here joins that serialized shape.
    /// </summary>
    [Serializable]
    public class PrnCDDItem : NotificationObject
    {
        /// <summary>
        /// Like every field here it starts as "", but the setter accepts null and stores it
        /// unchanged.
        /// </summary>
        private string _StoreName = "";
        public virtual string StoreName
        {
            get { return _StoreName; }
            set
            {
                _StoreName = value;
                RaisePropertyChanged("StoreName");
            }
        }

        private string _TicketTitle = "";
        public virtual string TicketTitle 
        {
            get { return _TicketTitle; }
            set
            {
                _TicketTitle = value;
                // No equality check comes before this call, so reassigning the same title still
                // notifies. The literal must match the property name exactly for listeners to
                // react.
                RaisePropertyChanged("TicketTitle");
            }
        }

        private string _SaoMaTitle = "";
        public virtual string SaoMaTitle 
        {
            get { return _SaoMaTitle; }
            set
            {
                _SaoMaTitle = value;
                RaisePropertyChanged("SaoMaTitle");
            }
        }

        private string _TableNo = "";
        public virtual string TableNo 
        {
            get { return _TableNo; }
            set
            {
                _TableNo = value;
                RaisePropertyChanged("TableNo");
            }
        }

        private string _TableName = "";
        public virtual string TableName 
        {
            get { return _TableName; }
            set
            {
                _TableName = value;
                RaisePropertyChanged("TableName");
            }
        }

        /// <summary>
        /// PersonNum is text, so "" and "0" are distinct values, and nothing here converts one into
        /// the other.
        /// </summary>
        private string _PersonNum = "";
        public virtual string PersonNum 
        {
            get { return _PersonNum; }
            set
            {
                _PersonNum = value;
                RaisePropertyChanged("PersonNum");
            }
        }

        /// <summary>
        /// OldTableNo and OldTableName are independent of TableNo and TableName. Setting a new
        /// table does not copy the previous one here, so the caller sets both pairs itself.
        /// </summary>
        private string _OldTableNo = "";
        public virtual string OldTableNo 
        {
            get { return _OldTableNo; }
            set
            {
                _OldTableNo = value;
                RaisePropertyChanged("OldTableNo");
            }
        }

        private string _OldTableName = "";
        public virtual string OldTableName 
        {
            get { return _OldTableName; }
            set
            {
                _OldTableName = value;
                RaisePropertyChanged("OldTableName");
            }
        }

        private string _DianCaiRen = "";
        public virtual string DianCaiRen 
        {
            get { return _DianCaiRen; }
            set
            {
                _DianCaiRen = value;
                RaisePropertyChanged("DianCaiRen");
            }
        }

        private string _DianCaiSJ = "";
        public virtual string DianCaiSJ 
        {
            get { return _DianCaiSJ; }
            set
            {
                _DianCaiSJ = value;
                RaisePropertyChanged("DianCaiSJ");
            }
        }

        /// <summary>
        /// SettleTime has the same name as the SettleTime entries in PrnItemDetailSet, but no code
        /// in this document connects the two.
        /// </summary>
        private string _SettleTime = "";
        public virtual string SettleTime 
        {
            get { return _SettleTime; }
            set
            {
                _SettleTime = value;
                RaisePropertyChanged("SettleTime");
            }
        }

        private string _KaiTaiSJ = "";
        public virtual string KaiTaiSJ
        {
            get { return _KaiTaiSJ; }
            set
            {
                _KaiTaiSJ = value;
                RaisePropertyChanged("KaiTaiSJ");
            }
        }

        private string _BillNo = "";
        public virtual string BillNo 
        {
            get { return _BillNo; }
            set
            {
                _BillNo = value;
                RaisePropertyChanged("BillNo");
            }
        }

        /// <summary>
        /// ShortBillNo is not derived from BillNo. Changing BillNo leaves the short form as it was
        /// until it is assigned too.
        /// </summary>
        private string _ShortBillNo = "";
        public virtual string ShortBillNo 
        {
            get { return _ShortBillNo; }
            set
            {
                _ShortBillNo = value;
                RaisePropertyChanged("ShortBillNo");
            }
        }

        private string _JiaoWmr = "";
        public virtual string JiaoWmr 
        {
            get { return _JiaoWmr; }
            set
            {
                _JiaoWmr = value;
                RaisePropertyChanged("JiaoWmr");
            }
        }

        private string _WaiMaiDh = "";
        public virtual string WaiMaiDh 
        {
            get { return _WaiMaiDh; }
            set
            {
                _WaiMaiDh = value;
                RaisePropertyChanged("WaiMaiDh");
            }
        }

        private string _WaiMaiDz = "";
        public virtual string WaiMaiDz 
        {
            get { return _WaiMaiDz; }
            set
            {
                _WaiMaiDz = value;
                RaisePropertyChanged("WaiMaiDz");
            }
        }

        private string _SongCanRen = "";
        public virtual string SongCanRen 
        {
            get { return _SongCanRen; }
            set
            {
                _SongCanRen = value;
                RaisePropertyChanged("SongCanRen");
            }
        }

        private string _BillMemo = "";
        public virtual string BillMemo 
        {
            get { return _BillMemo; }
            set
            {
                _BillMemo = value;
                RaisePropertyChanged("BillMemo");
            }
        }

        private string _BillWaitor = "";
        public virtual string BillWaitor 
        {
            get { return _BillWaitor; }
            set
            {
                _BillWaitor = value;
                // Every setter follows the same order: store the value, then notify. An override
                // of one of these virtual properties that skips the base setter also skips the
                // notification.
                RaisePropertyChanged("BillWaitor");
            }
        }
        
        private string _UserDefineH1 = "";
        public virtual string UserDefineH1 
        {
            get { return _UserDefineH1; }
            set
            {
                _UserDefineH1 = value;
                RaisePropertyChanged("UserDefineH1");
            }
        }

        private string _UserDefineH2 = "";
        public virtual string UserDefineH2 
        {
            get { return _UserDefineH2; }
            set
            {
                _UserDefineH2 = value;
                RaisePropertyChanged("UserDefineH2");
            }
        }

        private string _UserDefineH3 = "";
        public virtual string UserDefineH3 
        {
            get { return _UserDefineH3; }
            set
            {
                _UserDefineH3 = value;
                RaisePropertyChanged("UserDefineH3");
            }
        }

        private string _UserDefineH4 = "";
        public virtual string UserDefineH4 
        {
            get { return _UserDefineH4; }
            set
            {
                _UserDefineH4 = value;
                RaisePropertyChanged("UserDefineH4");
            }
        }

        private string _UserDefineH5 = "";
        public virtual string UserDefineH5 
        {
            get { return _UserDefineH5; }
            set
            {
                _UserDefineH5 = value;
                RaisePropertyChanged("UserDefineH5");
            }
        }

        /// <summary>
        /// Together with UserDefineE1 to UserDefineE6 below, this makes twelve free slots, all
        /// plain strings with no meaning attached in this class.
        /// </summary>
        private string _UserDefineH6 = "";
        public virtual string UserDefineH6 
        {
            get { return _UserDefineH6; }
            set
            {
                _UserDefineH6 = value;
                RaisePropertyChanged("UserDefineH6");
            }
        }

        private string _PrinterName = "";
        public virtual string PrinterName 
        {
            get { return _PrinterName; }
            set
            {
                _PrinterName = value;
                RaisePropertyChanged("PrinterName");
            }
        }

        /// <summary>
        /// PrinterIP is not parsed or validated, so a malformed address is stored exactly as given
        /// and any error surfaces only where it is used.
        /// </summary>
        private string _PrinterIP = "";
        public virtual string PrinterIP 
        {
            get { return _PrinterIP; }
            set
            {
                _PrinterIP = value;
                RaisePropertyChanged("PrinterIP");
            }
        }

        private string _BiaoTou = "";
        public virtual string BiaoTou 
        {
            get { return _BiaoTou; }
            set
            {
                _BiaoTou = value;
                RaisePropertyChanged("BiaoTou");
            }
        }

        /// <summary>
        /// XuHao is text, so "01" stays "01" and is not normalised to 1.
        /// </summary>
        private string _XuHao = "";
        public virtual string XuHao 
        {
            get { return _XuHao; }
            set
            {
                _XuHao = value;
                RaisePropertyChanged("XuHao");
            }
        }

        private string _DishName = "";
        public virtual string DishName 
        {
            get { return _DishName; }
            set
            {
                _DishName = value;
                RaisePropertyChanged("DishName");
            }
        }

        private string _DishNums = "";
        public virtual string DishNums 
        {
            get { return _DishNums; }
            set
            {
                _DishNums = value;
                RaisePropertyChanged("DishNums");
            }
        }

        private string _DishUnit = "";
        public virtual string DishUnit 
        {
            get { return _DishUnit; }
            set
            {
                _DishUnit = value;
                RaisePropertyChanged("DishUnit");
            }
        }

        /// <summary>
        /// DishAmount is not computed from DishNums and DishPrice. Setting DishNums to "2" and
        /// DishPrice to "10" leaves DishAmount at "" until the caller assigns "20".
        /// </summary>
        private string _DishAmount = "";
        public virtual string DishAmount 
        {
            get { return _DishAmount; }
            set
            {
                _DishAmount = value;
                RaisePropertyChanged("DishAmount");
            }
        }

        private string _DishPrice = "";
        public virtual string DishPrice 
        {
            get { return _DishPrice; }
            set
            {
                _DishPrice = value;
                RaisePropertyChanged("DishPrice");
            }
        }

        private string _DishMemo = "";
        public virtual string DishMemo 
        {
            get { return _DishMemo; }
            set
            {
                _DishMemo = value;
                RaisePropertyChanged("DishMemo");
            }
        }

        private string _DishSpec = "";
        public virtual string DishSpec 
        {
            get { return _DishSpec; }
            set
            {
                _DishSpec = value;
                RaisePropertyChanged("DishSpec");
            }
        }

        /// <summary>
        /// SumAmount and SumQty are not totalled from this or any other instance's dish fields. A
        /// caller summing several items must do the arithmetic and assign the result as text.
        /// </summary>
        private string _SumAmount = "";
        public virtual string SumAmount 
        {
            get { return _SumAmount; }
            set
            {
                _SumAmount = value;
                RaisePropertyChanged("SumAmount");
            }
        }

        private string _SumQty = "";
        public virtual string SumQty 
        {
            get { return _SumQty; }
            set
            {
                _SumQty = value;
                RaisePropertyChanged("SumQty");
            }
        }

        private string _ZengSongJe = "";
        public virtual string ZengSongJe 
        {
            get { return _ZengSongJe; }
            set
            {
                _ZengSongJe = value;
                RaisePropertyChanged("ZengSongJe");
            }
        }

        /// <summary>
        /// ZengSongJe and YingShouJe are set independently of SumAmount, and nothing here subtracts
        /// one from another or checks them against each other.
        /// </summary>
        private string _YingShouJe = "";
        public virtual string YingShouJe 
        {
            get { return _YingShouJe; }
            set
            {
                _YingShouJe = value;
                RaisePropertyChanged("YingShouJe");
            }
        }

        private string _UserDefineE1 = "";
        public virtual string UserDefineE1 
        {
            get { return _UserDefineE1; }
            set
            {
                _UserDefineE1 = value;
                RaisePropertyChanged("UserDefineE1");
            }
        }

        private string _UserDefineE2 = "";
        public virtual string UserDefineE2 
        {
            get { return _UserDefineE2; }
            set
            {
                _UserDefineE2 = value;
                RaisePropertyChanged("UserDefineE2");
            }
        }

        private string _UserDefineE3 = "";
        public virtual string UserDefineE3 
        {
            get { return _UserDefineE3; }
            set
            {
                _UserDefineE3 = value;
                RaisePropertyChanged("UserDefineE3");
            }
        }

        private string _UserDefineE4 = "";
        public virtual string UserDefineE4 
        {
            get { return _UserDefineE4; }
            set
            {
                _UserDefineE4 = value;
                RaisePropertyChanged("UserDefineE4");
            }
        }

        private string _UserDefineE5 = "";
        public virtual string UserDefineE5 
        {
            get { return _UserDefineE5; }
            set
            {
                _UserDefineE5 = value;
                RaisePropertyChanged("UserDefineE5");
            }
        }

        private string _UserDefineE6 = "";
        public virtual string UserDefineE6 
        {
            get { return _UserDefineE6; }
            set
            {
                _UserDefineE6 = value;
                RaisePropertyChanged("UserDefineE6");
            }
        }

        /// <summary>
        /// Although the name ends in Sort, the value is a string, and textual ordering puts "10"
        /// before "9", so a numeric order needs parsing first.
        /// </summary>
        private string _WaiMaiSort = "";
        public virtual string WaiMaiSort
        {
            get { return _WaiMaiSort; }
            set
            {
                _WaiMaiSort = value;
                RaisePropertyChanged("WaiMaiSort");
            }
        }
    }

    /// <summary>
    /// Every member is a public static int that is neither const nor readonly. Any code can
    /// reassign one, the new value is seen by every later reader in the process, and there is no
    /// locking. Until reassigned, the values shown are what readers get.
    /// </summary>
    public static class PrnItemDetailSet
    {
        /// <summary>
        /// The first group, TicketTitle through MachineNo, uses SortNo 1 to 8 in order.
        /// TicketTitle, StoreName and the three head notes have no Width field, so a lookup of
        /// width by name finds nothing for them.
        /// </summary>
        public static int TicketTitleSortNo = 1;
        public static int TicketTitleLine = 1;
        public static int StoreNameSortNo = 2;
        public static int StoreNameLine = 1;
        public static int TicketHeadNote1SortNo = 3;
        public static int TicketHeadNote1Line = 1;
        public static int TicketHeadNote2SortNo = 4;
        public static int TicketHeadNote2Line = 1;
        public static int TicketHeadNote3SortNo = 5;
        public static int TicketHeadNote3Line = 1;
        public static int BillNoSortNo = 6;
        public static int BillNoLine = 0;
        public static int BillNoWidth = 18;
        public static int CashierNoSortNo = 7;
        public static int CashierNoLine = 0;
        public static int CashierNoWidth = 16;
        public static int MachineNoSortNo = 8;
        public static int MachineNoLine = 0;
        public static int MachineNoWidth = 8;
        /// <summary>
        /// SortNo starts again at 1 here, so SortNo is unique only within a group. For example,
        /// TicketTitleSortNo and EndLineSortNo are both 1, so a reader has to know an entry's group
        /// to order it. EndLine has no Width.
        /// </summary>
        public static int EndLineSortNo = 1;
        public static int EndLineLine = 1;
        public static int TradeAssistantSortNo = 2;
        public static int TradeAssistantLine = 0;
        public static int TradeAssistantWidth = 16;
        public static int VipCardNoSortNo = 3;
        public static int VipCardNoLine = 1;
        public static int VipCardNoWidth = 32;
        public static int VipNameSortNo = 4;
        public static int VipNameLine = 1;
        public static int VipNameWidth = 32;
        public static int VipTelSortNo = 5;
        public static int VipTelLine = 1;
        public static int VipTelWidth = 32;
        public static int VipAddressSortNo = 6;
        public static int VipAddressLine = 1;
        public static int VipAddressWidth = 32;
        public static int VipCardYeSortNo = 7;
        public static int VipCardYeLine = 1;
        public static int VipCardYeWidth = 32;
        public static int VipBCJiFenSortNo = 8;
        public static int VipBCJiFenLine = 1;
        public static int VipBCJiFenWidth = 32;
        public static int VipLJJiFenSortNo = 9;
        public static int VipLJJiFenLine = 1;
        public static int VipLJJiFenWidth = 32;
        public static int VipSaleTotalSortNo = 10;
        public static int VipSaleTotalLine = 1;
        public static int VipSaleTotalWidth = 32;
        public static int VipChangeSortNo = 11;
        public static int VipChangeLine = 1;
        public static int VipChangeWidth = 32;
        public static int VipItemTimesSortNo = 12;
        public static int VipItemTimesLine = 1;
        public static int VipItemTimesWidth = 32;
        public static int TotalNumsSortNo = 13;
        public static int TotalNumsLine = 1;
        public static int TotalNumsWidth = 32;
        public static int TotalPackageNumsSortNo = 14;
        public static int TotalPackageNumsLine = 1;
        public static int TotalPackageNumsWidth = 32;
        public static int TotalAmountSortNo = 15;
        public static int TotalAmountLine = 1;
        public static int TotalAmountWidth = 32;
        public static int ProductOrgAmountSortNo = 16;
        public static int ProductOrgAmountLine = 1;
        public static int ProductOrgAmountWidth = 32;
        public static int TotalYhSortNo = 17;
        public static int TotalYhLine = 1;
        public static int TotalYhWidth = 32;
        public static int PayTypeInfoSortNo = 18;
        public static int PayTypeInfoLine = 1;
        public static int PayTypeInfoWidth = 32;
        public static int VipPayInfoSortNo = 19;
        public static int VipPayInfoLine = 1;
        public static int VipPayInfoWidth = 32;
        public static int RetPaySortNo = 20;
        public static int RetPayLine = 1;
        public static int RetPayWidth = 32;
        public static int SettleTimeSortNo = 21;
        public static int SettleTimeLine = 1;
        public static int SettleTimeWidth = 32;
        /// <summary>
        /// The three end notes take the last positions, 22 to 24. An entry placed after them would
        /// take 25, while inserting one earlier would mean renumbering every later SortNo to keep
        /// the present unbroken run from 1 to 24.
        /// </summary>
        public static int TicketEndNote1SortNo = 22;
        public static int TicketEndNote1Line = 1;
        public static int TicketEndNote1Width = 32;
        public static int TicketEndNote2SortNo = 23;
        public static int TicketEndNote2Line = 1;
        public static int TicketEndNote2Width = 32;
        public static int TicketEndNote3SortNo = 24;
        public static int TicketEndNote3Line = 1;
        public static int TicketEndNote3Width = 32;
    }
}
