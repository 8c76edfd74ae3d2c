/*
 * Builds the ordered list of receipt lines for a member operation from three print templates: the
 * head items, the middle items and the end items, each walked in iPrnSortNo order. Each template
 * item gets its value filled in and is cut into a column of text lines. Columns pile up in a
 * pending row until an item with iAutoWordrap == 1 closes the row, and then the columns are joined
 * line by line into PrnTicketInfo entries. VipOperType decides whether the method stops after the
 * head or which middle sections run, and each middle section repeats the whole middle template
 * once per card or item. Template items are changed in place as they are filled, reprint marker
 * lines go at the end, and any exception is logged and the lines built so far are returned.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using Newtonsoft.Json;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        /// <summary>
		/// 生成会员统一小票格式
		/// </summary>
		private static List<PrnTicketInfo> MakeVipTickInfo(List<PrnItemSet> PrnHeadList, List<PrnItemSet> PrnMiddList, List<PrnItemSet> PrnEndList, PrnVipOperInfo VipOperInfo, MemberInfoModel VipMasterInfo, PrnSendModel PrnSendParam)
		{
			// The operation type picks the route. Types that are not 3 or 4 and are below 8 print
			// only the head. Types 103/104 and 108/109 use the custom card lists. Types 3, 4, 8,
			// 9, 12, 13 and 15 use the member's card list.
			int opertype = VipOperInfo.VipOperType;
			List<PrnTicketInfo> result = new List<PrnTicketInfo>();
			try
			{
				// The receipt width in characters, parsed inside the try. A setting that is not a
				// number is logged by the catch below and gives an empty list.
				int num2 = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth);
				int num3 = 1;
				int num4 = 1;
				string str = "";
				string str2 = "";
				bool flag = false;
				List<string> list = new List<string>();
				// list2 holds the columns of the row being built, each column being the list of
				// lines returned by SplitStrByLen. list4 holds each column's width at the same
				// index, which is needed later to pad short columns.
				List<List<string>> list2 = new List<List<string>>();
				List<string> list3 = new List<string>();
				List<int> list4 = new List<int>();
				List<int> list5 = new List<int>();
				// num5 is the line count of the tallest column in the row being closed, and so the
				// number of print lines that row produces.
				int num5 = 1;
				int i = 1;
				// num6 is the 1-based position of the current item within the pending row. It is
				// set to 0 when a row closes and then incremented, so the next item starts again
				// at 1.
				int num6 = 1;
				// num7 is 1 when the current item has a value to print and 0 when it is blank.
				int num7 = 0;
				int num8 = 1;
				string text = "";
				string text2 = "";
				list.Clear();
				list2.Clear();
				list3.Clear();
				list4.Clear();
				list5.Clear();
				// Head items carry their values as they come in. This loop only formats them and
				// lays them out, so no field is filled from VipOperInfo here.
				foreach (PrnItemSet current in from c in PrnHeadList
											   orderby c.iPrnSortNo
											   select c)
				{
					str2 = "";
					// Value type 1 marks a numeric item, which is reformatted to iItemDigits
					// decimal places before the blank test.
					if (current.iItemValueType == 1)
					{
						current.sItemValue = NumsFormatStr(current.iItemDigits.Value, current.sItemValue);
					}
					// Blank or whitespace-only values are normalised to "", so a label-free item
					// adds an empty column.
					if (string.IsNullOrWhiteSpace(current.sItemValue))
					{
						num7 = 0;
						current.sItemValue = "";
					}
					else
					{
						num7 = 1;
					}
					// When iItemNamePrnYN is 0 only the value prints. Otherwise the line reads
					// "label:value", using sUserDefStr as the label.
					str2 = ((current.iItemNamePrnYN == 0) ? current.sItemValue : (current.sUserDefStr + ":" + current.sItemValue));
					// The "标题" item never prints as "label:value". It prints the user-defined text
					// when that is set and falls back to the value otherwise.
					if (current.sItemName == "标题")
					{
						str2 = ((string.IsNullOrWhiteSpace(current.sUserDefStr)) ? current.sItemValue : current.sUserDefStr);
					}
					// An item that is blank, opens a row and also closes it would print as an
					// empty row, so it is skipped. It adds no column and num6 stays unchanged.
					if (num6 == 1 && num7 == 0 && current.iAutoWordrap == 1 && !flag)
					{
						continue;
					}
					// The text is cut to the item's width and overflow rule into str.
					// SplitStrByLen then breaks str into aligned lines of iItemWidth. A null
					// width, overflow or align setting throws on .Value, and the catch handles it.
					PrnItemWordCutAndLine(str2, current.iItemWidth.Value, current.iOverWidth.Value, ref str, ref num3);
					list = SplitStrByLen(str, current.iItemWidth.Value, current.iPrnAlign.Value);
					list2.Add(list);
					list4.Add(current.iItemWidth.Value);
					// iAutoWordrap == 1 ends the current row. Every column collected since the
					// last row break is now printed side by side.
					if (current.iAutoWordrap == 1)
					{
						num5 = 1;
						// Find the tallest column. For example, columns with 1, 3 and 2 lines give
						// num5 = 3.
						for (int j = 0; j < num6; j++)
						{
							if (list2[j].Count >= num5)
							{
								num5 = list2[j].Count;
							}
						}
						// Short columns get blank filler lines of their own width, so every column
						// has num5 entries. In the example, the 1-line column gets 2 fillers and
						// the 2-line column gets 1, which keeps later columns from shifting left.
						for (int k = 0; k < num6; k++)
						{
							int num9 = list2[k].Count - num5;
							if (num9 < 0)
							{
								for (int l = 0; l < 0 - num9; l++)
								{
									list2[k].Add(string.Empty.SubStringByCharRight(list4[k], " "));
								}
							}
						}
						// Print line m is built by concatenating line m of every column in row
						// order, so the row yields num5 PrnTicketInfo entries.
						for (int m = 0; m < num5; m++)
						{
							text = "";
							for (int n = 0; n < num6; n++)
							{
								text += list2[n][m];
							}
							list3.Add(text);
							// Only lines from a "列表头" item are underlined. The style of the item
							// that closed the row applies to the whole row.
							result.Add(new PrnTicketInfo
							{
								sPrnLineStr = text,
								iUnderLine = new int?((current.sItemName == "列表头") ? 1 : 0),
								iPrnFontNo = new int?(current.iPrnFontNo.Value),
								iSolid = new int?(current.iSolid.Value),
								iHeigtTimes = new int?(current.iHeigtTimes.Value),
							});
						}
						// Reset so the next item starts a new row at position 1 after the num6++
						// below.
						num6 = 0;
						list4.Clear();
						list5.Clear();
						list2.Clear();
					}
					num6++;
				}
				// Columns still pending after the last row break are dropped here. Each section
				// starts with an empty row.
				list2.Clear();
				list3.Clear();
				list4.Clear();
				list5.Clear();
				num6 = 1;
				// Types 0, 1, 2, 5, 6 and 7, and any negative type, stop here with the head lines
				// only. Types 3, 4 and 8 and above go on to the middle and end sections.
				if (opertype != 3 && opertype != 4 && opertype < 8)
				{
					if(opertype == 1)
                    {
						int num10 = 0;
						int num11 = 0;
						int num12 = 0;
						// The padding for the type 1 reprint lines uses a fixed width of 32, not
						// num2. The first line gets (32 - 12) / 2 = 10 dashes on the left and 32 -
						// 12 - 10 = 10 on the right. The time line gets (32 - 29) / 2 = 1 dash on
						// the left and 32 - 29 - 1 = 2 on the right.
						num11 = int.Parse("32");
						num10 = num11 - 12;
						num10 /= 2;
						num12 = int.Parse("32") - 29;
						num12 /= 2;
						if (PrnSendParam.TicketRePrint)
						{
							// Only a reprinted type 1 ticket gets these two marker lines, placed
							// right after the head. DateTime.Now stamps the moment of printing.
							result.Add(new PrnTicketInfo
							{
								sPrnLineStr = string.Empty.SubStringByCharRight(num10, "-") + "此单为重打单" + string.Empty.SubStringByCharRight(num11 - 12 - num10, "-"),
								iUnderLine = new int?(0),
								iPrnFontNo = new int?(8),
								iSolid = new int?(0),
								iHeigtTimes = new int?(0),
							});
							result.Add(new PrnTicketInfo
							{
								sPrnLineStr = string.Empty.SubStringByCharRight(num12, "-") + "重打时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + string.Empty.SubStringByCharRight(num11 - 29 - num12, "-"),
								iUnderLine = new int?(0),
								iPrnFontNo = new int?(8),
								iSolid = new int?(0),
								iHeigtTimes = new int?(0),
							});
						}
					}
					// The early return skips the end template and the reprint block at the bottom
					// of the method.
					return result;
				}
				// Custom timed-card section for types 103 and 104. Each entry of CustomCardNumList
				// repeats the whole middle template, so the output has one block per card.
				if (VipOperInfo.CustomCardNumList != null && (opertype == 103 || opertype == 104))
				{
					num4 = 1;
					num4 = VipOperInfo.CustomCardNumList.Count;
					// The same PrnItemSet objects are reused for every card. Items whose name
					// matches no case below keep the value left over from the previous card or
					// from the caller.
					for (int iPrnMiddle = 0; iPrnMiddle < num4; iPrnMiddle++)
					{
						using (IEnumerator<PrnItemSet> enumerator = (from c in PrnMiddList
																	 orderby c.iPrnSortNo
																	 select c).GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								PrnItemSet current2 = enumerator.Current;
								switch (current2.sItemName)
								{
									case "项目名称":
										{
											string text3 = "";
											// Flags are shown as prefixes. A card that is both
											// sent and discounted prints "[赠][折]" before its type
											// name.
											if (VipOperInfo.CustomCardNumList[iPrnMiddle].sendflag)
											{
												text3 += "[赠]";
											}
											if (VipOperInfo.CustomCardNumList[iPrnMiddle].discountflag)
											{
												text3 += "[折]";
											}
											if (string.IsNullOrWhiteSpace(text3))
											{
												current2.sItemValue = VipOperInfo.CustomCardNumList[iPrnMiddle].typename;
											}
											else
											{
												current2.sItemValue = text3 + VipOperInfo.CustomCardNumList[iPrnMiddle].typename;
											}
											break;
										}
									case "剩余次数":
										// Counts and amounts are written with two decimals before
										// any NumsFormatStr reformatting for numeric items.
										current2.sItemValue = VipOperInfo.CustomCardNumList[iPrnMiddle].surplus.ToString("0.00");
										break;
									case "退货次数":
										current2.sItemValue = VipOperInfo.CustomCardNumList[iPrnMiddle].refundnum.ToString("0.00");
										break;
									case "单价":
										current2.sItemValue = VipOperInfo.CustomCardNumList[iPrnMiddle].salemoney.ToString("0.00");
										break;
									case "数量":
										// Quantity and amount come from VipOperInfo, not from the
										// card, so every card block shows the same SuitNums and
										// SuitAmt.
										current2.sItemValue = VipOperInfo.SuitNums.ToString("0.00");
										break;
									case "金额":
										current2.sItemValue = VipOperInfo.SuitAmt.ToString("0.00");
										break;
								}
								if (current2.iItemValueType == 1)
								{
									current2.sItemValue = NumsFormatStr(current2.iItemDigits.Value, current2.sItemValue);
								}
								if (string.IsNullOrWhiteSpace(current2.sItemValue))
								{
									num7 = 0;
									current2.sItemValue = "";
								}
								else
								{
									num7 = 1;
								}
								str2 = ((current2.iItemNamePrnYN == 0) ? current2.sItemValue : (current2.sUserDefStr + ":" + current2.sItemValue));
								// The same empty-lone-row skip as in the head, applied before
								// alignment so a skipped item's iPrnAlign is left untouched.
								if (num6 == 1 && num7 == 0 && current2.iAutoWordrap == 1 && !flag)
								{
									continue;
								}
								// Numeric items are forced to align 1. This writes into the
								// template item, so the change stays in place for later cards and
								// for any later use of PrnMiddList.
								if (current2.iItemValueType == 1)
								{
									current2.iPrnAlign = new int?(1);
								}
								PrnItemWordCutAndLine(str2, current2.iItemWidth.Value, current2.iOverWidth.Value, ref str, ref num3);
								list = SplitStrByLen(str, current2.iItemWidth.Value, current2.iPrnAlign.Value);
								list2.Add(list);
								list4.Add(current2.iItemWidth.Value);
								if (current2.iAutoWordrap == 1)
								{
									num5 = 1;
									for (int o = 0; o < num6; o++)
									{
										if (list2[o].Count >= num5)
										{
											num5 = list2[o].Count;
										}
									}
									for (int p = 0; p < num6; p++)
									{
										int num13 = list2[p].Count - num5;
										if (num13 < 0)
										{
											for (int q = 0; q < 0 - num13; q++)
											{
												list2[p].Add(string.Empty.SubStringByCharRight(list4[p], " "));
											}
										}
									}
									for (int r = 0; r < num5; r++)
									{
										text = "";
										for (int s = 0; s < num6; s++)
										{
											text += list2[s][r];
										}
										list3.Add(text);
										result.Add(new PrnTicketInfo
										{
											sPrnLineStr = text,
											iUnderLine = new int?(0),
											iPrnFontNo = new int?(current2.iPrnFontNo.Value),
											iSolid = new int?(current2.iSolid.Value),
											iHeigtTimes = new int?(current2.iHeigtTimes.Value),
										});
									}
									// Once a row has been emitted, the product breakdown for this
									// card follows. It runs after each row closed inside the
									// current card's template pass.
									if (VipOperInfo.CustomCardNumList[iPrnMiddle] != null)
									{
										List<t_vip_cardnum_set_Model> list6 = new List<t_vip_cardnum_set_Model>();
										// Details belong to the card when their typeid matches the
										// card's typeid. When nothing matches, list6 stays empty
										// and no detail lines are added.
										if ((from a in VipOperInfo.CustomCardNumDetailList
											 where a.typeid == VipOperInfo.CustomCardNumList[iPrnMiddle].typeid
											 select a).Count<t_vip_cardnum_set_Model>() > 0)
										{
											list6 = (from a in VipOperInfo.CustomCardNumDetailList
													 where a.typeid == VipOperInfo.CustomCardNumList[iPrnMiddle].typeid
													 select a).ToList<t_vip_cardnum_set_Model>();
										}
										foreach (t_vip_cardnum_set_Model current3 in list6)
										{
											// Detail rows with a cardnum of zero print nothing.
											if (!(decimal.Zero == current3.cardnum))
											{
												text2 = "";
												if (!string.IsNullOrWhiteSpace(current3.productname))
												{
													text2 = current3.productname;
												}
												// The product name gets num2 - 16 columns with
												// overflow mode 2. The 4-space indent and a
												// 12-column count take up the other 16.
												PrnItemWordCutAndLine(text2, num2 - 16, 2, ref str, ref num3);
												list = SplitStrByLen(str, num2 - 16, 0);
												int num14 = 0;
												if (list != null && list.Count > 0)
												{
													foreach (string current4 in list)
                                                    {
														PrnTicketInfo prnTicketInfo = new PrnTicketInfo();
														if (num14 == 0)
														{
															// Only the first name line carries the count,
															// right-aligned in 12 columns. With num2 = 32 the
															// line is 4 + 16 + 12 = 32 characters, for example "
															// " + the name padded to 16 + "        3.00".
															prnTicketInfo.sPrnLineStr = "    " + current4.SubStringByCharRight(num2 - 16, " ") + current3.cardnum.ToString("0.00").SubStringByCharLeft(12, " ");
														}
														else
														{
															// Continuation lines of a long name carry the indent
															// and the wrapped name only.
															prnTicketInfo.sPrnLineStr = "    " + current4.SubStringByCharRight(num2 - 16, " ");
														}
														prnTicketInfo.iUnderLine = new int?(0);
														prnTicketInfo.iPrnFontNo = new int?(current2.iPrnFontNo.Value);
														prnTicketInfo.iSolid = new int?(current2.iSolid.Value);
														prnTicketInfo.iHeigtTimes = new int?(current2.iHeigtTimes.Value);
														result.Add(prnTicketInfo);
														num14++;
													}
												}
											}
										}
									}
									// Row reset, as in the head loop. Because the detail lines
									// were added before it, they sit between this row and the next
									// one.
									num6 = 0;
									list4.Clear();
									list5.Clear();
									list2.Clear();
								}
								num6++;
							}
						}
					}
					// Pending columns from the last card are discarded, and num6 goes back to 1
					// for the next section.
					list2.Clear();
					list3.Clear();
					list4.Clear();
					list5.Clear();
					num6 = 1;
				}
				// Custom timed-card section for types 108 and 109. These show the count left after
				// the operation and the payment lines behind it.
				if (VipOperInfo.CustomCardNumList != null && (opertype == 108 || opertype == 109))
				{
					num4 = 1;
					num4 = VipOperInfo.CustomCardNumList.Count;
					for (int iPrnMiddle = 0; iPrnMiddle < num4; iPrnMiddle++)
					{
						using (IEnumerator<PrnItemSet> enumerator = (from c in PrnMiddList
																	 orderby c.iPrnSortNo
																	 select c).GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								PrnItemSet current5 = enumerator.Current;
								switch (current5.sItemName)
								{
									case "项目名称":
										current5.sItemValue = VipOperInfo.CustomCardNumList[iPrnMiddle].typename;
										break;
									case "剩余次数":
										// For type 108 the refund count is subtracted and for type
										// 109 it is added. With surplus 5 and refundnum 2, 108
										// prints "3.00" and 109 prints "7.00".
										if (opertype == 108)
										{
											current5.sItemValue = (VipOperInfo.CustomCardNumList[iPrnMiddle].surplus - VipOperInfo.CustomCardNumList[iPrnMiddle].refundnum).ToString("0.00");
										}
										else
										{
											current5.sItemValue = (VipOperInfo.CustomCardNumList[iPrnMiddle].surplus + VipOperInfo.CustomCardNumList[iPrnMiddle].refundnum).ToString("0.00");
										}
										break;
									// "本次消费" and "退货次数" both show refundnum, which holds this
									// operation's count in this section.
									case "本次消费":
										current5.sItemValue = VipOperInfo.CustomCardNumList[iPrnMiddle].refundnum.ToString("0.00");
										break;
									case "退货次数":
										current5.sItemValue = VipOperInfo.CustomCardNumList[iPrnMiddle].refundnum.ToString("0.00");
										break;
								}
								if (current5.iItemValueType == 1)
								{
									current5.sItemValue = NumsFormatStr(current5.iItemDigits.Value, current5.sItemValue);
								}
								if (string.IsNullOrWhiteSpace(current5.sItemValue))
								{
									num7 = 0;
									current5.sItemValue = "";
								}
								else
								{
									num7 = 1;
								}
								str2 = ((current5.iItemNamePrnYN == 0) ? current5.sItemValue : (current5.sUserDefStr + ":" + current5.sItemValue));
								if (num6 == 1 && num7 == 0 && current5.iAutoWordrap == 1 && !flag)
								{
									continue;
								}
								if (current5.iItemValueType == 1)
								{
									current5.iPrnAlign = new int?(1);
								}
								PrnItemWordCutAndLine(str2, current5.iItemWidth.Value, current5.iOverWidth.Value, ref str, ref num3);
								list = SplitStrByLen(str, current5.iItemWidth.Value, current5.iPrnAlign.Value);
								list2.Add(list);
								list4.Add(current5.iItemWidth.Value);
								if (current5.iAutoWordrap == 1)
								{
									num5 = 1;
									for (int num15 = 0; num15 < num6; num15++)
									{
										if (list2[num15].Count >= num5)
										{
											num5 = list2[num15].Count;
										}
									}
									for (int num16 = 0; num16 < num6; num16++)
									{
										int num17 = list2[num16].Count - num5;
										if (num17 < 0)
										{
											for (int num18 = 0; num18 < 0 - num17; num18++)
											{
												list2[num16].Add(string.Empty.SubStringByCharRight(list4[num16], " "));
											}
										}
									}
									for (int num19 = 0; num19 < num5; num19++)
									{
										text = "";
										for (int num20 = 0; num20 < num6; num20++)
										{
											text += list2[num20][num19];
										}
										list3.Add(text);
										result.Add(new PrnTicketInfo
										{
											sPrnLineStr = text,
											iUnderLine = new int?(0),
											iPrnFontNo = new int?(current5.iPrnFontNo.Value),
											iSolid = new int?(current5.iSolid.Value),
											iHeigtTimes = new int?(current5.iHeigtTimes.Value),
										});
									}
									if (VipOperInfo.CustomCardNumList[iPrnMiddle] != null)
									{
										// The payment lines for this card are the
										// CustomCardNumPayDetailList entries with the same typeid.
										// Unlike the 103/104 branch, a zero count is not filtered
										// out.
										foreach (t_vip_cardnum_total_Model current6 in (from c in VipOperInfo.CustomCardNumPayDetailList
																						where c.typeid == VipOperInfo.CustomCardNumList[iPrnMiddle].typeid
																						select c).ToList<t_vip_cardnum_total_Model>())
										{
											text2 = "";
											if (!string.IsNullOrWhiteSpace(current6.name))
											{
												text2 = current6.name;
											}
											// The name gets num2 - 22 columns. The indent and two
											// 9-column numbers use the other 22.
											PrnItemWordCutAndLine(text2, num2 - 22, 2, ref str, ref num3);
											list = SplitStrByLen(str, num2 - 22, 0);
											int num21 = 0;
											if (list != null && list.Count > 0)
											{
												foreach (string current7 in list)
												{
													PrnTicketInfo prnTicketInfo2 = new PrnTicketInfo();
													if (num21 == 0)
													{
														// The first line holds the name, then Opernum, then
														// surplus. With num2 = 32 that is 4 + 10 + 9 + 9 =
														// 32 characters.
														prnTicketInfo2.sPrnLineStr = "    " + current7.SubStringByCharRight(num2 - 22, " ") + current6.Opernum.ToString("0.00").SubStringByCharLeft(9, " ") + current6.surplus.ToString("0.00").SubStringByCharLeft(9, " ");
													}
													else
													{
														prnTicketInfo2.sPrnLineStr = "    " + current7.SubStringByCharRight(num2 - 22, " ");
													}
													prnTicketInfo2.iUnderLine = new int?(0);
													prnTicketInfo2.iPrnFontNo = new int?(current5.iPrnFontNo.Value);
													prnTicketInfo2.iSolid = new int?(current5.iSolid.Value);
													prnTicketInfo2.iHeigtTimes = new int?(current5.iHeigtTimes.Value);
													result.Add(prnTicketInfo2);
													num21++;
												}
											}
											// A salesperson line follows each payment entry only
											// when a name is present.
											if (!string.IsNullOrWhiteSpace(current6.salename))
											{
												PrnTicketInfo prnTicketInfo3 = new PrnTicketInfo();
												prnTicketInfo3.sPrnLineStr = "    营业员：" + current6.salename;
												prnTicketInfo3.iUnderLine = new int?(0);
												prnTicketInfo3.iPrnFontNo = new int?(current5.iPrnFontNo.Value);
												prnTicketInfo3.iSolid = new int?(current5.iSolid.Value);
												prnTicketInfo3.iHeigtTimes = new int?(current5.iHeigtTimes.Value);
												result.Add(prnTicketInfo3);
											}
										}
									}
									num6 = 0;
									list4.Clear();
									list5.Clear();
									list2.Clear();
								}
								num6++;
							}
						}
					}
					list2.Clear();
					list3.Clear();
					list4.Clear();
					list5.Clear();
					num6 = 1;
				}
				// Section for the member's card-count list (types 3, 4, 8, 9, 12, 13 and 15). Each
				// CardNumList entry repeats the middle template, and values are written with
				// default ToString unless NumsFormatStr reformats them.
				if (VipMasterInfo.CardNumList != null && (opertype == 3 || opertype == 4 || opertype == 8 || opertype == 9 || opertype == 12 || opertype == 13 || opertype == 15))
				{
                    num4 = 1;
                    num4 = VipMasterInfo.CardNumList.Count;
                    for (int i2 = 0; i2 < num4; i2++)
                    {
                        // num8 is the 1-based position of the item in the sorted template. It is
                        // reset for each card so the last item can be recognised.
                        num8 = 1;
                        using (IEnumerator<PrnItemSet> enumerator = (from c in PrnMiddList
                                                                     orderby c.iPrnSortNo
                                                                     select c).GetEnumerator())
                        {
                            // num8 advances in the for step, so it also counts items skipped by
                            // continue and stays in line with the template position.
                            for (; enumerator.MoveNext(); num8++)
                            {
                                PrnItemSet current2 = enumerator.Current;
                                switch (current2.sItemName)
                                {
                                    case "项目名称":
                                        current2.sItemValue = VipMasterInfo.CardNumList[i2].name;
                                        break;
                                    case "购买次数":
                                        current2.sItemValue = VipMasterInfo.CardNumList[i2].Opernum.ToString();
                                        break;
                                    case "剩余次数":
                                        current2.sItemValue = VipMasterInfo.CardNumList[i2].surplus.ToString();
                                        break;
                                    case "当前次数":
                                        // For type 4 the current count is surplus minus refundnum,
                                        // floored at zero. With surplus 2 and refundnum 5 it
                                        // prints 0, not -3.
                                        if (opertype == 4)
                                        {
                                            decimal d = VipMasterInfo.CardNumList[i2].surplus - VipMasterInfo.CardNumList[i2].refundnum;
                                            current2.sItemValue = ((d > 0m) ? d : 0m).ToString();
                                        }
                                        else
                                        {
                                            current2.sItemValue = VipMasterInfo.CardNumList[i2].surplus.ToString();
                                        }
                                        break;
                                    case "本次消费":
                                        current2.sItemValue = VipMasterInfo.CardNumList[i2].Opernum.ToString();
                                        break;
                                    case "本次退货":
                                        current2.sItemValue = VipMasterInfo.CardNumList[i2].Opernum.ToString();
                                        break;
                                    case "退卡次数":
                                        current2.sItemValue = VipMasterInfo.CardNumList[i2].refundnum.ToString();
                                        break;
                                    // A validity date shows only when validflag is 1, the date is
                                    // present and it is not later than the cutoff. Otherwise the
                                    // item is blank and can be skipped by the empty-lone-row rule.
                                    case "有效期":
                                        if (VipMasterInfo.CardNumList[i2].validflag == 1)
                                        {
                                            if (VipMasterInfo.CardNumList[i2].validdate != null)
                                            {
                                                // Dates past this fixed cutoff print as blank rather
                                                // than as a date.
                                                if (VipMasterInfo.CardNumList[i2].validdate > System.Convert.ToDateTime("2050-01-01"))
                                                {
                                                    current2.sItemValue = "";
                                                    break;
                                                }
                                                current2.sItemValue = VipMasterInfo.CardNumList[i2].validdate.Value.ToString("yyyy-MM-dd");
                                                break;
                                            }
                                            else
                                            {
                                                current2.sItemValue = "";
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            current2.sItemValue = "";
                                            break;
                                        }
                                    case "品名":
                                        current2.sItemValue = VipMasterInfo.CardNumList[i2].name;
                                        break;
                                    case "条码":
                                        current2.sItemValue = VipMasterInfo.CardNumList[i2].code;
                                        break;
                                    // Both the points item and the exchange quantity item show
                                    // decnum.
                                    case "消耗积分":
                                        current2.sItemValue = VipMasterInfo.CardNumList[i2].decnum.ToString();
                                        break;
                                    case "兑换数量":
                                        current2.sItemValue = VipMasterInfo.CardNumList[i2].decnum.ToString();
                                        break;
                                    // The old and new validity items read periodValiddate and
                                    // validdate, printing blank when a date is missing.
                                    case "原有效期":
                                        if (VipMasterInfo.CardNumList[i2].periodValiddate != null)
                                        {
                                            current2.sItemValue = VipMasterInfo.CardNumList[i2].periodValiddate.Value.ToString("yyyy-MM-dd");
                                            break;
                                        }
                                        else
                                        {
                                            current2.sItemValue = "";
                                            break;
                                        }
                                    case "现有效期":
                                        if (VipMasterInfo.CardNumList[i2].validdate != null)
                                        {
                                            current2.sItemValue = VipMasterInfo.CardNumList[i2].validdate.Value.ToString("yyyy-MM-dd");
                                            break;
                                        }
                                        else
                                        {
                                            current2.sItemValue = "";
                                            break;
                                        }
                                }
                                // Numeric items reformat the ToString output, so decimal places
                                // follow iItemDigits and not the stored scale.
                                if (current2.iItemValueType == 1)
                                {
                                    current2.sItemValue = NumsFormatStr(current2.iItemDigits.Value, current2.sItemValue);
                                }
                                if (string.IsNullOrWhiteSpace(current2.sItemValue))
                                {
                                    num7 = 0;
                                    current2.sItemValue = "";
                                }
                                else
                                {
                                    num7 = 1;
                                }
                                str2 = ((current2.iItemNamePrnYN == 0) ? current2.sItemValue : (current2.sUserDefStr + ":" + current2.sItemValue));
                                if (num6 == 1 && num7 == 0 && current2.iAutoWordrap == 1 && !flag)
                                {
                                    continue;
                                }
                                if (current2.iItemValueType == 1)
                                {
                                    current2.iPrnAlign = new int?(1);
                                }
                                PrnItemWordCutAndLine(str2, current2.iItemWidth.Value, current2.iOverWidth.Value, ref str, ref num3);
                                list = SplitStrByLen(str, current2.iItemWidth.Value, current2.iPrnAlign.Value);
                                list2.Add(list);
                                list4.Add(current2.iItemWidth.Value);
                                if (current2.iAutoWordrap == 1)
                                {
                                    num5 = 1;
                                    for (int num22 = 0; num22 < num6; num22++)
                                    {
                                        if (list2[num22].Count >= num5)
                                        {
                                            num5 = list2[num22].Count;
                                        }
                                    }
                                    for (int num23 = 0; num23 < num6; num23++)
                                    {
                                        int num24 = list2[num23].Count - num5;
                                        if (num24 < 0)
                                        {
                                            for (int num25 = 0; num25 < 0 - num24; num25++)
                                            {
                                                list2[num23].Add(string.Empty.SubStringByCharRight(list4[num23], " "));
                                            }
                                        }
                                    }
                                    for (int num26 = 0; num26 < num5; num26++)
                                    {
                                        text = "";
                                        for (int num27 = 0; num27 < num6; num27++)
                                        {
                                            text += list2[num27][num26];
                                        }
                                        list3.Add(text);
                                        result.Add(new PrnTicketInfo
                                        {
                                            sPrnLineStr = text,
                                            iUnderLine = new int?(0),
                                            iPrnFontNo = new int?(current2.iPrnFontNo.Value),
                                            iSolid = new int?(current2.iSolid.Value),
                                            iHeigtTimes = new int?(current2.iHeigtTimes.Value),
                                        });
                                    }
                                    // The extra price line is added only when the last template
                                    // item is the one that closes a row. If that last item has
                                    // iAutoWordrap 0 or is skipped, no price line is printed for
                                    // the card.
                                    if (VipMasterInfo.CardNumList != null && num8 == PrnMiddList.Count)
                                    {
                                        PrnTicketInfo prnTicketInfo4 = new PrnTicketInfo();
                                        prnTicketInfo4.iUnderLine = new int?(0);
                                        prnTicketInfo4.iPrnFontNo = new int?(current2.iPrnFontNo.Value);
                                        prnTicketInfo4.iSolid = new int?(current2.iSolid.Value);
                                        prnTicketInfo4.iHeigtTimes = new int?(current2.iHeigtTimes.Value);
                                        // Anything at or below 0.001 counts as no extra amount. In
                                        // that case the line shows the first detail that is
                                        // present, trying colour/size, then serial number, then
                                        // the price alone.
                                        if (VipMasterInfo.CardNumList[i2].DetailAddamt > 0.001m)
                                        {
                                            prnTicketInfo4.sPrnLineStr = "零售价： " + VipMasterInfo.CardNumList[i2].sellprice.ToString("0.00") + "； 另加金额：" + VipMasterInfo.CardNumList[i2].DetailAddamt.ToString("0.00");
                                        }
                                        else if (!string.IsNullOrWhiteSpace(VipMasterInfo.CardNumList[i2].colorname) || !string.IsNullOrWhiteSpace(VipMasterInfo.CardNumList[i2].sizename))
                                        {
                                            string colorAndSize = VipMasterInfo.CardNumList[i2].colorname;
                                            if (!string.IsNullOrWhiteSpace(VipMasterInfo.CardNumList[i2].sizename))
                                            {
                                                if (!string.IsNullOrWhiteSpace(colorAndSize))
                                                {
                                                    colorAndSize += "/";
                                                }
                                                colorAndSize += VipMasterInfo.CardNumList[i2].sizename;
                                            }
                                            if (CommBusiness.sysPrnParam?.TicketLanguage == "繁體小票")    // 支持打繁體小票
                                            {
                                                prnTicketInfo4.sPrnLineStr = "零售價： " + VipMasterInfo.CardNumList[i2].sellprice.ToString("0.00") + "； 顏色尺碼：" + colorAndSize;
                                            }
                                            else
                                            {
                                                prnTicketInfo4.sPrnLineStr = "零售价： " + VipMasterInfo.CardNumList[i2].sellprice.ToString("0.00") + "； 颜色尺码：" + colorAndSize;
                                            }
                                        }
                                        else if (!string.IsNullOrWhiteSpace(VipMasterInfo.CardNumList[i2].serialno))
                                        {
                                            prnTicketInfo4.sPrnLineStr = "零售价： " + VipMasterInfo.CardNumList[i2].sellprice.ToString("0.00") + "； 序列号：" + VipMasterInfo.CardNumList[i2].serialno;
                                        }
                                        else
                                        {
                                            prnTicketInfo4.sPrnLineStr = "零售价： " + VipMasterInfo.CardNumList[i2].sellprice.ToString("0.00");
                                        }
                                        result.Add(prnTicketInfo4);
                                    }
                                    num6 = 0;
                                    list4.Clear();
                                    list5.Clear();
                                    list2.Clear();
                                }
                                num6++;
                            }
                        }
                    }
                    list2.Clear();
					list3.Clear();
					list4.Clear();
					list5.Clear();
					num6 = 1;
				}
				// Stored-goods section. It runs whenever GetLeaveItemList is set, whatever the
				// operation type, as long as the early return was not taken.
				if (VipOperInfo.GetLeaveItemList != null)
				{
					num4 = 1;
					num4 = VipOperInfo.GetLeaveItemList.Count;
					for (int iPrnMiddle = 0; iPrnMiddle < num4; iPrnMiddle++)
					{
						// num28 tracks the template position per item in the same way as num8
						// above.
						int num28 = 1;
						using (IEnumerator<PrnItemSet> enumerator = (from c in PrnMiddList
																	 orderby c.iPrnSortNo
																	 select c).GetEnumerator())
						{
							for (; enumerator.MoveNext(); num28++)
							{
								PrnItemSet current8 = enumerator.Current;
								switch (current8.sItemName)
								{
									case "品名":
										current8.sItemValue = VipOperInfo.GetLeaveItemList[iPrnMiddle].name;
										break;
									case "颜色":
										current8.sItemValue = VipOperInfo.GetLeaveItemList[iPrnMiddle].colorname;
										break;
									case "尺码":
										current8.sItemValue = VipOperInfo.GetLeaveItemList[iPrnMiddle].sizename;
										break;
									case "条码":
										current8.sItemValue = VipOperInfo.GetLeaveItemList[iPrnMiddle].code;
										break;
									case "本次存货":
										current8.sItemValue = VipOperInfo.GetLeaveItemList[iPrnMiddle].inputnum.ToString();
										break;
									case "本次取货":
										current8.sItemValue = VipOperInfo.GetLeaveItemList[iPrnMiddle].inputnum.ToString();
										break;
									// "剩余数量" shows the remaining num, and both the deposit and
									// pickup items show inputnum.
									case "剩余数量":
										current8.sItemValue = VipOperInfo.GetLeaveItemList[iPrnMiddle].num.ToString();
										break;
								}
								if (current8.iItemValueType == 1)
								{
									current8.sItemValue = NumsFormatStr(current8.iItemDigits.Value, current8.sItemValue);
								}
								if (string.IsNullOrWhiteSpace(current8.sItemValue))
								{
									num7 = 0;
									current8.sItemValue = "";
								}
								else
								{
									num7 = 1;
								}
								str2 = ((current8.iItemNamePrnYN == 0) ? current8.sItemValue : (current8.sUserDefStr + ":" + current8.sItemValue));
								if (num6 == 1 && num7 == 0 && current8.iAutoWordrap == 1 && !flag)
								{
									continue;
								}
								if (current8.iItemValueType == 1)
								{
									current8.iPrnAlign = new int?(1);
								}
								PrnItemWordCutAndLine(str2, current8.iItemWidth.Value, current8.iOverWidth.Value, ref str, ref num3);
								list = SplitStrByLen(str, current8.iItemWidth.Value, current8.iPrnAlign.Value);
								list2.Add(list);
								list4.Add(current8.iItemWidth.Value);
								if (current8.iAutoWordrap == 1)
								{
									num5 = 1;
									for (int num29 = 0; num29 < num6; num29++)
									{
										if (list2[num29].Count >= num5)
										{
											num5 = list2[num29].Count;
										}
									}
									for (int num30 = 0; num30 < num6; num30++)
									{
										int num31 = list2[num30].Count - num5;
										if (num31 < 0)
										{
											for (int num32 = 0; num32 < 0 - num31; num32++)
											{
												list2[num30].Add(string.Empty.SubStringByCharRight(list4[num30], " "));
											}
										}
									}
									for (int num33 = 0; num33 < num5; num33++)
									{
										text = "";
										for (int num34 = 0; num34 < num6; num34++)
										{
											text += list2[num34][num33];
										}
										list3.Add(text);
										result.Add(new PrnTicketInfo
										{
											sPrnLineStr = text,
											iUnderLine = new int?(0),
											iPrnFontNo = new int?(current8.iPrnFontNo.Value),
											iSolid = new int?(current8.iSolid.Value),
											iHeigtTimes = new int?(current8.iHeigtTimes.Value),
										});
									}
									// A memo line in font 9 and double height follows the item's
									// last row, but only when the last template item closes that
									// row and the memo is not blank.
									if (!string.IsNullOrWhiteSpace(VipOperInfo.GetLeaveItemList[iPrnMiddle].leavememo) && num28 == PrnMiddList.Count)
									{
										result.Add(new PrnTicketInfo
										{
											sPrnLineStr = "备注:" + VipOperInfo.GetLeaveItemList[iPrnMiddle].leavememo,
											iUnderLine = new int?(0),
											iPrnFontNo = new int?(9),
											iSolid = new int?(0),
											iHeigtTimes = new int?(1),
										});
									}
									num6 = 0;
									list4.Clear();
									list5.Clear();
									list2.Clear();
								}
								num6++;
							}
						}
					}
					list2.Clear();
					list3.Clear();
					list4.Clear();
					list5.Clear();
					num6 = 1;
				}
				// End items are laid out like head items. The difference is that a numeric zero
				// counts as blank for the skip test.
				foreach (PrnItemSet current9 in from c in PrnEndList
												orderby c.iPrnSortNo
												select c)
				{
					str2 = "";
					if (current9.iItemValueType == 1)
					{
						current9.sItemValue = NumsFormatStr(current9.iItemDigits.Value, current9.sItemValue);
					}
					if (string.IsNullOrWhiteSpace(current9.sItemValue))
					{
						num7 = 0;
						current9.sItemValue = "";
					}
					else if (current9.iItemValueType == 1)
					{
						decimal num35;
						if (!decimal.TryParse(current9.sItemValue, out num35) || num35 == 0m)
						{
							num7 = 0;
						}
						else
						{
							num7 = 1;
						}
					}
					else
					{
						num7 = 1;
					}
					str2 = ((current9.iItemNamePrnYN == 0) ? current9.sItemValue : (current9.sUserDefStr + ":" + current9.sItemValue));
					// Same empty-lone-row skip as in the other sections, using the zero-aware num7
					// above.
					if (num6 == 1 && num7 == 0 && current9.iAutoWordrap == 1 && !flag)
					{
						continue;
					}
					PrnItemWordCutAndLine(str2, current9.iItemWidth.Value, current9.iOverWidth.Value, ref str, ref num3);
					list = SplitStrByLen(str, current9.iItemWidth.Value, current9.iPrnAlign.Value);
					list2.Add(list);
					list4.Add(current9.iItemWidth.Value);
					if (current9.iAutoWordrap == 1)
					{
						num5 = 1;
						for (int num36 = 0; num36 < num6; num36++)
						{
							if (list2[num36].Count >= num5)
							{
								num5 = list2[num36].Count;
							}
						}
						for (int num37 = 0; num37 < num6; num37++)
						{
							int num38 = list2[num37].Count - num5;
							if (num38 < 0)
							{
								for (int num39 = 0; num39 < 0 - num38; num39++)
								{
									list2[num37].Add(string.Empty.SubStringByCharRight(list4[num37], " "));
								}
							}
						}
						for (int num40 = 0; num40 < num5; num40++)
						{
							text = "";
							for (int num41 = 0; num41 < num6; num41++)
							{
								text += list2[num41][num40];
							}
							list3.Add(text);
							result.Add(new PrnTicketInfo
							{
								sPrnLineStr = text,
								iUnderLine = new int?(0),
								iPrnFontNo = new int?(current9.iPrnFontNo.Value),
								iSolid = new int?(current9.iSolid.Value),
								iHeigtTimes = new int?(current9.iHeigtTimes.Value),
							});
						}
						num6 = 0;
						list4.Clear();
						list5.Clear();
						list2.Clear();
					}
					num6++;
				}
				// For types that reach this point, the reprint marker lines are centred across the
				// full num2 width with dash filler and placed after the end template.
				if (PrnSendParam.TicketRePrint)
				{
					result.Add(new PrnTicketInfo
					{
						sPrnLineStr = "此单为重打单".SubStringByCharCenter(num2, "-"),
						iUnderLine = new int?(0),
						iPrnFontNo = new int?(8),
						iSolid = new int?(0),
						iHeigtTimes = new int?(0),
					});
					result.Add(new PrnTicketInfo
					{
						sPrnLineStr = ("重打时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).SubStringByCharCenter(num2, "-"),
						iUnderLine = new int?(0),
						iPrnFontNo = new int?(8),
						iSolid = new int?(0),
						iHeigtTimes = new int?(0),
					});
				}
			}
			catch (Exception ex)
			{
				// Only the message is logged. Lines added before the failure stay in result and
				// are still returned.
				Log4NetService.NotesToFile("生成PrnVipTicketList异常:" + ex.Message);
			}
			// The caller receives an empty list only when nothing was added before an error or
			// when the templates produced no lines.
			return result;
		}
	}
}
