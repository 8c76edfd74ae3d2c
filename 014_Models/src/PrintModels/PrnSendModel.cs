/*
 * Serializable bindable set of receipt print options for this machine: copies, reprint, pre-print
 * and pending-order reprint flags, cash box detection method, order service address, and flags for
 * member info, mall orders, takeout orders and report-based printing. Every setter stores the
 * value and raises a change notification under the property's name, even when the value is
 * unchanged, and none validates its input. Nothing here acts on the options; it only carries them.
 */
using System;
using Models;
using Models.Global;
using Models.MainModels;
using Models.Member;

namespace Models.PrintModels
{
    [Serializable]
    public class PrnSendModel : NotificationObject
    {
        /// <summary>
        /// Defaults: one copy, empty service address and report name, mall dishes printed,
        /// JudgeOpenBoxCmd 0 and all other flags false.
        /// </summary>
        private int _JudgeOpenBoxCmd;
        private int _PrnTicketNums = 1;
        private bool _TicketRePrint;
        private bool _PendingorderRePrint = false;
        private bool _TicketPrePrint;
        private string _TradeAssistant = "";
        private bool _TicketPrnVipInfo;
        private bool _PrnMallOrderFlag = false;
        /// <summary>
        /// A bool despite the 0/1 note: true means print, and it starts true.
        /// </summary>
        private bool _NeedPrnMallDish = true;//0-不打，1-打印
        private bool _PrnByUserRep = false;//按报表打印
        private string _PrnByUserRepName = "";//按报表打印
        private bool _PrnTakeOutOrderFlag = false;
        #region NotificationObject虚拟属性
        /// <summary>
        /// Accepts any int; values outside 0 and 1 are stored unchanged.
        /// </summary>
        public int JudgeOpenBoxCmd//开箱检测方法0-串口 1-USB
        {
            get { return _JudgeOpenBoxCmd; }
            set { _JudgeOpenBoxCmd = value; RaisePropertyChanged("JudgeOpenBoxCmd"); }
        }
        /// <summary>
        /// Not range-checked: a copy count of 0 or below is stored as is.
        /// </summary>
        public int PrnTicketNums//本机打印小票份数
        {
            get { return _PrnTicketNums; }
            set { _PrnTicketNums = value; RaisePropertyChanged("PrnTicketNums"); }
        }
        public bool TicketRePrint//是否重印小票标记
        {
            get { return _TicketRePrint; }
            set { _TicketRePrint = value; RaisePropertyChanged("TicketRePrint"); }
        }
        public bool PendingorderRePrint
        {
            get { return _PendingorderRePrint; }
            set { _PendingorderRePrint = value; RaisePropertyChanged("PendingorderRePrint"); }
        }
        public bool TicketPrePrint
        {
            get { return _TicketPrePrint; }
            set { _TicketPrePrint = value; RaisePropertyChanged("TicketPrePrint"); }
        }
        /// <summary>
        /// Stored as a plain string with no format check; defaults to empty.
        /// </summary>
        public string TradeAssistant//本机打印服务绑定的订单服务ip地址
        {
            get
            {
                return _TradeAssistant;
            }
            set { _TradeAssistant = value; RaisePropertyChanged("TradeAssistant"); }
        }
        public bool TicketPrnVipInfo//本机是否启用打印会员卡信息
        {
            get
            {
                return _TicketPrnVipInfo;
            }
            set { _TicketPrnVipInfo = value; RaisePropertyChanged("TicketPrnVipInfo"); }
        }

        public bool PrnMallOrderFlag
        {
            get
            {
                return _PrnMallOrderFlag;
            }
            set { _PrnMallOrderFlag = value; RaisePropertyChanged("PrnMallOrderFlag"); }
        }
        public bool NeedPrnMallDish
        {
            get
            {
                return _NeedPrnMallDish;
            }
            set { _NeedPrnMallDish = value; RaisePropertyChanged("NeedPrnMallDish"); }
        }

        /// <summary>
        /// PrnByUserRep and PrnByUserRepName are set independently; nothing here checks that a name
        /// is given when the flag is on.
        /// </summary>
        public bool PrnByUserRep
        {
            get
            {
                return _PrnByUserRep;
            }
            set { _PrnByUserRep = value; RaisePropertyChanged("PrnByUserRep"); }
        }
        public string PrnByUserRepName//按报表打印
        {
            get
            {
                return _PrnByUserRepName;
            }
            set { _PrnByUserRepName = value; RaisePropertyChanged("PrnByUserRepName"); }
        }

        public bool PrnTakeOutOrderFlag
        {
            get
            {
                return _PrnTakeOutOrderFlag;
            }
            set { _PrnTakeOutOrderFlag = value; RaisePropertyChanged("PrnTakeOutOrderFlag"); }
        }
        #endregion
    }
}
