/*
 * Bundles what one label print needs: a print-flow record, a product record, and print-time values
 * such as count, weight, amounts, spec, price pieces, bill, order, memo and table numbers. Each
 * property keeps its value in a backing field. Most setters also pass the property's own name as a
 * string to RaisePropertyChanged from NotificationObject, so bound views re-read the value. No
 * setter compares the old and new values, so assigning the same value again still raises a
 * notification. Nothing here computes one property from another, so callers fill each field
 * themselves.
 */
using System;
using Models.DBModels;

namespace Models.DBModels
{
    /// <summary>
    /// Both nested model types held here are also marked Serializable.
    /// </summary>
    [Serializable]
    public class t_label_Product_Model : NotificationObject
    {
        #region 成员
        /// <summary>
        /// Starts null; the setter keeps the reference it is given, so edits to that record raise
        /// notifications on the record itself, not a LabelData change here.
        /// </summary>
        private t_label_print_flow_Model _labelData;
        public t_label_print_flow_Model LabelData
        {
            get
            {
                return _labelData;
            }
            set
            {
                _labelData = value;
                // The string must match the property name exactly; if the property is renamed
                // without this literal, bindings to it stop refreshing.
                RaisePropertyChanged("LabelData");
            }
        }

        /// <summary>
        /// Starts null like _labelData, so reading ProductData members on a fresh instance throws a
        /// NullReferenceException until a record is assigned.
        /// </summary>
        private t_bi_product_Model _productData;
        public t_bi_product_Model ProductData
        {
            get
            {
                return _productData;
            }
            set
            {
                _productData = value;
                RaisePropertyChanged("ProductData");
            }
        }

        /// <summary>
        /// Most string fields here start as "" rather than null, so Length and concatenation work
        /// on a fresh instance without a null check.
        /// </summary>
        private string _vendorcode = "";
        public string vendorcode
        {
            get
            {
                return _vendorcode;
            }
            set
            {
                _vendorcode = value;
                RaisePropertyChanged("vendorcode");
            }
        }

        /// <summary>
        /// Defaults to 1, so an untouched instance asks for one copy; the setter has no check that
        /// stops 0 or negative counts from being stored.
        /// </summary>
        private int _printCount = 1;
        public int PrintCount
        {
            get
            {
                return _printCount;
            }
            set
            {
                _printCount = value;
                RaisePropertyChanged("PrintCount");
            }
        }

        /// <summary>
        /// Weight and amount are decimals here, while labelproductrrprice and labelproductrramt
        /// below hold their values as preformatted strings.
        /// </summary>
        private decimal _productweight = 0;
        public decimal productweight
        {
            get
            {
                return _productweight;
            }
            set
            {
                _productweight = value;
                RaisePropertyChanged("productweight");
            }
        }

        private decimal _productamt = 0;
        public decimal productamt
        {
            get
            {
                return _productamt;
            }
            set
            {
                _productamt = value;
                RaisePropertyChanged("productamt");
            }
        }

        private string _weightspec = "";
        public string weightspec
        {
            get
            {
                return _weightspec;
            }
            set
            {
                _weightspec = value;
                RaisePropertyChanged("weightspec");
            }
        }

        /// <summary>
        /// specprice is a decimal, while the printed spec text is stored separately in prnspecinfo;
        /// nothing in this class keeps the two in step.
        /// </summary>
        private decimal _specprice = 0;
        public decimal specprice
        {
            get
            {
                return _specprice;
            }
            set
            {
                _specprice = value;
                RaisePropertyChanged("specprice");
            }
        }

        private string _labelproductnums = "";
        public string labelproductnums
        {
            get
            {
                return _labelproductnums;
            }
            set
            {
                _labelproductnums = value;
                RaisePropertyChanged("labelproductnums");
            }
        }
        private string _labelproductrrprice = "";
        public string labelproductrrprice
        {
            get
            {
                return _labelproductrrprice;
            }
            set
            {
                _labelproductrrprice = value;
                RaisePropertyChanged("labelproductrrprice");
            }
        }

