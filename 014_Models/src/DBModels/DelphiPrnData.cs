/*
 * Collects everything a printed document needs into one bindable object. It holds the sale header,
 * lines, payments and member data, plus the headers and lines of transfer requests, sorting bills
 * and special-approval orders, and the loose text fields placed around them (cashier, store,
 * amounts, delivery details). Each property setter stores the value and calls RaisePropertyChanged
 * with the property name as a literal string. The constructor pre-creates only some of the nested
 * objects, so which members are non-null on a fresh instance depends on the group they belong to.
 * Amounts, times and flags are all text with no numeric typing.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// Delphi打印数据
    /// </summary>
    [Serializable]
    public class DelphiPrnData : NotificationObject
    {
        #region 销售
        /// <summary>
        /// 销售主表
        /// </summary>
        public t_sale_master_Model prnmaster { get { return _prnmaster; } set { _prnmaster = value; RaisePropertyChanged("prnmaster"); } }
        /// <summary>
        /// Set in the constructor to a new, empty t_sale_master_Model, so a fresh instance never
        /// has this null unless a caller later assigns null.
        /// </summary>
        private t_sale_master_Model _prnmaster;
        /// <summary>
        /// 销售明细表
        /// </summary>
        public List<t_sale_detail_Model> prndetail { get { return _prndetail; } set { _prndetail = value; RaisePropertyChanged("prndetail"); } }
        /// <summary>
        /// Starts as an empty list from the constructor, so printing a sale with no lines sees zero
        /// items rather than null.
        /// </summary>
        private List<t_sale_detail_Model> _prndetail;
        /// <summary>
        /// 销售支付情况
        /// </summary>
        public List<t_sale_payway_Model> prnpaylist { get { return _prnpaylist; } set { _prnpaylist = value; RaisePropertyChanged("prnpaylist"); } }
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned. Code iterating payments
        /// must assign it or check for null first.
        /// </summary>
        private List<t_sale_payway_Model> _prnpaylist;
        /// <summary>
        /// 销售会员信息
        /// </summary>
        public t_vip_info_Model prnvipinfo { get { return _prnvipinfo; } set { _prnvipinfo = value; RaisePropertyChanged("prnvipinfo"); } }
        /// <summary>
        /// Created empty in the constructor, so a sale without a member still has an object here,
        /// holding whatever defaults t_vip_info_Model gives it.
        /// </summary>
        private t_vip_info_Model _prnvipinfo;
        #endregion

        #region 调拨申请
        /// <summary>
        /// 调拨主表
        /// </summary>
        public t_shop_apply_master_Model shopapplygmaster { get { return _shopapplygmaster; } set { _shopapplygmaster = value; RaisePropertyChanged("shopapplygmaster"); } }
        /// <summary>
        /// The transfer header is not created by the constructor and is null on a fresh instance,
        /// while its detail list below starts empty.
        /// </summary>
        private t_shop_apply_master_Model _shopapplygmaster;
        /// <summary>
        /// 调拨明细表
        /// </summary>
        public List<t_shop_apply_detail_Model> shopapplydetail { get { return _shopapplydetail; } set { _shopapplydetail = value; RaisePropertyChanged("shopapplydetail"); } }
        private List<t_shop_apply_detail_Model> _shopapplydetail;
        #endregion

        #region 分拣单
        /// <summary>
        /// 分拣单主表
        /// </summary>
        public t_sorting_bill_detail_Model sortingmaster { get { return _sortingmaster; } set { _sortingmaster = value; RaisePropertyChanged("sortingmaster"); } }
        /// <summary>
        /// This header uses t_sorting_bill_detail_Model, the same type as the elements of
        /// sortingdetail. Unlike that list, it is not created by the constructor and starts null.
        /// </summary>
        private t_sorting_bill_detail_Model _sortingmaster;
        /// <summary>
        /// 分拣单明细表
        /// </summary>
        public List<t_sorting_bill_detail_Model> sortingdetail { get { return _sortingdetail; } set { _sortingdetail = value; RaisePropertyChanged("sortingdetail"); } }
        private List<t_sorting_bill_detail_Model> _sortingdetail;
        #endregion

        #region 特批单
        /// <summary>
        /// 订单主表固定打一个
        /// </summary>
        public t_pf_order_master_Model ordermaster { get { return _ordermaster; } set { _ordermaster = value; RaisePropertyChanged("ordermaster"); } }
        /// <summary>
        /// ordermaster and productmaster each hold a single record. None of them, nor
        /// orderdetaillist, is created by the constructor, so all three start null.
        /// </summary>
        private t_pf_order_master_Model _ordermaster;
        /// <summary>
        /// 订单明细固定打一个
        /// </summary>
        public t_pf_order_detail_Model productmaster { get { return _productmaster; } set { _productmaster = value; RaisePropertyChanged("productmaster"); } }
        private t_pf_order_detail_Model _productmaster;
        /// <summary>
        /// 订单明细表
        /// </summary>
        public List<t_pf_order_detail_Model> orderdetaillist { get { return _orderdetaillist; } set { _orderdetaillist = value; RaisePropertyChanged("orderdetaillist"); } }
        private List<t_pf_order_detail_Model> _orderdetaillist;

        #endregion

        /// <summary>
        /// 收银员姓名
        /// </summary>
        public string Cashier { get { return _Cashier; } set { _Cashier = value; RaisePropertyChanged("Cashier"); } }
        private string _Cashier = "";


        /// <summary>
        /// 本店名称
        /// </summary>
        public string storename { get { return _storename; } set { _storename = value; RaisePropertyChanged("storename"); } }
        private string _storename = "";

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string username { get { return _username; } set { _username = value; RaisePropertyChanged("username"); } }
        private string _username = "";
        /// <summary>
        /// 机号
        /// </summary>
        public string machno { get { return _machno; } set { _machno = value; RaisePropertyChanged("machno"); } }
        private string _machno = "";
        /// <summary>
        /// 打印方式：1--购物清单打印(购物清单0)；3–金额打印(小票打印)；4--线上传数据；5--效期商品报表打印
        /// </summary>
        public string actpaytype { get { return _actpaytype; } set { _actpaytype = value; RaisePropertyChanged("actpaytype"); } }
        /// <summary>
        /// Default "1" selects shopping-list printing. The other documented codes are "3", "4" and
        /// "5", all stored as text.
        /// </summary>
        private string _actpaytype = "1";
        /// <summary>
        /// 本次小票总使用数量
        /// </summary>
        public string coupons { get { return _coupons; } set { _coupons = value; RaisePropertyChanged("coupons"); } }
        /// <summary>
        /// The coupon count and amount fields below, like DiscountAmt and paidamt, are strings, so
        /// arithmetic on them needs parsing first.
        /// </summary>
        private string _coupons = "";
        /// <summary>
        /// 本次小票总使用金额
        /// </summary>
        public string subtracted { get { return _subtracted; } set { _subtracted = value; RaisePropertyChanged("subtracted"); } }
        private string _subtracted = "";
        /// <summary>
        /// 会员折扣
        /// </summary>
        public string DiscountAmt { get { return _DiscountAmt; } set { _DiscountAmt = value; RaisePropertyChanged("DiscountAmt"); } }
        private string _DiscountAmt = "";
        /// <summary>
        /// 实际支付金额
        /// </summary>
        public string paidamt { get { return _paidamt; } set { _paidamt = value; RaisePropertyChanged("paidamt"); } }
        private string _paidamt = "";
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createtime { get { return _createtime; } set { _createtime = value; RaisePropertyChanged("createtime"); } }
        /// <summary>
        /// Creation and print times are plain strings, so their format is whatever the caller
        /// writes; nothing here converts or checks them.
        /// </summary>
        private string _createtime = "";
        /// <summary>
        /// 打印时间
        /// </summary>
        public string printtime { get { return _printtime; } set { _printtime = value; RaisePropertyChanged("printtime"); } }
        private string _printtime = "";
        /// <summary>
        /// 小票模板信息(本店信息)
        /// </summary>
        public string ordertype { get { return _ordertype; } set { _ordertype = value; RaisePropertyChanged("ordertype"); } }
        private string _ordertype = "";
        /// <summary>
        /// 促销语,有促销活动才打印，打全部促销信息：会员日(活动方式：满减)
        /// </summary>
        public string message { get { return _message; } set { _message = value; RaisePropertyChanged("message"); } }
        private string _message = "";
        /// <summary>
        /// 收货人姓名(网上小票用)
        /// </summary>
        public string consigneename { get { return _consigneename; } set { _consigneename = value; RaisePropertyChanged("consigneename"); } }
        private string _consigneename = "";
        /// <summary>
        /// 收货人电话
        /// </summary>
        public string consigneemobile { get { return _consigneemobile; } set { _consigneemobile = value; RaisePropertyChanged("consigneemobile"); } }
        private string _consigneemobile = "";
        /// <summary>
        /// 指定配送时间
        /// </summary>
        public string sendtime { get { return _sendtime; } set { _sendtime = value; RaisePropertyChanged("sendtime"); } }
        private string _sendtime = "";
        /// <summary>
        /// 配送地址
        /// </summary>
        public string consigneeaddress { get { return _consigneeaddress; } set { _consigneeaddress = value; RaisePropertyChanged("consigneeaddress"); } }
        private string _consigneeaddress = "";
        /// <summary>
        /// 备注(网上订单：线上其它订单)
        /// </summary>
        public string remark { get { return _remark; } set { _remark = value; RaisePropertyChanged("remark"); } }
        private string _remark = "";
        /// <summary>
        /// 是否预打印 0--否 1--是
        /// </summary>
        public string preprintflag { get { return _preprintflag; } set { _preprintflag = value; RaisePropertyChanged("preprintflag"); } }
        /// <summary>
        /// Default "0". As with actpaytype, the flag is text, so the setter accepts "1" and any
        /// other string alike.
        /// </summary>
        private string _preprintflag = "0";
        /// <summary>
        /// 打印人
        /// </summary>
        public string printbyman { get { return _printbyman; } set { _printbyman = value; RaisePropertyChanged("printbyman"); } }
        private string _printbyman = "";
        
        /// <summary>
        /// 自定义字段1，比如调拨是供应商或是送货单抬头
        /// </summary>
        public string supname { get { return _supname; } set { _supname = value; RaisePropertyChanged("supname"); } }
        /// <summary>
        /// supname and signname are general-purpose slots whose meaning depends on which document
        /// type is being printed.
        /// </summary>
        private string _supname = "";
        /// <summary>
        /// 自定义字段2，比如调拨是签收人
        /// </summary>
        public string signname { get { return _signname; } set { _signname = value; RaisePropertyChanged("signname"); } }
        private string _signname = "";

        /// <summary>
        /// Pre-creates the sale master, the sale detail list, the member info, the transfer detail
        /// list and the sorting detail list. Every other reference-typed property stays null until
        /// set.
        /// </summary>
        public DelphiPrnData()
        {
            // Assigns through the properties rather than the fields, so each assignment also calls
            // RaisePropertyChanged during construction.
            this.prnmaster = new t_sale_master_Model();
            this.prndetail = new List<t_sale_detail_Model>();
            this.prnvipinfo = new t_vip_info_Model();
            this.shopapplydetail = new List<t_shop_apply_detail_Model>();
            this.sortingdetail = new List<t_sorting_bill_detail_Model>();
        }
    }
}
