/*
 * Carries one product's sorting quantity difference, cyqty, together with product id, barcode,
 * name, unit and size for display beside it. Each property stores its backing field and passes its
 * own name to RaisePropertyChanged, so a bound view updates column by column. Nothing is derived
 * or checked here: the string fields start as null and cyqty as 0, and any value, negative or
 * zero, is stored as given.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 分拣差异单明细类
    /// </summary>
    [Serializable]
    public class t_sorting_bill_detail_diff_Model : NotificationObject
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productid
        {
            get { return _productid; }
            set { _productid = value; RaisePropertyChanged("productid"); }
        }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; RaisePropertyChanged("barcode"); }
        }


        /// <summary>
        /// 商品名称
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("name"); }
        }


        /// <summary>
        /// 商品单位
        /// </summary>
        public string unit
        {
            get { return _unit; }
            set { _unit = value; RaisePropertyChanged("unit"); }
        }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string size
        {
            get { return _size; }
            set { _size = value; RaisePropertyChanged("size"); }
        }

        /// <summary>
        /// 差异数量
        /// </summary>
        public decimal cyqty
        {
            get { return _cyqty; }
            set { _cyqty = value; RaisePropertyChanged("cyqty"); }
        }

        private string _productid;
        private string _barcode;
        private string _name;
        private string _unit;
        private string _size;
        private decimal _cyqty;
    }
}
