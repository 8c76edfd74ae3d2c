/*
 * Two serializable data classes, both derived from NotificationObject, describe a
 * stock-modification bill: a master header and its detail rows. Every property setter first stores
 * the value in a private backing field and then calls RaisePropertyChanged with the property's
 * name as a string, so any bound view refreshes. In the master, the status, billtype and outtype
 * setters also raise notices for the derived text properties statusdesc, billtypedesc and
 * qtyTitle. The getters of those text properties compute their strings from the backing fields and
 * never return what their own setters stored. Detail rows reach the master only through
 * DetailList.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// One product row of a modification bill, holding quantities, prices, batch and date data,
    /// color and size, and some view-only state such as selection, display strings and serial
    /// numbers. Each notification string must match its property name exactly, so renaming a
    /// property without changing the literal silently breaks bindings.
    /// </summary>
    [Serializable]
    public class t_kc_modify_detail_Model : NotificationObject
    {
        /// <summary>
        /// (id)[bigint(19,0)]:
        /// </summary>	
        private long id1 = 0;

        public long id
        {
            get { return id1; }
            set { id1 = value; RaisePropertyChanged("id"); }
        }

        /// <summary>
        /// (spid)[int(10,0)]:
        /// </summary>	
        private int spid1 = 0;

        public int spid
        {
            get { return spid1; }
            set { spid1 = value; RaisePropertyChanged("spid"); }
        }

        /// <summary>
        /// (sid)[int(10,0)]:
        /// </summary>	
        private int sid1 = 0;

        public int sid
        {
            get { return sid1; }
            set { sid1 = value; RaisePropertyChanged("sid"); }
        }


        /// <summary>
        /// (mbillid)[char(36)]:
        /// </summary>	
        private string mbillid1;

        /// <summary>
        /// The setter does no length check, so a value of a length other than the char(36) column's
        /// is accepted here and fails only when it reaches storage.
        /// </summary>
        public string mbillid
        {
            get { return mbillid1; }
            set { mbillid1 = value; RaisePropertyChanged("mbillid"); }
        }


        /// <summary>
        /// (productid)[char(36)]:
        /// </summary>	
        private string productid1;

        public string productid
        {
            get { return productid1; }
            set { productid1 = value; RaisePropertyChanged("productid"); }
        }

        /// <summary>
        /// (stockqty)[decimal(17,3)]:
        /// </summary>	
        private decimal stockqty1 = 0;
        /// <summary>
        /// The decimal(17,3) column scale is not enforced: values with more than three decimals are
        /// kept as given, and storage decides the rounding.
        /// </summary>
        public decimal stockqty
        {
            get { return stockqty1; }
            set { stockqty1 = value; RaisePropertyChanged("stockqty"); }
        }

        /// <summary>
        /// (qty)[decimal(17,3)]:
        /// </summary>	
        private decimal qty1 = 0;
        /// <summary>
        /// qty, stockqty and modifyqty are independent fields, and no setter recomputes one from
        /// another, so callers must keep them consistent.
        /// </summary>
        public decimal qty
        {
            get { return qty1; }
            set { qty1 = value; RaisePropertyChanged("qty"); }
        }

        /// <summary>
        /// (modifyqty)[decimal(17,3)]:
        /// </summary>	
        private decimal modifyqty1 = 0;
        public decimal modifyqty
        {
            get { return modifyqty1; }
            set { modifyqty1 = value; RaisePropertyChanged("modifyqty"); }
        }

        /// <summary>
        /// (costprice)[decimal(17,3)]:
        /// </summary>	
        private decimal costprice1 = 0;
        public decimal costprice
        {
            get { return costprice1; }
            set { costprice1 = value; RaisePropertyChanged("costprice"); }
        }

        /// <summary>
        /// (saleprice)[decimal(17,3)]:
        /// </summary>	
        private decimal saleprice1 = 0;
        public decimal saleprice
        {
            get { return saleprice1; }
            set { saleprice1 = value; RaisePropertyChanged("saleprice"); }
        }

        /// <summary>
        /// (amt)[decimal(17,3)]:
        /// </summary>	
        private decimal amt1 = 0;
        /// <summary>
        /// amt is stored as assigned, not derived from a price times a quantity. Changing qty or
        /// costprice leaves amt stale unless the caller also sets it.
        /// </summary>
        public decimal amt
        {
            get { return amt1; }
            set { amt1 = value; RaisePropertyChanged("amt"); }
        }


        /// <summary>
        /// (outflag)[int(10,0)]:
        /// </summary>	
        private int outflag1 = 0;
        public int outflag
        {
            get { return outflag1; }
            set { outflag1 = value; RaisePropertyChanged("outflag"); }
        }

        /// <summary>
        /// (isort)[int(10,0)]:
        /// </summary>	
        private int isort1 = 0;
        public int isort
        {
            get { return isort1; }
            set { isort1 = value; RaisePropertyChanged("isort"); }
        }

        /// <summary>
        /// (batchno)[varchar(50)]:产品批号
        /// </summary>	
        private string batchno1;
        public string batchno
        {
            get { return batchno1; }
            set { batchno1 = value; RaisePropertyChanged("batchno"); }
        }

        /// <summary>
        /// (birthdate)[DateTime(19,0)]:生产日期
        /// </summary>	
        private DateTime? birthdate1 = null;
        /// <summary>
        /// Nullable, so a row with no production date keeps null instead of a placeholder date. It
        /// starts as null.
        /// </summary>
        public DateTime? birthdate
        {
            get { return birthdate1; }
            set { birthdate1 = value; RaisePropertyChanged("birthdate"); }
        }

        /// <summary>
        /// (validdate)[DateTime(19,0)]:有效日期
        /// </summary>	
        private DateTime? validdate1 = null;
        /// <summary>
        /// Nullable like birthdate and also starts as null. Nothing here checks that it falls after
        /// birthdate.
        /// </summary>
        public DateTime? validdate
        {
            get { return validdate1; }
            set { validdate1 = value; RaisePropertyChanged("validdate"); }
        }


        /// <summary>
        /// (colorid)[char(36)]:
        /// </summary>	
        private string colorid1 = "";
        /// <summary>
        /// Starts as an empty string, while colorname starts as null. Code that tests these fields
        /// must handle both forms.
        /// </summary>
        public string colorid
        {
            get { return colorid1; }
            set { colorid1 = value; RaisePropertyChanged("colorid"); }
        }

        /// <summary>
        /// (colorname)[varchar(20)]:
        /// </summary>	
        private string colorname1;
        public string colorname
        {
            get { return colorname1; }
            set { colorname1 = value; RaisePropertyChanged("colorname"); }
        }

        /// <summary>
        /// (sizeid)[char(36)]:
        /// </summary>	
        private string sizeid1 = "";
        /// <summary>
        /// Starts as an empty string, like colorid, while sizename starts as null.
        /// </summary>
        public string sizeid
        {
            get { return sizeid1; }
            set { sizeid1 = value; RaisePropertyChanged("sizeid"); }
        }

        /// <summary>
        /// (sizename)[varchar(20)]:
        /// </summary>	
        private string sizename1;
        public string sizename
        {
            get { return sizename1; }
            set { sizename1 = value; RaisePropertyChanged("sizename"); }
        }

        /// <summary>
        /// (remark)[varchar(255)]:备注
        /// </summary>	
        private string remark1;

        public string remark
        {
            get { return remark1; }
            set { remark1 = value; RaisePropertyChanged("remark"); }
        }

        /// <summary>
        /// (productcode)[varchar(50)]:货号
        /// </summary>	
        private string productcode1;
        public string productcode
        {
            get { return productcode1; }
            set { productcode1 = value; RaisePropertyChanged("productcode"); }
        }

        /// <summary>
        /// (productname)[varchar(50)]:商品名称
        /// </summary>	
        private string productname1;
        public string productname
        {
            get { return productname1; }
            set { productname1 = value; RaisePropertyChanged("productname"); }
        }


        /// <summary>
        /// (productunit)[varchar(50)]:单位
        /// </summary>	
        private string productunit1;
        public string productunit
        {
            get { return productunit1; }
            set { productunit1 = value; RaisePropertyChanged("productunit"); }
        }

        /// <summary>
        /// (productsize)[varchar(250)]:规格
        /// </summary>	
        private string productsize1;
        public string productsize
        {
            get { return productsize1; }
            set { productsize1 = value; RaisePropertyChanged("productsize"); }
        }

        private bool IsSelected1 = false;
        /// <summary>
        /// Declared virtual so a derived row type can override the selection behaviour. It starts
        /// unselected.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return IsSelected1; }
            set { IsSelected1 = value; RaisePropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// Backing field for stock_qty, which is separate from stockqty. Setting one never changes
        /// the other.
        /// </summary>
        private decimal stock_qty1 = 0;
        /// <summary>
        /// (stock_qty)[decimal]:数量
        /// </summary>	
        public decimal stock_qty
        {
            get
            {
                return stock_qty1; ;
            }
            set
            {
                stock_qty1 = value;
                RaisePropertyChanged("stock_qty");
            }
        }

        /// <summary>
        /// Text shown in place of the quantity. It has no link to qty or stock_qty and starts as an
        /// empty string.
        /// </summary>
        private string DisplayQty1 = "";
        /// <summary>
        /// (DisplayQty)[string]:界面显示的数量（新增的为“”）
        /// </summary>	
        public string DisplayQty
        {
            get
            {
                return DisplayQty1; ;
            }
            set
            {
                DisplayQty1 = value;
                RaisePropertyChanged("DisplayQty");
            }
        }

        /// <summary>
        /// Unlike DisplayQty1, this field has no initializer and so starts as null even though its
        /// summary describes new rows as blank. Bindings must accept both null and empty.
        /// </summary>
        private string DisplayModifyqty1;
        /// <summary>
        /// (DisplayModifyqty)[string]:界面显示的数量（新增的为“”）
        /// </summary>	
        public string DisplayModifyqty
        {
            get
            {
                return DisplayModifyqty1; ;
            }
            set
            {
                DisplayModifyqty1 = value;
                RaisePropertyChanged("DisplayModifyqty");
            }

        }

        /// <summary>
        /// Nullable, but it starts at 1 rather than null. A fresh row therefore reports 1 until a
        /// caller clears or changes it.
        /// </summary>
        private int? pricetype1 = 1;
        public int? pricetype
        {
            get
            {
                return pricetype1;
            }
            set
            {
                pricetype1 = value;
                RaisePropertyChanged("pricetype");
            }
        }

        /// <summary>
        /// Starts as null until a collection is assigned. Adding or removing serial numbers raises
        /// the collection's own change events, and this setter notifies only when the whole
        /// collection is replaced.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<serialNoModel> snitems1;
        public System.Collections.ObjectModel.ObservableCollection<serialNoModel> snitems
        {
            get
            {
                return snitems1;
            }
            set
            {
                snitems1 = value;
                RaisePropertyChanged("snitems");
            }
        }
        /// <summary>
        /// Starts as true, so a new row reports serial-number input as enabled until a caller turns
        /// it off.
        /// </summary>
        private bool tempIsSerialIsEnabled = true;
        public bool IsSerialIsEnabled
        {
            get
            {
                return tempIsSerialIsEnabled;
            }
            set
            {
                tempIsSerialIsEnabled = value;
                RaisePropertyChanged("IsSerialIsEnabled");
            }
        }

        private decimal intaxrate1 = 0;
        /// <summary>
        /// Starts at 0 and is stored as given, with no range check.
        /// </summary>
        public decimal intaxrate
        {
            get { return intaxrate1; }
            set { intaxrate1 = value; RaisePropertyChanged("intaxrate"); }
        }

    }

    /// <summary>
    /// Header of a modification bill. Its status and type fields drive computed labels, and
    /// DetailList holds the rows.
    /// </summary>
    [Serializable]
    public class t_kc_modify_master_Model : NotificationObject
    {

        /// <summary>
        /// (id)[bigint(19,0)]:
        /// </summary>	
        private long id1 = 0;

        public long id
        {
            get { return id1; }
            set { id1 = value; RaisePropertyChanged("id"); }
        }

        /// <summary>
        /// (spid)[int(10,0)]:
        /// </summary>	
        private int spid1 = 0;

        public int spid
        {
            get { return spid1; }
            set { spid1 = value; RaisePropertyChanged("spid"); }
        }

        /// <summary>
        /// (sid)[int(10,0)]:
        /// </summary>	
        private int sid1 = 0;

        public int sid
        {
            get { return sid1; }
            set { sid1 = value; RaisePropertyChanged("sid"); }
        }

        /// <summary>
        /// (bsid)[int(10,0)]:
        /// </summary>	
        private int bsid1 = 0;

        public int bsid
        {
            get { return bsid1; }
            set { bsid1 = value; RaisePropertyChanged("bsid"); }
        }

        /// <summary>
        /// (billid)[char(36)]:
        /// </summary>	
        private string billid1;

        /// <summary>
        /// A 36-character identifier column. The setter accepts any string, including null, which
        /// is also the starting value.
        /// </summary>
        public string billid
        {
            get { return billid1; }
            set { billid1 = value; RaisePropertyChanged("billid"); }
        }

        /// <summary>
        /// (billno)[varchar(50)]:
        /// </summary>	
        private string billno1;

        public string billno
        {
            get { return billno1; }
            set { billno1 = value; RaisePropertyChanged("billno"); }
        }

        /// <summary>
        /// (createid)[char(36)]:
        /// </summary>	
        private string createid1;

        public string createid
        {
            get { return createid1; }
            set { createid1 = value; RaisePropertyChanged("createid"); }
        }

        /// <summary>
        /// (createname)[varchar(20)]:
        /// </summary>	
        private string createname1;

        public string createname
        {
            get { return createname1; }
            set { createname1 = value; RaisePropertyChanged("createname"); }
        }

        /// <summary>
        /// (createtime)[datetime(19,0)]:
        /// </summary>	
        private DateTime createtime1;

        /// <summary>
        /// Not nullable, so an unset createtime reads as DateTime.MinValue rather than null.
        /// Storage code must assign it before saving.
        /// </summary>
        public DateTime createtime
        {
            get { return createtime1; }
            set { createtime1 = value; RaisePropertyChanged("createtime"); }
        }

        /// <summary>
        /// (signid)[char(36)]:
        /// </summary>	
        private string signid1;

        public string signid
        {
            get { return signid1; }
            set { signid1 = value; RaisePropertyChanged("signid"); }
        }

        /// <summary>
        /// (signname)[varchar(20)]:
        /// </summary>	
        private string signname1;

        public string signname
        {
            get { return signname1; }
            set { signname1 = value; RaisePropertyChanged("signname"); }
        }

        /// <summary>
        /// (signtime)[datetime(19,0)]:
        /// </summary>	
        private DateTime signtime1;

        /// <summary>
        /// Like createtime, it reads as DateTime.MinValue until a signing time is assigned.
        /// </summary>
        public DateTime signtime
        {
            get { return signtime1; }
            set { signtime1 = value; RaisePropertyChanged("signtime"); }
        }

        /// <summary>
        /// (status)[int(10,0)]:
        /// </summary>	
        private int status1 = 0;

        public int status
        {
            get { return status1; }
            // Raises statusdesc as well because that getter reads status1. Without the second
            // notice, a bound status label would keep showing the old text after a status change.
            set { status1 = value; RaisePropertyChanged("status"); RaisePropertyChanged("statusdesc"); }
        }

        /// <summary>
        /// (statusdesc)[string]:
        /// </summary>	
        private string statusdesc1;
        /// <summary>
        /// The getter never reads statusdesc1. A value given to the setter is stored and announced,
        /// but the next read still returns the text computed from status.
        /// </summary>
        public string statusdesc
        {
            get
            {
                // Only the value equal to DocmentStatus.YZP yields the first label. Every other
                // status, including values outside the enum, falls through to the second label.
                if (status1 == (int)DocmentStatus.YZP)
                    return "已制单";

                return "已审核";
            }

            set { statusdesc1 = value; RaisePropertyChanged("statusdesc"); }
        }

        /// <summary>
        /// (billtype)[int(10,0)]:
        /// </summary>	
        private int billtype1 = 0;

        /// <summary>
        /// Three notices are needed because billtypedesc and qtyTitle both compute from billtype1.
        /// Dropping either one would leave that bound text stale.
        /// </summary>
        public int billtype
        {
            get { return billtype1; }
            set
            {
                billtype1 = value;
                RaisePropertyChanged("billtype");
                RaisePropertyChanged("billtypedesc");
                RaisePropertyChanged("qtyTitle");
            }
        }

        /// <summary>
        /// (billtypedesc)[string]:
        /// </summary>	
        private string billtypedesc1 = "";
        /// <summary>
        /// The getter maps billtype1 onto the four ModifyBillType members and returns the fallback
        /// label for any other number. billtypedesc1 is written by the setter but never read.
        /// </summary>
        public string billtypedesc
        {
            get
            {
                switch (billtype1)
                {
                    // Each case compares against the integer value of the enum member, so the
                    // stored int must use the same numbering as ModifyBillType.
                    case (int)ModifyBillType.KYD:
                        return "库损单";

                    case (int)ModifyBillType.KPD:
                        return "库盘单";

                    case (int)ModifyBillType.KTD:
                        return "库调单";

                    case (int)ModifyBillType.JCDJ:
                        return "基初登记";

                    default:
                        return "未定义";
                }
            }
            set { billtypedesc1 = value; RaisePropertyChanged("billtypedesc"); }
        }

        private int outtype1 = 0;
        /// <summary>
        /// (outtype)[int(10,0)]:库存调整类型
        /// </summary>	
        public int outtype
        {
            get { return outtype1; }
            // Raises qtyTitle because the JCDJ branch of that getter depends on outtype1. Under
            // the other bill types, changing outtype leaves the title text the same.
            set { outtype1 = value; RaisePropertyChanged("outtype"); RaisePropertyChanged("qtyTitle"); }
        }

        private string qtyTitle1 = "";
        /// <summary>
        /// Heading for the row quantity column, computed from billtype1 and, for JCDJ only,
        /// outtype1. For example, with billtype JCDJ and outtype ModifyOutType.outquit the first
        /// JCDJ label is returned, and any other outtype gives the second. Switching billtype to
        /// KYD then returns the loss label whatever outtype holds.
        /// </summary>
        public string qtyTitle
        {
            get
            {

                switch (this.billtype1)
                {
                    case (int)ModifyBillType.KYD:
                        return "损耗数量";

                    // KPD and KTD fall into separate cases that return the same text, so both bill
                    // types show identical headings.
                    case (int)ModifyBillType.KPD:
                        return "原始数量";

                    case (int)ModifyBillType.KTD:
                        return "原始数量";

                    case (int)ModifyBillType.JCDJ:
                        // Only this bill type considers outtype. The comparison uses the enum's
                        // integer value, just as the outer switch does.
                        if (this.outtype1 == (int)ModifyOutType.outquit)
                            return "盘点数量";

                        return "基初数量";

                    // Any billtype outside the four known members gets this label rather than an
                    // exception.
                    default:
                        return "非法数量";
                }
            }
            // qtyTitle1 is stored here but never read by the getter, so assigning qtyTitle cannot
            // override the computed heading.
            set { qtyTitle1 = value; RaisePropertyChanged("qtyTitle"); }
        }

        /// <summary>
        /// (handlerid)[char(36)]:
        /// </summary>	
        private string handlerid1;

        public string handlerid
        {
            get { return handlerid1; }
            set { handlerid1 = value; RaisePropertyChanged("handlerid"); }
        }

        /// <summary>
        /// (handlername)[varchar(20)]:
        /// </summary>	
        private string handlername1;
        public string handlername
        {
            get { return handlername1; }
            set { handlername1 = value; RaisePropertyChanged("handlername"); }
        }

        /// <summary>
        /// (receiver)[varchar(20)]:
        /// </summary>	
        private string receiver1;

        public string receiver
        {
            get { return receiver1; }
            set { receiver1 = value; RaisePropertyChanged("receiver"); }
        }

        /// <summary>
        /// (remark)[varchar(255)]:
        /// </summary>	
        private string remark1;

        public string remark
        {
            get { return remark1; }
            set { remark1 = value; RaisePropertyChanged("remark"); }
        }

        /// <summary>
        /// (recipientid)[char(36)]:
        /// </summary>	
        private string recipientid1;
        /// <summary>
        /// recipientid and recipientname are set independently. Nothing keeps them matched, so
        /// callers change both together.
        /// </summary>
        public string recipientid
        {
            get { return recipientid1; }
            set { recipientid1 = value; RaisePropertyChanged("recipientid"); }
        }

        /// <summary>
        /// (recipientname)[varchar(20)]:
        /// </summary>	
        private string recipientname1;
        public string recipientname
        {
            get { return recipientname1; }
            set { recipientname1 = value; RaisePropertyChanged("recipientname"); }
        }


        /// <summary>
        /// Starts as null, so callers must check it or assign a list before adding rows.
        /// </summary>
        private List<t_kc_modify_detail_Model> DetailList1 = null;

        /// <summary>
        /// A plain List, so adding or removing rows raises no notification. Only assigning a new
        /// list fires the DetailList change event that bound views can see.
        /// </summary>
        public List<t_kc_modify_detail_Model> DetailList
        {
            get { return DetailList1; }
            set { DetailList1 = value; RaisePropertyChanged("DetailList"); }
        }
    }

}
