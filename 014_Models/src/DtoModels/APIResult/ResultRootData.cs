using System.Collections.Generic;
using Models.DBModels;

namespace Models.DtoModels.APIResult
{
    /// <summary>
    /// Outer envelope of a server reply; only data holds the bill, the rest describes the call
    /// itself.
    /// </summary>
    public class ResultRootData
    {
        /// <summary>
        /// data对象
        /// </summary>
        public mp_ResultData data { get; set; }

        /// <summary>
        /// otherdata
        /// </summary>
        public string otherdata { get; set; }

        /// <summary>
        /// requesttime
        /// </summary>
        public string requesttime { get; set; }

        /// <summary>
        /// responsetime
        /// </summary>
        public string responsetime { get; set; }

        /// <summary>
        /// retcode
        /// </summary>
        public int retcode { get; set; }

        /// <summary>
        /// retmsg
        /// </summary>
        public string retmsg { get; set; }

        /// <summary>
        /// runtime
        /// </summary>
        public int runtime { get; set; }

        /// <summary>
        /// server
        /// </summary>
        public string server { get; set; }

        /// <summary>
        /// sid
        /// </summary>
        public int sid { get; set; }

        /// <summary>
        /// spid
        /// </summary>
        public int spid { get; set; }

        /// <summary>
        /// uri
        /// </summary>
        public string uri { get; set; }

        /// <summary>
        /// uuid
        /// </summary>
        public string uuid { get; set; }
    }

    /// <summary>
    /// Body of a price change bill: the bill header, its id and flag, and its item lines.
    /// </summary>
    public class mp_ResultData
    {
        /// <summary>
        /// mastre对象
        /// </summary>
        public t_mp_master_Model mastre { get; set; }

        /// <summary>
        /// billid
        /// </summary>
        public string billid { get; set; }

        /// <summary>
        /// singflag
        /// </summary>
        public string singflag { get; set; }

        /// <summary>
        /// orders数组
        /// </summary>
        public List<OrdersItem> orders { get; set; }
    }

    /// <summary>
    /// One item line of a price change bill, pairing each current price with its new counterpart.
    /// </summary>
    public class OrdersItem
    {
        /// <summary>
        /// DisplayNewinPrice
        /// </summary>
        public string DisplayNewinPrice { get; set; }

        /// <summary>
        /// productcode
        /// </summary>
        public string productcode { get; set; }

        /// <summary>
        /// newpfprice3
        /// </summary>
        public decimal newpfprice3 { get; set; }

        /// <summary>
        /// productid
        /// </summary>
        public string productid { get; set; }

        /// <summary>
        /// newsellprice
        /// </summary>
        public decimal newsellprice { get; set; }

        /// <summary>
        /// inprice
        /// </summary>
        public decimal inprice { get; set; }

        /// <summary>
        /// IsSelected
        /// </summary>
        public string IsSelected { get; set; }

        /// <summary>
        /// DisplayNewVipPrice1
        /// </summary>
        public string DisplayNewVipPrice1 { get; set; }

        /// <summary>
        /// spid
        /// </summary>
        public int spid { get; set; }

        /// <summary>
        /// grossrate
        /// </summary>
        public double grossrate { get; set; }

        /// <summary>
        /// sid
        /// </summary>
        public int sid { get; set; }

        /// <summary>
        /// vipprice2
        /// </summary>
        public decimal vipprice2 { get; set; }

        /// <summary>
        /// vipprice3
        /// </summary>
        public decimal vipprice3 { get; set; }

        /// <summary>
        /// vipprice1
        /// </summary>
        public decimal vipprice1 { get; set; }

        /// <summary>
        /// newminsellprice
        /// </summary>
        public decimal newminsellprice { get; set; }

        /// <summary>
        /// pfprice3
        /// </summary>
        public decimal pfprice3 { get; set; }

        /// <summary>
        /// productunit
        /// </summary>
        public string productunit { get; set; }

        /// <summary>
        /// productsize
        /// </summary>
        public string productsize { get; set; }

        /// <summary>
        /// sellprice
        /// </summary>
        public decimal sellprice { get; set; }

        /// <summary>
        /// newpsprice
        /// </summary>
        public decimal newpsprice { get; set; }

        /// <summary>
        /// newinprice
        /// </summary>
        public decimal newinprice { get; set; }

        /// <summary>
        /// productname
        /// </summary>
        public string productname { get; set; }

        /// <summary>
        /// id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// DisplayNewsellPrice
        /// </summary>
        public string DisplayNewsellPrice { get; set; }

        /// <summary>
        /// pfprice2
        /// </summary>
        public decimal pfprice2 { get; set; }

        /// <summary>
        /// pfprice1
        /// </summary>
        public decimal pfprice1 { get; set; }

        /// <summary>
        /// newvipprice2
        /// </summary>
        public decimal newvipprice2 { get; set; }

        /// <summary>
        /// newvipprice3
        /// </summary>
        public decimal newvipprice3 { get; set; }

        /// <summary>
        /// newvipprice1
        /// </summary>
        public decimal newvipprice1 { get; set; }

        /// <summary>
        /// psprice
        /// </summary>
        public decimal psprice { get; set; }

        /// <summary>
        /// mbillid
        /// </summary>
        public string mbillid { get; set; }

        /// <summary>
        /// minsellprice
        /// </summary>
        public decimal minsellprice { get; set; }

        /// <summary>
        /// isort
        /// </summary>
        public int isort { get; set; }

        /// <summary>
        /// newpfprice2
        /// </summary>
        public decimal newpfprice2 { get; set; }

        /// <summary>
        /// newpfprice1
        /// </summary>
        public decimal newpfprice1 { get; set; }
    }

    /// <summary>
    /// Promotion list reply: count is reported by the server and is not checked against the length
    /// of data.
    /// </summary>
    public class PromotionalPricerResultData
    {
        /// <summary>
        /// count
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// data列表
        /// </summary>
        public List<t_mp_pt_master_Model> data { get; set; }
    }

    /// <summary>
    /// Row of goods nearing expiry; dates and day counts arrive as strings, so any date math needs
    /// parsing first.
    /// </summary>
    public class WarningCommodityDetails
    {
        /// <summary>
        /// batchno
        /// </summary>
        public string batchno { get; set; }

        /// <summary>
        /// code
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// birthdate
        /// </summary>
        public string birthdate { get; set; }

        /// <summary>
        /// validday
        /// </summary>
        public string validday { get; set; }

        /// <summary>
        /// vendorid
        /// </summary>
        public string vendorid { get; set; }

        /// <summary>
        /// sid
        /// </summary>
        public int sid { get; set; }

        /// <summary>
        /// validdate
        /// </summary>
        public string validdate { get; set; }

        /// <summary>
        /// unit
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// size
        /// </summary>
        public string size { get; set; }

        /// <summary>
        /// qty
        /// </summary>
        public decimal qty { get; set; }

        /// <summary>
        /// name
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// barcode
        /// </summary>
        public string barcode { get; set; }

        /// <summary>
        /// vendorname
        /// </summary>
        public string vendorname { get; set; }

        /// <summary>
        /// diffda
        /// </summary>
        public string diffda { get; set; }
    }

    /// <summary>
    /// Supplier list reply, shaped like the promotion list reply with a count and a data list.
    /// </summary>
    public class SupplierResultData
    {
        /// <summary>
        /// count
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// data列表
        /// </summary>
        public List<t_supplier_info_Model> data { get; set; }
    }
}
