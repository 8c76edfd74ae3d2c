using System;
using System.Collections.Generic;
using System.ComponentModel;
using Models.DBModels;

namespace Models.LabelModel
{
    /// <summary>
    /// 标签打印的商品行（DisplayName 与标签项目名一致）
    /// </summary>
    [Serializable]
    public class DataGridProdutList : NotificationObject
    {
        private string _Id;
        public string Id { get { return _Id; } set { _Id = value; RaisePropertyChanged("Id"); } }

        private string _productid;
        public string productid { get { return _productid; } set { _productid = value; RaisePropertyChanged("productid"); } }

        private string _productcode;
        [DisplayName("商品条形码")]
        public string productcode { get { return _productcode; } set { _productcode = value; RaisePropertyChanged("productcode"); } }

        private string _printProductcode;
        public string printProductcode { get { return _printProductcode; } set { _printProductcode = value; RaisePropertyChanged("printProductcode"); } }

        private string _code;
        [DisplayName("自编码")]
        public string code { get { return _code; } set { _code = value; RaisePropertyChanged("code"); } }

        private string _productname;
        [DisplayName("商品名称")]
        public string productname { get { return _productname; } set { _productname = value; RaisePropertyChanged("productname"); } }

        private string _productunit;
        [DisplayName("单位")]
        public string productunit { get { return _productunit; } set { _productunit = value; RaisePropertyChanged("productunit"); } }

        private string _productsizeid;
        public string productsizeid { get { return _productsizeid; } set { _productsizeid = value; RaisePropertyChanged("productsizeid"); } }

        private string _sizename;
        [DisplayName("尺码")]
        public string sizename { get { return _sizename; } set { _sizename = value; RaisePropertyChanged("sizename"); } }

        private string _colorname;
        [DisplayName("颜色")]
        public string colorname { get { return _colorname; } set { _colorname = value; RaisePropertyChanged("colorname"); } }

        private string _colorcodevalue;
        [DisplayName("色码")]
        public string colorcodevalue { get { return _colorcodevalue; } set { _colorcodevalue = value; RaisePropertyChanged("colorcodevalue"); } }

        private string _colorid;
        public string colorid { get { return _colorid; } set { _colorid = value; RaisePropertyChanged("colorid"); } }

        private string _sizeid;
        public string sizeid { get { return _sizeid; } set { _sizeid = value; RaisePropertyChanged("sizeid"); } }

        private string _sellprice;
        [DisplayName("价格")]
        public string sellprice { get { return _sellprice; } set { _sellprice = value; RaisePropertyChanged("sellprice"); } }

        private string _mprice1;
        [DisplayName("会员价1")]
        public string mprice1 { get { return _mprice1; } set { _mprice1 = value; RaisePropertyChanged("mprice1"); } }

        private string _promotionprice;
        [DisplayName("促销价")]
        public string promotionprice { get { return _promotionprice; } set { _promotionprice = value; RaisePropertyChanged("promotionprice"); } }

        private string _specialPrice;
        [DisplayName("特价")]
        public string specialPrice { get { return _specialPrice; } set { _specialPrice = value; RaisePropertyChanged("specialPrice"); } }

        private string _shengxianprice;
        [DisplayName("生鲜价")]
        public string shengxianprice { get { return _shengxianprice; } set { _shengxianprice = value; RaisePropertyChanged("shengxianprice"); } }

        private string _shijinprice;
        [DisplayName("市斤价")]
        public string shijinprice { get { return _shijinprice; } set { _shijinprice = value; RaisePropertyChanged("shijinprice"); } }

        private string _discountrate;
        public string discountrate { get { return _discountrate; } set { _discountrate = value; RaisePropertyChanged("discountrate"); } }

        private string _prnsellpriceint;
        [DisplayName("零售价整")]
        public string prnsellpriceint { get { return _prnsellpriceint; } set { _prnsellpriceint = value; RaisePropertyChanged("prnsellpriceint"); } }

        private string _prnsellpricedot;
        [DisplayName("零售价小数")]
        public string prnsellpricedot { get { return _prnsellpricedot; } set { _prnsellpricedot = value; RaisePropertyChanged("prnsellpricedot"); } }

        private string _prncurrenttime;
        [DisplayName("当前时间")]
        public string prncurrenttime { get { return _prncurrenttime; } set { _prncurrenttime = value; RaisePropertyChanged("prncurrenttime"); } }

        private string _productdate;
        [DisplayName("生产日期")]
        public string productdate { get { return _productdate; } set { _productdate = value; RaisePropertyChanged("productdate"); } }

