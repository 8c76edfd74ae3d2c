/*
 * Carries one line of a platform stock-in order as plain auto-properties with no change
 * notification. Quantities, prices and amounts are decimal, while ids, flags and sort order are
 * int. A list of these sits under the master record's detailList.
 */
using System.Collections.ObjectModel;

namespace Models.DBModels
{

    public class t_cg_stockinPlatformOrder_detail_Model
    {
        public decimal oriamt { get; set; }
        public string code { get; set; }
        public string productid { get; set; }
        public decimal inprice { get; set; }
        public decimal amt { get; set; }
        public string sizep { get; set; }
        public string remark { get; set; }
        public int spid { get; set; }
        public decimal firmprice { get; set; }
        public string shelves { get; set; }
        public int sid { get; set; }
        public string colorgroupid { get; set; }
        public int colorsizeflag { get; set; }
        public decimal storeageqty { get; set; }
        public decimal oriprice { get; set; }
        public decimal price { get; set; }
        public decimal sellprice { get; set; }
        public string productname { get; set; }
        public int id { get; set; }
        public string barcode { get; set; }
        public int stockflag { get; set; }
        public int validday { get; set; }
        public string pluname { get; set; }
        public decimal oriqty { get; set; }
        public string unit { get; set; }
        public string mbillid { get; set; }
        public int itemtype { get; set; }
        public string sizegroupid { get; set; }
        public decimal qty { get; set; }
        public decimal batchqty { get; set; }
        public int isort { get; set; }
        public int snflag { get; set; }
        public decimal downamt { get; set; }
        public decimal packagenum { get; set; }
        /// <summary>
        /// Serial numbers attached to this line; not initialised, so it is null until assigned, and
        /// as an ObservableCollection it reports its own adds and removes.
        /// </summary>
        public ObservableCollection<serialNoModel> snitems { get; set; }
    }
}