        private string _labelproductrramt = "";
        public string labelproductrramt
        {
            get
            {
                return _labelproductrramt;
            }
            set
            {
                _labelproductrramt = value;
                RaisePropertyChanged("labelproductrramt");
            }
        }

        private string _prnlabelbillno = "";
        public string prnlabelbillno
        {
            get
            {
                return _prnlabelbillno;
            }
            set
            {
                _prnlabelbillno = value;
                RaisePropertyChanged("prnlabelbillno");
            }
        }

        private string _prnorderno = "";
        public string prnorderno
        {
            get
            {
                return _prnorderno;
            }
            set
            {
                _prnorderno = value;
                RaisePropertyChanged("prnorderno");
            }
        }

        private string _prnlabelmemo = "";
        public string prnlabelmemo
        {
            get
            {
                return _prnlabelmemo;
            }
            set
            {
                _prnlabelmemo = value;
                RaisePropertyChanged("prnlabelmemo");
            }
        }

        private string _prnlabeltableno = "";
        public string prnlabeltableno
        {
            get
            {
                return _prnlabeltableno;
            }
            set
            {
                _prnlabeltableno = value;
                RaisePropertyChanged("prnlabeltableno");
            }
        }

        private string _sourcecode = "";
        public string sourcecode
        {
            get
            {
                return _sourcecode;
            }
            set
            {
                _sourcecode = value;
                RaisePropertyChanged("sourcecode");
            }
        }

        /// <summary>
        /// prnsellpriceint and prnsellpricedot are separate strings with no link in this class to
        /// specprice or any other decimal, so whoever sets one must set the other separately.
        /// </summary>
        private string _prnsellpriceint = "";
        public string prnsellpriceint
        {
            get
            {
                return _prnsellpriceint;
            }
            set
            {
                _prnsellpriceint = value;
                RaisePropertyChanged("prnsellpriceint");
            }
        }

        private string _prnsellpricedot = "";
        public string prnsellpricedot
        {
            get
            {
                return _prnsellpricedot;
            }
            set
            {
                _prnsellpricedot = value;
                RaisePropertyChanged("prnsellpricedot");
            }
        }

        private string _prnspecinfo = "";
        public string prnspecinfo
        {
            get
            {
                return _prnspecinfo;
            }
            set
            {
                _prnspecinfo = value;
                RaisePropertyChanged("prnspecinfo");
            }
        }

        /// <summary>
        /// qty here starts at 0, while qty on a new t_label_print_flow_Model starts at 1, so the
        /// two defaults differ.
        /// </summary>
        private decimal _qty = 0;
        public decimal qty
        {
            get
            {
                return _qty;
            }
            set
            {
                _qty = value;
                RaisePropertyChanged("qty");
            }
        }

        /// <summary>
        /// From here down the setters only store the value and raise no change notification, so a
        /// view bound to these five properties does not refresh when they are set after binding.
        /// </summary>
        private decimal _customlastprice;
        public decimal customlastprice
        {
            get
            {
                return _customlastprice;
            }
            set
            {
                _customlastprice = value;
            }
        }

        private decimal _customfirmprice;
        public decimal customfirmprice
        {
            get
            {
                return _customfirmprice;
            }
            set
            {
                _customfirmprice = value;
            }
        }

        /// <summary>
        /// batchno, validday and productdate start null, unlike the "" defaults above, so code
        /// formatting them needs a null check.
        /// </summary>
        private string _batchno;
        public string batchno
        {
            get
            {
                return _batchno;
            }
            set
            {
                _batchno = value;
            }
        }

        private string _validday;
        public string validday
        {
            get
            {
                return _validday;
            }
            set
            {
                _validday = value;
            }
        }

        /// <summary>
        /// productdate is a string, not a DateTime, so its format is whatever the caller writes.
        /// </summary>
        private string _productdate;
        public string productdate
        {
            get
            {
                return _productdate;
            }
            set
            {
                _productdate = value;
            }
        }
        #endregion        
    }
}
