/*
 * Builds print jobs for a native printing library through DelphiCallDll. Four report methods
 * serialize a bill's master and detail records to JSON in one shared data file and call
 * PrintSaleBill with a report template. Two label methods write one product's fields as key=value
 * lines to a new timestamped text file and call LoadDataAndLabelPrint with a label design.
 * Template names, the current user and, for reports, the printer name are read from static members
 * of CommBusiness, so those must be loaded before any call. Failures writing report data, and any
 * exception inside the label methods, are logged through Log4NetService rather than rethrown, and
 * a missing template file means nothing is printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Models.DBModels;
using Models.DeviceModels;
using Newtonsoft.Json;
using System.IO;
using Models.PrintModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using ComBusinessLayer.IBaseBusiness;
using System.Threading;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        /// <summary>
        ///  店铺调拨打印
        /// </summary>
        /// <param name="PrnMaster"></param>
        /// <param name="PrnDetailList"></param>
        public static void NewDllPrintShopApplyRep(t_shop_apply_master_Model PrnMaster, List<t_shop_apply_detail_Model> PrnDetailList, PrnSendModel PrnSendParam)
        {
            // Every report method writes to this same path under the process's current directory
            // and then hands the same path to the library, so each call replaces the previous
            // job's data because FileMode.Create truncates an existing file.
            string dataFullPath = System.Environment.CurrentDirectory + "\\打印内容.txt";

            DelphiPrnData NewDelphiData = new DelphiPrnData();
            NewDelphiData.shopapplygmaster = PrnMaster;
            // The library receives the pre-print choice as text: "1" when the caller asked for it
            // or CommBusiness.GlobalTestGetMoney is set, otherwise "0".
            if (PrnSendParam.TicketPrePrint || CommBusiness.GlobalTestGetMoney)// 预打小票
            {
                NewDelphiData.preprintflag = "1";
            }
            else
            {
                NewDelphiData.preprintflag = "0";
            }
            NewDelphiData.shopapplydetail = PrnDetailList;
            // This read sits outside the try block, so a null SysUserModel throws straight to the
            // caller before any file is written.
            NewDelphiData.printbyman = CommBusiness.systemParam.SysUserModel.name;

            string deldata = JsonConvert.SerializeObject(NewDelphiData);

            // The serialized object is nested under a single key. For example, a deldata of
            // {"preprintflag":"0",...} becomes {"delphidata":{"preprintflag":"0",...}}.
            string delall = "{\"delphidata\":" + deldata + "}";

            // A write failure is only logged and execution continues, so the library call below
            // still runs against whatever the file already held, which may be an earlier job's
            // data or no file at all.
            try
            {
                StreamWriter mysw = new StreamWriter(new FileStream(dataFullPath, FileMode.Create));
                mysw.Write(delall);
                mysw.Close();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("NewDllPrintShopApplyRep生成打印内容异常：" + ex.Message);
            }

            // Leaves 100 ms between closing the data file and passing its path to the library.
            Thread.Sleep(100);

            string prnname = CommBusiness.sysPrnParam.PrnName;
            // The template path is the current directory plus LabelPrint\LabelSign\ plus the
            // configured StoreShopApplyRep name. For example, a configured name X resolves to
            // <current dir>\LabelPrint\LabelSign\X.
            string PrnRepFileName = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\" + CommBusiness.sysPrnParam.StoreShopApplyRep;


            // When the template is missing, nothing is printed and nothing is logged, even though
            // the data file has already been overwritten.
            if (File.Exists(PrnRepFileName))
            {
                // The last argument is the only per-method constant: 4 here, and 5, 6 and 7 in the
                // three methods below. It is passed through unchanged along with the data path,
                // printer and template.
                DelphiCallDll.PrintSaleBill(dataFullPath, prnname, PrnRepFileName, 4); 
            }
        }

        /// <summary>
        /// Prints a sorting-bill report using the same write-wait-print sequence as the shop-apply
        /// method. The differences are that the master is a detail-row model stored in
        /// sortingmaster, signname is set to the current user alongside printbyman, and the
        /// supplier name is looked up from the master's product. It uses the ProductShopApplyRep
        /// template and passes 5.
        /// </summary>
        public static void NewDllPrintSortingRep(t_sorting_bill_detail_Model PrnMaster, List<t_sorting_bill_detail_Model> PrnDetailList, PrnSendModel PrnSendParam)
        {
            string dataFullPath = System.Environment.CurrentDirectory + "\\打印内容.txt";

            DelphiPrnData NewDelphiData = new DelphiPrnData();
            NewDelphiData.sortingmaster = PrnMaster;
            if (PrnSendParam.TicketPrePrint || CommBusiness.GlobalTestGetMoney)// 预打小票
            {
                NewDelphiData.preprintflag = "1";
            }
            else
            {
                NewDelphiData.preprintflag = "0";
            }
            NewDelphiData.sortingdetail = PrnDetailList;
            NewDelphiData.printbyman = CommBusiness.systemParam.SysUserModel.name;
            NewDelphiData.signname = CommBusiness.systemParam.SysUserModel.name;

            // The vendor lookup runs only for a non-null master. If
            // TmpproductBusiness.QueryProduct finds no product, supname keeps DelphiPrnData's
            // default value and the report is still printed.
            if (PrnMaster != null)
            {
                t_bi_product_Model getProinfo = TmpproductBusiness.QueryProduct(PrnMaster.productid);

                if (getProinfo != null)
                {
                    NewDelphiData.supname = getProinfo.vendorname;
                }
            }

            // DelphiPrnData members not assigned in this method, such as the order fields, are
            // serialized with their default values.
            string deldata = JsonConvert.SerializeObject(NewDelphiData);

            string delall = "{\"delphidata\":" + deldata + "}";

            try
            {
                StreamWriter mysw = new StreamWriter(new FileStream(dataFullPath, FileMode.Create));
                mysw.Write(delall);
                mysw.Close();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("NewDllPrintSortingRep生成打印内容异常：" + ex.Message);
            }

            Thread.Sleep(100);

            string prnname = CommBusiness.sysPrnParam.PrnName;
            // The template name comes from ProductShopApplyRep, not from a sorting-specific
            // setting.
            string PrnRepFileName = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\" + CommBusiness.sysPrnParam.ProductShopApplyRep;


            if (File.Exists(PrnRepFileName))
            {
                DelphiCallDll.PrintSaleBill(dataFullPath, prnname, PrnRepFileName,5); 
            }
        }

        /// <summary>
        /// Prints a customer order report from ordermaster and orderdetaillist. Unlike the sorting
        /// variants, it does no supplier lookup and sets no signname. It uses the CustomOrderRep
        /// template and passes 6.
        /// </summary>
        public static void NewDllPrintCustomOrderRep(t_pf_order_master_Model PrnMaster, List<t_pf_order_detail_Model> PrnDetailList, PrnSendModel PrnSendParam)
        {
            string dataFullPath = System.Environment.CurrentDirectory + "\\打印内容.txt";

            DelphiPrnData NewDelphiData = new DelphiPrnData();
            NewDelphiData.ordermaster = PrnMaster;
            if (PrnSendParam.TicketPrePrint || CommBusiness.GlobalTestGetMoney)// 预打小票
            {
                NewDelphiData.preprintflag = "1";
            }
            else
            {
                NewDelphiData.preprintflag = "0";
            }
            NewDelphiData.orderdetaillist = PrnDetailList;
            NewDelphiData.printbyman = CommBusiness.systemParam.SysUserModel.name;

            string deldata = JsonConvert.SerializeObject(NewDelphiData);

            string delall = "{\"delphidata\":" + deldata + "}";

            try
            {
                StreamWriter mysw = new StreamWriter(new FileStream(dataFullPath, FileMode.Create));
                mysw.Write(delall);
                mysw.Close();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("NewDllPrintCustomOrderRep生成打印内容异常：" + ex.Message);
            }

            Thread.Sleep(100);

            string prnname = CommBusiness.sysPrnParam.PrnName;
            string PrnRepFileName = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\" + CommBusiness.sysPrnParam.CustomOrderRep;


            if (File.Exists(PrnRepFileName))
            {
                DelphiCallDll.PrintSaleBill(dataFullPath, prnname, PrnRepFileName, 6); 
            }
        }

        /// <summary>
        /// Has the same body as NewDllPrintSortingRep, including the sorting fields, signname and
        /// supplier lookup. Only the template, ProuductOrderRep, and the final argument, 7, differ.
        /// </summary>
        public static void NewDllPrintProuductOrderRep(t_sorting_bill_detail_Model PrnMaster, List<t_sorting_bill_detail_Model> PrnDetailList, PrnSendModel PrnSendParam)
        {
            string dataFullPath = System.Environment.CurrentDirectory + "\\打印内容.txt";

            DelphiPrnData NewDelphiData = new DelphiPrnData();
            NewDelphiData.sortingmaster = PrnMaster;
            if (PrnSendParam.TicketPrePrint || CommBusiness.GlobalTestGetMoney)// 预打小票
            {
                NewDelphiData.preprintflag = "1";
            }
            else
            {
                NewDelphiData.preprintflag = "0";
            }
            NewDelphiData.sortingdetail = PrnDetailList;
            NewDelphiData.printbyman = CommBusiness.systemParam.SysUserModel.name;
            NewDelphiData.signname = CommBusiness.systemParam.SysUserModel.name;

            // The supplier name is taken from the master row's product, so it is left at its
            // default when PrnMaster is null or the product is not found.
            if (PrnMaster != null)
            {
                t_bi_product_Model getProinfo = TmpproductBusiness.QueryProduct(PrnMaster.productid);

                if (getProinfo != null)
                {
                    NewDelphiData.supname = getProinfo.vendorname;
                }
            }

            string deldata = JsonConvert.SerializeObject(NewDelphiData);

            string delall = "{\"delphidata\":" + deldata + "}";

            try
            {
                StreamWriter mysw = new StreamWriter(new FileStream(dataFullPath, FileMode.Create));
                mysw.Write(delall);
                mysw.Close();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("NewDllPrintSortingRep生成打印内容异常：" + ex.Message);
            }

            Thread.Sleep(100);

            string prnname = CommBusiness.sysPrnParam.PrnName;
            // Resolved under LabelPrint\LabelSign\ like the other report templates. If this file
            // is missing, the method ends without printing.
            string PrnRepFileName = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\" + CommBusiness.sysPrnParam.ProuductOrderRep;


            if (File.Exists(PrnRepFileName))
            {
                DelphiCallDll.PrintSaleBill(dataFullPath, prnname, PrnRepFileName, 7); 
            }
        }

        /// <summary>
        /// 批发打印AI标签 
        /// </summary>
        /// <param name="sPrnName"></param>
        /// <param name="sPrnProductID"></param>
        /// <param name="info"></param>
        public static void DllPrintPCAILabelRep(string sPrnName, string sPrnProductID, t_label_Product_Model info)
        {
            // Prints one product label with the AI label design. The method returns silently when
            // info, LabelData or ProductData is null. Otherwise it copies fields into a
            // TPrnLabelInfo, appends each one as a line of sFileContent, writes that text to a new
            // file and passes the file's path to the library. Any exception, such as ToString on a
            // null field, a failed int.Parse or a missing promotion time, is logged and the label
            // is not printed.
            if (info == null|| info.LabelData==null||info.ProductData==null)
            {
                return;
            }
            try
            {
                string PrnName = sPrnName;
                // This is a path to a database file under Data in the current directory. It is
                // passed as the first argument to LoadDataAndLabelPrint.
                String ADOConnectionstring = System.Environment.CurrentDirectory + "\\Data\\telrivo.db";
                string sPCPFSellDeSignPath = CommBusiness.sPCPFSellDeSignPath;//批发客退标签模板名称 
                string sUserName = CommBusiness.systemParam.SysUserModel.name;

                string sFileContent = "";

                SeviceLayer.InterfaceService.DelphiDllRec.TPrnLabelInfo PrnLabelInfo = new SeviceLayer.InterfaceService.DelphiDllRec.TPrnLabelInfo();

                PrnLabelInfo.barcode = info.LabelData.productcode;
                // Each field becomes one line of the form key=value followed by CRLF. For example,
                // a productcode of 6901234 adds "barcode=6901234\r\n". Lines are appended in the
                // order of the statements below.
                sFileContent = sFileContent + "barcode=" + PrnLabelInfo.barcode + "\r\n";

                PrnLabelInfo.name = info.LabelData.productname;
                sFileContent = sFileContent + "name=" + PrnLabelInfo.name + "\r\n";

                PrnLabelInfo.sellprice = info.ProductData.sellprice.ToString();
                sFileContent = sFileContent + "sellprice=" + PrnLabelInfo.sellprice + "\r\n";

                PrnLabelInfo.size = info.ProductData.size.ToString();
                sFileContent = sFileContent + "size=" + PrnLabelInfo.size + "\r\n";

                // The product's unit field is written under the key unitname, not unit.
                PrnLabelInfo.unitname = info.ProductData.unit.ToString();
                sFileContent = sFileContent + "unitname=" + PrnLabelInfo.unitname + "\r\n";

                PrnLabelInfo.brandname = info.ProductData.brandname.ToString();
                sFileContent = sFileContent + "brandname=" + PrnLabelInfo.brandname + "\r\n";

                PrnLabelInfo.home = info.ProductData.home.ToString();
                sFileContent = sFileContent + "home=" + PrnLabelInfo.home + "\r\n";

                PrnLabelInfo.vendorname = info.ProductData.vendorname.ToString();
                sFileContent = sFileContent + "vendorname=" + PrnLabelInfo.vendorname + "\r\n";

                // Takes the code of the first CommSupperList entry whose supid matches the
                // product's vendorid, so duplicate entries resolve to the first one. With no match
                // the code is an empty string.
                if (CommBusiness.CommSupperList.Where(a => a.supid == info.ProductData.vendorid).FirstOrDefault() != null)
                {
                    PrnLabelInfo.vendorcode = CommBusiness.CommSupperList.Where(a => a.supid == info.ProductData.vendorid).FirstOrDefault().code;
                }
                else
                {
                    PrnLabelInfo.vendorcode = "";
                }
                sFileContent = sFileContent + "vendorcode=" + PrnLabelInfo.vendorcode + "\r\n";

                PrnLabelInfo.typename = info.ProductData.typename.ToString();
                sFileContent = sFileContent + "typename=" + PrnLabelInfo.typename + "\r\n";

                PrnLabelInfo.mprice1 = info.ProductData.mprice1.ToString();
                sFileContent = sFileContent + "mprice1=" + PrnLabelInfo.mprice1 + "\r\n";

                PrnLabelInfo.mprice2 = info.ProductData.mprice2.ToString();
                sFileContent = sFileContent + "mprice2=" + PrnLabelInfo.mprice2 + "\r\n";

                PrnLabelInfo.mprice3 = info.ProductData.mprice3.ToString();
                sFileContent = sFileContent + "mprice3=" + PrnLabelInfo.mprice3 + "\r\n";

                PrnLabelInfo.colorname = info.LabelData.colorname.ToString();
                sFileContent = sFileContent + "colorname=" + PrnLabelInfo.colorname + "\r\n";

                PrnLabelInfo.sizename = info.LabelData.sizename.ToString();
                sFileContent = sFileContent + "sizename=" + PrnLabelInfo.sizename + "\r\n";

                PrnLabelInfo.cscode = info.ProductData.cscode.ToString();
                sFileContent = sFileContent + "cscode=" + PrnLabelInfo.cscode + "\r\n";

                PrnLabelInfo.validday = info.ProductData.validday.ToString();
                sFileContent = sFileContent + "validday=" + PrnLabelInfo.validday + "\r\n";

                // validday is turned into text and parsed as an int. For example, 30 gives the
                // current time plus 30 days, formatted as yyyy-MM-dd HH:mm:ss. Text that is not a
                // whole number makes int.Parse throw, and the catch below logs it.
                PrnLabelInfo.productvaliddate = DateTime.Now.AddDays(int.Parse(info.ProductData.validday.ToString())).ToString("yyyy-MM-dd HH:mm:ss");
                sFileContent = sFileContent + "productvaliddate=" + PrnLabelInfo.productvaliddate + "\r\n";

                // Reads the clock again, so this timestamp is taken slightly after the one used
                // for productvaliddate.
                PrnLabelInfo.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sFileContent = sFileContent + "productdate=" + PrnLabelInfo.productdate + "\r\n";

                // The value is half the sell price. For example, 88 gives "44". The exact text
                // depends on sellprice's numeric type.
                PrnLabelInfo.shijinprice = (info.ProductData.sellprice / 2).ToString();
                sFileContent = sFileContent + "shijinprice=" + PrnLabelInfo.shijinprice + "\r\n";

                PrnLabelInfo.pricetype = info.ProductData.pricetype.ToString();
                sFileContent = sFileContent + "pricetype=" + PrnLabelInfo.pricetype + "\r\n";

                PrnLabelInfo.vendorid = info.ProductData.vendorid.ToString();
                sFileContent = sFileContent + "vendorid=" + PrnLabelInfo.vendorid + "\r\n";

                PrnLabelInfo.fabric = info.ProductData.fabric.ToString();
                sFileContent = sFileContent + "fabric=" + PrnLabelInfo.fabric + "\r\n";

                PrnLabelInfo.lining = info.ProductData.lining.ToString();
                sFileContent = sFileContent + "lining=" + PrnLabelInfo.lining + "\r\n";

                PrnLabelInfo.component = info.ProductData.component.ToString();
                sFileContent = sFileContent + "component=" + PrnLabelInfo.component + "\r\n";

                PrnLabelInfo.comment = info.ProductData.comment.ToString();
                sFileContent = sFileContent + "comment=" + PrnLabelInfo.comment + "\r\n";

                PrnLabelInfo.code = info.ProductData.code.ToString();
                sFileContent = sFileContent + "code=" + PrnLabelInfo.code + "\r\n";


                // Unless a promotion is found, the promotion price equals the sell price and both
                // promotion times keep this fixed timestamp.
                PrnLabelInfo.promotionprice = info.ProductData.sellprice.ToString();
                PrnLabelInfo.promotionbegintime = "1980-01-01 10:01:01";
                PrnLabelInfo.promotionendtime = "1980-01-01 10:01:01";

                // getPromotionPrice is an optional delegate, and a null delegate skips the lookup.
                // When it returns a model, both times must have values, because .Value on an empty
                // one throws and the whole label is abandoned.
                if (CommBusiness.sysElecParam.getPromotionPrice != null)
                {
                    ElecDonwPromitonPriceModel promInfo = CommBusiness.sysElecParam.getPromotionPrice(info.ProductData);
                    if (promInfo != null)
                    {
                        PrnLabelInfo.promotionprice = promInfo.promPrice.ToString();
                        PrnLabelInfo.promotionbegintime = promInfo.promBeginTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                        PrnLabelInfo.promotionendtime = promInfo.PromEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
                // The three promotion lines are appended only after the lookup, so they carry any
                // override.
                sFileContent = sFileContent + "promotionprice=" + PrnLabelInfo.promotionprice + "\r\n";

                sFileContent = sFileContent + "promotionbegintime=" + PrnLabelInfo.promotionbegintime + "\r\n";

                sFileContent = sFileContent + "promotionendtime=" + PrnLabelInfo.promotionendtime + "\r\n";



                // This method never assigns these three fields earlier, so each line appears only
                // when TPrnLabelInfo starts the field as null or whitespace. In that case the
                // field gets "" or "1". For example, a null prnnums adds "prnnums=1".
                if (string.IsNullOrWhiteSpace(PrnLabelInfo.cscodeother))
                {
                    PrnLabelInfo.cscodeother = "";
                    sFileContent = sFileContent + "cscodeother=" + PrnLabelInfo.cscodeother + "\r\n";
                }

                if (string.IsNullOrWhiteSpace(PrnLabelInfo.prnnums))
                {
                    PrnLabelInfo.prnnums = "1";
                    sFileContent = sFileContent + "prnnums=" + PrnLabelInfo.prnnums + "\r\n";
                }

                if (string.IsNullOrWhiteSpace(PrnLabelInfo.productid))
                {
                    PrnLabelInfo.productid = "";
                    sFileContent = sFileContent + "productid=" + PrnLabelInfo.productid + "\r\n";
                }


                // This method checks for the AI design at CommBusiness.sPCDeSignPath and prints
                // with sPCDeSignRepName. When the file is missing, only a log line is written.
                if (File.Exists(CommBusiness.sPCDeSignPath))
                {
                    string curpath = System.Environment.CurrentDirectory + "\\LabelPrint\\";

                    // The name has millisecond resolution, for example 17 digits plus .txt. Two
                    // labels started within the same millisecond get the same name, and the second
                    // one overwrites the first. Files are not deleted here.
                    string filename = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";

                    string filepath = curpath + filename;

                    // The content is encoded as GB2312 bytes, so characters outside that set are
                    // replaced by the encoder's fallback rather than raising an error.
                    byte[] mybyte = System.Text.Encoding.GetEncoding("gb2312").GetBytes(sFileContent);

                    FileStream fs = new FileStream(filepath, FileMode.Create);

                    fs.Write(mybyte, 0, mybyte.Length);

                    fs.Close();

                    fs.Dispose();

                    // The arguments are, in order: the database path, the printer, the design
                    // file, the caller's product id, the design's report name, the literal "1",
                    // the data file path and the current directory.
                    DelphiCallDll.LoadDataAndLabelPrint(ADOConnectionstring, PrnName, CommBusiness.sPCDeSignPath, sPrnProductID, CommBusiness.sPCDeSignRepName, "1", filepath, System.Environment.CurrentDirectory);
                }
                else
                {
                    SeviceLayer.Log4NetService.NotesToFile("指定的标签格式不存在！");
                }
            }
            catch (Exception ex)
            {
                SeviceLayer.Log4NetService.NotesToFile("AI标签打印异常：" + ex.Message);

            }
        }

        /// <summary>
        /// 批发打印标签 
        /// </summary>
        /// <param name="sPrnName"></param>
        /// <param name="sPrnProductID"></param>
        /// <param name="info"></param>
        public static void DllPrintPCLabelRep(string sPrnName, string sPrnProductID, t_label_Product_Model info)
        {
            // Builds and writes the same key=value label file as DllPrintPCAILabelRep, with
            // identical field rules, promotion handling and null checks. It differs only in using
            // the sPCPFSellDeSignPath design with sPCPFSellDeSignRepName, and in its log message.
            if (info == null || info.LabelData == null || info.ProductData == null)
            {
                return;
            }
            try
            {
                string PrnName = sPrnName;
                String ADOConnectionstring = System.Environment.CurrentDirectory + "\\Data\\telrivo.db";
                string sPCPFSellDeSignPath = CommBusiness.sPCPFSellDeSignPath;//批发客退标签模板名称 
                string sUserName = CommBusiness.systemParam.SysUserModel.name;

                string sFileContent = "";

                SeviceLayer.InterfaceService.DelphiDllRec.TPrnLabelInfo PrnLabelInfo = new SeviceLayer.InterfaceService.DelphiDllRec.TPrnLabelInfo();

                PrnLabelInfo.barcode = info.LabelData.productcode;
                sFileContent = sFileContent + "barcode=" + PrnLabelInfo.barcode + "\r\n";

                PrnLabelInfo.name = info.LabelData.productname;
                sFileContent = sFileContent + "name=" + PrnLabelInfo.name + "\r\n";

                PrnLabelInfo.sellprice = info.ProductData.sellprice.ToString();
                sFileContent = sFileContent + "sellprice=" + PrnLabelInfo.sellprice + "\r\n";

                PrnLabelInfo.size = info.ProductData.size.ToString();
                sFileContent = sFileContent + "size=" + PrnLabelInfo.size + "\r\n";

                PrnLabelInfo.unitname = info.ProductData.unit.ToString();
                sFileContent = sFileContent + "unitname=" + PrnLabelInfo.unitname + "\r\n";

                PrnLabelInfo.brandname = info.ProductData.brandname.ToString();
                sFileContent = sFileContent + "brandname=" + PrnLabelInfo.brandname + "\r\n";

                PrnLabelInfo.home = info.ProductData.home.ToString();
                sFileContent = sFileContent + "home=" + PrnLabelInfo.home + "\r\n";

                PrnLabelInfo.vendorname = info.ProductData.vendorname.ToString();
                sFileContent = sFileContent + "vendorname=" + PrnLabelInfo.vendorname + "\r\n";

                if (CommBusiness.CommSupperList.Where(a => a.supid == info.ProductData.vendorid).FirstOrDefault() != null)
                {
                    PrnLabelInfo.vendorcode = CommBusiness.CommSupperList.Where(a => a.supid == info.ProductData.vendorid).FirstOrDefault().code;
                }
                else
                {
                    PrnLabelInfo.vendorcode = "";
                }
                sFileContent = sFileContent + "vendorcode=" + PrnLabelInfo.vendorcode + "\r\n";

                PrnLabelInfo.typename = info.ProductData.typename.ToString();
                sFileContent = sFileContent + "typename=" + PrnLabelInfo.typename + "\r\n";

                PrnLabelInfo.mprice1 = info.ProductData.mprice1.ToString();
                sFileContent = sFileContent + "mprice1=" + PrnLabelInfo.mprice1 + "\r\n";

                PrnLabelInfo.mprice2 = info.ProductData.mprice2.ToString();
                sFileContent = sFileContent + "mprice2=" + PrnLabelInfo.mprice2 + "\r\n";

                PrnLabelInfo.mprice3 = info.ProductData.mprice3.ToString();
                sFileContent = sFileContent + "mprice3=" + PrnLabelInfo.mprice3 + "\r\n";

                PrnLabelInfo.colorname = info.LabelData.colorname.ToString();
                sFileContent = sFileContent + "colorname=" + PrnLabelInfo.colorname + "\r\n";

                PrnLabelInfo.sizename = info.LabelData.sizename.ToString();
                sFileContent = sFileContent + "sizename=" + PrnLabelInfo.sizename + "\r\n";

                PrnLabelInfo.cscode = info.ProductData.cscode.ToString();
                sFileContent = sFileContent + "cscode=" + PrnLabelInfo.cscode + "\r\n";

                PrnLabelInfo.validday = info.ProductData.validday.ToString();
                sFileContent = sFileContent + "validday=" + PrnLabelInfo.validday + "\r\n";

                // validday is parsed as a whole number of days added to the current time. A
                // non-integer value throws and is logged below, so no label is printed.
                PrnLabelInfo.productvaliddate = DateTime.Now.AddDays(int.Parse(info.ProductData.validday.ToString())).ToString("yyyy-MM-dd HH:mm:ss");
                sFileContent = sFileContent + "productvaliddate=" + PrnLabelInfo.productvaliddate + "\r\n";

                PrnLabelInfo.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sFileContent = sFileContent + "productdate=" + PrnLabelInfo.productdate + "\r\n";

                PrnLabelInfo.shijinprice = (info.ProductData.sellprice / 2).ToString();
                sFileContent = sFileContent + "shijinprice=" + PrnLabelInfo.shijinprice + "\r\n";

                PrnLabelInfo.pricetype = info.ProductData.pricetype.ToString();
                sFileContent = sFileContent + "pricetype=" + PrnLabelInfo.pricetype + "\r\n";

                PrnLabelInfo.vendorid = info.ProductData.vendorid.ToString();
                sFileContent = sFileContent + "vendorid=" + PrnLabelInfo.vendorid + "\r\n";

                PrnLabelInfo.fabric = info.ProductData.fabric.ToString();
                sFileContent = sFileContent + "fabric=" + PrnLabelInfo.fabric + "\r\n";

                PrnLabelInfo.lining = info.ProductData.lining.ToString();
                sFileContent = sFileContent + "lining=" + PrnLabelInfo.lining + "\r\n";

                PrnLabelInfo.component = info.ProductData.component.ToString();
                sFileContent = sFileContent + "component=" + PrnLabelInfo.component + "\r\n";

                PrnLabelInfo.comment = info.ProductData.comment.ToString();
                sFileContent = sFileContent + "comment=" + PrnLabelInfo.comment + "\r\n";

                PrnLabelInfo.code = info.ProductData.code.ToString();
                sFileContent = sFileContent + "code=" + PrnLabelInfo.code + "\r\n";


                PrnLabelInfo.promotionprice = info.ProductData.sellprice.ToString();
                PrnLabelInfo.promotionbegintime = "1980-01-01 10:01:01";
                PrnLabelInfo.promotionendtime = "1980-01-01 10:01:01";

                // The same optional promotion delegate as the AI label applies. An empty begin or
                // end time on a returned model aborts the label through the catch.
                if (CommBusiness.sysElecParam.getPromotionPrice != null)
                {
                    ElecDonwPromitonPriceModel promInfo = CommBusiness.sysElecParam.getPromotionPrice(info.ProductData);
                    if (promInfo != null)
                    {
                        PrnLabelInfo.promotionprice = promInfo.promPrice.ToString();
                        PrnLabelInfo.promotionbegintime = promInfo.promBeginTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                        PrnLabelInfo.promotionendtime = promInfo.PromEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
                sFileContent = sFileContent + "promotionprice=" + PrnLabelInfo.promotionprice + "\r\n";

                sFileContent = sFileContent + "promotionbegintime=" + PrnLabelInfo.promotionbegintime + "\r\n";

                sFileContent = sFileContent + "promotionendtime=" + PrnLabelInfo.promotionendtime + "\r\n";



                // These lines are written only when TPrnLabelInfo leaves the fields null or
                // whitespace, since nothing above sets them.
                if (string.IsNullOrWhiteSpace(PrnLabelInfo.cscodeother))
                {
                    PrnLabelInfo.cscodeother = "";
                    sFileContent = sFileContent + "cscodeother=" + PrnLabelInfo.cscodeother + "\r\n";
                }

                if (string.IsNullOrWhiteSpace(PrnLabelInfo.prnnums))
                {
                    PrnLabelInfo.prnnums = "1";
                    sFileContent = sFileContent + "prnnums=" + PrnLabelInfo.prnnums + "\r\n";
                }

                if (string.IsNullOrWhiteSpace(PrnLabelInfo.productid))
                {
                    PrnLabelInfo.productid = "";
                    sFileContent = sFileContent + "productid=" + PrnLabelInfo.productid + "\r\n";
                }


                // The label prints only when the design file at sPCPFSellDeSignPath exists.
                // Otherwise a log line is written and no data file is created.
                if (File.Exists(CommBusiness.sPCPFSellDeSignPath))
                {
                    string curpath = System.Environment.CurrentDirectory + "\\LabelPrint\\";

                    // The file name is a millisecond timestamp, so calls within the same
                    // millisecond write to the same file.
                    string filename = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";

                    string filepath = curpath + filename;

                    byte[] mybyte = System.Text.Encoding.GetEncoding("gb2312").GetBytes(sFileContent);

                    FileStream fs = new FileStream(filepath, FileMode.Create);

                    fs.Write(mybyte, 0, mybyte.Length);

                    fs.Close();

                    fs.Dispose();

                    DelphiCallDll.LoadDataAndLabelPrint(ADOConnectionstring, PrnName, CommBusiness.sPCPFSellDeSignPath, sPrnProductID, CommBusiness.sPCPFSellDeSignRepName, "1", filepath, System.Environment.CurrentDirectory);
                }
                else
                {
                    SeviceLayer.Log4NetService.NotesToFile("指定的标签格式不存在！");
                }
            }
            catch (Exception ex)
            {
                // This catches everything after the null check, including encoding, file and
                // library errors, so callers never see an exception from this method.
                SeviceLayer.Log4NetService.NotesToFile("批发分拣标签打印异常：" + ex.Message);

            }
        }
    }
}
