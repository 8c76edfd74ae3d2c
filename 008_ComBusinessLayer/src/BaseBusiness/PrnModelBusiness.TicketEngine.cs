using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 打印格式类型（t_print_item_set.iRepType）：1 厨打单
    /// </summary>
    public enum PrnSetFlag
    {
        Start = 1
    }

    /// <summary>
    /// 打印区域（t_print_item_set.iAreaSort）：1 票头，2 明细，3 票尾
    /// </summary>
    public enum PrnRepField
    {
        Pmh = 1,
        PmhMx = 2,
        End = 3
    }

    /// <summary>
    /// 小票引擎：生成销售小票行、会员小票项目，以及按驱动/USB/串口/并口/网口发送
    /// </summary>
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        #region 销售小票
        /// <summary>
        /// 生成并发送一张销售小票；bUpLoadWechatFlag 为 1 时同时生成并上传微信电子小票（微信支付的单）
        /// </summary>
        public static EnumPrinterStatus PrnTickInfoThread(t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList,
            List<t_sale_payway_Model> PrnPayList, t_vip_info_Model VipMasterInfo, PrinterParam PrnReceipt, PrnSendModel PrnSendParam, int bUpLoadWechatFlag)
        {
            try
            {
                List<PrnItemSet> head, run, ditch;
                if (PrnSendParam != null && PrnSendParam.PrnByUserRep && !string.IsNullOrWhiteSpace(PrnSendParam.PrnByUserRepName))
                {
                    //自定义格式：打印格式设定里的结账单项目（t_print_item_set，iRepType 3）
                    head = GetRepAreaDBItemSetList(PrnSendParam.PrnByUserRepName, 3, 1);
                    run = GetRepAreaDBItemSetList(PrnSendParam.PrnByUserRepName, 3, 2);
                    ditch = GetRepAreaDBItemSetList(PrnSendParam.PrnByUserRepName, 3, 3);
                }
                else
                {
                    head = GetParamItemSetList(PrnReceipt, 1, false, PrnSendParam);
                    run = GetParamItemSetList(PrnReceipt, 2, false, PrnSendParam);
                    ditch = GetParamItemSetList(PrnReceipt, 3, false, PrnSendParam);
                }
                List<PrnVipInfo> vipPayInfos = GetPrintVipInfo(PrnPayList);
                List<PrnTicketInfo> lines = MakeTickInfo(head, run, ditch, PrnMaster, PrnDetailList, PrnPayList, VipMasterInfo, vipPayInfos, PrnSendParam, bUpLoadWechatFlag);
                if (lines == null || lines.Count == 0)
                {
                    return EnumPrinterStatus.PrnRepError;
                }
                if (bUpLoadWechatFlag == 1)
                {
                    UpLoadWechatTicketInfo(PrnReceipt, lines, PrnPayList);
                }
                return AllPrnContent(lines, PrnReceipt, PrnSendParam);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("打印小票异常：" + ex);
                return EnumPrinterStatus.Exception;
            }
        }

        /// <summary>
        /// 按票头、明细、票尾项目生成小票行
        /// </summary>
        public static List<PrnTicketInfo> MakeTickInfo(List<PrnItemSet> PrnHeadList, List<PrnItemSet> PrnRunList, List<PrnItemSet> PrnDitchList,
            t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList, List<t_sale_payway_Model> PrnPayList,
            t_vip_info_Model VipMasterInfo, List<PrnVipInfo> VipPayInfos, PrnSendModel PrnSendParam, int iFlag)
        {
            List<PrnTicketInfo> result = new List<PrnTicketInfo>();
            PrnDetailList = PrnDetailList ?? new List<t_sale_detail_Model>();
            PrnPayList = PrnPayList ?? new List<t_sale_payway_Model>();
            if (PrnSendParam != null && PrnSendParam.TicketRePrint)
            {
                result.Add(NewLine("此单为重打单".SubStringByCharCenter(LineWidth(), "-", 1), 8, 0));
            }
            //票头
            AddItemRows(result, (PrnHeadList ?? new List<PrnItemSet>()).OrderBy(c => c.iPrnSortNo),
                c => GetSaleItemValue(c, PrnMaster, PrnDetailList, PrnPayList, VipMasterInfo, VipPayInfos, PrnSendParam));

            //票身：每条明细按列拼行，iAutoWordrap 为 1 的列结束一行
            List<PrnItemSet> columns = (PrnRunList ?? new List<PrnItemSet>()).Where(c => c.iItemWidth != null && c.iItemWidth.Value > 0).OrderBy(c => c.iPrnSortNo).ToList();
            int index = 1;
            foreach (t_sale_detail_Model detail in PrnDetailList)
            {
                if (columns.Count == 0)
                {
                    break;
                }
                int row = index;
                AddItemRows(result, columns, c => GetDetailValue(c, detail, row), false);
                //优惠明细
                if (CommBusiness.sysPrnParam != null && CommBusiness.sysPrnParam.PrnYhDetail == "1" && detail.sellamt != detail.rramt && detail.presentflag != 1)
                {
                    int font = columns[0].iPrnFontNo ?? 8;
                    result.Add(NewLine(("  原价:" + detail.sellamt.ToString("0.00")).SubStringByCharRight(LineWidth() / 2, " ")
                        + ("优惠:" + (detail.sellamt - detail.rramt).ToString("0.00")).SubStringByCharLeft(LineWidth() - LineWidth() / 2, " "), font, 0));
                }
                index++;
            }

            //票尾：付款方式、会员付款信息逐条成行，其余项目按行拼接
            Func<PrnItemSet, string> ditchValue = c => GetSaleItemValue(c, PrnMaster, PrnDetailList, PrnPayList, VipMasterInfo, VipPayInfos, PrnSendParam);
            List<PrnItemSet> pending = new List<PrnItemSet>();
            foreach (PrnItemSet item in (PrnDitchList ?? new List<PrnItemSet>()).OrderBy(c => c.iPrnSortNo))
            {
                if (item.sMemo != "PayTypeInfo" && item.sMemo != "VipPayInfo")
                {
                    pending.Add(item);
                    continue;
                }
                AddItemRows(result, pending, ditchValue);
                pending.Clear();
                int width = item.iItemWidth ?? LineWidth();
                if (item.sMemo == "PayTypeInfo")
                {
                    foreach (t_sale_payway_Model pay in PrnPayList.Where(c => c.rramt != 0 || c.payamt != 0))
                    {
                        result.Add(NewLine((pay.payname ?? "").SubStringByCharRight(width - 12, " ") + pay.payamt.ToString("0.00").SubStringByCharLeft(12, " "),
                            item.iPrnFontNo ?? 8, item.iSolid ?? 0));
                    }
                }
                else
                {
                    foreach (PrnVipInfo vip in VipPayInfos ?? new List<PrnVipInfo>())
                    {
                        AddItemRows(result, new[] { item }, c => "卡号:" + vip.VipCardNo + " 余额:" + vip.VipCardYe.ToString("0.00"));
                    }
                }
            }
            AddItemRows(result, pending, ditchValue);

            //外卖、商城订单：配送信息、配送费、打包费、备注
            if (PrnMaster != null && PrnSendParam != null && (PrnSendParam.PrnTakeOutOrderFlag || PrnSendParam.PrnMallOrderFlag))
            {
                List<string> order = new List<string>();
                if (PrnSendParam.PrnTakeOutOrderFlag && !string.IsNullOrWhiteSpace(PrnMaster.address))
                {
                    order.Add("配送地址：" + PrnMaster.address);
                }
                foreach (string info in new[] { PrnMaster.deliveryinfo, PrnMaster.mallExpressInfo })
                {
                    order.AddRange((info ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
                }
                if (PrnMaster.deliveryfee != 0)
                {
                    order.Add("配送费：" + PrnMaster.deliveryfee.ToString("0.00"));
                }
                if (PrnMaster.packageamt != 0)
                {
                    order.Add("打包费：" + PrnMaster.packageamt.ToString("0.00"));
                }
                if (!string.IsNullOrWhiteSpace(PrnMaster.memo))
                {
                    order.Add("备注：" + PrnMaster.memo);
                }
                foreach (string line in order)
                {
                    foreach (string part in SplitStrByLen(line, LineWidth(), 0))
                    {
                        result.Add(NewLine(part, 8, 0));
                    }
                }
            }
            return result;
        }

        private static int LineWidth()
        {
            int width = 32;
            if (CommBusiness.sysPrnParam != null)
            {
                int.TryParse(CommBusiness.sysPrnParam.PrnWordWidth, out width);
            }
            return width <= 0 ? 32 : width;
        }

        private static PrnTicketInfo NewLine(string text, int font, int solid)
        {
            return new PrnTicketInfo { sPrnLineStr = text, iPrnFontNo = font, iSolid = solid, iUnderLine = 0, iHeigtTimes = 0 };
        }

        /// <summary>
        /// 按项目拼行（同 MakeVipTickInfo）：项目按宽度截断或折行成若干段，iAutoWordrap 不为 1 的项目与其后的项目同行，
        /// iAutoWordrap 为 1 的项目结束一行；一行的高度取最高的一列，较矮的列补空白。单独成行且无值的项目不打印。
        /// </summary>
        private static void AddItemRows(List<PrnTicketInfo> result, IEnumerable<PrnItemSet> items, Func<PrnItemSet, string> valueOf, bool skipEmpty = true)
        {
            List<List<string>> cols = new List<List<string>>();
            List<int> widths = new List<int>();
            int font = 0;
            int solid = 0;
            int heigt = 0;
            bool under = false;
            Action flush = () =>
            {
                int rows = cols.Count == 0 ? 0 : cols.Max(c => c.Count);
                for (int m = 0; m < rows; m++)
                {
                    string text = "";
                    for (int n = 0; n < cols.Count; n++)
                    {
                        text += m < cols[n].Count ? cols[n][m] : string.Empty.SubStringByCharRight(widths[n], " ");
                    }
                    result.Add(new PrnTicketInfo { sPrnLineStr = text, iPrnFontNo = font, iSolid = solid, iUnderLine = under ? 1 : 0, iHeigtTimes = heigt });
                }
                cols.Clear();
                widths.Clear();
                font = 0;
                solid = 0;
                heigt = 0;
                under = false;
            };
            foreach (PrnItemSet item in items)
            {
                string value = valueOf(item) ?? "";
                bool endRow = item.iAutoWordrap == 1;
                if (cols.Count == 0 && endRow && skipEmpty && string.IsNullOrWhiteSpace(value))
                {
                    continue;
                }
                if (item.iItemValueType == 1 && item.iItemDigits != null && !string.IsNullOrWhiteSpace(value))
                {
                    value = NumsFormatStr(item.iItemDigits.Value, value);
                }
                string name = string.IsNullOrWhiteSpace(item.sUserDefStr) ? item.sItemName : item.sUserDefStr;
                string str = item.iItemNamePrnYN == 1 ? name + ":" + value : value;
                int width = item.iItemWidth ?? LineWidth();
                string cut = "";
                int lines = 1;
                PrnItemWordCutAndLine(str, width, item.iOverWidth ?? 2, ref cut, ref lines);
                cols.Add(SplitStrByLen(cut ?? "", width, item.iPrnAlign ?? 0));
                widths.Add(width);
                font = Math.Max(font, item.iPrnFontNo ?? 8);
                solid = Math.Max(solid, item.iSolid ?? 0);
                heigt = Math.Max(heigt, item.iHeigtTimes ?? 0);
                under = under || item.sItemName == "列表头";
                if (endRow)
                {
                    flush();
                }
            }
            flush();
        }

        /// <summary>
        /// 票头、票尾项目的取值（按 sMemo，即参数名去掉 PMH/PME 前缀）；已带值的项目（抬头、店名、票头票尾文字）原样打印
        /// </summary>
        private static string GetSaleItemValue(PrnItemSet item, t_sale_master_Model m, List<t_sale_detail_Model> details, List<t_sale_payway_Model> pays,
            t_vip_info_Model vip, List<PrnVipInfo> vipPays, PrnSendModel send)
        {
            decimal change = pays.Sum(c => c.changeamt);
            //外卖、商城订单的票头项目（与店名同为 StoreName，按项目名区分）
            switch (item.sItemName)
            {
                case "外卖抬头": return m == null ? "" : (m.takeoutText + (m.sort > 0 ? " #" + m.sort : "")).Trim();
                case "商城订单流水号": return m == null ? "" : (string.IsNullOrWhiteSpace(m.InputCode) ? m.sortno : m.InputCode);
                case "预订送达时间": return m == null || send == null || !send.PrnTakeOutOrderFlag || m.sendTimeText == DateTime.MinValue ? ""
                        : (m.sendTimeLabel + " " + m.sendTimeText.ToString("yyyy-MM-dd HH:mm")).Trim();
            }
            switch (item.sMemo)
            {
                case "MachineNo": return m == null ? "" : m.machno;
                case "CashierNo": return m == null ? "" : (string.IsNullOrWhiteSpace(m.cashcode) ? m.cashname : m.cashcode + " " + m.cashname);
                case "BillNo": return m == null ? "" : m.billno;
                case "TradeAssistant": return send == null ? "" : send.TradeAssistant;
                case "VipCardNo": return vip == null ? "" : vip.vipno;
                case "IdentityNo": return vip == null ? "" : vip.idcardno;
                case "VipName": return vip == null ? "" : vip.vipname;
                case "VipTel": return vip == null ? "" : vip.mobile;
                case "VipAddress": return vip == null ? "" : vip.address;
                case "VipCardYe": return vip == null ? "" : vip.nowmoney.ToString("0.00");
                case "VipBCJiFen": return vip == null ? "" : details.Sum(c => c.addpoint).ToString("0.##");
                case "VipLJJiFen": return vip == null ? "" : vip.nowpoint.ToString("0.##");
                case "VipSaleTotal": return vip == null ? "" : vip.allsalemoney.ToString("0.00");
                case "VipChange": return vip == null ? "" : vip.pocketmoney.ToString("0.00");
                case "TotalPackageNums": return details.Count.ToString();
                case "TotalNums": return details.Sum(c => c.qty).ToString("0.###");
                case "TotalAmount": return (m == null ? details.Sum(c => c.rramt) : m.amt).ToString("0.00");
                case "ProductOrgAmount": return details.Sum(c => c.sellamt).ToString("0.00");
                case "TotalYh": return (details.Sum(c => c.sellamt) - details.Sum(c => c.rramt)).ToString("0.00");
                case "MustPay": return m == null ? "" : (m.amt - m.RemoveZero).ToString("0.00");
                case "RetPay": return (m != null && m.change != 0 ? m.change : change).ToString("0.00");
                case "WxTrade": return string.Join(",", pays.Where(c => !string.IsNullOrWhiteSpace(c.wxtrade)).Select(c => c.wxtrade));
                case "PayVoucher": return string.Join(",", pays.Where(c => !string.IsNullOrWhiteSpace(c.voucher)).Select(c => c.voucher));
                case "SettleTime": return (m == null ? DateTime.Now : m.billdate).ToString("yyyy-MM-dd HH:mm:ss");
                case "BillMemo": return m == null ? "" : m.memo;
                default: return item.sItemValue;
            }
        }

        /// <summary>
        /// 明细列取值（按 sMemo：ProductName、ProductNums、ProductPrice …）
        /// </summary>
        private static string GetDetailValue(PrnItemSet column, t_sale_detail_Model d, int index)
        {
            switch (column.sMemo)
            {
                case "XuHao": return index.ToString();
                case "ProductName": return (d.presentflag == 1 ? "[赠]" : "") + d.productname;
                case "ProductNums": return d.qty.ToString("0.###");
                case "ProductUnit": return d.unit;
                case "ProductPrice": return d.rrprice.ToString("0.00");
                case "ProductOrgPrice": return d.sellprice.ToString("0.00");
                case "ProductAmount": return d.rramt.ToString("0.00");
                case "ProductBarCode": return string.IsNullOrWhiteSpace(d.productno) ? d.productcode : d.productno;
                default: return "";
            }
        }

        /// <summary>
        /// 储值卡付款行的卡号与余额（一流一票打印）
        /// </summary>
        public static List<PrnVipInfo> GetPrintVipInfo(List<t_sale_payway_Model> PrnPayList)
        {
            List<PrnVipInfo> list = new List<PrnVipInfo>();
            if (PrnPayList == null)
            {
                return list;
            }
            foreach (t_sale_payway_Model pay in PrnPayList.Where(c => !string.IsNullOrWhiteSpace(c.vipno)))
            {
                if (!list.Any(c => c.VipCardNo == pay.vipno))
                {
                    list.Add(new PrnVipInfo { VipCardNo = pay.vipno, VipCardYe = pay.vipnowmoney });
                }
            }
            return list;
        }
        #endregion

        #region 会员小票项目
        /// <summary>
        /// 会员小票项目：1 票头（业务、卡号、金额、余额、操作员、时间），2 次卡项目行，3 票尾
        /// </summary>
        private static List<PrnItemSet> GetVipParamItemSetList(PrinterParam PrnReceipt, PrnVipOperInfo VipOperInfo, MemberInfoModel VipInfo, int iAreaSort)
        {
            List<PrnItemSet> list = new List<PrnItemSet>();
            if (PrnReceipt == null || VipOperInfo == null)
            {
                return list;
            }
            int width = LineWidth();
            int font = 8;
            int.TryParse(PrnReceipt.AllTicketFontNo, out font);
            int sort = 1;
            Func<string, string, string, int, int, PrnItemSet> make = (name, memo, value, align, nameYN) => new PrnItemSet
            {
                sItemName = name,
                sUserDefStr = name,
                sMemo = memo,
                sItemValue = value ?? "",
                iItemValueType = 0,
                iItemDigits = 2,
                iItemNamePrnYN = nameYN,
                iAreaSort = iAreaSort,
                iPrnSortNo = sort++,
                iPrnFontNo = font,
                iSolid = 0,
                iHeigtTimes = 0,
                iItemWidth = width,
                iOverWidth = 2,
                iAutoWordrap = 1,
                iPrnAlign = align
            };
            if (iAreaSort == 1)
            {
                string store = CommBusiness.systemParam != null && CommBusiness.systemParam.StoreInfo != null ? CommBusiness.systemParam.StoreInfo.name : "";
                PrnItemSet title = make("标题", "TicketTitle", store, 2, 0);
                title.sUserDefStr = "";
                list.Add(title);
                list.Add(make("业务", "VipOperType", VipOperInfo.VipAddMemo, 2, 0));
                list.Add(make("会员卡号", "VipCardNo", VipInfo == null ? "" : VipInfo.vipno, 0, 1));
                list.Add(make("会员姓名", "VipName", VipInfo == null ? "" : VipInfo.vipname, 0, 1));
                list.Add(make("付款方式", "VipOperPayType", VipOperInfo.VipOperPayType, 0, 1));
                list.Add(make("付款金额", "VipOperPayMoney", VipOperInfo.VipOperPayMoney.ToString("0.00"), 0, 1));
                list.Add(make("充值金额", "VipOperAddMoney", VipOperInfo.VipOperAddMoney.ToString("0.00"), 0, 1));
                list.Add(make("赠送金额", "VipOperSendMoney", VipOperInfo.VipOperSendMoney.ToString("0.00"), 0, 1));
                list.Add(make("储卡余额", "VipCardYe", (VipOperInfo.VipOperChangeYe != 0 ? VipOperInfo.VipOperChangeYe : (VipInfo == null ? 0 : VipInfo.nowmoney)).ToString("0.00"), 0, 1));
                list.Add(make("当前积分", "VipPoint", VipInfo == null ? "" : VipInfo.nowpoint.ToString("0.##"), 0, 1));
                list.Add(make("操作员", "VipOperUser", VipOperInfo.VipOperUser, 0, 1));
                list.Add(make("时间", "VipOperTime", string.IsNullOrWhiteSpace(VipOperInfo.VipOperTime) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : VipOperInfo.VipOperTime, 0, 1));
            }
            else if (iAreaSort == 2)
            {
                int col = width / 3;
                PrnItemSet name = make("项目名称", "CardItemName", "", 0, 0);
                name.iItemWidth = width - col * 2;
                name.iAutoWordrap = 0;
                PrnItemSet used = make("本次消费", "CardItemUsed", "", 1, 0);
                used.iItemWidth = col;
                used.iAutoWordrap = 0;
                PrnItemSet left = make("剩余次数", "CardItemLeft", "", 1, 0);
                left.iItemWidth = col;
                list.Add(name);
                list.Add(used);
                list.Add(left);
            }
            else if (iAreaSort == 3)
            {
                list.Add(make("签名", "VipSign", "顾客签名：", 0, 0));
            }
            return list;
        }
        #endregion

        #region 发送
        /// <summary>
        /// ESC/POS 字节：每行按字号、加粗、下划线，GB2312 编码；末尾走纸并切纸
        /// </summary>
        public static byte[] GetEscPosBytes(List<PrnTicketInfo> lines, PrinterParam param)
        {
            Encoding gbk;
            try
            {
                gbk = Encoding.GetEncoding("gb2312");
            }
            catch
            {
                gbk = Encoding.UTF8;
            }
            List<byte> bytes = new List<byte> { 0x1B, 0x40 };
            foreach (PrnTicketInfo line in lines ?? new List<PrnTicketInfo>())
            {
                //字号大于 15 倍宽倍高（同 GetItemLen 的半宽），iHeigtTimes 倍高
                bool wide = (line.iPrnFontNo ?? 8) > 15;
                bool high = wide || (line.iHeigtTimes ?? 0) > 0;
                bytes.AddRange(new byte[] { 0x1D, 0x21, (byte)((wide ? 0x10 : 0x00) | (high ? 0x01 : 0x00)) });
                bytes.AddRange(new byte[] { 0x1B, 0x45, (byte)((line.iSolid ?? 0) == 1 ? 1 : 0) });
                bytes.AddRange(new byte[] { 0x1B, 0x2D, (byte)((line.iUnderLine ?? 0) == 1 ? 1 : 0) });
                bytes.AddRange(gbk.GetBytes((line.sPrnLineStr ?? "").TrimEnd()));
                bytes.Add(0x0A);
            }
            //走纸行数（未设定为 4 行），再切纸
            int feed = 4;
            int setFeed;
            if (param != null && int.TryParse(param.FeedingEndLines, out setFeed))
            {
                feed = setFeed;
            }
            bytes.AddRange(new byte[] { 0x1D, 0x21, 0x00, 0x1B, 0x64, (byte)Math.Max(0, Math.Min(feed, 20)) });
            if (param == null || param.JudgeCutPage != "0")
            {
                bytes.AddRange(new byte[] { 0x1D, 0x56, 0x42, 0x00 });
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// 驱动打印：PrnSendDrvInfo.DriverPrintHandle 画页面
        /// </summary>
        public static EnumPrinterStatus PrintByDriver(PrnSendDrvInfo PrnInfo, PrinterParam PrnReceipt)
        {
            try
            {
                using (PrintDocument doc = new PrintDocument())
                {
                    if (PrnReceipt != null && !string.IsNullOrWhiteSpace(PrnReceipt.PrnName))
                    {
                        doc.PrinterSettings.PrinterName = PrnReceipt.PrnName;
                    }
                    if (!doc.PrinterSettings.IsValid)
                    {
                        return EnumPrinterStatus.OffLine;
                    }
                    doc.PrintController = new StandardPrintController();
                    doc.PrintPage += PrnInfo.DriverPrintHandle;
                    doc.Print();
                }
                return EnumPrinterStatus.Normal;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("驱动打印失败：" + ex.Message);
                return EnumPrinterStatus.PrnError;
            }
        }

        /// <summary>
        /// USB 打印机：原始字节发到打印机（打印机名取 PrnName）
        /// </summary>
        public static EnumPrinterStatus PrintByUSB(List<PrnTicketInfo> PrnInfo, PrinterParam PrnReceipt, string sHeadLogo = "", string sEndLogo = "")
        {
            return SendRawToPrinter(PrnReceipt == null ? "" : PrnReceipt.PrnName, GetEscPosBytes(PrnInfo, PrnReceipt)) ? EnumPrinterStatus.Normal : EnumPrinterStatus.PrnError;
        }

        /// <summary>
        /// 网口打印机：TCP 发到 IP:端口（默认 9100）
        /// </summary>
        public static EnumPrinterStatus PrintByNET(List<PrnTicketInfo> PrnInfo, PrinterParam PrnReceipt, t_bi_print_info_Model printInfo)
        {
            string ip = printInfo != null && !string.IsNullOrWhiteSpace(printInfo.IP) ? printInfo.IP : (PrnReceipt == null ? "" : PrnReceipt.PrnIPAddress);
            int port = 9100;
            if (printInfo != null && !string.IsNullOrWhiteSpace(printInfo.Port))
            {
                int.TryParse(printInfo.Port, out port);
            }
            if (string.IsNullOrWhiteSpace(ip))
            {
                return EnumPrinterStatus.SetInfoError;
            }
            return WriteToNet(ip, port, GetEscPosBytes(PrnInfo, PrnReceipt)) ? EnumPrinterStatus.Normal : EnumPrinterStatus.NetError;
        }

        /// <summary>
        /// 串口打印机（PrnPort、PrnBaud）
        /// </summary>
        public static EnumPrinterStatus PrintByCOM(List<PrnTicketInfo> PrnInfo, PrinterParam PrnReceipt)
        {
            return WriteToSerial(PrnReceipt.PrnPort, PrnReceipt.PrnBaud, GetEscPosBytes(PrnInfo, PrnReceipt)) ? EnumPrinterStatus.Normal : EnumPrinterStatus.PrnError;
        }

        /// <summary>
        /// 并口打印机：写端口设备（LPT1，或设备路径）
        /// </summary>
        public static EnumPrinterStatus PrintByLPT(List<PrnTicketInfo> PrnInfo, PrinterParam PrnReceipt)
        {
            return WriteToDevice(PrnReceipt.PrnPort, GetEscPosBytes(PrnInfo, PrnReceipt)) ? EnumPrinterStatus.Normal : EnumPrinterStatus.PrnError;
        }

        /// <summary>
        /// 开钱箱：cmd 为逗号分隔的十进制字节（如 27,112,0,60,255）；
        /// 端口为 NONE 时不开，为 COM 时写串口，LPT 等端口写设备，端口为驱动或空时经打印机发送
        /// </summary>
        public static void OpenDrawerCmd(string port, string printerName, string cmd)
        {
            try
            {
                byte[] data = ParseCmdBytes(cmd);
                if (data.Length == 0)
                {
                    data = new byte[] { 27, 112, 0, 60, 255 };
                }
                if ("none".Equals((port ?? "").ToLower()))
                {
                    return;
                }
                if (!string.IsNullOrWhiteSpace(port) && port.Contains("COM"))
                {
                    WriteToSerial(port, "9600", data);
                }
                else if (!string.IsNullOrWhiteSpace(port) && !port.Contains("驱动"))
                {
                    WriteToDevice(port, data);
                }
                else
                {
                    SendRawToPrinter(printerName, data);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("开钱箱失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 逗号分隔的十进制字节（如 27,112,0,60,255）；不是这种写法时为空
        /// </summary>
        private static byte[] ParseCmdBytes(string cmd)
        {
            List<byte> data = new List<byte>();
            foreach (string part in (cmd ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                byte b;
                if (!byte.TryParse(part.Trim(), out b))
                {
                    return new byte[0];
                }
                data.Add(b);
            }
            return data.ToArray();
        }

        private static bool WriteToSerial(string port, string baud, byte[] data)
        {
            try
            {
                int baudRate = 9600;
                int.TryParse(baud, out baudRate);
                using (SerialPort sp = new SerialPort(port, baudRate <= 0 ? 9600 : baudRate))
                {
                    sp.WriteTimeout = 3000;
                    sp.Open();
                    sp.Write(data, 0, data.Length);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("串口 " + port + " 写入失败：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// TCP 发到 IP:端口（连接等 3 秒），网口打印机与 VDM 客显共用
        /// </summary>
        internal static bool WriteToNet(string ip, int port, byte[] data)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(ip, port, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(3000) || !client.Connected)
                    {
                        Log4NetService.NotesToFile("网口 " + ip + ":" + port + " 连接失败");
                        return false;
                    }
                    client.EndConnect(ar);
                    client.GetStream().Write(data, 0, data.Length);
                    client.GetStream().Flush();
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("网口 " + ip + ":" + port + " 写入失败：" + ex.Message);
                return false;
            }
        }

        private static bool WriteToDevice(string port, byte[] data)
        {
            try
            {
                string path = port;
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && !port.StartsWith("\\\\"))
                {
                    path = "\\\\.\\" + port;
                }
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Write))
                {
                    fs.Write(data, 0, data.Length);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("端口 " + port + " 写入失败：" + ex.Message);
                return false;
            }
        }

        #region 原始数据发到打印机
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFOW
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pDocName;
            [MarshalAs(UnmanagedType.LPWStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPWStr)] public string pDataType;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFOW di);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        /// <summary>
        /// Windows 走打印池（RAW），其它系统交给 lp -o raw
        /// </summary>
        private static bool SendRawToPrinter(string printerName, byte[] data)
        {
            if (string.IsNullOrWhiteSpace(printerName))
            {
                return false;
            }
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    IntPtr h;
                    if (!OpenPrinter(printerName, out h, IntPtr.Zero))
                    {
                        return false;
                    }
                    try
                    {
                        int written;
                        bool ok = StartDocPrinter(h, 1, new DOCINFOW { pDocName = "ZMTicket", pDataType = "RAW" })
                            && StartPagePrinter(h) && WritePrinter(h, data, data.Length, out written);
                        EndPagePrinter(h);
                        EndDocPrinter(h);
                        return ok;
                    }
                    finally
                    {
                        ClosePrinter(h);
                    }
                }
                ProcessStartInfo psi = new ProcessStartInfo("lp", "-s -d \"" + printerName + "\" -o raw") { UseShellExecute = false, RedirectStandardInput = true };
                using (Process p = Process.Start(psi))
                {
                    p.StandardInput.BaseStream.Write(data, 0, data.Length);
                    p.StandardInput.Close();
                    p.WaitForExit(10000);
                    return p.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("打印机 " + printerName + " 发送失败：" + ex.Message);
                return false;
            }
        }
        #endregion
        #endregion

        #region 打印格式
        /// <summary>
        /// 写入一条打印格式项目（t_print_item_set）
        /// </summary>
        public static void InsertPrintItemSetInfo(PrnItemSet prnItemSet)
        {
            try
            {
                DbHelper.ExecuteScalar("insert into t_print_item_set (sStoreID,sTerminalNo,sRepName,sItemName,sItemValue,iItemDigits,iItemValueType,iItemNamePrnYN,sItemOtherName,sUserDefStr,iRepType, iPrnType,iSumWidth,iRepWidth,iRepHeight,iPrnSortNo,iPrnSumLines,iPrnSumItems,iPrnItemRow,iPrnItemCol,iLinePosY,iLineHeight,iPrnFontNo,iSolid,iHeigtTimes,iWidthTimes,iPrnAlign,iItemWidth,iOverWidth,iAreaSort,iAutoWordrap,sMemo) values (@sStoreID,@sTerminalNo,@sRepName,@sItemName,@sItemValue,@iItemDigits,@iItemValueType,@iItemNamePrnYN,@sItemOtherName,@sUserDefStr,@iRepType, @iPrnType,@iSumWidth,@iRepWidth,@iRepHeight,@iPrnSortNo,@iPrnSumLines,@iPrnSumItems,@iPrnItemRow,@iPrnItemCol,@iLinePosY,@iLineHeight,@iPrnFontNo,@iSolid,@iHeigtTimes,@iWidthTimes,@iPrnAlign,@iItemWidth,@iOverWidth,@iAreaSort,@iAutoWordrap,@sMemo)", prnItemSet);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("InsertPrintItemSetInfo异常:" + ex.Message);
            }
        }
        #endregion
    }
}
