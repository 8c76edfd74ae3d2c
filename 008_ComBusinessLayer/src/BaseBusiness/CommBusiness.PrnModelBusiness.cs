/*
 * Builds the lines of a kitchen ticket (厨打单) from a sale's master record and its detail lines,
 * returned as a list of PrnTicketInfo rows. Each row sets its text, font number, iSolid,
 * iUnderLine and iHeigtTimes. Both private static methods build the same sequence: a header block,
 * a separator, one or more rows for each detail line, and a closing separator. Widths and memo
 * font choices come from the shared CommBusiness.sysPrnParam settings, read on every call, so
 * those settings must be loaded before either method runs.
 */
using System;
using System.Collections.Generic;
using ComBusinessLayer.IBaseBusiness;
using Models.PrintModels;
using Models.DBModels;
using Models;
using System.Windows;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {

        #region 厨打单
        /// <summary>
        /// Builds header rows for title, table number, bill number, an optional pickup number,
        /// cashier and print time, then item and memo rows. An empty detail list yields only the
        /// header and the two separators. A null master record or null detail list throws
        /// NullReferenceException when it is first read.
        /// </summary>
        private static List<PrnTicketInfo> MakeTypeCDDTickInfo(t_sale_master_Model TmpSaleMaster, List<t_sale_detail_Model> TmpDetailList)
        {
            string str = "";
            PrinterParam TmpPrnParam = new PrinterParam();
            TmpPrnParam = CommBusiness.sysPrnParam;

            List<PrnTicketInfo> MyPrnTicketInfoList = new List<PrnTicketInfo>();
            var TmpPrnRow = new PrnTicketInfo();


            str = "    厨打单    " ;
            TmpPrnRow.sPrnLineStr = str;
            TmpPrnRow.iUnderLine = 0;
            // The title row is the only row in the ticket with iSolid set to 1, and the only one
            // using font number 18.
            TmpPrnRow.iPrnFontNo = 18;
            TmpPrnRow.iSolid = 1;
            TmpPrnRow.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRow);//add
            
            var TmpPrnRowt = new PrnTicketInfo();

            str = "桌台号：" + TmpSaleMaster.tableno;
            TmpPrnRowt.sPrnLineStr = str;
            TmpPrnRowt.iUnderLine = 0;
            TmpPrnRowt.iPrnFontNo = 16;
            TmpPrnRowt.iSolid = 0;
            TmpPrnRowt.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRowt);//add

            var TmpPrnRowtn = new PrnTicketInfo();

            str = "单号：" + TmpSaleMaster.billno;
            TmpPrnRowtn.sPrnLineStr = str;
            TmpPrnRowtn.iUnderLine = 0;
            TmpPrnRowtn.iPrnFontNo = 16;
            TmpPrnRowtn.iSolid = 0;
            TmpPrnRowtn.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRowtn);//add

            //--打印自提号Start 2017-06-29
            if (TmpSaleMaster.deliverytype == 1 && !String.IsNullOrWhiteSpace(TmpSaleMaster.flowno))
            {
                    // The pickup-number row is added only when deliverytype is 1 and flowno has
                    // non-whitespace text; otherwise the ticket goes straight from bill number to
                    // cashier.
                    var TmpPrnRowtnl = new PrnTicketInfo();
                    str = "自提号： " + TmpSaleMaster.flowno;
                    TmpPrnRowtnl.sPrnLineStr = str;
                    TmpPrnRowtnl.iUnderLine = 0;
                    TmpPrnRowtnl.iPrnFontNo = 16;
                    TmpPrnRowtnl.iSolid = 0;
                    TmpPrnRowtnl.iHeigtTimes = 1;
                    MyPrnTicketInfoList.Add(TmpPrnRowtnl);
            }
            //--打印自提号End 2017-06-29

            var TmpPrnRowsa1t = new PrnTicketInfo();
            str = "收银员：" + TmpSaleMaster.cashname;
            TmpPrnRowsa1t.sPrnLineStr = str;
            TmpPrnRowsa1t.iUnderLine = 0;
            TmpPrnRowsa1t.iPrnFontNo = 16;
            TmpPrnRowsa1t.iSolid = 0;
            TmpPrnRowsa1t.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRowsa1t);

            var TmpPrnRowsa2 = new PrnTicketInfo();
            // The timestamp is taken from DateTime.Now when the rows are built, not from the sale
            // record, so building the ticket again later shows the later time.
            str = "收银时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            TmpPrnRowsa2.sPrnLineStr = str;
            TmpPrnRowsa2.iUnderLine = 0;
            TmpPrnRowsa2.iPrnFontNo = 12;
            TmpPrnRowsa2.iSolid = 0;
            TmpPrnRowsa2.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRowsa2);

            var TmpPrnRow007 = new PrnTicketInfo();
            // The separator is built from an empty string, the configured PrnWordWidth and a "-"
            // argument. int.Parse throws FormatException if PrnWordWidth is not an integer string,
            // so no rows are returned in that case.
            str = StringExtensions.SubStringByCharRight(string.Empty , int.Parse(TmpPrnParam.PrnWordWidth), "-");
            TmpPrnRow007.sPrnLineStr = str;
            TmpPrnRow007.iUnderLine = 0;
            TmpPrnRow007.iPrnFontNo = 10;
            TmpPrnRow007.iSolid = 0;
            TmpPrnRow007.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRow007);


            foreach (t_sale_detail_Model TmpDetailRs in TmpDetailList)
            {

                // Product name and spec info are joined with "/" and split with 18 passed as the
                // length; each resulting fragment becomes its own row. A null ProductSpecInfo
                // concatenates as empty text, so the fragment ends with "/".
                List<string> TmpItemNameList = SplitStrByLen(TmpDetailRs.productname + "/" + TmpDetailRs.ProductSpecInfo, 18, 0);
                // TmpAddQty counts fragments so that only an item's first row carries the
                // quantity. For example, a name split into two fragments prints the first fragment
                // followed by the quantity text, then the second fragment on its own row.
                int TmpAddQty = 1;

                foreach (string Tmpiw in TmpItemNameList)
                {
                    var TmpPrnRow2 = new PrnTicketInfo();
                    if (TmpAddQty == 1)
                    {
                        // The quantity is converted to text and passed through SubStringByCharLeft
                        // with 4 and a space before being appended to the first fragment.
                        str = Tmpiw + TmpDetailRs.qty.ToString().SubStringByCharLeft(4, " ");
                    }
                    else
                    {
                        str = Tmpiw;
                    }
                    TmpPrnRow2.sPrnLineStr = str;
                    TmpPrnRow2.iUnderLine = 0;
                    TmpPrnRow2.iPrnFontNo = 16;
                    TmpPrnRow2.iSolid = 0;
                    TmpPrnRow2.iHeigtTimes = 1;
                    MyPrnTicketInfoList.Add(TmpPrnRow2);
                    TmpAddQty += 1;
                }

                // Memo text only adds rows when it has non-whitespace content. Its prefix label is
                // part of the string that gets wrapped, so it counts toward the first memo row's
                // width.
                if (!String.IsNullOrWhiteSpace(TmpDetailRs.memodata))
                {
                    str = "口味：" + TmpDetailRs.memodata;

                    // The wrap width starts as the raw PrnWordWidth, but every branch below
                    // replaces it.
                    Int32 iWidth = Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth);
                    // Driver printing with PrnDrvByUSB "0" passes the width and the memo font
                    // number (16 or 9) to GetItemLen. Every other configuration divides the
                    // character width instead: by 4 for the big memo font and by 2 otherwise.
                    if (CommBusiness.sysPrnParam.PrnPortType == "驱动打印" && CommBusiness.sysPrnParam.PrnDrvByUSB == "0")
                    {
                        if (CommBusiness.sysPrnParam.ElecPrnMemoBigFont == "1")
                        {
                            iWidth = GetItemLen(Int32.Parse(TmpPrnParam.PrnWordWidth), 16 , false);
                        }
                        else
                        {
                            iWidth = GetItemLen(Int32.Parse(TmpPrnParam.PrnWordWidth), 9 , false);
                        }
                    }
                    else
                    {
                        if (CommBusiness.sysPrnParam.ElecPrnMemoBigFont == "1")
                        {
                            // Math.Truncate drops the fraction before the round trip through
                            // ToString and Int32.Parse. For example, a PrnWordWidth of 42 gives 42
                            // / 4.0 = 10.5, truncated to 10.
                            iWidth = Int32.Parse(Math.Truncate((iWidth / 4.0)).ToString());
                        }
                        else
                        {
                            // With the normal memo font, a PrnWordWidth of 42 gives 42 / 2.0 = 21,
                            // and 48 gives 24.
                            iWidth = Int32.Parse(Math.Truncate((iWidth / 2.0)).ToString());
                        }                        
                    }

                    // The memo is split at the width chosen above; each piece becomes a separate
                    // row using the memo font.
                    List<string> TmpmemodataList = SplitStrByLen(str, iWidth, 0);
                    foreach (string TmpWStr in TmpmemodataList)
                    {
                        var TmpPrnRow2 = new PrnTicketInfo();
                        TmpPrnRow2.sPrnLineStr = TmpWStr;
                        TmpPrnRow2.iUnderLine = 0;
                        // The memo row font matches the font number used for the width in the
                        // driver branch: 16 when ElecPrnMemoBigFont is "1", and 9 otherwise. Keep
                        // the two choices together when changing either one.
                        if (CommBusiness.sysPrnParam.ElecPrnMemoBigFont == "1")
                            TmpPrnRow2.iPrnFontNo = 16;
                        else
                            TmpPrnRow2.iPrnFontNo = 9;
                        TmpPrnRow2.iSolid = 0;
                        TmpPrnRow2.iHeigtTimes = 1;
                        MyPrnTicketInfoList.Add(TmpPrnRow2);
                    }
                }

            }
            var TmpPrnRow003 = new PrnTicketInfo();
            // The closing separator is built the same way as the one after the header, so it
            // parses PrnWordWidth again.
            str = StringExtensions.SubStringByCharRight(string.Empty, int.Parse(TmpPrnParam.PrnWordWidth), "-");
            TmpPrnRow003.sPrnLineStr = str;
            TmpPrnRow003.iUnderLine = 0;
            TmpPrnRow003.iPrnFontNo = 10;
            TmpPrnRow003.iSolid = 0;
            TmpPrnRow003.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRow003);

            // Rows are returned in print order; nothing here sends them to a printer or changes
            // the inputs.
            return MyPrnTicketInfoList;
        }

        //打印厨打单类型二Start 2017-06-14
        private static List<PrnTicketInfo> MakeTableCDDTickInfo(t_sale_master_Model TmpSaleMaster, List<t_sale_detail_Model> TmpDetailList)
        {
            // MakeTableCDDTickInfo builds exactly the same rows from the same inputs and settings
            // as MakeTypeCDDTickInfo, so a layout change made to one must be repeated in the other
            // to keep both ticket types alike.
            string str = "";
            PrinterParam TmpPrnParam = new PrinterParam();
            TmpPrnParam = CommBusiness.sysPrnParam;

            List<PrnTicketInfo> MyPrnTicketInfoList = new List<PrnTicketInfo>();
            var TmpPrnRow = new PrnTicketInfo();


            str = "    厨打单    ";
            TmpPrnRow.sPrnLineStr = str;
            TmpPrnRow.iUnderLine = 0;
            TmpPrnRow.iPrnFontNo = 18;
            TmpPrnRow.iSolid = 1;
            TmpPrnRow.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRow);//add

            var TmpPrnRowt = new PrnTicketInfo();

            str = "桌台号：" + TmpSaleMaster.tableno;
            TmpPrnRowt.sPrnLineStr = str;
            TmpPrnRowt.iUnderLine = 0;
            TmpPrnRowt.iPrnFontNo = 16;
            TmpPrnRowt.iSolid = 0;
            TmpPrnRowt.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRowt);//add

            var TmpPrnRowtn = new PrnTicketInfo();

            str = "单号：" + TmpSaleMaster.billno;
            TmpPrnRowtn.sPrnLineStr = str;
            TmpPrnRowtn.iUnderLine = 0;
            TmpPrnRowtn.iPrnFontNo = 16;
            TmpPrnRowtn.iSolid = 0;
            TmpPrnRowtn.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRowtn);//add

            //--打印自提号Start 2017-06-29
            if (TmpSaleMaster.deliverytype == 1 && !String.IsNullOrWhiteSpace(TmpSaleMaster.flowno))
            {
                var TmpPrnRowtnl = new PrnTicketInfo();
                str = "自提号： " + TmpSaleMaster.flowno;
                TmpPrnRowtnl.sPrnLineStr = str;
                TmpPrnRowtnl.iUnderLine = 0;
                TmpPrnRowtnl.iPrnFontNo = 16;
                TmpPrnRowtnl.iSolid = 0;
                TmpPrnRowtnl.iHeigtTimes = 1;
                MyPrnTicketInfoList.Add(TmpPrnRowtnl);
            }
            //--打印自提号End 2017-06-29

            var TmpPrnRowsa1t = new PrnTicketInfo();
            str = "收银员：" + TmpSaleMaster.cashname;
            TmpPrnRowsa1t.sPrnLineStr = str;
            TmpPrnRowsa1t.iUnderLine = 0;
            TmpPrnRowsa1t.iPrnFontNo = 16;
            TmpPrnRowsa1t.iSolid = 0;
            TmpPrnRowsa1t.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRowsa1t);

            var TmpPrnRowsa2 = new PrnTicketInfo();
            // The print time is the moment of building, as in the first method.
            str = "收银时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            TmpPrnRowsa2.sPrnLineStr = str;
            TmpPrnRowsa2.iUnderLine = 0;
            TmpPrnRowsa2.iPrnFontNo = 12;
            TmpPrnRowsa2.iSolid = 0;
            TmpPrnRowsa2.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRowsa2);

            var TmpPrnRow007 = new PrnTicketInfo();
            // int.Parse on PrnWordWidth throws FormatException for a non-integer setting before
            // any rows are returned.
            str = StringExtensions.SubStringByCharRight(string.Empty, int.Parse(TmpPrnParam.PrnWordWidth), "-");
            TmpPrnRow007.sPrnLineStr = str;
            TmpPrnRow007.iUnderLine = 0;
            TmpPrnRow007.iPrnFontNo = 10;
            TmpPrnRow007.iSolid = 0;
            TmpPrnRow007.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRow007);

            foreach (t_sale_detail_Model TmpDetailRs in TmpDetailList)
            {
                // The 18-length split and the first-fragment quantity placement match the first
                // method row for row.
                List<string> TmpItemNameList = SplitStrByLen(TmpDetailRs.productname + "/" + TmpDetailRs.ProductSpecInfo, 18, 0);
                int TmpAddQty = 1;

                foreach (string Tmpiw in TmpItemNameList)
                {
                    var TmpPrnRow2 = new PrnTicketInfo();
                    if (TmpAddQty == 1)
                    {
                        str = Tmpiw + TmpDetailRs.qty.ToString().SubStringByCharLeft(4, " ");
                    }
                    else
                    {
                        str = Tmpiw;
                    }
                    TmpPrnRow2.sPrnLineStr = str;
                    TmpPrnRow2.iUnderLine = 0;
                    TmpPrnRow2.iPrnFontNo = 16;
                    TmpPrnRow2.iSolid = 0;
                    TmpPrnRow2.iHeigtTimes = 1;
                    MyPrnTicketInfoList.Add(TmpPrnRow2);
                    TmpAddQty += 1;
                }

                if (!String.IsNullOrWhiteSpace(TmpDetailRs.memodata))
                {
                    str = "口味：" + TmpDetailRs.memodata;

                    Int32 iWidth = Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth);
                    // The width rules are the same as in the first method. For example, for a
                    // non-driver port with PrnWordWidth 48, the big memo font gives 48 / 4.0 = 12
                    // characters and the normal one gives 24.
                    if (CommBusiness.sysPrnParam.PrnPortType == "驱动打印" && CommBusiness.sysPrnParam.PrnDrvByUSB == "0")
                    {
                        if (CommBusiness.sysPrnParam.ElecPrnMemoBigFont == "1")
                        {
                            iWidth = GetItemLen(Int32.Parse(TmpPrnParam.PrnWordWidth), 16, false);
                        }
                        else
                        {
                            iWidth = GetItemLen(Int32.Parse(TmpPrnParam.PrnWordWidth), 9, false);
                        }
                    }
                    else
                    {
                        if (CommBusiness.sysPrnParam.ElecPrnMemoBigFont == "1")
                        {
                            iWidth = Int32.Parse(Math.Truncate((iWidth / 4.0)).ToString());
                        }
                        else
                        {
                            iWidth = Int32.Parse(Math.Truncate((iWidth / 2.0)).ToString());
                        }
                    }

                    List<string> TmpmemodataList = SplitStrByLen(str, iWidth, 0);
                    foreach (string TmpWStr in TmpmemodataList)
                    {
                        var TmpPrnRow2 = new PrnTicketInfo();
                        TmpPrnRow2.sPrnLineStr = TmpWStr;
                        TmpPrnRow2.iUnderLine = 0;
                        // The font choice repeats the width branch above, so the memo rows and
                        // their wrap width stay consistent.
                        if (CommBusiness.sysPrnParam.ElecPrnMemoBigFont == "1")
                            TmpPrnRow2.iPrnFontNo = 16;
                        else
                            TmpPrnRow2.iPrnFontNo = 9;
                        TmpPrnRow2.iSolid = 0;
                        TmpPrnRow2.iHeigtTimes = 1;
                        MyPrnTicketInfoList.Add(TmpPrnRow2);
                    }
                }

            }
            var TmpPrnRow003 = new PrnTicketInfo();
            // The closing separator matches the one after the header block.
            str = StringExtensions.SubStringByCharRight(string.Empty, int.Parse(TmpPrnParam.PrnWordWidth), "-");
            TmpPrnRow003.sPrnLineStr = str;
            TmpPrnRow003.iUnderLine = 0;
            TmpPrnRow003.iPrnFontNo = 10;
            TmpPrnRow003.iSolid = 0;
            TmpPrnRow003.iHeigtTimes = 1;
            MyPrnTicketInfoList.Add(TmpPrnRow003);

            // The caller receives the rows in print order; an empty detail list still returns the
            // header and both separators.
            return MyPrnTicketInfoList;
        }
        //打印厨打单类型二End 2017-06-14
        #endregion
    }
}
