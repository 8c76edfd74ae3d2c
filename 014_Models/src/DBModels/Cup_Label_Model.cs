/*
 * Holds the text values printed on a cup label as strings. These are counts and amounts, bill and
 * order numbers, a memo, a table number, a price split into integer and decimal parts, a spec, and
 * the product name and code. Each field starts as an empty string, and each setter stores the
 * value and then calls RaisePropertyChanged with nameof the lowercase property. No setter checks
 * or converts its value, so numbers are stored exactly as the caller formats them.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 杯子标签模型
    /// </summary>
    [Serializable]
    public class Cup_Label_Model : NotificationObject
    {
        /// <summary>
        /// The fields use camel case while the properties are all lowercase, and the name passed to
        /// RaisePropertyChanged is the lowercase property name, not the field name.
        /// </summary>
        string _labelProductNums = "";
        /// <summary>
        /// 标签输出：商品件数
        /// </summary>
        public string labelproductnums
        {
            get { return _labelProductNums; }
            set { _labelProductNums = value; RaisePropertyChanged(nameof(labelproductnums)); }
        }

        string _labelProductRrPrice = "";
        /// <summary>
        /// 标签输出：特价商品数量
        /// </summary>
        public string labelproductrrprice
        {
            get { return _labelProductRrPrice; }
            set { _labelProductRrPrice = value; RaisePropertyChanged(nameof(labelproductrrprice)); }
        }

        string _labelProductRrAmt = "";

        /// <summary>
        /// 标签输出：特价商品总金额
        /// </summary>
        public string labelproductrramt

        {
            get { return _labelProductRrAmt; }
            set { _labelProductRrAmt = value; RaisePropertyChanged(nameof(labelproductrramt)); }
        }

        string _prnLabelBillNo = "";

        /// <summary>
        /// 标签输出：称重单号
        /// </summary>
        public string prnlabelbillno
        {
            get { return _prnLabelBillNo; }
            set { _prnLabelBillNo = value; RaisePropertyChanged(nameof(prnlabelbillno)); }
        }

        /// <summary>
        /// prnorderno, prnlabelmemo and prnlabeltableno follow the same pattern as the documented
        /// fields: they start empty and raise their own names.
        /// </summary>
        string _prnOrderNo = "";

        public string prnorderno
        {
            get { return _prnOrderNo; }
            set { _prnOrderNo = value; RaisePropertyChanged(nameof(prnorderno)); }
        }

        string _prnLabelMemo = "";
        public string prnlabelmemo
        {
            get { return _prnLabelMemo; }
            set { _prnLabelMemo = value; RaisePropertyChanged(nameof(prnlabelmemo)); }
        }

        string _prnLabelTableNo = "";

        public string prnlabeltableno
        {
            get { return _prnLabelTableNo; }
            set { _prnLabelTableNo = value; RaisePropertyChanged(nameof(prnlabeltableno)); }
        }
        /// <summary>
        /// The integer and decimal parts are two independent strings that nothing here keeps
        /// consistent, so a caller that changes the price must set both prnsellpriceint and
        /// prnsellpricedot.
        /// </summary>
        string _prnSellPriceInt = "";
        /// <summary>
        /// 标签数值整数部分
        /// </summary>
        public string prnsellpriceint
        {
            get { return _prnSellPriceInt; }
            set { _prnSellPriceInt = value; RaisePropertyChanged(nameof(prnsellpriceint)); }
        }

        string _prnSellPriceDot = "";
        /// <summary>
        /// 标签数值的小数部分
        /// </summary>
        public string prnsellpricedot
        {
            get { return _prnSellPriceDot; }
            set { _prnSellPriceDot = value; RaisePropertyChanged(nameof(prnsellpricedot)); }
        }
        string _prnSpecInfo = "";
        /// <summary>
        /// 标签的规格
        /// </summary>
        public string prnspecinfo
        {
            get { return _prnSpecInfo; }
            set { _prnSpecInfo = value; RaisePropertyChanged(nameof(prnspecinfo)); }
        }
        string _prnLabelProductName = "";

        /// <summary>
        /// 标签的商品名称
        /// </summary>
        public string prnlabelproductname
        {
            get { return _prnLabelProductName; }
            set { _prnLabelProductName = value; RaisePropertyChanged(nameof(prnlabelproductname)); }
        }
        string _prnLabelProductCode = "";

        /// <summary>
        /// 标签的商品编号
        /// </summary>
        public string prnlabelproductcode
        {
            get { return _prnLabelProductCode; }
            set { _prnLabelProductCode = value; RaisePropertyChanged(nameof(prnlabelproductcode)); }
        }
    }
}
