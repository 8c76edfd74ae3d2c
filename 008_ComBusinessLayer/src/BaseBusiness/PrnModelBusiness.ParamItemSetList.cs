/*
 * Builds the list of print-item settings for one region of a receipt template (header, body or
 * footer) by reflecting over the public properties of a PrinterParam settings object. The region
 * number picks which substring a property name must contain ("PMH", "PMM" or "PME"), and each
 * property that passes its region's enable test becomes a PrnItemSet carrying a label, text value,
 * width, font, solid flag, wrap flag and sort number, with labels chosen by TicketLanguage. Widths
 * are derived from the paper width PrnWordWidth: taken as is, halved, reduced by a fixed count, or
 * passed with a font number to GetItemLen. Fallback texts and a few switches come from the shared
 * static settings in CommBusiness.systemParam and CommBusiness.sysPrnParam, while PrnSendModel
 * flags add optional header lines or force member lines into the footer. The list is returned in
 * the order the properties were visited, and each item's iPrnSortNo holds its intended position on
 * the receipt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models;
using System.Reflection;
using Newtonsoft.Json;
using Models.PrintModels;
using ComBusinessLayer.BaseBusiness;
namespace ComBusinessLayer.BaseBusiness
{
   public partial class PrnModelBusiness:IPrnModelBusiness
    {
       /// <summary>
       /// 获取有效参数
       /// </summary>
       /// <param name="PrnReceipt">打印项目参数值</param>
       /// <param name="iTmpAreaSort">区域序号1-票头，2-票身，3-表尾</param>
       /// <param name="bPreviewFlag">是否为设计预览打印</param>
       /// <param name="PrnSendParam">打印发送参数</param>
       /// <returns></returns>
       private static List<PrnItemSet> GetParamItemSetList(PrinterParam PrnReceipt, int iTmpAreaSort, bool bPreviewFlag,PrnSendModel PrnSendParam)
       {
           // The list is created before the null check, so a null receipt returns an empty list
           // rather than null. A region number other than 1, 2 or 3 matches none of the three
           // blocks below, so it also returns this empty list untouched.
           List<PrnItemSet> PrinterParamList = new List<PrnItemSet>();
           if (PrnReceipt == null) { return PrinterParamList; }

           // Narrower line width for large fonts, used only by the body region. It is GetItemLen
           // for the paper width and the overall AllTicketFontNo with the preview flag forced off,
           // minus 2. If GetItemLen gives 32, this is 30, and the quantity, price and amount
           // columns later get 30 / 3 = 10 each. Convert.ToInt32 turns a null string into 0, while
           // the int.Parse calls used everywhere else throw on null, blank or non-numeric text, so
           // every numeric setting that an enabled item reads must hold digits.
           int iPrnWordWidth = GetItemLen(Convert.ToInt32(PrnReceipt.PrnWordWidth), Convert.ToInt32(PrnReceipt.AllTicketFontNo), false) - 2;
           //获取所有属性
           PropertyInfo[] s = PrnReceipt.GetType().GetProperties();
           // The three region blocks are separate if statements, but iTmpAreaSort can equal only
           // one of 1, 2 and 3, so exactly one block runs per call. A property belongs to a region
           // when its name contains the region's three-letter code anywhere, not only at the
           // start. Properties are visited in the order GetProperties returns them, which .NET
           // does not promise to be declaration order, so the list order can differ from the print
           // order; iPrnSortNo is what orders the items.
           if (iTmpAreaSort == 1)
           {
               //获取票头区
               foreach (PropertyInfo info in s)
               {
                   // Any property whose name contains "PMH" is a header candidate; names without
                   // it are skipped without being read.
                   if (info.Name.Contains("PMH"))
                   {
                       // Three items per header property: itemSet describes the property itself,
                       // while itemSet1 and itemSet2 are filled only in the store-name case, which
                       // adds extra header lines after the switch.
                       PrnItemSet itemSet = new PrnItemSet();
                       PrnItemSet itemSet1 = new PrnItemSet();
                       PrnItemSet itemSet2 = new PrnItemSet();

                       // The value is read by reflection and only its string form is tested, so a
                       // flag property counts as on when it holds "1", and a text property counts
                       // as on when its text is longer than one character.
                       object obRes = info.GetValue(PrnReceipt, null);
                       string sMemo = info.Name;
                       // Drops the three-letter region code to get the key stored in sMemo, e.g.
                       // "PMHTicketTitle" gives "TicketTitle" and "PMHStoreName" gives
                       // "StoreName".
                       string sInfo = sMemo.Substring(3);
                       // Enable test for the header. A value of "1" or any string of two or more
                       // characters passes; "0", an empty string or any other single character
                       // fails. The title, every head note (the Contains check matches all three
                       // PMHTicketHeadNote properties) and the store name bypass the test, so they
                       // are processed even when blank, and their cases below fill blank text from
                       // the system settings.
                       if ((obRes.ToString() == "1" || obRes.ToString().Length > 1) || sMemo.Contains("PMHTicketTitle") || sMemo.Contains("PMHTicketHeadNote") || sMemo.Contains("PMHStoreName"))
                       {
                           // Dispatches on the full property name. A header property with no case
                           // here leaves itemSet without a name, and the name-length check after
                           // the switch decides whether anything is added.
                           switch (sMemo)
                           {
                               #region
                               //票头-抬头
                               case ("PMHTicketTitle"):
                                   // Title line: first in header order (sort number 1) and printed
                                   // without its label (iItemNamePrnYN 0), so only the title text
                                   // appears.
                                   itemSet.sItemName = "抬头";
                                   itemSet.sMemo = sInfo;
                                   // IsNullOrWhiteSpace treats null, "" and "   " the same, and in
                                   // each of those cases the system-wide invoice title from
                                   // CommBusiness.systemParam replaces the template's own title
                                   // text.
                                   if (string.IsNullOrWhiteSpace(PrnReceipt.PMHTicketTitle))
                                   {
                                       itemSet.sItemValue = CommBusiness.systemParam.invoice;
                                   }
                                   else
                                   {
                                       itemSet.sItemValue = PrnReceipt.PMHTicketTitle;
                                   }
                                   itemSet.iAreaSort = 1;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   // The font comes from the template's TicketTitleFontNo and is
                                   // passed to GetItemLen together with the paper width and the
                                   // preview flag, so a design preview and a real print can get
                                   // different widths for the same font and paper.
                                   itemSet.iPrnFontNo = int.Parse(PrnReceipt.TicketTitleFontNo);
                                   itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                   itemSet.iAutoWordrap = 1;
                                   // Solid flag parsed from HeadTitleSolid; like every int.Parse
                                   // here it throws when the setting is blank or not a number,
                                   // which would abort the whole header list.
                                   itemSet.iSolid = int.Parse(PrnReceipt.HeadTitleSolid);
                                   // The title and the store name share iOverWidth 2 and iPrnAlign
                                   // 2; the head notes below set iOverWidth 2 as well but leave
                                   // iPrnAlign at whatever PrnItemSet starts with.
                                   itemSet.iOverWidth = 2;
                                   itemSet.iPrnSortNo = 1;
                                   itemSet.iPrnAlign = 2;
                                   break;
                               //票头-店名
                               case ("PMHStoreName"):
                                   // Store name line, second in header order (sort number 2),
                                   // printed without a label like the title.
                                   itemSet.sItemName = "店名";
                                   itemSet.sMemo = sInfo;
                                   // The template's own PMHStoreName property is not read for the
                                   // text. The shared sysPrnParam store name is used first, then
                                   // systemParam.storename, then the name in
                                   // systemParam.StoreInfo, each tried only when the previous one
                                   // is null, empty or whitespace.
                                   if (string.IsNullOrWhiteSpace(CommBusiness.sysPrnParam.PMHStoreName))
                                   {
                                       if (string.IsNullOrWhiteSpace(CommBusiness.systemParam.storename))
                                       {
                                           itemSet.sItemValue = CommBusiness.systemParam.StoreInfo.name;
                                       }
                                       else
                                       {
                                           itemSet.sItemValue = CommBusiness.systemParam.storename;
                                       }
                                   }
                                   else
                                   {
                                       itemSet.sItemValue = CommBusiness.sysPrnParam.PMHStoreName;
                                   }

                                   itemSet.iAreaSort = 1;
                                   itemSet.iItemValueType = 0; 
                                   itemSet.iItemNamePrnYN = 0;
                                   // Font and solid flag come from StoreNameFontNo and
                                   // StoreNameSolid; the mall-order and take-out lines added after
                                   // the switch read the same two settings, so all three print in
                                   // one style.
                                   itemSet.iPrnFontNo = int.Parse(PrnReceipt.StoreNameFontNo);
                                   itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iSolid = int.Parse(PrnReceipt.StoreNameSolid);
                                   itemSet.iOverWidth = 2;
                                   itemSet.iPrnSortNo = 2;
                                   itemSet.iPrnAlign = 2;
                                   break;
                               //票头-票头1
                               case ("PMHTicketHeadNote1"):
                                   // Head note 1, sort number 3; its text is the template's note,
                                   // or systemParam.invoicememo1 when that is blank.
                                   itemSet.sItemName = "票头1";
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = PrnReceipt.PMHTicketHeadNote1;
                                   if (string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       itemSet.sItemValue = CommBusiness.systemParam.invoicememo1;
                                   }
                                   itemSet.iAreaSort = 1;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iPrnFontNo = int.Parse(PrnReceipt.TicketHeadNote1FontNo);
                                   // Width rule shared by the three head notes and the three end
                                   // notes. Text containing an ASCII "@" or a full-width "＠" gets
                                   // the raw paper width PrnWordWidth whatever its font; any other
                                   // text, blank text included, gets the GetItemLen width for its
                                   // font. With PrnWordWidth 32, a note containing "@" gets width
                                   // 32 even at a large font.
                                   if (!string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       if (itemSet.sItemValue.Contains("@") ||itemSet.sItemValue.Contains("＠"))
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth) ;
                                       }
                                       else
                                       {
                                           itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                       }
                                   }
                                   else
                                   {
                                       itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                   }
                                   itemSet.iAutoWordrap = 1;
                                   // Solid flag read from HeadLine1Solid; the note's font came
                                   // from TicketHeadNote1FontNo above, so each head note has its
                                   // own font and solid settings.
                                   itemSet.iSolid = int.Parse(PrnReceipt.HeadLine1Solid);
                                   itemSet.iOverWidth = 2;
                                   itemSet.iPrnSortNo = 3;
                                   break;
                               //票头-票头2
                               case ("PMHTicketHeadNote2"):
                                   // Head note 2, sort number 4; blank text falls back to
                                   // systemParam.invoicememo2 and the width follows the same "@"
                                   // rule as head note 1.
                                   itemSet.sItemName = "票头2";
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = PrnReceipt.PMHTicketHeadNote2;
                                   if (string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       itemSet.sItemValue = CommBusiness.systemParam.invoicememo2;
                                   }
                                   itemSet.iAreaSort = 1;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iPrnFontNo = int.Parse(PrnReceipt.TicketHeadNote2FontNo);
                                   if (!string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       if (itemSet.sItemValue.Contains("@") ||itemSet.sItemValue.Contains("＠"))
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth) ;
                                       }
                                       else
                                       {
                                           itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                       }
                                   }
                                   else
                                   {
                                       itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                   }
                                   itemSet.iAutoWordrap = 1;
                                   // Solid flag from HeadLine2Solid, font from
                                   // TicketHeadNote2FontNo.
                                   itemSet.iSolid = int.Parse(PrnReceipt.HeadLine2Solid);
                                   itemSet.iOverWidth = 2;
                                   itemSet.iPrnSortNo = 4;
                                   break;
                               //票头-票头3
                               case ("PMHTicketHeadNote3"):

                                   // Head note 3, sort number 5; blank text falls back to
                                   // systemParam.invoicememo3, with the same width rule as the
                                   // other notes.
                                   itemSet.sItemName = "票头3";
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = PrnReceipt.PMHTicketHeadNote3;
                                   if (string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       itemSet.sItemValue = CommBusiness.systemParam.invoicememo3;
                                   }

                                   itemSet.iAreaSort = 1;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iPrnFontNo = int.Parse(PrnReceipt.TicketHeadNote3FontNo);
                                   if (!string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       if (itemSet.sItemValue.Contains("@") ||itemSet.sItemValue.Contains("＠"))
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth) ;
                                       }
                                       else
                                       {
                                           itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                       }
                                   }
                                   else
                                   {
                                       itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                   }
                                   itemSet.iAutoWordrap = 1;
                                   // Solid flag from HeadLine3Solid, font from
                                   // TicketHeadNote3FontNo.
                                   itemSet.iSolid = int.Parse(PrnReceipt.HeadLine3Solid);
                                   itemSet.iOverWidth = 2;
                                   itemSet.iPrnSortNo = 5;

                                   break;
                               //票头-机号
                               case ("PMHMachineNo"):
                                   // Machine number label by TicketLanguage: an exact "中文小票" gives
                                   // the simplified label, an exact "繁體小票" the traditional one,
                                   // and any other value, null included, the English "MachineNo".
                                   // The other labelled header and footer items use the same
                                   // three-way choice.
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "机号";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "機號";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "MachineNo";
                                   }

                                   // The localized label is copied into sUserDefStr and
                                   // iItemNamePrnYN is 1, so unlike the title lines this item
                                   // prints its label; its value is left empty in this list.
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 1;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iPrnSortNo = 6;
                                   // With PrnHeadEndSolid "1" the machine number is solid, spans
                                   // the full paper width and wraps. Otherwise it is not solid,
                                   // gets half the width and iAutoWordrap 0; integer division
                                   // truncates, so widths 32 and 33 both give 16.
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                       itemSet.iItemWidth = Convert.ToInt32(int.Parse(PrnReceipt.PrnWordWidth) / 2);
                                       itemSet.iAutoWordrap = 0;
                                   }
                                   break;
                               //票头-收银员
                               case ("PMHCashierNo"):
                                   // Cashier line, sort number 7, labelled like the machine
                                   // number; its text stays empty in this list.
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "收银员";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "收銀員"; 
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "Cashier";
                                   }

                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 1;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iPrnSortNo = 7;

                                   // With PrnHeadEndSolid "1" the cashier takes the full width
                                   // with iPrnAlign 0. Otherwise it gets half the width with
                                   // iPrnAlign 1 and wrapping on, so with the flag off the machine
                                   // number and the cashier each take half of the paper width.
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iPrnAlign = 0;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                       itemSet.iItemWidth = Convert.ToInt32(int.Parse(PrnReceipt.PrnWordWidth) / 2);
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iPrnAlign = 1;
                                   }
                                   break;
                               //票头-单号
                               case ("PMHBillNo"):
                                    // Bill number line, sort number 8, with the same three-way
                                    // language label.
                                    if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "单号";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "單號";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "BillNo";
                                   }

                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 1;
                                   itemSet.iPrnAlign = 0;
                                   // The bill number always spans the full paper width with
                                   // iPrnAlign 0 and wrapping on; PrnHeadEndSolid only switches
                                   // its solid flag. Sort number 9 is left for the delivery-time
                                   // line added after the store name.
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iPrnSortNo = 8;
                                   itemSet.iAutoWordrap = 1;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Column header line, sort number 10, with font fixed at 8 rather
                               // than read from the template. It is not in the bypass list, so it
                               // appears only when its text is "1" or longer than one character,
                               // which any real header text satisfies.
                               case ("PMHTabHeadTitle"):
                                   itemSet.sItemName = "列表头";
                                   itemSet.sMemo = sInfo;
                                   // Chinese tickets print the template's header text unchanged,
                                   // e.g. "品名 数量 金额".
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemValue = PrnReceipt.PMHTabHeadTitle;
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       // Traditional tickets replace each simplified column word
                                       // with its traditional form, one Replace after another;
                                       // "品名" maps to itself. "品名 单价 金额" becomes "品名 單價 金額". Words
                                       // not in this table pass through unchanged.
                                       string strTitle = ""; strTitle = PrnReceipt.PMHTabHeadTitle;
                                       strTitle = strTitle.Replace("品名", "品名");
                                       strTitle = strTitle.Replace("条码", "條碼");
                                       strTitle = strTitle.Replace("单价", "單價");
                                       strTitle = strTitle.Replace("数量", "數量");
                                       strTitle = strTitle.Replace("金额", "金額");
                                       strTitle = strTitle.Replace("原价", "原價");
                                       itemSet.sItemValue = strTitle; 
                                   }
                                   else
                                   {
                                       // Any other language gets English column words: "品名 数量 金额"
                                       // becomes "Name Nums Amount", and "条码" becomes "Code". Text
                                       // outside these six words is kept as is, so mixed spacing
                                       // in the template stays on the ticket.
                                       string strTitle = ""; strTitle = PrnReceipt.PMHTabHeadTitle;
                                       strTitle = strTitle.Replace("品名", "Name");
                                       strTitle = strTitle.Replace("条码", "Code");
                                       strTitle = strTitle.Replace("单价", "Price");
                                       strTitle = strTitle.Replace("数量", "Nums");
                                       strTitle = strTitle.Replace("金额", "Amount");
                                       strTitle = strTitle.Replace("原价", "Oprice");
                                       itemSet.sItemValue = strTitle;
                                   }
                                   itemSet.iAreaSort = 1;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iPrnFontNo = 8;
                                   itemSet.iPrnSortNo = 10;
                                   // The header spans the full paper width so the column words can
                                   // line up with the body columns below it.
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iAutoWordrap = 1;
                                   break;
                               // Separator line under the column header, sort number 11, font 8,
                               // enabled only when its property is "1" or longer.
                               case ("PMHHeadLine"):
                                   itemSet.sItemName = "列表头分隔线";
                                   itemSet.sMemo = sInfo;
                                   // The separator text is built by calling SubStringByCharRight
                                   // on an empty string with the paper width minus 2 and "-"; with
                                   // PrnWordWidth 32 the length passed is 30.
                                   itemSet.sItemValue = "".SubStringByCharRight(int.Parse(PrnReceipt.PrnWordWidth) - 2, "-");
                                   itemSet.iAreaSort = 1;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iPrnFontNo = 8;
                                   itemSet.iPrnSortNo = 11;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iAutoWordrap = 1;
                                   break;
                               #endregion
                           }
                           // After the switch an item is added only when its name has at least two
                           // characters. Every name assigned in the header cases has two or more,
                           // so each matched case adds its item.
                           if (itemSet.sItemName.Length > 1) { PrinterParamList.Add(itemSet); }
                           // Only the store-name case adds extra lines. Because the store name
                           // bypasses the enable test, these lines follow whenever the settings
                           // type has a PMHStoreName property. PrnSendParam is dereferenced here,
                           // so header calls need a non-null send model.
                           if (sMemo == "PMHStoreName" && itemSet.sItemName.Length>1)
                           {
                               // Mall order serial line with value "1", sharing the store name's
                               // font, width, solid flag, alignment, sMemo key and sort number 2.
                               // It is added only when PrnMallOrderFlag is set, right after the
                               // store name.
                               itemSet1.sItemName = "商城订单流水号";
                               itemSet1.sMemo = sInfo;
                               itemSet1.sItemValue = "1";
                               itemSet1.iAreaSort = 1;
                               itemSet1.iItemValueType = 0;
                               itemSet1.iItemNamePrnYN = 0;
                               itemSet1.iPrnFontNo = int.Parse(PrnReceipt.StoreNameFontNo);
                               itemSet1.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet1.iPrnFontNo.Value, bPreviewFlag);
                               itemSet1.iAutoWordrap = 1;
                               itemSet1.iSolid = int.Parse(PrnReceipt.StoreNameSolid);
                               itemSet1.iPrnSortNo = 2;
                               itemSet1.iPrnAlign = 2;
                               if (PrnSendParam.PrnMallOrderFlag) { PrinterParamList.Add(itemSet1); }

                               // Take-out title line, styled like the mall line with value "1" and
                               // sort number 2, added only when PrnTakeOutOrderFlag is set. When
                               // both flags are on, the list holds store name, mall serial and
                               // take-out title in that order, all with sort number 2.
                               itemSet2.sItemName = "外卖抬头";
                               itemSet2.sMemo = sInfo;
                               itemSet2.sItemValue = "1";
                               itemSet2.iAreaSort = 1;
                               itemSet2.iItemValueType = 0;
                               itemSet2.iItemNamePrnYN = 0;
                               itemSet2.iPrnFontNo = int.Parse(PrnReceipt.StoreNameFontNo);
                               itemSet2.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet2.iPrnFontNo.Value, bPreviewFlag);
                               itemSet2.iAutoWordrap = 1;
                               itemSet2.iSolid = int.Parse(PrnReceipt.StoreNameSolid);
                               itemSet2.iPrnSortNo = 2;
                               itemSet2.iPrnAlign = 2;
                               if (PrnSendParam.PrnTakeOutOrderFlag) { PrinterParamList.Add(itemSet2); }

                               // A fresh PrnItemSet is used for the delivery-time line, so none of
                               // the take-out settings carry over; this item gets no sMemo, for
                               // instance.
                               itemSet2 = new PrnItemSet();
                               // Delivery-time line: unlike the two lines above, it is added
                               // whenever the store name case ran, with no flag check. Its label
                               // is printed (iItemNamePrnYN 1), its font is fixed at 8, and sort
                               // number 9 places it between the bill number (8) and the column
                               // header (10).
                               itemSet2.sItemName = "预订送达时间";
                               itemSet2.sUserDefStr = "预订送达时间";
                               itemSet2.sItemValue = "";
                               itemSet2.iAreaSort = 1;
                               itemSet2.iItemValueType = 0;
                               itemSet2.iItemNamePrnYN = 1;
                               itemSet2.iPrnFontNo = 8;
                               itemSet2.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet2.iPrnFontNo.Value, bPreviewFlag);
                               itemSet2.iAutoWordrap = 1;
                               itemSet2.iSolid = 0;
                               itemSet2.iPrnSortNo = 9;
                               itemSet2.iPrnAlign = 0;
                               PrinterParamList.Add(itemSet2);
                           }
                       }
                   }
               }
           }
           // Body region. No property here bypasses the enable test, so a column appears only when
           // its property holds "1" or text of two or more characters. Which columns can appear
           // depends on PrnTabModelName: two template names are matched exactly, and any other
           // name, null included, uses the configurable layout in the last branch.
           if (iTmpAreaSort == 2)
           {
               //获取票身区
               foreach (PropertyInfo info in s)
               {
                   if (info.Name.Contains("PMM"))
                   {
                       PrnItemSet itemSet = new PrnItemSet();

                       object obRes = info.GetValue(PrnReceipt, null);
                       string sMemo = info.Name;
                       string sInfo = sMemo.Substring(3);
                       // Same enable test as the header, minus the always-included names.
                       if ((obRes.ToString() == "1" || obRes.ToString().Length > 1))
                       {
                           // Template "品名-数量-金额" (name, quantity, amount) knows only three
                           // columns. Their fixed sort numbers 1, 4 and 6 match the positions
                           // those columns have in the two-line template. Any other enabled body
                           // property gets no name under this template and is not added.
                           if (PrnReceipt.PrnTabModelName == "品名-数量-金额")
                           {
                               switch (sMemo)
                               {
                                   #region
                                   case ("PMMProductName"):
                                       itemSet.sItemName = "品名";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 0;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iPrnAlign = 0;
                                       itemSet.iOverWidth = 2;
                                       itemSet.iPrnSortNo = 1;
                                       // The name column takes its width from ProductNameWidth
                                       // with wrapping off, unlike the other two templates, where
                                       // the name can wrap.
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.ProductNameWidth);
                                       itemSet.iAutoWordrap = 0;
                                       itemSet.iSolid = int.Parse(PrnReceipt.NameSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       break;
                                   case ("PMMProductNums"):
                                       itemSet.sItemName = "数量";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 1;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iPrnAlign = 1;
                                       // Quantity width comes from ProductNumsWidth, and its wrap
                                       // flag is parsed from ProductNumsLine, so that setting must
                                       // be numeric.
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.ProductNumsWidth);
                                       itemSet.iPrnSortNo = 4;
                                       itemSet.iAutoWordrap = int.Parse(PrnReceipt.ProductNumsLine);
                                       itemSet.iSolid = int.Parse(PrnReceipt.NumsSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       break;
                                   case ("PMMProductAmount"):
                                       itemSet.sItemName = "金额";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 1;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iPrnAlign = 1;
                                       // Amount width comes from ProductAmountWidth; in this
                                       // template the amount always wraps, while the configurable
                                       // layout reads ProductAmountLine instead.
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.ProductAmountWidth);
                                       itemSet.iPrnSortNo = 6;
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iSolid = int.Parse(PrnReceipt.TotalSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       break;
                                   #endregion
                               }
                           }
                           else if (PrnReceipt.PrnTabModelName == "条码-品名-单价-数量-金额(双行)")
                           {
                               switch (sMemo)
                               {
                                   #region
                                   case ("PMMProductName"):
                                       itemSet.sItemName = "品名";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 0;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iPrnAlign = 0;
                                       itemSet.iOverWidth = 2;
                                       itemSet.iPrnSortNo = 1;
                                       // The name takes the full paper width with wrapping on, so
                                       // the remaining columns fall on the following line. When
                                       // AllTicketFontNo is above 10, the narrower iPrnWordWidth
                                       // from the top of the method replaces that width.
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth) ;
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iSolid = int.Parse(PrnReceipt.NameSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iAutoWordrap = 1;
                                           itemSet.iItemWidth = iPrnWordWidth;
                                       }
                                       break;
                                   // Alignment item (label 对齐项目). It sets no font, solid flag or
                                   // alignment, so those stay at PrnItemSet's starting values.
                                   case ("PMMAddAlignItem"):
                                       itemSet.sItemName = "对齐项目";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 0;
                                       itemSet.iItemNamePrnYN = 0;

                                       // With AddAlignItemLine "1" the item takes the paper width
                                       // minus 3 and wraps (32 gives 29). Otherwise it uses the
                                       // configured AddAlignItemWidth with wrapping left unset,
                                       // and a font of 10 or more replaces that with GetItemLen of
                                       // the paper width minus 30 and the overall font, minus 2.
                                       // The test here is >= 10, while the other columns use > 10,
                                       // so at font exactly 10 only this item changes width.
                                       if (PrnReceipt.AddAlignItemLine == "1")
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth) - 3;
                                           itemSet.iAutoWordrap = 1;
                                       }
                                       else
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.AddAlignItemWidth);
                                           //如果是双字符，数量单价金额另起一位打印
                                           if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) >= 10)
                                           {
                                               itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth) - 30, Convert.ToInt32(PrnReceipt.AllTicketFontNo), false) - 2;
                                           }
                                       }
                                       itemSet.iPrnSortNo = 3;
                                       break;
                                   case ("PMMProductNums"):
                                       itemSet.sItemName = "数量";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 1;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iPrnAlign = 1;
                                       // Quantity takes its configured width and its wrap flag
                                       // from ProductNumsLine. Above font 10 it becomes a third of
                                       // iPrnWordWidth instead, like price and amount: 30 gives 10
                                       // each, and 31 also gives 10 because integer division
                                       // truncates.
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.ProductNumsWidth);
                                       itemSet.iPrnSortNo = 4;
                                       itemSet.iAutoWordrap = int.Parse(PrnReceipt.ProductNumsLine);
                                       itemSet.iSolid = int.Parse(PrnReceipt.NumsSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iItemWidth = Convert.ToInt32(iPrnWordWidth/3);
                                       }
                                       break;
                                   case ("PMMProductPrice"):
                                       itemSet.sItemName = "单价";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 1;
                                       itemSet.iPrnAlign = 1;
                                       itemSet.iItemNamePrnYN = 0;
                                       // Price width and wrap come from ProductPriceWidth and
                                       // ProductPriceLine, and the solid flag from PriceSolid;
                                       // above font 10 it gets the same third of iPrnWordWidth as
                                       // quantity.
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.ProductPriceWidth);
                                       itemSet.iPrnSortNo = 5;
                                       itemSet.iAutoWordrap = int.Parse(PrnReceipt.ProductPriceLine);
                                       itemSet.iSolid = int.Parse(PrnReceipt.PriceSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iItemWidth = Convert.ToInt32(iPrnWordWidth/ 3);
                                       }
                                       break;
                                   case ("PMMProductAmount"):
                                       itemSet.sItemName = "金额";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 1;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iPrnAlign = 1;
                                       // Amount width comes from ProductAmountWidth with wrapping
                                       // always on here; the solid flag is read from TotalSolid,
                                       // not from an amount-specific setting.
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.ProductAmountWidth);
                                       itemSet.iPrnSortNo = 6;
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iSolid = int.Parse(PrnReceipt.TotalSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iItemWidth = Convert.ToInt32(iPrnWordWidth / 3);
                                       }
                                       break;
                                   #endregion
                               }
                           }
                           else {
                               switch (sMemo)
                               {
                                   #region
                                   // Serial number column (label 序号) with a fixed width of 3 and
                                   // sort number from XuHaoSortNo; it sets no alignment, wrap or
                                   // solid flag, and has no large-font override.
                                   case ("PMMXuHao"):
                                       itemSet.sItemName = "序号";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 0;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iItemWidth = 3;
                                       itemSet.iPrnSortNo = int.Parse(PrnReceipt.XuHaoSortNo);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       break;
                                   case ("PMMProductName"):
                                       itemSet.sItemName = "品名";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 0;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iPrnAlign = 0;
                                       itemSet.iOverWidth = 2;
                                       itemSet.iPrnSortNo = int.Parse(PrnReceipt.ProductNameSortNo);
                                       // With ProductNameLine "1" the name takes the paper width
                                       // minus 3 and wraps; otherwise it takes ProductNameWidth
                                       // and leaves wrapping at its starting value. Above font 10
                                       // both choices are replaced by iPrnWordWidth with wrapping
                                       // on.
                                       if (PrnReceipt.ProductNameLine == "1")
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth) - 3 ;
                                           itemSet.iAutoWordrap = 1;
                                       }
                                       else
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.ProductNameWidth);
                                       }
                                       itemSet.iSolid = int.Parse(PrnReceipt.NameSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);

                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iAutoWordrap = 1;
                                           itemSet.iItemWidth = iPrnWordWidth;
                                       }
                                       break;
                                   case ("PMMAddAlignItem"):
                                       itemSet.sItemName = "对齐项目";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 0;
                                       itemSet.iItemNamePrnYN = 0;

                                       // Same alignment-item width rules as the two-line template,
                                       // including the >= 10 font test, but the sort number comes
                                       // from AddAlignItemSortNo.
                                       if (PrnReceipt.AddAlignItemLine == "1")
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth) - 3;
                                           itemSet.iAutoWordrap = 1;
                                       }
                                       else
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.AddAlignItemWidth);
                                           //如果是双字符，数量单价金额另起一位打印
                                           if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) >= 10)
                                           {
                                               itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth) - 30, Convert.ToInt32(PrnReceipt.AllTicketFontNo), false) - 2;
                                           }
                                       }
                                       itemSet.iPrnSortNo = int.Parse(PrnReceipt.AddAlignItemSortNo);
                                       break;
                                   case ("PMMProductNums"):
                                       itemSet.sItemName = "数量";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 1;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iPrnAlign = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.ProductNumsWidth);
                                       // Quantity sort number from ProductNumsSortNo; width, wrap
                                       // and the above-10 third-of-width rule match the two-line
                                       // template.
                                       itemSet.iPrnSortNo = int.Parse(PrnReceipt.ProductNumsSortNo);
                                       itemSet.iAutoWordrap = int.Parse(PrnReceipt.ProductNumsLine);
                                       itemSet.iSolid = int.Parse(PrnReceipt.NumsSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iItemWidth = Convert.ToInt32(iPrnWordWidth / 3);
                                       }
                                       break;
                                   case ("PMMProductUnit"):
                                       itemSet.sItemName = "单位";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 0;
                                       itemSet.iItemNamePrnYN = 0;
                                       // Unit column (label 单位) with a fixed width of 2 and wrap
                                       // from ProductUnitLine; it sets no solid flag. Above font
                                       // 10 it too becomes a third of iPrnWordWidth.
                                       itemSet.iItemWidth = 2;
                                       itemSet.iPrnSortNo = int.Parse(PrnReceipt.ProductUnitSortNo);
                                       itemSet.iAutoWordrap = int.Parse(PrnReceipt.ProductUnitLine); 
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iItemWidth = Convert.ToInt32(iPrnWordWidth / 3);
                                       }
                                       break;
                                   case ("PMMProductPrice"):
                                       itemSet.sItemName = "单价";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 1;
                                       itemSet.iPrnAlign = 1;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.ProductPriceWidth);
                                       // Price sort number from ProductPriceSortNo; other settings
                                       // match the two-line template's price column.
                                       itemSet.iPrnSortNo = int.Parse(PrnReceipt.ProductPriceSortNo);
                                       itemSet.iAutoWordrap = int.Parse(PrnReceipt.ProductPriceLine);
                                       itemSet.iSolid = int.Parse(PrnReceipt.PriceSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iItemWidth = Convert.ToInt32(iPrnWordWidth / 3);
                                       }
                                       break;
                                   case ("PMMProductAmount"):
                                       itemSet.sItemName = "金额";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 1;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iPrnAlign = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.ProductAmountWidth);
                                       itemSet.iPrnSortNo = int.Parse(PrnReceipt.ProductAmountSortNo);
                                       // In this layout the amount's wrap flag comes from
                                       // ProductAmountLine, whereas both predefined templates
                                       // force it to 1.
                                       itemSet.iAutoWordrap = int.Parse(PrnReceipt.ProductAmountLine);
                                       itemSet.iSolid = int.Parse(PrnReceipt.TotalSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iItemWidth = Convert.ToInt32(iPrnWordWidth / 3);
                                       }
                                       break;
                                   case ("PMMProductOrgPrice"):
                                       // Original price column: the only body column that copies
                                       // its label into sUserDefStr. Its width, sort number, wrap
                                       // and solid flag come from four ProductOrgPrice settings.
                                       itemSet.sItemName = "原价";
                                       itemSet.sUserDefStr = itemSet.sItemName;
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 1;
                                       itemSet.iItemNamePrnYN = 0;
                                       itemSet.iPrnAlign = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.ProductOrgPriceWidth);
                                       itemSet.iPrnSortNo = int.Parse(PrnReceipt.ProductOrgPriceSortNo);
                                       itemSet.iAutoWordrap = int.Parse(PrnReceipt.ProductOrgPriceLine);
                                       itemSet.iSolid = int.Parse(PrnReceipt.ProductOrgPriceSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iItemWidth = Convert.ToInt32(iPrnWordWidth / 3);
                                       }
                                       break;
                                   case ("PMMProductBarCode"):
                                       itemSet.sItemName = "条码";
                                       itemSet.sMemo = sInfo;
                                       itemSet.sItemValue = "";
                                       itemSet.iAreaSort = 2;
                                       itemSet.iItemValueType = 0;
                                       itemSet.iItemNamePrnYN = 0;
                                       // With ProductBarCodeLine "1" the barcode takes the paper
                                       // width minus 3 and wraps; otherwise it takes
                                       // ProductBarCodeWidth. Above font 10 it becomes a third of
                                       // iPrnWordWidth even when the line setting had given it
                                       // nearly the full width.
                                       if (PrnReceipt.ProductBarCodeLine == "1")
                                       {
                                           itemSet.iItemWidth =  int.Parse(PrnReceipt.PrnWordWidth)-3;
                                           itemSet.iAutoWordrap = 1;
                                       }
                                       else
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.ProductBarCodeWidth);
                                       }
                                       itemSet.iPrnSortNo = int.Parse(PrnReceipt.ProductBarCodeSortNo);
                                       itemSet.iSolid = int.Parse(PrnReceipt.BarCodeSolid);
                                       itemSet.iPrnFontNo = int.Parse(PrnReceipt.AllTicketFontNo);
                                       //如果是双字符，数量单价金额另起一位打印
                                       if (Convert.ToInt32(PrnReceipt.AllTicketFontNo) > 10)
                                       {
                                           itemSet.iItemWidth = Convert.ToInt32(iPrnWordWidth / 3);
                                       }
                                       break;
                                       #endregion
                               }
                           }
                           // The same name-length check decides the addition for all three body
                           // templates; a property with no case in the chosen template's switch is
                           // not added.
                           if (itemSet.sItemName.Length > 1) { PrinterParamList.Add(itemSet); }
                       }
                   }
               }
           }
           // Footer region. Properties that pass the enable test go through the main switch; those
           // that fail it can still be added by the member-info branch further down, when the send
           // model asks for member details.
           if (iTmpAreaSort == 3)
           {
               //获取表尾
               foreach (PropertyInfo info in s)
               {
                   if (info.Name.Contains("PME"))
                   {
                       PrnItemSet itemSet = new PrnItemSet();

                       object obRes = info.GetValue(PrnReceipt, null);
                       string sMemo = info.Name;
                       string sInfo = sMemo.Substring(3);
                       // The footer's enable test: "1" or text of two or more characters, with the
                       // three end notes bypassing it so that blank notes can fall back to system
                       // text.
                       if ((obRes.ToString() == "1" || obRes.ToString().Length > 1 || sMemo.Contains("PMETicketEndNote")))
                       {
                           switch (sMemo)
                           {
                               #region
                               //表尾区-表尾区线
                               case ("PMEEndLine"):
                                   // Footer separator, sort number 1, with the same dash text and
                                   // full width as the header separator.
                                   itemSet.sItemName = "表尾区分隔线";
                                   itemSet.sItemValue = "".SubStringByCharRight(int.Parse(PrnReceipt.PrnWordWidth) - 2, "-");
                                   itemSet.sMemo = sInfo;
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 1;
                                   break;
                               // Sales assistant line, sort number 2, labelled in the chosen
                               // language with the label printed; PrnHeadEndSolid sets only its
                               // solid flag, and it always spans the full width.
                               case ("PMETradeAssistant"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "营业员";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "營業員";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "SalesClerk";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 2;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Member card number, sort number 3. The ID number line below
                               // shares sort number 3, so the sort number alone does not order the
                               // two.
                               case ("PMEVipCardNo"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "会员卡号";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "會員卡號";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "MemberCardNo";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 3;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // ID number line, sort number 3 like the card number, full width
                               // and wrapping, with its label printed.
                               case ("PMEIdentityNo"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "身份证号";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "身份證號";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "IDNumber";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 3;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Member name, sort number 4, shared with the member type line
                               // below.
                               case ("PMEVipName"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "会员姓名";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "會員姓名";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "MemberName";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 4;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Member type, sort number 4. This property has no case in the
                               // member-info branch, so it appears only when enabled in the
                               // template.
                               case ("PMEVipType"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "会员类型";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "會員類型";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "MemberType";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 4;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Member phone, sort number 5, full width with its label printed.
                               case ("PMEVipTel"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "会员电话";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "會員電話";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "MemberTel";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 5;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Member address, sort number 6; the English label is "MemberAdd".
                               case ("PMEVipAddress"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "会员地址";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "會員地址";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "MemberAdd";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 6;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Stored card balance, sort number 7. From here on the member
                               // amounts and point counts use iItemValueType 1, the value type the
                               // body uses for quantity, price and amount.
                               case ("PMEVipCardYe"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "储卡余额";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "儲卡餘額";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "CardBalance";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 7;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Points earned this time, sort number 8, value type 1.
                               case ("PMEVipBCJiFen"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "本次积分";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "本次積分";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "ThisIntegral";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 8;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Accumulated points, sort number 9. In this path it needs no extra
                               // setting, while the member-info branch adds it only when
                               // PrnVipTotalInfo is "1".
                               case ("PMEVipLJJiFen"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "累计积分";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "纍計積分";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "CumulativeIntegral";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 9;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Member accumulated spend, sort number 10; the same
                               // PrnVipTotalInfo condition applies to it only in the member-info
                               // branch.
                               case ("PMEVipSaleTotal"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "会员累计消费金额";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "會員纍計消費金額";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "CumulativeConsumption";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 10;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Member change balance, sort number 11; the simplified and
                               // traditional labels differ in wording, not just in script.
                               case ("PMEVipChange"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "零钱余额";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "會員零錢";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "MemberChange";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 11;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Member payment details, sort number 12. A localized label is
                               // assigned, but iItemNamePrnYN is 0, so the label is not printed,
                               // and value type 0 marks it as text.
                               case ("PMEVipItemTimes"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "会员付款明细";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "會員付款明細";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "MemberPayDetail";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 12;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               case ("PMETotalPackageNums"):
                                   // When systemParam.NotShowTotal is "1" the case exits before
                                   // naming the item, so it stays unnamed and the name-length
                                   // check after the switch decides whether anything is added.
                                   if (CommBusiness.systemParam.NotShowTotal == "1") { break; }
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "总件数";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "總件數";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "TotalPieces";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 13;
                                   itemSet.iAutoWordrap = 1;
                                   // Total pieces, sort number 13, uses TicketTotalFontNo, the
                                   // font also used by total quantity, total amount and amount
                                   // due.
                                   itemSet.iPrnFontNo = Convert.ToInt32(PrnReceipt.TicketTotalFontNo);
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               case ("PMETotalNums"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "总数量";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "總數量";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "TotalNums";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iPrnSortNo = 14;
                                   itemSet.iPrnFontNo = Convert.ToInt32(PrnReceipt.TicketTotalFontNo);
                                   // Total quantity, sort number 14: both branches give the full
                                   // width with wrapping on, so PrnHeadEndSolid changes only the
                                   // solid flag.
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                   }
                                   break;
                               case ("PMETotalAmount"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "总金额";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "總金額";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "TotalAmt";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iPrnFontNo = Convert.ToInt32(PrnReceipt.TicketTotalFontNo);
                                   // Total amount, sort number 15. With PrnHeadEndSolid "1" it is
                                   // solid at full width; otherwise it is not solid at half width
                                   // (integer division, 33 gives 16). Alignment is 0 either way.
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iPrnAlign = 0;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                       itemSet.iItemWidth = Convert.ToInt32(int.Parse(PrnReceipt.PrnWordWidth) / 2);
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iPrnAlign = 0;
                                   }
                                   itemSet.iPrnSortNo = 15;
                                   break;
                               case ("PMEProductOrgAmount"):
                                   // Original price total, sort number 16. The traditional label
                                   // "原價" lacks the "total" part that the simplified "原价合计" has.
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "原价合计";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "原價";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "OrgPrice";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;

                                   // When systemParam.VipExpectSalesDiscountType is anything but
                                   // "0", null included, this line is forced solid at full width,
                                   // with the font of the first end note from the shared
                                   // sysPrnParam settings rather than this template, whatever
                                   // PrnHeadEndSolid says.
                                   if (CommBusiness.systemParam.VipExpectSalesDiscountType != "0")
                                   {
                                       itemSet.iPrnFontNo = int.Parse(CommBusiness.sysPrnParam.TicketEndNote1FontNo);
                                       itemSet.iSolid = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iPrnAlign = 0;
                                   }
                                   else if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                   }
                                   itemSet.iPrnSortNo = 16;
                                   break;
                               // Discount line (label 优惠), sort number 17, labelled in the chosen
                               // language.
                               case ("PMETotalYh"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "优惠";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "優惠";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "Discount";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;

                                   // Same override as the original-price total. All three branches
                                   // give full width, wrapping and alignment 0; only the solid
                                   // flag, and the font in the override branch, differ.
                                   if (CommBusiness.systemParam.VipExpectSalesDiscountType != "0")
                                   {
                                       itemSet.iPrnFontNo = int.Parse(CommBusiness.sysPrnParam.TicketEndNote1FontNo);
                                       itemSet.iSolid = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iPrnAlign = 0;
                                   }
                                   else if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iPrnAlign = 0;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                       itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       itemSet.iAutoWordrap = 1;
                                       itemSet.iPrnAlign = 0;
                                   }
                                   itemSet.iPrnSortNo = 17;
                                   break;
                               // Payment method, sort number 19. Its label stays Chinese for every
                               // ticket language and is not printed (iItemNamePrnYN 0).
                               case ("PMEPayTypeInfo"):
                                   itemSet.sItemName = "付款方式";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 19;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Member payment info, sort number 20 in this path; the member-info
                               // branch gives it 19 instead.
                               case ("PMEVipPayInfo"):
                                   itemSet.sItemName = "会员付款信息";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 20;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Amount due, sort number 18, which puts it before the payment
                               // method (19) even though its case comes later; it uses the
                               // total-line font TicketTotalFontNo.
                               case ("PMEMustPay"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "应收金额";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "應收金額";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "AmountReceive";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iPrnFontNo = Convert.ToInt32(PrnReceipt.TicketTotalFontNo);
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 18;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Change line, sort number 21; "找零" is used for both Chinese label
                               // variants.
                               case ("PMERetPay"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "找零";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "找零";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "GiveChange";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;

                                   // Width is the paper width minus 20 with alignment 1, e.g. 32
                                   // gives 12 and 48 gives 28.
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth) - 20;

                                   itemSet.iPrnAlign = 1;
                                   itemSet.iPrnSortNo = 21;

                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Payment number line, sort number 22, full width and left
                               // alignment 0.
                               case ("PMEWxTrade"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "支付单号";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "支付單號";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "PaymentNo";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnAlign = 0;
                                   itemSet.iPrnSortNo = 22;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Payment voucher number, also sort number 22, so it and the
                               // payment number share a position number.
                               case ("PMEPayVoucher"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "凭证号";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "憑證號";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "PayVoucher";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnAlign = 0;
                                   itemSet.iPrnSortNo = 22;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Settlement time, sort number 23, full width with its label
                               // printed.
                               case ("PMESettleTime"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "时间";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "時間";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "PayTime";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 23;
                                   itemSet.iAutoWordrap = 1;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Bill memo, sort number 24, labelled in the chosen language.
                               case ("PMEBillMemo"):
                                   if (PrnReceipt.TicketLanguage == "中文小票")
                                   {
                                       itemSet.sItemName = "备注";
                                   }
                                   else if (PrnReceipt.TicketLanguage == "繁體小票")
                                   {
                                       itemSet.sItemName = "備註";
                                   }
                                   else
                                   {
                                       itemSet.sItemName = "Remarks";
                                   }
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   int tempItemWidth = 2;
                                   // Width is the GetItemLen result minus 6, and any result of
                                   // zero or below is raised to 2: a GetItemLen of 30 gives 24,
                                   // and a GetItemLen of 5 gives -1, which becomes 2. The initial
                                   // value 2 is always overwritten by this line.
                                   tempItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag) -6;
                                   if (tempItemWidth <= 0)
                                   {
                                       tempItemWidth = 2;
                                   }
                                   itemSet.iItemWidth = tempItemWidth;
                                   itemSet.iPrnSortNo = 24;
                                   itemSet.iAutoWordrap = 1;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // End note 1, sort number 25. Its text falls back to
                               // systemParam.ticketmemo1 when blank, its width follows the same
                               // "@" rule as the head notes, and its solid flag comes from
                               // EndLine1Solid.
                               case ("PMETicketEndNote1"):
                                   itemSet.sItemName = "票尾1";
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = PrnReceipt.PMETicketEndNote1;
                                   if (string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       itemSet.sItemValue = CommBusiness.systemParam.ticketmemo1;
                                   }
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iPrnFontNo = int.Parse(PrnReceipt.TicketEndNote1FontNo);
                                   if (!string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       if (itemSet.sItemValue.Contains("@") || itemSet.sItemValue.Contains("＠"))
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth) ;
                                       }
                                       else
                                       {
                                           itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                       }
                                   }
                                   else
                                   {
                                       itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                   }
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iOverWidth = 2;
                                   itemSet.iPrnSortNo = 25;
                                   itemSet.iSolid = int.Parse(PrnReceipt.EndLine1Solid);
                                   break;


                               // End note 2, sort number 26, with fallback text from
                               // systemParam.ticketmemo2, font from TicketEndNote2FontNo and solid
                               // flag from EndLine2Solid.
                               case ("PMETicketEndNote2"):

                                   itemSet.sItemName = "票尾2";
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = PrnReceipt.PMETicketEndNote2;
                                   if (string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       itemSet.sItemValue = CommBusiness.systemParam.ticketmemo2;
                                   }
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iPrnFontNo = int.Parse(PrnReceipt.TicketEndNote2FontNo);
                                   if (!string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       if (itemSet.sItemValue.Contains("@") || itemSet.sItemValue.Contains("＠"))
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                       }
                                       else
                                       {
                                           itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                       }
                                   }
                                   else
                                   {
                                       itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                   }
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iOverWidth = 2;
                                   itemSet.iPrnSortNo = 26;
                                   itemSet.iSolid = int.Parse(PrnReceipt.EndLine2Solid);
                                   break;


                               // End note 3, sort number 27, with fallback text from
                               // systemParam.ticketmemo3, font from TicketEndNote3FontNo and solid
                               // flag from EndLine3Solid.
                               case ("PMETicketEndNote3"):

                                   itemSet.sItemName = "票尾3";
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = PrnReceipt.PMETicketEndNote3;
                                   if (string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       itemSet.sItemValue = CommBusiness.systemParam.ticketmemo3;
                                   }
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iPrnFontNo = int.Parse(PrnReceipt.TicketEndNote3FontNo);
                                   if (!string.IsNullOrWhiteSpace(itemSet.sItemValue))
                                   {
                                       if (itemSet.sItemValue.Contains("@") || itemSet.sItemValue.Contains("＠"))
                                       {
                                           itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth) ;
                                       }
                                       else
                                       {
                                           itemSet.iItemWidth =  GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                       }
                                   }
                                   else
                                   {
                                       itemSet.iItemWidth = GetItemLen(int.Parse(PrnReceipt.PrnWordWidth), itemSet.iPrnFontNo.Value, bPreviewFlag);
                                   }
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iOverWidth = 2;
                                   itemSet.iPrnSortNo = 27;
                                   itemSet.iSolid = int.Parse(PrnReceipt.EndLine3Solid);
                                   break;
                                   #endregion
                           }

                           // Same name-length check as the other regions; the total-pieces case is
                           // the only footer case that can leave the name unassigned.
                           if (itemSet.sItemName.Length > 1) { PrinterParamList.Add(itemSet); }
                       }
                       else if (PrnSendParam.TicketPrnVipInfo == true && sMemo.Contains("Vip") && sMemo.Contains("PME"))
                       {
                           // Member-info branch, reached only by footer properties that failed the
                           // enable test. When PrnSendParam.TicketPrnVipInfo is true, properties
                           // whose names contain "Vip" are added anyway; the "PME" test always
                           // holds here because the outer filter already required it. Labels in
                           // this switch are simplified Chinese regardless of TicketLanguage.
                           switch (sMemo)
                           {
                               // Member payment info gets sort number 19 here, the number the
                               // payment method has in the main switch, instead of the 20 it gets
                               // there.
                               case ("PMEVipPayInfo"):
                                   itemSet.sItemName = "会员付款信息";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 19;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               //票尾-VIP卡号
                               case ("PMEVipCardNo"):
                                   itemSet.sItemName = "会员卡号";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 3;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               //票尾-会员姓名
                               case ("PMEVipName"):
                                   itemSet.sItemName = "会员姓名";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 4;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               //票尾-会员联系电话
                               case ("PMEVipTel"):
                                   itemSet.sItemName = "会员电话";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 5;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               //票尾-会员联系地址
                               case ("PMEVipAddress"):
                                   itemSet.sItemName = "会员地址";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 6;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               //票尾-会员储卡余额
                               case ("PMEVipCardYe"):
                                   itemSet.sItemName = "储卡余额";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 7;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               //票尾-本次积分
                               case ("PMEVipBCJiFen"):
                                   itemSet.sItemName = "本次积分";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 8;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               //票尾-会员累计积分
                               case ("PMEVipLJJiFen"):
                                   itemSet.sItemName = "累计积分";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 9;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               //票尾-会员累计消费金额
                               case ("PMEVipSaleTotal"):
                                   itemSet.sItemName = "会员累计消费金额";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 10;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               //票尾-会员零钱余额
                               case ("PMEVipChange"):
                                   itemSet.sItemName = "零钱余额";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 1;
                                   itemSet.iItemNamePrnYN = 1;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 11;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               //票尾-会员付款明细
                               case ("PMEVipItemTimes"):
                                   itemSet.sItemName = "会员付款明细";
                                   itemSet.sUserDefStr = itemSet.sItemName;
                                   itemSet.sMemo = sInfo;
                                   itemSet.sItemValue = "";
                                   itemSet.iAreaSort = 3;
                                   itemSet.iItemValueType = 0;
                                   itemSet.iItemNamePrnYN = 0;
                                   itemSet.iAutoWordrap = 1;
                                   itemSet.iItemWidth = int.Parse(PrnReceipt.PrnWordWidth);
                                   itemSet.iPrnSortNo = 12;
                                   if (PrnReceipt.PrnHeadEndSolid == "1")
                                   {
                                       itemSet.iSolid = 1;
                                   }
                                   else
                                   {
                                       itemSet.iSolid = 0;
                                   }
                                   break;
                               // Member properties without a case here, such as PMEVipType, fall
                               // through to default and stay unnamed.
                               default:
                                   break;
                           }
                           // The two cumulative lines also need PrnVipTotalInfo "1". The check
                           // compares the simplified labels assigned in this switch, so changing
                           // either label text also changes this condition. The condition applies
                           // only to forced lines; the same items enabled in the template were
                           // already added by the main switch without it.
                           if (itemSet.sItemName.Length > 1)
                           {
                               if (itemSet.sItemName == "累计积分" || itemSet.sItemName == "会员累计消费金额")
                               {
                                   if (PrnReceipt.PrnVipTotalInfo == "1")
                                   {
                                       PrinterParamList.Add(itemSet);
                                   }
                               }
                               else
                               {
                                   PrinterParamList.Add(itemSet);
                               }
                           }
                       }
                   }
               }
           }
           

           // The list holds only the chosen region's items, in property visiting order; positions
           // on the receipt come from each item's iPrnSortNo.
           return PrinterParamList;
       }
    }
}
