/*
 * Turns a sale's detail lines into printed labels and sends each label to a label printer through
 * DllPrintGlassLabelRep. First it merges detail rows that share product, spec, memo and price into
 * one row carrying the group's summed quantity and amount. It then builds a Cup_Label_Model for
 * each label from that merged list. Printer choice follows PrnLabelSignMode: with "0" only the
 * configured label printer is used; otherwise each label printer gets the rows whose top-level
 * category is mapped to it. Only rows with labelflag 1 produce labels, and a printer whose
 * PrintTimes is 2 gets one label per unit instead of one per line.
 */
using System;
using System.Collections.Generic;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using System.Data;
using Models.PrintModels;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data.SQLite;
using System.Speech.Synthesis;
using System.Threading;
using SeviceLayer;
using System.Windows;
using System.Drawing.Imaging;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        /// <summary>
        /// Runs when table numbering is set to a mode other than the none value and the dish print
        /// flag is "1", or when the cloud version is 5 or 6. Because &amp;&amp; binds tighter than
        /// ||, either cloud version is enough on its own.
        /// </summary>
        private static void PrnGlassInfoThread(t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList, List<t_sale_payway_Model> PrnPayList, t_vip_info_Model VipMasterInfo, PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            //玻璃标签特殊要求；
            if (CommBusiness.systemParam.MakeTableNoMode != "无" && CommBusiness.GetPrnDishFlag() == "1" || (CommBusiness.GetCloudVersion() == 5 || CommBusiness.GetCloudVersion() == 6))
            {
                #region 玻璃标签打印；
                //第一步滤出所有需要取号的数据并且按单头合并；
                List<t_sale_detail_Model> PrintDetailList8 = new List<t_sale_detail_Model>();
                // Keeps the first row of each product/spec/memo/price group as the representative
                // that later receives the group's totals.
                foreach (var item in PrnDetailList.GroupBy(c => new { c.productid, c.specid, c.memodata, c.rrprice }, (k, g) => g.First()).ToList())
                {
                    //清除引用关系；
                    PrintDetailList8.Add(item.DeepClone());
                }

                //固定关联所有数量及总金额；
                var NewPrintDetailList = PrnDetailList.GroupBy(c => new { c.productid, c.specid, c.memodata, c.rrprice }, (k, g) => new { Key = k, Qty = g.Sum(t => t.qty), Rramt = g.Sum(t => t.rramt) }).ToList(); ;
                if(NewPrintDetailList!=null)
                {
                    foreach (var tempDetail in PrintDetailList8)
                    {
                        // Matches each representative back to its group on all four key fields.
                        // For example, two rows of one product and price with qty 1 and 2 and
                        // rramt 10 and 20 leave one row with qty 3 and rramt 30.
                        var model = NewPrintDetailList.FirstOrDefault(c => c.Key.productid == tempDetail.productid && c.Key.specid == tempDetail.specid && tempDetail.memodata == c.Key.memodata && tempDetail.rrprice == c.Key.rrprice);
                        if (model != null)
                        {
                            tempDetail.qty = model.Qty;
                            tempDetail.rramt = model.Rramt;
                        }
                    }
                }
                

                // The bill number shown on every label is the last four characters of billno.
                // billno must therefore be at least four characters long, or Substring throws.
                string PrintCountInfo = "";

                //最终实际打印单号
                PrintCountInfo = PrnMaster.billno.Substring(PrnMaster.billno.Length - 4, 4);

                ObservableCollection<t_bi_print_info_Model> PrintList9 = new ObservableCollection<t_bi_print_info_Model>();
                // Label printers come from GetLabelPrintInfoList(0). Each entry supplies the
                // printer name, report name, ID and PrintTimes used below.
                PrintList9 = DBBusiness.GetLabelPrintInfoList(0);

                // Mode "0" sends every label to the printer whose ID, as text, equals
                // LabelPrinterSignID. An empty printer list or no matching ID prints nothing.
                if (CommBusiness.systemParam.PrnLabelSignMode == "0")
                {
                    foreach (var item in PrintList9)
                    {
                        if (item.ID.ToString() == CommBusiness.systemParam.LabelPrinterSignID)
                        {
                            // The counter starts at zero for the matching printer and runs across
                            // all of its label rows, in both the per-unit and per-line branches.
                            int i = 0;
                            foreach (var item2 in PrintDetailList8.FindAll(c => c.labelflag == 1))
                            {
                                var d = new t_label_Product_Model();
                                // A product that QueryProduct cannot find is replaced by an empty
                                // model, so the report still receives non-null product data.
                                t_bi_product_Model productModels = DBBusiness.ProductBusiness.QueryProduct(item2.productid);
                                if (productModels == null)
                                {
                                    productModels = new t_bi_product_Model();
                                }
                                d.ProductData = productModels;
                                // PrintTimes 2 means one label per unit of quantity rather than
                                // one per merged row.
                                if (item.PrintTimes == 2)
                                {

                                    // The cast truncates the quantity, so 2.5 gives two labels and
                                    // any quantity under 1 gives none.
                                    for (int i2 = 0; i2 < (int)item2.qty; i2++)
                                    {
                                        i++;
                                        var labelitem3 = new Cup_Label_Model();
                                        labelitem3.labelproductnums = "1";
                                        labelitem3.prnlabelbillno = PrintCountInfo;
                                        labelitem3.prnlabelproductcode = item2.productcode;
                                        labelitem3.prnlabelproductname = item2.productname;
                                        labelitem3.prnspecinfo = item2.specid;
                                        labelitem3.labelproductrrprice = item2.rrprice.ToString("####0.00#");
                                        // Each per-unit label shows the row amount divided by its
                                        // quantity; for example, rramt 30 over qty 3 prints 10.00.
                                        labelitem3.labelproductrramt = (item2.rramt / item2.qty).ToString("####0.00#");
                                        // The position reads counter over the integer part of the
                                        // summed quantity of all label rows. Rows of qty 2 and 1
                                        // therefore print 1/3, 2/3 and 3/3.
                                        labelitem3.prnorderno = i.ToString() + "/" + ((int)PrintDetailList8.FindAll(c => c.labelflag == 1).Sum(a => a.qty)).ToString();

                                        labelitem3.prnlabelmemo = item2.memodata;
                                        labelitem3.prnlabeltableno = PrnMaster.tableno;
                                        // The price is split into whole and fractional parts for
                                        // the layout: 12.5 gives "12" and ".50", and a price of 12
                                        // gives "12" and ".00".
                                        labelitem3.prnsellpriceint = ((int)item2.rrprice).ToString();
                                        labelitem3.prnsellpricedot = (item2.rrprice- (int)item2.rrprice).ToString(".00#");

                                        DllPrintGlassLabelRep(item.sPrinterName, item.sPrnRepName, "备用变量", d, labelitem3);
                                        // A half-second pause follows each label sent in this
                                        // mode.
                                        System.Threading.Thread.Sleep(500);
                                    }




                                }
                                else
                                {
                                    // This branch prints one label per merged row, showing that
                                    // row's merged quantity and total amount. Its position total
                                    // is the number of label rows, so three label rows print 1/3
                                    // to 3/3 whatever their quantities.
                                    i++;
                                    var labelitem3 = new Cup_Label_Model();
                                    labelitem3.labelproductnums = item2.qty.ToString("####0.00#");
                                    labelitem3.prnlabelbillno = PrintCountInfo;
                                    labelitem3.prnlabelproductcode = item2.productcode;
                                    labelitem3.prnlabelproductname = item2.productname;
                                    labelitem3.prnspecinfo = item2.specid;
                                    labelitem3.labelproductrrprice = item2.rrprice.ToString("####0.00#");
                                    labelitem3.labelproductrramt = item2.rramt.ToString("####0.00#");
                                    labelitem3.prnorderno = i.ToString() + "/" + PrintDetailList8.FindAll(c => c.labelflag == 1).Count().ToString();
                                    labelitem3.prnlabelmemo = item2.memodata;
                                    labelitem3.prnlabeltableno = PrnMaster.tableno;
                                    labelitem3.prnsellpriceint = ((int)item2.rrprice).ToString();
                                    labelitem3.prnsellpricedot = (item2.rrprice - (int)item2.rrprice).ToString(".00#");
                                    DllPrintGlassLabelRep(item.sPrinterName, item.sPrnRepName, "备用变量", d, labelitem3);
                                    System.Threading.Thread.Sleep(500);
                                }

                            }
                        }
                    }

                }
                else
                {
                    // Other modes route by category. Each label printer gets only the rows whose
                    // top-level category is assigned to that printer's ID in the print-product
                    // mapping.
                    foreach (var item in PrintList9)
                    {
                        t_bi_type_Model ftypeList = new t_bi_type_Model();
                        //获取大类别；
                        foreach (var item2 in PrintDetailList8)
                        {
                            // Rows with a blank bigtypeid take typeid1 from their type record, and
                            // rows that already have one keep it. Because this loop sits inside
                            // the printer loop, it runs again for every printer.
                            ftypeList = DBBusiness.ProductBusiness.QueryType(item2.typeid);
                            if(string.IsNullOrWhiteSpace(item2.bigtypeid))
                            {
                                item2.bigtypeid = ftypeList.typeid1;
                            }
                        }

                        List<t_bi_print_product_Model> PrintProductList9 = new List<t_bi_print_product_Model>();
                        // The category-to-printer mapping for the current spid is loaded again for
                        // each printer.
                        PrintProductList9 = DBBusiness.GetPrintProductList(CommBusiness.systemParam.spid).ToList();
                        //此单所有的大类别；
                        List<string> detailtypelist = new List<string>();
                        // Holds one entry per distinct top-level category in the merged rows. This
                        // includes categories whose rows all have a labelflag other than 1; those
                        // simply yield no labels later.
                        detailtypelist = PrintDetailList8.GroupBy(c=>new { c.bigtypeid },(k,g)=> g.First()).Select(c => c.bigtypeid).ToList();
                        //预先获取这些大类别打印单包含总共几张；
                        int totalNum = 0;
                        // This first pass only counts labels, so that every label can show its
                        // position out of the printer's full total before any label is printed.
                        foreach (var detailtype in detailtypelist)
                        {
                            //对应类别的打印机已经设置成当前打印机；
                            if (PrintProductList9.FindAll(c => c.ProductTypeID == detailtype && c.PrinterID == item.ID).Count > 0)
                            {
                                List<t_sale_detail_Model> residetail = new List<t_sale_detail_Model>();
                                residetail = PrintDetailList8.FindAll(c => c.labelflag == 1 && c.bigtypeid == detailtype);
                                if (residetail != null && residetail.Count() > 0)
                                {
                                    foreach (var addcountitem in residetail)
                                    {
                                        // The count follows the same rule as printing: truncated
                                        // quantity per row when PrintTimes is 2, otherwise one per
                                        // row. For example, mapped rows of qty 2 and 3 give 5 or
                                        // 2.
                                        if (item.PrintTimes == 2)
                                        {
                                            totalNum += (int)addcountitem.qty;
                                        }
                                        else
                                        {
                                            totalNum++;
                                        }

                                    }

                                }

                            }
                        }
                        

                        // The running number runs on across all of this printer's categories,
                        // as the total does.
                        int i = 0;
                        foreach (var detailtype in detailtypelist)
                        {
                            if (PrintProductList9.FindAll(c => c.ProductTypeID == detailtype && c.PrinterID == item.ID).Count > 0)
                            {
                                List<t_sale_detail_Model> ftypeDetailList = new List<t_sale_detail_Model>();
                                // Uses the same category and labelflag filter as the counting
                                // pass, so the number of labels printed matches totalNum.
                                ftypeDetailList = PrintDetailList8.FindAll(c => c.labelflag == 1 && c.bigtypeid == detailtype);

                                foreach (var item2 in ftypeDetailList)
                                {
                                    var d = new t_label_Product_Model();
                                    t_bi_product_Model productModels = DBBusiness.ProductBusiness.QueryProduct(item2.productid);
                                    if (productModels == null)
                                    {
                                        productModels = new t_bi_product_Model();
                                    }
                                    d.ProductData = productModels;
                                    if (item.PrintTimes == 2)
                                    {

                                        // As in mode "0", one label is printed per whole unit,
                                        // each showing rramt divided by qty as its amount.
                                        for (int i2 = 0; i2 < (int)item2.qty; i2++)
                                        {
                                            i++;
                                            var labelitem3 = new Cup_Label_Model();
                                            labelitem3.labelproductnums = "1";
                                            labelitem3.prnlabelbillno = PrintCountInfo;
                                            labelitem3.prnlabelproductcode = item2.productcode;
                                            labelitem3.prnlabelproductname = item2.productname;
                                            labelitem3.prnspecinfo = item2.specid;
                                            labelitem3.labelproductrrprice = item2.rrprice.ToString("####0.00#");
                                            labelitem3.labelproductrramt = (item2.rramt / item2.qty).ToString("####0.00#");
                                            labelitem3.prnorderno = i.ToString() + "/" + totalNum.ToString();
                                            labelitem3.prnlabelmemo = item2.memodata;

                                            labelitem3.prnlabeltableno = PrnMaster.tableno;
                                            labelitem3.prnsellpriceint = ((int)item2.rrprice).ToString();
                                            labelitem3.prnsellpricedot = (item2.rrprice - (int)item2.rrprice).ToString(".00#");
                                            DllPrintGlassLabelRep(item.sPrinterName, item.sPrnRepName, "备用变量", d, labelitem3);
                                            
                                           
                                            // Pauses in this mode are 50 ms per label, shorter
                                            // than the half second used in mode "0".
                                            System.Threading.Thread.Sleep(50);
                                        }


                                    }
                                    else
                                    {
                                        i++;
                                        var labelitem3 = new Cup_Label_Model();
                                        labelitem3.labelproductnums = item2.qty.ToString("####0.00#");
                                        labelitem3.prnlabelbillno = PrintCountInfo;
                                        labelitem3.prnlabelproductcode = item2.productcode;
                                        labelitem3.prnlabelproductname = item2.productname;
                                        labelitem3.prnspecinfo = item2.specid;
                                        labelitem3.labelproductrrprice = item2.rrprice.ToString("####0.00#");
                                        labelitem3.labelproductrramt = item2.rramt.ToString("####0.00#");
                                        // Numbering is counter over the printer-wide total
                                        // computed above; for example, the fourth of five labels
                                        // spread across several categories reads 4/5.
                                        labelitem3.prnorderno = i.ToString() + "/" + totalNum.ToString();
                                        labelitem3.prnlabelmemo = item2.memodata;
                                        labelitem3.prnlabeltableno = PrnMaster.tableno;
                                        labelitem3.prnsellpriceint = ((int)item2.rrprice).ToString();
                                        labelitem3.prnsellpricedot = (item2.rrprice - (int)item2.rrprice).ToString(".00#");
                                        DllPrintGlassLabelRep(item.sPrinterName, item.sPrnRepName, "备用变量", d, labelitem3);
                                        
                                        System.Threading.Thread.Sleep(50);
                                    }
                                }
                                // A further 50 ms pause follows each category sent to this
                                // printer.
                                System.Threading.Thread.Sleep(50);
                            }
                        }


                    }

                }
                #endregion

            }

        }

    }
}
