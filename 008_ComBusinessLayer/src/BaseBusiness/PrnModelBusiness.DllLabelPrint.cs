/*
 * Three static print routines turn a product record into "key=value" lines, save them as a gb2312
 * text file under LabelPrint, and pass that file's path to a DelphiCallDll routine with the
 * printer name, a template path and a data-file path. Each one checks its inputs for null and
 * fills a TPrnLabelInfo record and a parallel string field by field. Each also looks up the vendor
 * code in the shared CommBusiness supplier list and asks the optional promotion delegate for a
 * special price. They differ in where barcode, name and template come from and in their extra
 * sections. All three log and swallow exceptions and return nothing.
 */
using ComBusinessLayer.IBaseBusiness;
using Models;
using Models.DBModels;
using Models.PrintModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Linq;
using System.Text;

namespace ComBusinessLayer.BaseBusiness
{
    //外部打印功能
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        /// <summary>
        /// 调用Delphi动态库进行杯贴打印，
        /// </summary>    
        public static void DllPrintGlassLabelRep(string sPrnName, string sRepName, string sPrnProductID, t_label_Product_Model info, Cup_Label_Model cupinfo)
        {
            // A missing product record ends the call quietly: no text file is written and nothing
            // is printed.
            if (info == null || info.ProductData == null)
            {
                return;
            }
            // Every failure below lands in the catch at the end, where it is logged and swallowed.
            // That covers a null field, a bad number, a missing folder or a failing library call,
            // and the caller gets no result or exception back.
            try
            {
                var sRepPrintName = sPrnName;

                // The data-file path comes from the process working directory, while this method
                // builds the text file and template paths from Application.StartupPath. The two
                // point to different folders if the working directory has been changed.
                var sRepServerpath = Environment.CurrentDirectory + "\\Data\\telrivo.db";

                var sRepsign = CommBusiness.sAndroidDeSignPath;

                var username = CommBusiness.systemParam.SysUserModel.name;
                // Collects one CRLF-terminated "key=value" line per field, in the order the fields
                // are set. This string, saved to a file, is what reaches the print call; the
                // pdaparams record itself is never passed to it.
                var trunconnstr = "";
                //获取参数设置
                var pdaparams = new DelphiDllRec.TPrnLabelInfo();
                // When the product has no barcode, the cup label's product name is printed in the
                // barcode field instead.
                if (string.IsNullOrWhiteSpace(info.ProductData.barcode))
                {
                    pdaparams.barcode = cupinfo.prnlabelproductname;
                }
                else
                {
                    pdaparams.barcode = info.ProductData.barcode;
                }
                trunconnstr = trunconnstr + "barcode=" + pdaparams.barcode + "\r\n";
                // This tests the barcode, not the name, so barcode and name always switch to the
                // cup label's product name together. A product with a barcode but a blank name
                // keeps the blank name.
                if (string.IsNullOrWhiteSpace(info.ProductData.barcode))
                {
                    pdaparams.name = cupinfo.prnlabelproductname;
                }
                else
                {
                    pdaparams.name = info.ProductData.name;
                }
                trunconnstr = trunconnstr + "name=" + pdaparams.name + "\r\n";
                // Plain ToString uses the current culture, so the decimal separator in the text
                // follows the machine's regional settings.
                pdaparams.sellprice = info.ProductData.sellprice.ToString();
                trunconnstr = trunconnstr + "sellprice=" + pdaparams.sellprice + "\r\n";
                // A non-blank spec text on the cup label overrides the product's own size.
                if (string.IsNullOrWhiteSpace(cupinfo.prnspecinfo))
                {
                    pdaparams.size = info.ProductData.size.ToString();
                }
                else
                {
                    pdaparams.size = cupinfo.prnspecinfo;
                }
                trunconnstr = trunconnstr + "size=" + pdaparams.size + "\r\n";
                pdaparams.unitname = info.ProductData.unit.ToString();
                trunconnstr = trunconnstr + "unitname=" + pdaparams.unitname + "\r\n";

                //添加其他杯贴模板变量开始
                pdaparams.brandname = info.ProductData.brandname.ToString();
                trunconnstr = trunconnstr + "brandname=" + pdaparams.brandname + "\r\n";
                pdaparams.home = info.ProductData.home.ToString();
                trunconnstr = trunconnstr + "home=" + pdaparams.home + "\r\n";
                pdaparams.vendorname = info.ProductData.vendorname.ToString();
                trunconnstr = trunconnstr + "vendorname=" + pdaparams.vendorname + "\r\n";
                // Takes the first supplier whose supid equals the product's vendorid. The code is
                // read from that same match, and an empty vendor code is written when no supplier
                // matches.
                var supinfo = CommBusiness.CommSupperList.Where(a => a.supid == info.ProductData.vendorid).FirstOrDefault();
                if (supinfo != null)
                {
                    pdaparams.vendorcode = CommBusiness.CommSupperList.Where(a => a.supid == info.ProductData.vendorid).FirstOrDefault().code;
                }
                else
                {
                    pdaparams.vendorcode = "";
                }
                trunconnstr = trunconnstr + "vendorcode=" + pdaparams.vendorcode + "\r\n";
                pdaparams.typename = info.ProductData.typename.ToString();
                trunconnstr = trunconnstr + "typename=" + pdaparams.typename + "\r\n";
                pdaparams.mprice1 = info.ProductData.mprice1.ToString();
                trunconnstr = trunconnstr + "mprice1=" + pdaparams.mprice1 + "\r\n";
                pdaparams.mprice2 = info.ProductData.mprice2.ToString();
                trunconnstr = trunconnstr + "mprice2=" + pdaparams.mprice2 + "\r\n";
                pdaparams.mprice3 = info.ProductData.mprice3.ToString();
                trunconnstr = trunconnstr + "mprice3=" + pdaparams.mprice3 + "\r\n";
                pdaparams.colorname = info.ProductData.colorname.ToString();
                trunconnstr = trunconnstr + "colorname=" + pdaparams.colorname + "\r\n";
                pdaparams.sizename = info.ProductData.sizename.ToString();
                trunconnstr = trunconnstr + "sizename=" + pdaparams.sizename + "\r\n";
                pdaparams.cscode = info.ProductData.cscode.ToString();
                trunconnstr = trunconnstr + "cscode=" + pdaparams.cscode + "\r\n";
                pdaparams.validday = info.ProductData.validday.ToString();
                trunconnstr = trunconnstr + "validday=" + pdaparams.validday + "\r\n";
                // The expiry is the print moment plus validday days; for example, validday 3 gives
                // a time exactly three days after now. A validday that is not a whole number makes
                // int.Parse throw, so nothing is printed.
                pdaparams.productvaliddate = DateTime.Now.AddDays(int.Parse(info.ProductData.validday.ToString())).ToString("yyyy-MM-dd HH:mm:ss");
                trunconnstr = trunconnstr + "productvaliddate=" + pdaparams.productvaliddate + "\r\n";
                // Production date is the moment of printing, in the same format as the expiry.
                pdaparams.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                trunconnstr = trunconnstr + "productdate=" + pdaparams.productdate + "\r\n";
                // Half the sell price; a sell price of 12.8 gives 6.4.
                pdaparams.shijinprice = (info.ProductData.sellprice / 2).ToString();
                trunconnstr = trunconnstr + "shijinprice=" + pdaparams.shijinprice + "\r\n";
                pdaparams.pricetype = info.ProductData.pricetype.ToString();
                trunconnstr = trunconnstr + "pricetype=" + pdaparams.pricetype + "\r\n";
                pdaparams.vendorid = info.ProductData.vendorid.ToString();
                trunconnstr = trunconnstr + "vendorid=" + pdaparams.vendorid + "\r\n";
                pdaparams.fabric = info.ProductData.fabric.ToString();
                trunconnstr = trunconnstr + "fabric=" + pdaparams.fabric + "\r\n";
                pdaparams.lining = info.ProductData.lining.ToString();
                trunconnstr = trunconnstr + "lining=" + pdaparams.lining + "\r\n";
                pdaparams.component = info.ProductData.component.ToString();
                trunconnstr = trunconnstr + "component=" + pdaparams.component + "\r\n";
                pdaparams.comment = info.ProductData.comment.ToString();
                trunconnstr = trunconnstr + "comment=" + pdaparams.comment + "\r\n";
                pdaparams.code = info.ProductData.code.ToString();
                trunconnstr = trunconnstr + "code=" + pdaparams.code + "\r\n";

                #region 商品价格特价
                // Without a promotion the label shows the normal sell price as the promotion price
                // and a fixed placeholder timestamp for both start and end.
                pdaparams.promotionprice = info.ProductData.sellprice.ToString();
                pdaparams.promotionbegintime = "1980-01-01 10:01:01";
                pdaparams.promotionendtime = "1980-01-01 10:01:01";
                // The promotion lookup is an optional delegate on the scale parameters. When it is
                // not set, the defaults above stay.
                if (CommBusiness.sysElecParam.getPromotionPrice != null)
                {
                    //从电子秤接口查询特价模式
                    var promInfo = CommBusiness.sysElecParam.getPromotionPrice(info.ProductData);
                    if (promInfo != null)
                    {
                        pdaparams.promotionprice = promInfo.promPrice.ToString();
                        // A returned promotion must carry both times, because .Value on a missing
                        // one throws and the whole print ends in the catch.
                        pdaparams.promotionbegintime = promInfo.promBeginTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                        pdaparams.promotionendtime = promInfo.PromEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
                // These three keys are always written, whether or not a promotion was found.
                trunconnstr = trunconnstr + "promotionprice=" + pdaparams.promotionprice + "\r\n";
                trunconnstr = trunconnstr + "promotionbegintime=" + pdaparams.promotionbegintime + "\r\n";
                trunconnstr = trunconnstr + "promotionendtime=" + pdaparams.promotionendtime + "\r\n";
                #endregion


                // These keys are written only when the record's field is blank at this point, and
                // then with their default value. Nothing earlier in this method sets them.
                if (string.IsNullOrWhiteSpace(pdaparams.cscodeother))
                {
                    pdaparams.cscodeother = "";
                    trunconnstr = trunconnstr + "cscodeother=" + pdaparams.cscodeother + "\r\n";
                }
                // A blank print count is written as "1".
                if (string.IsNullOrWhiteSpace(pdaparams.prnnums))
                {
                    pdaparams.prnnums = "1";
                    trunconnstr = trunconnstr + "prnnums=" + pdaparams.prnnums + "\r\n";
                }
                if (string.IsNullOrWhiteSpace(pdaparams.productid))
                {
                    pdaparams.productid = "";
                    trunconnstr = trunconnstr + "productid=" + pdaparams.productid + "\r\n";
                }

                // The record gets a fresh number from GetLabelBillNo, but the prnserialno line in
                // the text takes cupinfo.prnlabelbillno.
                pdaparams.prnserialno = CommBusiness.GetLabelBillNo();
                trunconnstr = trunconnstr + "prnserialno=" + cupinfo.prnlabelbillno + "\r\n";
                // The cup-label order fields go only into the text, not into the record. A null
                // value concatenates as an empty string, so its key still appears with nothing
                // after "=".
                trunconnstr = trunconnstr + "labelproductnums=" + cupinfo.labelproductnums + "\r\n";
                trunconnstr = trunconnstr + "labelproductrrprice=" + cupinfo.labelproductrrprice + "\r\n";
                trunconnstr = trunconnstr + "labelproductrramt=" + cupinfo.labelproductrramt + "\r\n";
                trunconnstr = trunconnstr + "prnorderno=" + cupinfo.prnorderno + "\r\n";
                trunconnstr = trunconnstr + "prnlabelmemo=" + cupinfo.prnlabelmemo + "\r\n";
                trunconnstr = trunconnstr + "prnlabeltableno=" + cupinfo.prnlabeltableno + "\r\n";
                trunconnstr = trunconnstr + "prnsellpriceint=" + cupinfo.prnsellpriceint + "\r\n";
                trunconnstr = trunconnstr + "prnsellpricedot=" + cupinfo.prnsellpricedot + "\r\n";
                // The file name is a timestamp down to milliseconds. The LabelPrint folder must
                // already exist, or the stream constructor throws.
                var fileparams = System.Windows.Forms.Application.StartupPath + "\\LabelPrint\\" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";
                // The text is encoded as gb2312 bytes, so characters outside that code page do not
                // keep their form in the file.
                byte[] data = System.Text.Encoding.GetEncoding("gb2312").GetBytes(trunconnstr); //将字符串转换为字节    
                // FileMode.Create replaces any existing file of the same name, for example when
                // two labels are built within the same millisecond.
                System.IO.FileStream fs = new System.IO.FileStream(fileparams, System.IO.FileMode.Create);//创建指定文件  
                fs.Write(data, 0, data.Length);//将byte数组写入文件中  
                // The stream is closed before the library call, so the file is complete on disk
                // when its path is handed over.
                fs.Close();
                fs.Dispose();

                // The template is taken from LabelPrint\LabelSign under the startup folder and
                // named by sRepName, which is also passed as the report name. The text file's path
                // is passed along with the startup folder.
                DelphiCallDll.LoadDataAndSaleLabelPrint(sRepServerpath, sRepPrintName, System.Windows.Forms.Application.StartupPath + "\\LabelPrint\\LabelSign\\" + sRepName, sPrnProductID, sRepName, "1", fileparams, System.Windows.Forms.Application.StartupPath);
            }
            catch (Exception ex)
            {
                // The failure is only logged, and no partial print is retried.
                Log4NetService.NotesToFile("动态库调用杯贴打印异常：" + ex.Message);
            }
        }

        /// <summary>
        /// 调用Delphi动态库进行标签打印
        /// </summary>
        public static void DllPrintElecLabelRep(string sPrnName, string sPrnProductID, t_label_Product_Model info, Weight_Label_Model weightextrainfo)
        {
            // Weighed-goods labels also need LabelData, because barcode and name come from it.
            if (info == null || info.LabelData == null||info.ProductData==null)
            {
                return;
            }
            try
            {
                var sRepPrintName = sPrnName;

                // Unlike the cup-label method, every path here is built from the process working
                // directory.
                var sRepServerpath = Environment.CurrentDirectory + "\\Data\\telrivo.db";

                var sRepsign = CommBusiness.sAndroidDeSignPath;

                var username = CommBusiness.systemParam.SysUserModel.name;
                var trunconnstr = "";
                //获取参数设置
                var pdaparams = new DelphiDllRec.TPrnLabelInfo();
                // The barcode and name come from the label entry rather than the product, with no
                // fallback when they are blank.
                pdaparams.barcode = info.LabelData.productcode;
                trunconnstr = trunconnstr + "barcode=" + pdaparams.barcode + "\r\n";
                pdaparams.name = info.LabelData.productname;
                trunconnstr = trunconnstr + "name=" + pdaparams.name + "\r\n";
                // From here through the promotion section, the fields and their order match the
                // cup-label method.
                pdaparams.sellprice = info.ProductData.sellprice.ToString();
                trunconnstr = trunconnstr + "sellprice=" + pdaparams.sellprice + "\r\n";
                pdaparams.size = info.ProductData.size.ToString();
                trunconnstr = trunconnstr + "size=" + pdaparams.size + "\r\n";
                pdaparams.unitname = info.ProductData.unit.ToString();
                trunconnstr = trunconnstr + "unitname=" + pdaparams.unitname + "\r\n";

                //添加其他杯贴模板变量开始
                pdaparams.brandname = info.ProductData.brandname.ToString();
                trunconnstr = trunconnstr + "brandname=" + pdaparams.brandname + "\r\n";
                pdaparams.home = info.ProductData.home.ToString();
                trunconnstr = trunconnstr + "home=" + pdaparams.home + "\r\n";
                pdaparams.vendorname = info.ProductData.vendorname.ToString();
                trunconnstr = trunconnstr + "vendorname=" + pdaparams.vendorname + "\r\n";
                // Vendor code is the code of the first supplier whose supid equals vendorid, or
                // empty when none matches.
                var supinfo = CommBusiness.CommSupperList.Where(a => a.supid == info.ProductData.vendorid).FirstOrDefault();
                if (supinfo != null)
                {
                    pdaparams.vendorcode = CommBusiness.CommSupperList.Where(a => a.supid == info.ProductData.vendorid).FirstOrDefault().code;
                }
                else
                {
                    pdaparams.vendorcode = "";
                }
                trunconnstr = trunconnstr + "vendorcode=" + pdaparams.vendorcode + "\r\n";
                pdaparams.typename = info.ProductData.typename.ToString();
                trunconnstr = trunconnstr + "typename=" + pdaparams.typename + "\r\n";
                pdaparams.mprice1 = info.ProductData.mprice1.ToString();
                trunconnstr = trunconnstr + "mprice1=" + pdaparams.mprice1 + "\r\n";
                pdaparams.mprice2 = info.ProductData.mprice2.ToString();
                trunconnstr = trunconnstr + "mprice2=" + pdaparams.mprice2 + "\r\n";
                pdaparams.mprice3 = info.ProductData.mprice3.ToString();
                trunconnstr = trunconnstr + "mprice3=" + pdaparams.mprice3 + "\r\n";
                pdaparams.colorname = info.ProductData.colorname.ToString();
                trunconnstr = trunconnstr + "colorname=" + pdaparams.colorname + "\r\n";
                pdaparams.sizename = info.ProductData.sizename.ToString();
                trunconnstr = trunconnstr + "sizename=" + pdaparams.sizename + "\r\n";
                pdaparams.cscode = info.ProductData.cscode.ToString();
                trunconnstr = trunconnstr + "cscode=" + pdaparams.cscode + "\r\n";
                pdaparams.validday = info.ProductData.validday.ToString();
                trunconnstr = trunconnstr + "validday=" + pdaparams.validday + "\r\n";
                // With validday 7, the expiry is seven days after now. A value int.Parse cannot
                // read ends the call in the catch.
                pdaparams.productvaliddate = DateTime.Now.AddDays(int.Parse(info.ProductData.validday.ToString())).ToString("yyyy-MM-dd HH:mm:ss");
                trunconnstr = trunconnstr + "productvaliddate=" + pdaparams.productvaliddate + "\r\n";
                pdaparams.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                trunconnstr = trunconnstr + "productdate=" + pdaparams.productdate + "\r\n";
                // Half the sell price, as in the cup-label method.
                pdaparams.shijinprice = (info.ProductData.sellprice / 2).ToString();
                trunconnstr = trunconnstr + "shijinprice=" + pdaparams.shijinprice + "\r\n";
                pdaparams.pricetype = info.ProductData.pricetype.ToString();
                trunconnstr = trunconnstr + "pricetype=" + pdaparams.pricetype + "\r\n";
                pdaparams.vendorid = info.ProductData.vendorid.ToString();
                trunconnstr = trunconnstr + "vendorid=" + pdaparams.vendorid + "\r\n";
                pdaparams.fabric = info.ProductData.fabric.ToString();
                trunconnstr = trunconnstr + "fabric=" + pdaparams.fabric + "\r\n";
                pdaparams.lining = info.ProductData.lining.ToString();
                trunconnstr = trunconnstr + "lining=" + pdaparams.lining + "\r\n";
                pdaparams.component = info.ProductData.component.ToString();
                trunconnstr = trunconnstr + "component=" + pdaparams.component + "\r\n";
                pdaparams.comment = info.ProductData.comment.ToString();
                trunconnstr = trunconnstr + "comment=" + pdaparams.comment + "\r\n";
                pdaparams.code = info.ProductData.code.ToString();
                trunconnstr = trunconnstr + "code=" + pdaparams.code + "\r\n";
                #region 商品价格特价
                // These are the same promotion defaults and delegate lookup as the cup-label
                // method, with both promotion times required when a promotion is returned.
                pdaparams.promotionprice = info.ProductData.sellprice.ToString();
                pdaparams.promotionbegintime = "1980-01-01 10:01:01";
                pdaparams.promotionendtime = "1980-01-01 10:01:01";
                if (CommBusiness.sysElecParam.getPromotionPrice != null)
                {
                    //从电子秤接口查询特价模式
                    var promInfo = CommBusiness.sysElecParam.getPromotionPrice(info.ProductData);
                    if (promInfo != null)
                    {
                        pdaparams.promotionprice = promInfo.promPrice.ToString();
                        pdaparams.promotionbegintime = promInfo.promBeginTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                        pdaparams.promotionendtime = promInfo.PromEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
                trunconnstr = trunconnstr + "promotionprice=" + pdaparams.promotionprice + "\r\n";
                trunconnstr = trunconnstr + "promotionbegintime=" + pdaparams.promotionbegintime + "\r\n";
                trunconnstr = trunconnstr + "promotionendtime=" + pdaparams.promotionendtime + "\r\n";
                #endregion
                #region 称重扩展标签信息
                // These keys appear in the text only when blank, each with its default value.
                if (string.IsNullOrWhiteSpace(pdaparams.cscodeother))
                {
                    pdaparams.cscodeother = "";
                    trunconnstr = trunconnstr + "cscodeother=" + pdaparams.cscodeother + "\r\n";
                }
                if (string.IsNullOrWhiteSpace(pdaparams.prnnums))
                {
                    pdaparams.prnnums = "1";
                    trunconnstr = trunconnstr + "prnnums=" + pdaparams.prnnums + "\r\n";
                }
                if (string.IsNullOrWhiteSpace(pdaparams.productid))
                {
                    pdaparams.productid = "";
                    trunconnstr = trunconnstr + "productid=" + pdaparams.productid + "\r\n";
                }
                // weightextrainfo must not be null; reading its weight otherwise throws and the
                // label is not printed.
                pdaparams.productweight = weightextrainfo.productweight.ToString();
                trunconnstr = trunconnstr + "productweight=" + pdaparams.productweight + "\r\n";
                //取正以后,分自动化处理开关
                if (CommBusiness.systemParam.AmountHandleType == "1")
                {
                    // When amount handling is on, the amount is first rounded to four decimals and
                    // AmountHandle returns an adjustment, which is subtracted. For example,
                    // 12.34567 rounds to 12.3457, and an adjustment of 0.0457 leaves 12.3.
                    var oldvalue_6 = Math.Round(weightextrainfo.productamt, 4);
                    var value = AmountHandleBusiness.AmountHandle(oldvalue_6, "");//金额处理
                    // A zero adjustment leaves productamt untouched, so the amount keeps its
                    // unrounded value.
                    if (value != 0)
                    {
                        weightextrainfo.productamt = oldvalue_6 - value;
                    }
                }
                // The possibly adjusted amount is written back into weightextrainfo before it is
                // formatted here.
                pdaparams.productamt = weightextrainfo.productamt.ToString();
                trunconnstr = trunconnstr + "productamt=" + pdaparams.productamt + "\r\n";
                pdaparams.weightspec = weightextrainfo.weightspec.ToString();
                trunconnstr = trunconnstr + "weightspec=" + pdaparams.weightspec + "\r\n";
                pdaparams.specprice = weightextrainfo.specprice.ToString();
                // As the last key, specprice has no trailing CRLF, so the file ends right after
                // its value.
                trunconnstr = trunconnstr + "specprice=" + pdaparams.specprice;
                #endregion
                // The file name is a millisecond timestamp, and FileMode.Create below replaces any
                // file that already has that name.
                var fileparams = Environment.CurrentDirectory + "\\LabelPrint\\" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";
                byte[] data = System.Text.Encoding.GetEncoding("gb2312").GetBytes(trunconnstr); //将字符串转换为字节    
                System.IO.FileStream fs = new System.IO.FileStream(fileparams, System.IO.FileMode.Create);//创建指定文件  
                fs.Write(data, 0, data.Length);//将byte数组写入文件中  
                fs.Close();
                fs.Dispose();

                // The template name comes from the shared scale print settings, not from a
                // parameter, and is used both inside the LabelSign path and as the report name.
                DelphiCallDll.LoadDataAndElecLabelPrint(sRepServerpath, sRepPrintName, System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\" + CommBusiness.sysElecPrnParam.PrnLabelRepName, sPrnProductID, CommBusiness.sysElecPrnParam.PrnLabelRepName, "1", fileparams,Environment.CurrentDirectory);
            }
            catch (Exception ex)
            {
                // Any failure in building, writing or printing ends here with a log entry only.
                Log4NetService.NotesToFile("动态库调用称重打印异常：" + ex.Message);
            }
        }



        /// <summary>
        /// 调用Delphi动态库进行标签打印
        /// </summary>
        public static void DllPrintLabelRep(string sPrnName, string sPrnProductID, t_label_Product_Model info)
        {
            // Without LabelData there is no barcode, name or id to mark, so the method returns
            // without printing.
            if (info == null || info.LabelData == null||info.ProductData==null)
            {
                return;
            }
            try
            {
                var sRepPrintName = sPrnName;

                var sRepServerpath = Environment.CurrentDirectory + "\\Data\\telrivo.db";

                var sRepsign = CommBusiness.sAndroidDeSignPath;

                var username = CommBusiness.systemParam.SysUserModel.name;
                var trunconnstr = "";
                //获取参数设置
                var pdaparams = new DelphiDllRec.TPrnLabelInfo();
                // Barcode and name come from the label entry.
                pdaparams.barcode = info.LabelData.productcode;
                trunconnstr = trunconnstr + "barcode=" + pdaparams.barcode + "\r\n";
                pdaparams.name = info.LabelData.productname;
                trunconnstr = trunconnstr + "name=" + pdaparams.name + "\r\n";
                pdaparams.sellprice = info.ProductData.sellprice.ToString();
                trunconnstr = trunconnstr + "sellprice=" + pdaparams.sellprice + "\r\n";
                pdaparams.size = info.ProductData.size.ToString();
                trunconnstr = trunconnstr + "size=" + pdaparams.size + "\r\n";
                pdaparams.unitname = info.ProductData.unit.ToString();
                trunconnstr = trunconnstr + "unitname=" + pdaparams.unitname + "\r\n";

                //添加其他杯贴模板变量开始
                pdaparams.brandname = info.ProductData.brandname.ToString();
                trunconnstr = trunconnstr + "brandname=" + pdaparams.brandname + "\r\n";
                pdaparams.home = info.ProductData.home.ToString();
                trunconnstr = trunconnstr + "home=" + pdaparams.home + "\r\n";
                pdaparams.vendorname = info.ProductData.vendorname.ToString();
                trunconnstr = trunconnstr + "vendorname=" + pdaparams.vendorname + "\r\n";
                var supinfo = CommBusiness.CommSupperList.Where(a => a.supid == info.ProductData.vendorid).FirstOrDefault();
                if (supinfo != null)
                {
                    pdaparams.vendorcode = CommBusiness.CommSupperList.Where(a => a.supid == info.ProductData.vendorid).FirstOrDefault().code;
                }
                else
                {
                    pdaparams.vendorcode = "";
                }
                trunconnstr = trunconnstr + "vendorcode=" + pdaparams.vendorcode + "\r\n";
                pdaparams.typename = info.ProductData.typename.ToString();
                trunconnstr = trunconnstr + "typename=" + pdaparams.typename + "\r\n";
                pdaparams.mprice1 = info.ProductData.mprice1.ToString();
                trunconnstr = trunconnstr + "mprice1=" + pdaparams.mprice1 + "\r\n";
                pdaparams.mprice2 = info.ProductData.mprice2.ToString();
                trunconnstr = trunconnstr + "mprice2=" + pdaparams.mprice2 + "\r\n";
                pdaparams.mprice3 = info.ProductData.mprice3.ToString();
                trunconnstr = trunconnstr + "mprice3=" + pdaparams.mprice3 + "\r\n";
                // Colour and size names come from the label entry here, while the other two
                // methods take them from the product.
                pdaparams.colorname = info.LabelData.colorname.ToString();
                trunconnstr = trunconnstr + "colorname=" + pdaparams.colorname + "\r\n";
                pdaparams.sizename = info.LabelData.sizename.ToString();
                trunconnstr = trunconnstr + "sizename=" + pdaparams.sizename + "\r\n";
                pdaparams.cscode = info.ProductData.cscode.ToString();
                trunconnstr = trunconnstr + "cscode=" + pdaparams.cscode + "\r\n";
                pdaparams.validday = info.ProductData.validday.ToString();
                trunconnstr = trunconnstr + "validday=" + pdaparams.validday + "\r\n";
                // Expiry is now plus validday days. A non-integer validday throws, and the catch
                // logs it.
                pdaparams.productvaliddate = DateTime.Now.AddDays(int.Parse(info.ProductData.validday.ToString())).ToString("yyyy-MM-dd HH:mm:ss");
                trunconnstr = trunconnstr + "productvaliddate=" + pdaparams.productvaliddate + "\r\n";
                pdaparams.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                trunconnstr = trunconnstr + "productdate=" + pdaparams.productdate + "\r\n";
                pdaparams.shijinprice = (info.ProductData.sellprice / 2).ToString();
                trunconnstr = trunconnstr + "shijinprice=" + pdaparams.shijinprice + "\r\n";
                pdaparams.pricetype = info.ProductData.pricetype.ToString();
                trunconnstr = trunconnstr + "pricetype=" + pdaparams.pricetype + "\r\n";
                pdaparams.vendorid = info.ProductData.vendorid.ToString();
                trunconnstr = trunconnstr + "vendorid=" + pdaparams.vendorid + "\r\n";
                pdaparams.fabric = info.ProductData.fabric.ToString();
                trunconnstr = trunconnstr + "fabric=" + pdaparams.fabric + "\r\n";
                pdaparams.lining = info.ProductData.lining.ToString();
                trunconnstr = trunconnstr + "lining=" + pdaparams.lining + "\r\n";
                pdaparams.component = info.ProductData.component.ToString();
                trunconnstr = trunconnstr + "component=" + pdaparams.component + "\r\n";
                pdaparams.comment = info.ProductData.comment.ToString();
                trunconnstr = trunconnstr + "comment=" + pdaparams.comment + "\r\n";
                pdaparams.code = info.ProductData.code.ToString();
                trunconnstr = trunconnstr + "code=" + pdaparams.code + "\r\n";

                #region 商品价格特价
                // The promotion defaults to the normal price and placeholder times, and is
                // overridden only when the delegate exists and returns a promotion with both times
                // set.
                pdaparams.promotionprice = info.ProductData.sellprice.ToString();
                pdaparams.promotionbegintime = "1980-01-01 10:01:01";
                pdaparams.promotionendtime = "1980-01-01 10:01:01";
                if (CommBusiness.sysElecParam.getPromotionPrice != null)
                {
                    //从电子秤接口查询特价模式
                    var promInfo = CommBusiness.sysElecParam.getPromotionPrice(info.ProductData);
                    if (promInfo != null)
                    {
                        pdaparams.promotionprice = promInfo.promPrice.ToString();
                        pdaparams.promotionbegintime = promInfo.promBeginTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                        pdaparams.promotionendtime = promInfo.PromEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
                trunconnstr = trunconnstr + "promotionprice=" + pdaparams.promotionprice + "\r\n";
                trunconnstr = trunconnstr + "promotionbegintime=" + pdaparams.promotionbegintime + "\r\n";
                trunconnstr = trunconnstr + "promotionendtime=" + pdaparams.promotionendtime + "\r\n";
                #endregion
                // These keys are written only when blank, with their defaults.
                if (string.IsNullOrWhiteSpace(pdaparams.cscodeother))
                {
                    pdaparams.cscodeother = "";
                    trunconnstr = trunconnstr + "cscodeother=" + pdaparams.cscodeother + "\r\n";
                }
                if (string.IsNullOrWhiteSpace(pdaparams.prnnums))
                {
                    pdaparams.prnnums = "1";
                    trunconnstr = trunconnstr + "prnnums=" + pdaparams.prnnums + "\r\n";
                }
                if (string.IsNullOrWhiteSpace(pdaparams.productid))
                {
                    pdaparams.productid = "";
                    trunconnstr = trunconnstr + "productid=" + pdaparams.productid + "\r\n";
                }

                // The shared design file must exist before anything is written. When it does not,
                // no text file is created and only a log line is left.
                if (System.IO.File.Exists(CommBusiness.sAndroidDeSignPath))
                {
                    // The file name is a millisecond timestamp in LabelPrint under the working
                    // directory, and that folder must exist.
                    var fileparams = Environment.CurrentDirectory + "\\LabelPrint\\" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";
                    byte[] data = System.Text.Encoding.GetEncoding("gb2312").GetBytes(trunconnstr); //将字符串转换为字节    
                    System.IO.FileStream fs = new System.IO.FileStream(fileparams, System.IO.FileMode.Create);//创建指定文件  
                    fs.Write(data, 0, data.Length);//将byte数组写入文件中  
                    fs.Close();
                    fs.Dispose();
                    // The template is the shared design file, and the report name is also shared.
                    // The text file path and working directory are passed as in the other methods.
                    var result = DelphiCallDll.LoadDataAndLabelPrint(sRepServerpath, sRepPrintName, CommBusiness.sAndroidDeSignPath, sPrnProductID, CommBusiness.sAndroidDeSignRepName, "1", fileparams, Environment.CurrentDirectory);
                    // Only a positive result counts as printed. Zero or a negative result leaves
                    // the label unmarked.
                    if (result > 0)
                    {
                        // Marks this label entry, by its id, as printed, so the flag is set only
                        // after a successful print call.
                        DBBusiness.ProductBusiness.UpdateLabelPrnFlag(info.LabelData.id.ToString());
                    }
                    else
                    {
                        // A failed print is logged with the product name, and the label stays
                        // unflagged.
                        Log4NetService.NotesToFile("安卓app标签打印中异常，品名：" + pdaparams.name);
                    }
                }
                else
                {
                    // Nothing was printed because the design file is missing.
                    Log4NetService.NotesToFile("指定的app标签格式不存在！");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including the flag update, are logged here and not
                // rethrown.
                Log4NetService.NotesToFile("安卓app标签打印异常：" + ex.Message);
            }
        }
    }
}