        private string _validdate;
        [DisplayName("有效期")]
        public string validdate { get { return _validdate; } set { _validdate = value; RaisePropertyChanged("validdate"); } }

        private string _validday;
        [DisplayName("有效期天数")]
        public string validday { get { return _validday; } set { _validday = value; RaisePropertyChanged("validday"); } }

        private string _promotionbegintime;
        [DisplayName("促销起始时间")]
        public string promotionbegintime { get { return _promotionbegintime; } set { _promotionbegintime = value; RaisePropertyChanged("promotionbegintime"); } }

        private string _promotionendtime;
        [DisplayName("促销结束时间")]
        public string promotionendtime { get { return _promotionendtime; } set { _promotionendtime = value; RaisePropertyChanged("promotionendtime"); } }

        private string _vendorid;
        public string vendorid { get { return _vendorid; } set { _vendorid = value; RaisePropertyChanged("vendorid"); } }

        private string _vendorcode;
        [DisplayName("货商编码")]
        public string vendorcode { get { return _vendorcode; } set { _vendorcode = value; RaisePropertyChanged("vendorcode"); } }

        private string _sourcecode;
        [DisplayName("溯源码")]
        public string sourcecode { get { return _sourcecode; } set { _sourcecode = value; RaisePropertyChanged("sourcecode"); } }

        private string _baractvalue;
        [DisplayName("商品条码")]
        public string baractvalue { get { return _baractvalue; } set { _baractvalue = value; RaisePropertyChanged("baractvalue"); } }

        private string _itemtype;
        public string itemtype { get { return _itemtype; } set { _itemtype = value; RaisePropertyChanged("itemtype"); } }

        private string _comment;
        [DisplayName("产品说明")]
        public string comment { get { return _comment; } set { _comment = value; RaisePropertyChanged("comment"); } }

        private string _Checked;
        public string Checked { get { return _Checked; } set { _Checked = value; RaisePropertyChanged("Checked"); } }

        private string _productweight;
        [DisplayName("商品称重重量")]
        public string productweight { get { return _productweight; } set { _productweight = value; RaisePropertyChanged("productweight"); } }

        private string _stockinqty;
        [DisplayName("入库数量")]
        public string stockinqty { get { return _stockinqty; } set { _stockinqty = value; RaisePropertyChanged("stockinqty"); } }

        private string _pforderedqty;
        [DisplayName("订货数量")]
        public string pforderedqty { get { return _pforderedqty; } set { _pforderedqty = value; RaisePropertyChanged("pforderedqty"); } }

        private string _pfqty;
        [DisplayName("拣货数量")]
        public string pfqty { get { return _pfqty; } set { _pfqty = value; RaisePropertyChanged("pfqty"); } }

        private string _fname;
        [DisplayName("券名称")]
        public string fname { get { return _fname; } set { _fname = value; RaisePropertyChanged("fname"); } }

        private string _productsize;
        [DisplayName("规格")]
        public string productsize { get { return _productsize; } set { _productsize = value; RaisePropertyChanged("productsize"); } }

        private string _brandname;
        [DisplayName("品牌")]
        public string brandname { get { return _brandname; } set { _brandname = value; RaisePropertyChanged("brandname"); } }

        private string _home;
        [DisplayName("产地")]
        public string home { get { return _home; } set { _home = value; RaisePropertyChanged("home"); } }

        private string _vendorname;
        [DisplayName("货商")]
        public string vendorname { get { return _vendorname; } set { _vendorname = value; RaisePropertyChanged("vendorname"); } }

        private string _typename;
        [DisplayName("所属分类")]
        public string typename { get { return _typename; } set { _typename = value; RaisePropertyChanged("typename"); } }

        private string _mprice2;
        [DisplayName("会员价2")]
        public string mprice2 { get { return _mprice2; } set { _mprice2 = value; RaisePropertyChanged("mprice2"); } }

        private string _mprice3;
        [DisplayName("会员价3")]
        public string mprice3 { get { return _mprice3; } set { _mprice3 = value; RaisePropertyChanged("mprice3"); } }

        private string _pfprice1;
        [DisplayName("批发价1")]
        public string pfprice1 { get { return _pfprice1; } set { _pfprice1 = value; RaisePropertyChanged("pfprice1"); } }

        private string _pfprice2;
        [DisplayName("批发价2")]
        public string pfprice2 { get { return _pfprice2; } set { _pfprice2 = value; RaisePropertyChanged("pfprice2"); } }

        private string _pfprice3;
        [DisplayName("批发价3")]
        public string pfprice3 { get { return _pfprice3; } set { _pfprice3 = value; RaisePropertyChanged("pfprice3"); } }

