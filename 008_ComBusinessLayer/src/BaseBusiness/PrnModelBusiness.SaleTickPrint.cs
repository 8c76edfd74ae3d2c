/*
 * Prints sale receipts, sale-report slips and kitchen tickets for a finished sale. PrnTickInfo
 * picks one of two paths. The sale-report path adjusts a copy of the member's point balance and
 * passes it to NewDllPrintSaleRep. The receipt path calls PrnTickInfoThread once, or PrnNums
 * times. PrnDishInfoThread loads the store's valid kitchen printers and groups cooking lines per
 * printer: by single line, all together, or by category. It builds tickets in the default or a
 * user-defined layout and sends them through driver, USB or network output. Both methods read the
 * shared CommBusiness.systemParam settings, can move work onto background STA threads, and pause
 * between sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using System.Collections.ObjectModel;
using System.Drawing.Imaging;
using System.Threading;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness:IPrnModelBusiness
    {
        /// <summary>
        /// JustPrintSaleReport "1" selects the sale-report path; any other value selects the
        /// receipt path. In the sale-report path nothing is printed unless bUpLoadWechatFlag is 1,
        /// and the customer-name lookup still runs either way.
        /// </summary>
        public static void PrnTickInfo(t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList,List<t_sale_payway_Model> PrnPayList, MemberInfoModel VipMasterInfo, PrinterParam PrnReceipt, PrnSendModel PrnSendParam, int bUpLoadWechatFlag = 0)
        {
            if (PrnReceipt.JustPrintSaleReport == "1")
            {
                //打印下账清单
                string tmpCustomerName = DBBusiness.GetmemoryParameter();

                if (bUpLoadWechatFlag == 1)
                {
                    // The point adjustment below is made on a deep copy, so only the printed
                    // balance changes and the caller's member object keeps its value.
                    MemberInfoModel tmpVipMasterInfo = VipMasterInfo.DeepClone();
                    // On a reprint the copied balance is printed as it stands, without adding
                    // earned points or subtracting vouchers.
                    if (PrnSendParam.TicketRePrint == false)
                    {//不是补打的

                        // UseQuan totals the voucher amounts to subtract from the balance; it
                        // stays 0 when the payment list is null or has no matching rows.
                        Decimal UseQuan = 0;
                        if (PrnPayList != null)
                        {
                            foreach (t_sale_payway_Model PayWayData in PrnPayList)
                            {
                                // Only payment rows whose payid is "12" contribute; blank vouchers
                                // are skipped.
                                if(PayWayData.payid=="12")
                                {
                                    if (!string.IsNullOrWhiteSpace(PayWayData.voucher))
                                    {
                                        Decimal TmpUseQuan = 0;
                                        
                                        // A voucher that fails to parse leaves TmpUseQuan at 0, so
                                        // it adds nothing instead of throwing.
                                        Decimal.TryParse(PayWayData.voucher.Trim(), out TmpUseQuan);
                                        UseQuan = UseQuan + TmpUseQuan;

                                    }
                                }
                            }
                        }
                        if (tmpVipMasterInfo != null)
                        {
                            // Example: nowpoint 100.5, line addpoints 3.2 and 1.0, voucher 10
                            // gives 94.7. That is floored to 94 when IntegralPoint is "1" and kept
                            // as 94.7 otherwise.
                            if (CommBusiness.systemParam.IntegralPoint == "1")
                            {//这里的积分应该还要扣掉提取的积分

                                tmpVipMasterInfo.nowpoint = tmpVipMasterInfo != null ? Math.Floor((tmpVipMasterInfo.nowpoint) + PrnDetailList.Sum(c => c.addpoint) - UseQuan) : Decimal.Zero;
                            }
                            else//储值小数
                            {
                                tmpVipMasterInfo.nowpoint = tmpVipMasterInfo != null ? tmpVipMasterInfo.nowpoint + PrnDetailList.Sum(c => c.addpoint) - UseQuan : Decimal.Zero;
                            }
                        }
                    }

                    // With bStartThreadDev "1" the slip is printed on a new background thread in a
                    // single-threaded apartment and this method does not wait for it. Being
                    // background, the thread does not keep the process alive on exit. Otherwise
                    // the print runs inline before returning.
                    if (CommBusiness.systemParam.bStartThreadDev == "1")
                    {
                        Thread thread = new Thread(delegate()
                        {
                            NewDllPrintSaleRep(PrnMaster, PrnDetailList, PrnPayList, tmpVipMasterInfo, PrnSendParam);
                        });
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    else
                    {
                        NewDllPrintSaleRep(PrnMaster, PrnDetailList, PrnPayList, tmpVipMasterInfo, PrnSendParam);
                    }
                    // Pauses 100 ms in both modes, after the thread starts or after the inline
                    // print finishes.
                    Thread.Sleep(100);

                }
            }
            else
            {
                // int.Parse throws on an empty or non-numeric PrnNums. A value of 0 or less makes
                // the copy loop below print nothing.
                int iPrintTimes = int.Parse(PrnReceipt.PrnNums);

                // A template name containing "自定义" switches the send model to user-defined report
                // mode, using the template name as the report name. This mutates the caller's
                // PrnSendParam.
                if (PrnReceipt.PrnTabModelName.Contains("自定义"))
                {
                    PrnSendParam.PrnByUserRep = true;
                    PrnSendParam.PrnByUserRepName = PrnReceipt.PrnTabModelName;
                }

                // A pre-print sends exactly one copy, whatever PrnNums says, and returns without
                // reaching the copy loop.
                if (PrnSendParam.TicketPrePrint)
                {
                    if (CommBusiness.systemParam.bStartThreadDev == "1")
                    {
                        Thread thread = new Thread(delegate()
                        {
                            PrnTickInfoThread(PrnMaster, PrnDetailList, PrnPayList, VipMasterInfo, PrnReceipt, PrnSendParam, bUpLoadWechatFlag);
                        });
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    else
                    {
                        PrnTickInfoThread(PrnMaster, PrnDetailList, PrnPayList, VipMasterInfo, PrnReceipt, PrnSendParam, bUpLoadWechatFlag);
                    }
                    Thread.Sleep(100);
                    return;
                }
                // Runs one print per copy. In threaded mode each copy gets its own thread with the
                // same argument objects, and starts are spaced 100 ms apart. Example: PrnNums "3"
                // starts three threads about 100 ms apart.
                for (int i = 1; i <= iPrintTimes; i++)
                {
                    if (CommBusiness.systemParam.bStartThreadDev == "1")
                    {
                        Thread thread = new Thread(delegate()
                        {
                            PrnTickInfoThread(PrnMaster, PrnDetailList, PrnPayList, VipMasterInfo, PrnReceipt, PrnSendParam, bUpLoadWechatFlag);
                        });
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    else
                    {
                        PrnTickInfoThread(PrnMaster, PrnDetailList, PrnPayList, VipMasterInfo, PrnReceipt, PrnSendParam, bUpLoadWechatFlag);
                    }
                    Thread.Sleep(100);
                }
            }
        }

        private static void SavePrnDataTable(t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList)
        {
            ObservableCollection<t_bi_print_info_Model> TmpPrintList = new ObservableCollection<t_bi_print_info_Model>();

           
        }

        /// <summary>
        /// Sends kitchen tickets to every valid printer of the store. Each printer row decides the
        /// grouping through PrintWay, the layout through sPrnRepName, the output through
        /// PrinterPortType, and the copy count through PrintTimes.
        /// </summary>
        private static void PrnDishInfoThread(t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList, List<t_sale_payway_Model> PrnPayList, t_vip_info_Model VipMasterInfo, PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            List<t_sale_detail_Model> TmpDetailList = new List<t_sale_detail_Model>();
            List<t_sale_detail_Model> PrnDetailList_Tmp = new List<t_sale_detail_Model>();
            // Works on a clone of the detail lines. The bigtypeid filling further down changes
            // only this copy, not the caller's list.
            TmpDetailList = PrnDetailList.DeepClone();

            // With SuspendNeedPrn "1" and a send model that is not a reprint, only lines whose
            // hasprnflag is not 1 are used. If every line is already flagged, or PrnSendParam is
            // null, the full clone stays in use.
            if (PrnDetailList != null && CommBusiness.systemParam.SuspendNeedPrn == "1")
            {
                //存在暂打的，用没打过的部分来出单
                if (PrnSendParam != null && PrnSendParam.TicketRePrint == false)
                {
                    var PayModeList = PrnDetailList.Where(c => c.hasprnflag != 1);
                    if (PayModeList != null)
                    {
                        if (PrnDetailList.Where(c => c.hasprnflag != 1).Count() > 0)
                        {
                            TmpDetailList = PrnDetailList.Where(c => c.hasprnflag != 1).ToList().DeepClone();
                        }
                    }
                }
            }
            // PrnTickInfoList is shared across printers and groups. Each builder call replaces it,
            // so a group with nothing to print must not leave an older ticket behind.
            List<PrnTicketInfo> PrnTickInfoList = new List<PrnTicketInfo>();
            //开始判断，是否需要厨房出单
            if ((CommBusiness.systemParam.MakeTableNoMode != "无" && CommBusiness.GetPrnDishFlag() == "1") || CommBusiness.GetCloudVersion() == 5 || CommBusiness.GetCloudVersion() == 6)
            {
                // Printing runs only when MakeTableNoMode is not "无" and the dish-print flag is
                // "1", or when the cloud version is 5 or 6. Otherwise the method ends after the
                // cloning.
                Log4NetService.NotesToFile("开始启动厨打流程...");
                ObservableCollection<t_bi_print_info_Model> PrintInfoModelList = new ObservableCollection<t_bi_print_info_Model>();
                PrinterParam PrnRecData = null;
                // A null printer list ends the method; an empty list just prints nothing.
                PrintInfoModelList = DBBusiness.GetValidPrintInfoList(CommBusiness.GetSID());

                //在这里CDD打印
                if (PrintInfoModelList == null)
                {
                    return;
                }

                foreach (t_bi_print_info_Model item in PrintInfoModelList)
                {//开始厨打啦。

                    // Each printer gets a fresh PrinterParam filled only with address, name and
                    // port type from its row. PrnDrvByUSB, PrnWordWidth and PrnBillNoBarCode, read
                    // below, keep whatever a new PrinterParam holds. Because PrnRecData is
                    // assigned here, the non-null checks further down always pass.
                    PrnRecData = new PrinterParam();
                    PrnRecData.PrnIPAddress = item.IP;
                    PrnRecData.PrnName = item.sPrinterName;
                    // PrinterPortType 1 means driver output. Any other value, including 0, goes to
                    // port output through PrintByNET.
                    if (item.PrinterPortType == 1)
                    {
                        PrnRecData.PrnPortType = "驱动打印";
                    }
                    else
                    {
                        PrnRecData.PrnPortType = "端口打印";
                    }

                    // PrintWay 0 sends one ticket per cooking line (cookflag 1) and waits 200 ms
                    // after each line. Example: three cooking lines with PrintTimes 2 give six
                    // sends.
                    if (item.PrintWay == 0)//按餐厅每个餐厅一个单子
                    {
                        //==1的情况，以往厨打用的是1,1为出单
                        foreach (t_sale_detail_Model DetailData in TmpDetailList.FindAll(c => c.cookflag == 1))
                        {
                            PrnDetailList_Tmp = new List<t_sale_detail_Model>();
                            PrnDetailList_Tmp.Add(DetailData);
                            // The name "默认格式" selects the built-in single-line layout. Any other
                            // template goes through the user-defined builder, which takes a list,
                            // so the line is wrapped in a one-item list.
                            if (item.sPrnRepName == "默认格式")
                            {
                                PrnTickInfoList = MakeCDDTickInfo(PrnMaster, DetailData);
                            }
                            else
                            {
                                PrnTickInfoList = UserDefMakeCDDTickInfo(PrnMaster, PrnDetailList_Tmp, item);
                            }
                            if (PrnTickInfoList != null && PrnTickInfoList.Count > 0)
                            {
                                if (PrnRecData != null)
                                {
                                    //打印机类型
                                    if (PrnRecData.PrnPortType == "驱动打印")
                                    {
                                        // Driver output with PrnDrvByUSB "0" sends a
                                        // PrnSendDrvInfo package. Any other value passes the
                                        // ticket list straight to PrintByUSB.
                                        if (PrnRecData.PrnDrvByUSB == "0")
                                        {
                                            //整理打印信息
                                            PrnSendDrvInfo PrnSendDrvInfoModel = new PrnSendDrvInfo();
                                            PrnSendDrvInfoModel.ReceiptLength = PrnRecData.PrnWordWidth;
                                            // The package carries receipt width and type 1. It
                                            // adds the bill number as a barcode only when
                                            // PrnBillNoBarCode is "1".
                                            PrnSendDrvInfoModel.ReceiptType = 1;
                                            if (PrnRecData.PrnBillNoBarCode == "1")
                                            {
                                                PrnSendDrvInfoModel.bPrnBillNoBarCode = true;
                                                PrnSendDrvInfoModel.sPrnBillNo = PrnMaster.billno;
                                            }
                                            else
                                            {
                                                PrnSendDrvInfoModel.bPrnBillNoBarCode = false;
                                            }


                                            foreach (var item1 in PrnTickInfoList)
                                            {
                                                // Ticket entries are deep-cloned into the package,
                                                // so it does not share entries with PrnTickInfoList,
                                                // which the next group replaces.
                                                PrnSendDrvInfoModel.PrnTicketInfoList.Add(item1.DeepClone());
                                            }

                                            // Sends PrintTimes copies 100 ms apart; PrintTimes 0
                                            // sends nothing. The USB and network branches follow
                                            // the same rule.
                                            for (int i = 0; i < item.PrintTimes; i++)
                                            {
                                                PrintByDriver(PrnSendDrvInfoModel, PrnRecData);
                                                Thread.Sleep(100);
                                            }
                                        }
                                        else//USB打印机
                                        {
                                            for (int i = 0; i < item.PrintTimes; i++)
                                            {
                                                PrintByUSB(PrnTickInfoList, PrnRecData);
                                                Thread.Sleep(100);
                                            }
                                        }
                                    }
                                    else//端口打印
                                    {
                                        for (int i = 0; i < item.PrintTimes; i++)
                                        {
                                            // Unlike the driver and USB paths, network output also
                                            // receives the printer row.
                                            PrintByNET(PrnTickInfoList, PrnRecData, item);
                                            Thread.Sleep(100);
                                        }
                                    }
                                }
                            }
                            Thread.Sleep(200);
                        }
                    }
                    else if (item.PrintWay == 2)
                    {
                        //按餐桌

                        List<t_sale_detail_Model> PrnDetailList_1 = new List<t_sale_detail_Model>();
                        // PrintWay 2 puts all cooking lines on a single ticket per printer through
                        // MakeTableCDDTickInfo. With no cooking lines nothing is sent and the 200
                        // ms pause is skipped.
                        PrnDetailList_1 = TmpDetailList.FindAll(c => c.cookflag == 1);

                        if (PrnDetailList_1.Count() > 0)
                        {
                            if (item.sPrnRepName == "默认格式")
                            {
                                PrnTickInfoList = MakeTableCDDTickInfo(PrnMaster, PrnDetailList_1);
                            }
                            else
                            {
                                PrnTickInfoList = UserDefMakeCDDTickInfo(PrnMaster, PrnDetailList_1, item);
                            }
                            if (PrnTickInfoList != null && PrnTickInfoList.Count > 0)
                            {
                                if (PrnRecData != null)
                                {
                                    //打印机类型
                                    if (PrnRecData.PrnPortType == "驱动打印")
                                    {
                                        // Output dispatch matches the per-line branch: a driver
                                        // package when PrnDrvByUSB is "0", USB otherwise, or
                                        // network for port printers, each repeated PrintTimes
                                        // times.
                                        if (PrnRecData.PrnDrvByUSB == "0")
                                        {
                                            //整理打印信息
                                            PrnSendDrvInfo PrnSendDrvInfoModel = new PrnSendDrvInfo();
                                            PrnSendDrvInfoModel.ReceiptLength = PrnRecData.PrnWordWidth;
                                            PrnSendDrvInfoModel.ReceiptType = 1;
                                            if (PrnRecData.PrnBillNoBarCode == "1")
                                            {
                                                PrnSendDrvInfoModel.bPrnBillNoBarCode = true;
                                                PrnSendDrvInfoModel.sPrnBillNo = PrnMaster.billno;
                                            }
                                            else
                                            {
                                                PrnSendDrvInfoModel.bPrnBillNoBarCode = false;
                                            }


                                            foreach (var item1 in PrnTickInfoList)
                                            {
                                                PrnSendDrvInfoModel.PrnTicketInfoList.Add(item1.DeepClone());
                                            }
                                            for (int i = 0; i < item.PrintTimes; i++)
                                            {
                                                PrintByDriver(PrnSendDrvInfoModel, PrnRecData);
                                                Thread.Sleep(100);
                                            }
                                        }
                                        else//USB打印机
                                        {
                                            for (int i = 0; i < item.PrintTimes; i++)
                                            {
                                                PrintByUSB(PrnTickInfoList, PrnRecData);
                                                Thread.Sleep(100);
                                            }
                                        }
                                    }
                                    else//端口打印
                                    {
                                        for (int i = 0; i < item.PrintTimes; i++)
                                        {
                                            PrintByNET(PrnTickInfoList, PrnRecData, item);
                                            Thread.Sleep(100);
                                        }
                                    }
                                }
                            }
                            Thread.Sleep(200);
                        }
                    }
                    else//按类别
                    {
                        // Any other PrintWay groups by category. A line without bigtypeid takes
                        // typeid1 from its type record. This writes into the cloned lines, so
                        // later printers in the loop see the filled value, and the lookup repeats
                        // for every line on every such printer.
                        t_bi_type_Model TmpTypeInfo = new t_bi_type_Model();
                        foreach (t_sale_detail_Model TmpCDmodel in TmpDetailList)
                        {
                            TmpTypeInfo = DBBusiness.ProductBusiness.QueryType(TmpCDmodel.typeid);
                            if (string.IsNullOrWhiteSpace(TmpCDmodel.bigtypeid) && (TmpTypeInfo != null))
                            {
                                TmpCDmodel.bigtypeid = TmpTypeInfo.typeid1;
                            }
                        }

                        //每个打印机对应的类型列表
                        List<t_bi_print_product_Model> PrinterProductList = new List<t_bi_print_product_Model>();//出品部打印对应档口列表
                        // The category-to-printer mapping for the configured spid decides which
                        // categories each printer handles.
                        PrinterProductList = DBBusiness.GetPrintProductList(CommBusiness.systemParam.spid).ToList();
                        List<string> typelist = new List<string>();

                        //打印的菜品，按不同类别分成不同列表
                        var detailGroup = from c in TmpDetailList
                                          group c by new { c.bigtypeid } into g
                                          select g.First().bigtypeid;
                        // One entry per distinct bigtypeid among all lines, including lines
                        // without cookflag 1 and lines whose category stayed empty because no type
                        // record was found.
                        typelist = detailGroup.ToList();
                        foreach (string detailtype in typelist)
                        {
                            // A category prints only if a mapping row pairs it with this printer's
                            // ID; unmapped categories are skipped without a pause.
                            if (PrinterProductList.FindAll(c => c.ProductTypeID == detailtype && c.PrinterID == item.ID).Count > 0)
                            {//当前类别，是打印机在打印，才能打印
                                List<t_sale_detail_Model> newPrnDetailList = new List<t_sale_detail_Model>();
                                // Only cooking lines of the current category go on the ticket.
                                // Example: categories A and B mapped here, with cooking lines only
                                // in A, give one ticket for A and none for B.
                                newPrnDetailList = TmpDetailList.FindAll(c => c.cookflag == 1 && c.bigtypeid == detailtype);
                                if (newPrnDetailList.Count > 0)
                                {//要打印的数量大于0

                                    if (item.sPrnRepName == "默认格式")
                                    {
                                        PrnTickInfoList = MakeTypeCDDTickInfo(PrnMaster, newPrnDetailList);
                                    }
                                    else
                                    {
                                        PrnTickInfoList = UserDefMakeCDDTickInfo(PrnMaster, newPrnDetailList, item);
                                    }
                                }
                                else
                                {
                                    // Clearing stops the ticket built for an earlier category or
                                    // printer from being resent for a category with no cooking
                                    // lines.
                                    PrnTickInfoList.Clear();
                                }
                                if (PrnTickInfoList != null && PrnTickInfoList.Count > 0)
                                {
                                    if (PrnRecData != null)
                                    {
                                        //打印机类型
                                        if (PrnRecData.PrnPortType == "驱动打印")
                                        {
                                            // Same three-way output dispatch as in the other
                                            // branches, once per mapped category that has cooking
                                            // lines.
                                            if (PrnRecData.PrnDrvByUSB == "0")
                                            {
                                                //整理打印信息
                                                PrnSendDrvInfo PrnSendDrvInfoModel = new PrnSendDrvInfo();
                                                PrnSendDrvInfoModel.ReceiptLength = PrnRecData.PrnWordWidth;
                                                PrnSendDrvInfoModel.ReceiptType = 1;
                                                if (PrnRecData.PrnBillNoBarCode == "1")
                                                {
                                                    PrnSendDrvInfoModel.bPrnBillNoBarCode = true;
                                                    PrnSendDrvInfoModel.sPrnBillNo = PrnMaster.billno;
                                                }
                                                else
                                                {
                                                    PrnSendDrvInfoModel.bPrnBillNoBarCode = false;
                                                }


                                                foreach (var item1 in PrnTickInfoList)
                                                {
                                                    PrnSendDrvInfoModel.PrnTicketInfoList.Add(item1.DeepClone());
                                                }
                                                for (int i = 0; i < item.PrintTimes; i++)
                                                {
                                                    PrintByDriver(PrnSendDrvInfoModel, PrnRecData);
                                                    Thread.Sleep(100);
                                                }
                                            }
                                            else//USB打印机
                                            {
                                                for (int i = 0; i < item.PrintTimes; i++)
                                                {
                                                    PrintByUSB(PrnTickInfoList, PrnRecData);
                                                    Thread.Sleep(100);
                                                }
                                            }
                                        }
                                        else//端口打印
                                        {
                                            for (int i = 0; i < item.PrintTimes; i++)
                                            {
                                                PrintByNET(PrnTickInfoList, PrnRecData, item);
                                                Thread.Sleep(100);
                                            }
                                        }
                                    }
                                }
                                // The 200 ms pause follows every mapped category, even when
                                // nothing was sent for it.
                                Thread.Sleep(200);
                            }
                        }
                    }
                }
            }
            
        }


    }
}
