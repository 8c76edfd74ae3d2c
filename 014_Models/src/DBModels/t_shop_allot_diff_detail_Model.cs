/*
 * Holds one line of a store transfer difference record as a bindable object, keeping the transfer
 * quantity (qty), the shipped quantity (outqty) and the received quantity (inqty) side by side.
 * Every property except snflag writes its private field and then raises a change notification
 * through the NotificationObject base. Unlike the transfer line model, it has no price, cost or
 * amount fields and no derived values. Each quantity notifies only itself, and any difference
 * between them is worked out outside this class.
 */
using System;
using System.Collections.ObjectModel;

namespace Models.DBModels
{
    /// <summary>
    /// 门店调拨差异明细表
    /// </summary>
    [Serializable]
    public  class t_shop_allot_diff_detail_Model : NotificationObject
    {
        /// <summary>
        /// Each backs the property of the same name, whose setter stores the value and raises a
        /// change notification for that name only; no property here is derived from another.
        /// </summary>
        private long _id;
        private int _spid;
        private int _sid;
        private string _mbillid;
        private string _productid;
        /// <summary>
        /// The product is identified by productid plus barcode, and unit and sizep take the place
        /// of the productunit and productsize used by the transfer line model.
        /// </summary>
        private string _barcode;
        private string _productname;
        private string _unit;
        private string _sizep;
        /// <summary>
        /// qty, outqty and inqty are stored independently; setting one notifies only itself, so a
        /// view showing a difference between them must recompute it or be refreshed by its caller.
        /// </summary>
        private decimal _qty;
        private decimal _outqty;
        private decimal _inqty;
        private int _isort;
        private string _batchno;
        /// <summary>
        /// Both dates are nullable, with null meaning no date was recorded.
        /// </summary>
        private DateTime? _birthdate;
        private DateTime? _validdate;
        private string _colorid;
        private string _colorname;
        private string _sizeid;
        private string _sizename;
        private string _remark;
        /// <summary>
        /// IsSelected is virtual, so a derived class can override it along with its notification.
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// pricetype is nullable and starts at 1, though this model carries no price or amount.
        /// </summary>
        private int? _pricetype = 1;
        /// <summary>
        /// The serial-number list starts null until a collection is assigned; replacing it raises
        /// the snitems notification, and item changes are reported by the ObservableCollection.
        /// </summary>
        private ObservableCollection<serialNoModel> _snitems;
        /// <summary>
        /// Serial-number editing starts enabled.
        /// </summary>
        private bool _isSerialIsEnabled = true;
        private string _shelves;
        /// <summary>
        /// Setting snflag stores the value without any change notification, so bound views are not
        /// told of the new value.
        /// </summary>
        private int _snflag;

        /// <summary>
        /// ID
        /// </summary>
        public long id { get { return _id; } set { _id = value; RaisePropertyChanged(nameof(id)); } }
        /// <summary>
        /// 门店ID
        /// </summary>
        public int spid { get { return _spid; } set { _spid = value; RaisePropertyChanged(nameof(spid)); } }
        /// <summary>
        /// 加盟商ID
        /// </summary>
        public int sid { get { return _sid; } set { _sid = value; RaisePropertyChanged(nameof(sid)); } }
        /// <summary>
        /// 单据号
        /// </summary>
        public string mbillid { get { return _mbillid; } set { _mbillid = value; RaisePropertyChanged(nameof(mbillid)); } }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productid { get { return _productid; } set { _productid = value; RaisePropertyChanged(nameof(productid)); } }
        /// <summary>
        /// 条码
        /// </summary>
        public string barcode { get { return _barcode; } set { _barcode = value; RaisePropertyChanged(nameof(barcode)); } }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productname { get { return _productname; } set { _productname = value; RaisePropertyChanged(nameof(productname)); } }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string unit { get { return _unit; } set { _unit = value; RaisePropertyChanged(nameof(unit)); } }
        /// <summary>
        /// 商品尺寸
        /// </summary>
        public string sizep { get { return _sizep; } set { _sizep = value; RaisePropertyChanged(nameof(sizep)); } }
        /// <summary>
        /// 调拨数量
        /// </summary>
        public decimal qty { get { return _qty; } set { _qty = value; RaisePropertyChanged(nameof(qty)); } }
        /// <summary>
        /// 出库数
        /// </summary>
        public decimal outqty { get { return _outqty; } set { _outqty = value; RaisePropertyChanged(nameof(outqty)); } }
        /// <summary>
        /// 实收数
        /// </summary>
        public decimal inqty { get { return _inqty; } set { _inqty = value; RaisePropertyChanged(nameof(inqty)); } }
        /// <summary>
        /// 排序字段
        /// </summary>
        public int isort { get { return _isort; } set { _isort = value; RaisePropertyChanged(nameof(isort)); } }
        /// <summary>
        /// 产品批次号
        /// </summary>
        public string batchno { get { return _batchno; } set { _batchno = value; RaisePropertyChanged(nameof(batchno)); } }
        /// <summary>
        /// 产品生产日期
        /// </summary>
        public DateTime? birthdate { get { return _birthdate; } set { _birthdate = value; RaisePropertyChanged(nameof(birthdate)); } }
        /// <summary>
        /// 产品过期日期
        /// </summary>
        public DateTime? validdate { get { return _validdate; } set { _validdate = value; RaisePropertyChanged(nameof(validdate)); } }
        /// <summary>
        /// 产品颜色
        /// </summary>
        public string colorid { get { return _colorid; } set { _colorid = value; RaisePropertyChanged(nameof(colorid)); } }
        /// <summary>
        /// 产品颜色名
        /// </summary>
        public string colorname { get { return _colorname; } set { _colorname = value; RaisePropertyChanged(nameof(colorname)); } }
        /// <summary>
        /// 产品尺码
        /// </summary>
        public string sizeid { get { return _sizeid; } set { _sizeid = value; RaisePropertyChanged(nameof(sizeid)); } }
        /// <summary>
        /// 产品尺码名
        /// </summary>
        public string sizename { get { return _sizename; } set { _sizename = value; RaisePropertyChanged(nameof(sizename)); } }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get { return _remark; } set { _remark = value; RaisePropertyChanged(nameof(remark)); } }
        /// <summary>
        /// 是否选中
        /// </summary>
        public virtual bool IsSelected { get { return _isSelected; } set { _isSelected = value; RaisePropertyChanged(nameof(IsSelected)); } }
        /// <summary>
        /// 当前价格类型
        /// </summary>
        public int? pricetype { get { return _pricetype; } set { _pricetype = value; RaisePropertyChanged(nameof(pricetype)); } }
        /// <summary>
        /// 序列号单据列表
        /// </summary>
        public ObservableCollection<serialNoModel> snitems { get { return _snitems; } set { _snitems = value; RaisePropertyChanged(nameof(snitems)); } }
        /// <summary>
        /// 子单据序列号是否可修改
        /// </summary>
        public bool IsSerialIsEnabled { get { return _isSerialIsEnabled; } set { _isSerialIsEnabled = value; RaisePropertyChanged(nameof(IsSerialIsEnabled)); } }
        /// <summary>
        /// 货架信息
        /// </summary>
        public string shelves { get { return _shelves; } set { _shelves = value; RaisePropertyChanged(nameof(shelves)); } }
        /// <summary>
        /// 序列号生成方式：1：加盟商重新生成。2：调拨中心重新生成
        /// </summary>
        public int snflag { get { return _snflag; } set { _snflag = value; } }
    }
}
