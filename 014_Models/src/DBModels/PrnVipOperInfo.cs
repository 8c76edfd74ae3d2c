/*
 * Holds a flat set of values: strings, decimals, one int, a nested credit object and four lists,
 * with no behaviour beyond storing them. Most setters write the backing field and then call
 * RaisePropertyChanged with a fixed string. ReimbursementPaymentName and ReimbursementRemark only
 * store their value. No setter validates, compares or derives anything, so callers can fill and
 * read the properties in any order, and the object keeps no state beyond its fields.
 */
using System;
using System.Collections.Generic;
namespace Models.DBModels {
    [Serializable]
    public class PrnVipOperInfo : NotificationObject {
        /// <summary>
        /// Several string fields start as "" rather than null, so reading them before assignment
        /// gives an empty string. The setter still accepts null, so a later assignment can make
        /// them null.
        /// </summary>
        private string _vipOperPayType = "";
        public virtual string VipOperPayType {
            get {
                return _vipOperPayType;
            }
            set {
                // The field is written before RaisePropertyChanged is called, so a handler that
                // reads the property during the notification sees the new value. No equality check
                // is made, so assigning the same value again still calls RaisePropertyChanged.
                _vipOperPayType = value;
                RaisePropertyChanged("x;JV-'2-=?+6KYNM(swL8Cs1");
            }
        }
        /// <summary>
        /// The decimal fields without an initializer start at 0 and take any value, including
        /// negatives. Nothing here ties the pay, add, send and change amounts together; any sum or
        /// balance between them is left to whoever sets them.
        /// </summary>
        private decimal _vipOperPayMoney;
        public virtual decimal VipOperPayMoney {
            get {
                return _vipOperPayMoney;
            }
            set {
                _vipOperPayMoney = value;
                RaisePropertyChanged("{?7.?EP,8P@[Qk,s]o;9jnF`m=");
            }
        }
        private decimal _vipOperAddMoney;
        public virtual decimal VipOperAddMoney {
            get {
                return _vipOperAddMoney;
            }
            set {
                _vipOperAddMoney = value;
                RaisePropertyChanged("z?,(kb8f\\k_o+6z83,z(t:");
            }
        }
        private decimal _vipOperSendMoney;
        public virtual decimal VipOperSendMoney {
            get {
                return _vipOperSendMoney;
            }
            set {
                _vipOperSendMoney = value;
                RaisePropertyChanged("cb>l|v CQ\\(SKW]8^PTRnGQyI9");
            }
        }
        /// <summary>
        /// VipOperTime is a plain string, not a DateTime, so whatever text is assigned is kept as
        /// given, with no parsing or format check.
        /// </summary>
        private string _vipOperTime = "";
        public virtual string VipOperTime {
            get {
                return _vipOperTime;
            }
            set {
                _vipOperTime = value;
                RaisePropertyChanged("ankxj*PaYW^S8OcNcQP]ZU[UJN");
            }
        }
        private string _vipAddMemo = "";
        public virtual string VipAddMemo {
            get {
                return _vipAddMemo;
            }
            set {
                _vipAddMemo = value;
                RaisePropertyChanged("0;26l:zMf~Oo};rx80>T[UC>;B6");
            }
        }
        /// <summary>
        /// VipOperType starts at 1, not 0, so code reading a fresh instance sees 1 until it is
        /// assigned.
        /// </summary>
        private int _vipOperType = 1;
        public virtual int VipOperType {
            get {
                return _vipOperType;
            }
            set {
                _vipOperType = value;
                RaisePropertyChanged("{?MXKQ}X~Gnw4b1?,3w9:9q;");
            }
        }
        private string _vipOperUser = "";
        public virtual string VipOperUser {
            get {
                return _vipOperUser;
            }
            set {
                _vipOperUser = value;
                RaisePropertyChanged("~>u7x>}(mQ8M6JK+{o?{VXIXA/s1");
            }
        }
        private decimal _vipOperDecFen;
        public virtual decimal VipOperDecFen {
            get {
                return _vipOperDecFen;
            }
            set {
                _vipOperDecFen = value;
                RaisePropertyChanged("iM+GY_yssM<2=q]W|vFR}k*r,");
            }
        }
        private decimal _vipOperChangeYe;
        public virtual decimal VipOperChangeYe {
            get {
                return _vipOperChangeYe;
            }
            set {
                _vipOperChangeYe = value;
                RaisePropertyChanged("ZWtY-:QUhUkma~tkyx)|{2flV(");
            }
        }
        /// <summary>
        /// The lists default to null, and the setter only swaps the reference. Adding to or
        /// removing from the list object does not pass through the setter, so such edits raise no
        /// notification.
        /// </summary>
        private List<t_vip_leave_item_Model> _getLeaveItemList;
        public virtual List<t_vip_leave_item_Model> GetLeaveItemList {
            get {
                return _getLeaveItemList;
            }
            set {
                _getLeaveItemList = value;
                RaisePropertyChanged("ybxJ?5uW8ko1led2v<QJKIQNM(hvN;^VLTHQSl");
            }
        }
        /// <summary>
        /// TotalMemberCredit starts with its own new instance, so its members can be read on a
        /// fresh object without a null check, unless null is assigned later. Unlike most
        /// neighbouring properties, it is not virtual.
        /// </summary>
        private memberCreditRepaymentModel _totalMemberCredit = new memberCreditRepaymentModel();
        public memberCreditRepaymentModel TotalMemberCredit {
            get {
                return _totalMemberCredit;
            }
            set {
                _totalMemberCredit = value;
                RaisePropertyChanged(";=-<b=:L s:@#3~x$w-}'suvqn;2vUsnRroNWO_OORQ\\QKXG^Q");
            }
        }
        /// <summary>
        /// These two strings default to null, not "". Their setters make no RaisePropertyChanged
        /// call, so changes to them go unannounced.
        /// </summary>
        private string _reimbursementPaymentName;
        public string ReimbursementPaymentName {
            get {
                return _reimbursementPaymentName;
            }
            set {
                _reimbursementPaymentName = value;
            }
        }
        private string _reimbursementRemark;
        public string ReimbursementRemark {
            get {
                return _reimbursementRemark;
            }
            set {
                _reimbursementRemark = value;
            }
        }
        private List<t_vip_cardnum_combo_Model> _customCardNumList;
        public virtual List<t_vip_cardnum_combo_Model> CustomCardNumList {
            get {
                return _customCardNumList;
            }
            set {
                _customCardNumList = value;
                RaisePropertyChanged("<5.9d>;\"<0J#u4%<7&[PRQIO)xrfh;5vhNfVW\\S;oaYoXM}JkMoHYPTYgihuqM");
            }
        }
        private List<t_vip_cardnum_set_Model> _customCardNumDetailList;
        public virtual List<t_vip_cardnum_set_Model> CustomCardNumDetailList {
            get {
                return _customCardNumDetailList;
            }
            set {
                _customCardNumDetailList = value;
                RaisePropertyChanged("7xcv}-Am|pJ`e+8tiwZfyZmfgYm]PU,Zi\\ijm\\k5zk{bmivCfLkmjQ^RaLObfLmElK");
            }
        }
        private List<t_vip_cardnum_total_Model> _customCardNumPayDetailList;
        public virtual List<t_vip_cardnum_total_Model> CustomCardNumPayDetailList {
            get {
                return _customCardNumPayDetailList;
            }
            set {
                _customCardNumPayDetailList = value;
                RaisePropertyChanged("nx/,w15F|:xtW`sbr]e\\4us^}OX}bv[z]~`v},dslzkax<y[l\\Jl]Mu_lp");
            }
        }
        /// <summary>
        /// SuitNums starts at decimal.One, which is 1, while SuitAmt starts at 0.
        /// </summary>
        private decimal _suitNums = decimal.One;
        public virtual decimal SuitNums {
            get {
                return _suitNums;
            }
            set {
                _suitNums = value;
                RaisePropertyChanged("1>*9\"-1/[)1*}|D_ECFFR+w[w<:}u*");
            }
        }
        private decimal _suitAmt;
        public virtual decimal SuitAmt {
            get {
                return _suitAmt;
            }
            set {
                _suitAmt = value;
                RaisePropertyChanged("qxDBA6DOdL>KSIoO9T\\L3;9zg");
            }
        }
        private string _vipSaleUser = "";
        public virtual string VipSaleUser {
            get {
                return _vipSaleUser;
            }
            set {
                _vipSaleUser = value;
                RaisePropertyChanged("~B{n&vvw'=Y<[t7mop(+t.xw}");
            }
        }
        /// <summary>
        /// VipOperSendPoint is a decimal, so fractional point values such as 2.5 are kept exactly.
        /// </summary>
        private decimal _vipOperSendPoint;
        public virtual decimal VipOperSendPoint {
            get {
                return _vipOperSendPoint;
            }
            set {
                _vipOperSendPoint = value;
                RaisePropertyChanged("MHNCTFD_.Ntm7iqSWQY]]b");
            }
        }
    }
}
