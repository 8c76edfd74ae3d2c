using Models.DBModels;
using System;
using System.Collections.Generic;

namespace Models.DtoModels.SerialNo
{
    /// <summary>
    /// Serial-number check request sent with a bill. snitems is null until set, and nothing here
    /// guards against a null or empty list.
    /// </summary>
    [Serializable]
    public class CheckSerialNoModel
    {
        /// <summary>
        /// 业务主键
        /// </summary>
        public string bsid { get; set; }
        /// <summary>
        /// 单据类型
        /// </summary>
        public string billtype { get; set; }
        /// <summary>
        /// 单据名称
        /// </summary>
        public string billtypename { get; set; }
        /// <summary>
        /// snitems
        /// </summary>
        public List<serialNoModel> snitems { get; set; }
        /// <summary>
        /// outtype
        /// </summary>
        public int outtype { get; set; }
    }

    /// <summary>
    /// Result row of a serial-number check. This type does not notify, so it suits one-way data
    /// only.
    /// </summary>
    public class CheckSerialNoReuslt
    {
        /// <summary>
        /// id
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal qty { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public int sid { get; set; }
        /// <summary>
        /// spid
        /// </summary>
        public int spid { get; set; }
        /// <summary>
        /// 商品标识码
        /// </summary>
        public string productid { get; set; }
        /// <summary>
        /// 商品序列号
        /// </summary>
        public string serialno { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime updatetime { get; set; }
    }
    //校验后返回的信息添加结构体
    public class SerialNoProductModel : NotificationObject
    {
        /// <summary>
        /// Only snitems raises PropertyChanged. Assigning a new collection refreshes bindings,
        /// while adding or removing items relies on the ObservableCollection's own events. The
        /// scalar properties do not notify.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<serialNoModel> _snitems;
        /// <summary>
        /// productid
        /// </summary>
        public string productid { get; set; }
        /// <summary>
        /// productcode
        /// </summary>
        public string productcode { get; set; }
        /// <summary>
        /// code
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// sellprice
        /// </summary>
        public decimal sellprice { get; set; }
        /// <summary>
        /// productname
        /// </summary>
        public string productname { get; set; }
        /// <summary>
        /// productsize
        /// </summary>
        public string productsize { get; set; }
        /// <summary>
        /// price
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// snitems
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<serialNoModel> snitems { get => _snitems; set { _snitems = value; RaisePropertyChanged("snitems"); } }
    }
}
