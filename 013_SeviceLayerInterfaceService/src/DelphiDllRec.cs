/*
 * Defines a record of label fields laid out for exchange with native code.
 */
using System.Runtime.InteropServices;

namespace SeviceLayer.InterfaceService
{
    public class DelphiDllRec
    {
        #region 标签打印：商品进货、价格调整、商品明细自制、会员消费登记时打印

        /// <summary>
        /// Sequential layout marshals the fields in declaration order, so adding, removing or
        /// reordering any field shifts every later one against the native record. Each string
        /// becomes an ANSI char pointer, so the 46 fields take 184 bytes in a 32-bit process and
        /// 368 in a 64-bit one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)] // Pack指定对齐方式为1字节
        public struct TPrnLabelInfo
        {
            /// <summary>
            /// Every value, including prices, counts and dates, is carried as text, so callers
            /// format numbers into strings before filling the record.
            /// </summary>
            public string barcode;//条形码
            public string name;  // 商品名称
            public string sellprice;  // 零售价格
            public string prnnums;  // 打印数量

 
                 public string size;//尺寸档
                public string unitname;//单位名称
                public string brandname;//品牌名称
                public string home;//产地
                public string vendorname;//厂家名称
                public string vendorcode;//厂家编码
                public string typename;//商品类型名称
                public string mprice1;
                public string mprice2;
                public string mprice3;
                public string colorname;
                public string sizename;
                public string cscode;//填图样号
                public string validday;//保质天数
                public string productvaliddate;//生产日期
                public string productid;
                public string productdate;
                public string shijinprice;
                public string pricetype;
                public string vendorid;

                public string fabric;//面料
                public string lining;
                public string component;
                public string comment;
                public string cscodeother;
                public string code;
                public string promotionprice;
                public string promotionbegintime;
                public string promotionendtime;
                //增加生鲜商品称重重量、商品重量总价、重量规格及重量规格价，以及大小标签一体机的序列号，订单号，标签小料编号，以区分生鲜品杂项和全码的商品总价和单价合计为单价多件件数	20211026
                public string productweight ;
                public string productamt ;
                public string weightspec ;
                public string specprice ;
                public string prnserialno;
                public string labelproductnums;
                public string labelproductrrprice;
                public string labelproductrramt;
                public string prnorderno;
                public string prnlabelmemo;
                public string prnlabeltableno;
                public string prnsellpriceint;
                public string prnsellpricedot;
        }
        #endregion
    }
}