        private string _psprice;
        [DisplayName("配送价")]
        public string psprice { get { return _psprice; } set { _psprice = value; RaisePropertyChanged("psprice"); } }

        private string _lining;
        [DisplayName("里料")]
        public string lining { get { return _lining; } set { _lining = value; RaisePropertyChanged("lining"); } }

        private string _fabric;
        [DisplayName("面料")]
        public string fabric { get { return _fabric; } set { _fabric = value; RaisePropertyChanged("fabric"); } }

        private string _component;
        [DisplayName("成分")]
        public string component { get { return _component; } set { _component = value; RaisePropertyChanged("component"); } }

        private string _executetag;
        [DisplayName("执行标准")]
        public string executetag { get { return _executetag; } set { _executetag = value; RaisePropertyChanged("executetag"); } }

        private string _safetystandards;
        [DisplayName("安全标准")]
        public string safetystandards { get { return _safetystandards; } set { _safetystandards = value; RaisePropertyChanged("safetystandards"); } }

        private string _washingmethod;
        [DisplayName("洗涤方式")]
        public string washingmethod { get { return _washingmethod; } set { _washingmethod = value; RaisePropertyChanged("washingmethod"); } }

        private string _qualitygrade;
        [DisplayName("等级")]
        public string qualitygrade { get { return _qualitygrade; } set { _qualitygrade = value; RaisePropertyChanged("qualitygrade"); } }

        private string _cscodeother;
        [DisplayName("色码辅助条码")]
        public string cscodeother { get { return _cscodeother; } set { _cscodeother = value; RaisePropertyChanged("cscodeother"); } }

        private string _shelves;
        [DisplayName("货架")]
        public string shelves { get { return _shelves; } set { _shelves = value; RaisePropertyChanged("shelves"); } }

        private string _createtime;
        [DisplayName("建档时间")]
        public string createtime { get { return _createtime; } set { _createtime = value; RaisePropertyChanged("createtime"); } }

        private bool _IsChecked;
        public bool IsChecked { get { return _IsChecked; } set { _IsChecked = value; RaisePropertyChanged("IsChecked"); } }

        private int _PrintCount;
        public int PrintCount { get { return _PrintCount; } set { _PrintCount = value; RaisePropertyChanged("PrintCount"); } }

        private int _sort;
        public int sort { get { return _sort; } set { _sort = value; RaisePropertyChanged("sort"); } }

        /// <summary>
        /// 深拷贝一份
        /// </summary>
        public DataGridProdutList DeepClone()
        {
            return ObjectCopierExtensions.DeepClone(this);
        }

        /// <summary>
        /// 手机端标签打印请求（打印流水 + 商品档案）转为打印行；ProductData 不能为空
        /// </summary>
        public static explicit operator DataGridProdutList(t_label_Product_Model info)
        {
            t_bi_product_Model p = info.ProductData;
            t_label_print_flow_Model flow = info.LabelData;
            return new DataGridProdutList()
            {
                Id = p.productid,
                productid = p.productid,
                productcode = p.barcode,
                printProductcode = p.barcode,
                code = p.code,
                productname = p.name,
                productunit = p.unit,
                productsize = p.size,
                colorname = p.colorname,
                sizename = p.sizename,
                colorid = flow == null ? null : flow.colorid,
                sizeid = flow == null ? null : flow.sizeid,
                sellprice = p.sellprice.ToString("0.00"),
                mprice1 = (p.mprice1 ?? 0).ToString("0.00"),
                mprice2 = (p.mprice2 ?? 0).ToString("0.00"),
                mprice3 = (p.mprice3 ?? 0).ToString("0.00"),
                promotionprice = (p.promotionprice ?? 0).ToString("0.00"),
                promotionbegintime = p.promotionbegintime == null ? "" : p.promotionbegintime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                promotionendtime = p.promotionendtime == null ? "" : p.promotionendtime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                validday = p.validday == null ? "" : p.validday.ToString(),
                vendorid = p.vendorid,
                vendorname = p.vendorname,
                brandname = p.brandname,
                home = p.home,
                typename = p.typename,
                fabric = p.fabric,
                lining = p.lining,
                component = p.component,
                comment = p.comment,
                executetag = p.executetag,
                safetystandards = p.safetystandards,
                washingmethod = p.washingmethod,
                qualitygrade = p.qualitygrade,
                shelves = p.shelves,
                Checked = "1",
                PrintCount = flow == null ? 1 : (int)flow.qty
            };
        }
    }
}
