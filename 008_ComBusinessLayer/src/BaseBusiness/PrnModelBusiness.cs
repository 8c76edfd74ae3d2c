/*
 * Lays out receipt text and drives template-based receipt printing for sales and mall orders. Most
 * helpers measure text in printer columns, where a Chinese character counts as two. Some count
 * Encoding.Default bytes, some read the high byte of each UTF-16 code unit, and some test
 * characters with a regex; they then truncate, pad, align or split text to a column budget.
 * SplitStrBySpecItem rewrites the cash and change entries of a payment line. The two print
 * routines gather sale and member data into a DelphiPrnData object, write it as JSON to 打印内容.txt
 * in the current directory, and then pass that file, a printer name and an .rmf template path to
 * DelphiCallDll.PrintSaleBill; because both routines use the same path, the file holds whatever
 * the latest call wrote. The remaining methods read print item settings for the current store from
 * t_print_item_set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices; //用于解析DLL
using System.Drawing.Printing;
using System.Media;
using System.IO;
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.BaseBusiness;
using Models;
using Newtonsoft.Json;
using System.Windows;
using SeviceLayer.InterfaceService;
using Models.DBModels;
using Models.PrintModels;
using SeviceLayer;
using SeviceLayer.DbService;
using System.Data;
using System.Data.SQLite;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using GalaSoft.MvvmLight.Messaging;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        /// <summary>
        /// 按指定的小数位数格式化数字字符串，无法转换时原样返回
        /// </summary>
        private static string NumsFormatStr(int iDigits, string sNumStr)
        {
            string sRetStr = "";
            string sFormat0 = "{0:F0}";
            string sFormat1 = "{0:F1}";
            string sFormat2 = "{0:F2}";
            string sFormat3 = "{0:F3}";

            // A null, empty or blank input is treated as "0", so with two digits it comes back as
            // "0.00" rather than an empty string.
            if (string.IsNullOrWhiteSpace(sNumStr)) { sNumStr = "0"; }
            try
            {
                // iDigits picks the F0 to F3 pattern, and any other value, negative or above 3,
                // falls back to F0; for example iDigits 2 with "3.14159" gives "3.14". float.Parse
                // reads the text with the current culture and keeps only about seven significant
                // digits, so very long values are rounded before formatting.
                switch (iDigits)
                {
                    case 0:
                        sRetStr = string.Format(sFormat0, float.Parse(sNumStr));
                        break;
                    case 1:
                        sRetStr = string.Format(sFormat1, float.Parse(sNumStr));
                        break;
                    case 2:
                        sRetStr = string.Format(sFormat2, float.Parse(sNumStr));
                        break;
                    case 3:
                        sRetStr = string.Format(sFormat3, float.Parse(sNumStr));
                        break;
                    default:
                        sRetStr = string.Format(sFormat0, float.Parse(sNumStr));
                        break;
                }
                return sRetStr;
            }
            catch
            {
                // Any parse failure returns the input unchanged, so "abc" comes back as "abc"
                // instead of throwing.
                return sNumStr;
            }
        }
        /// <summary>
        /// 截取指定字符长度的字符串(右侧截取)
        /// </summary>
        /// <param name="str">要截取的字符串</param>
        /// <param name="length">长度(字节)</param>
        /// <returns></returns>
        public static string cutRightSubstring(string str, int length)
        {
            //输入为Null或为空或下标为负则返回空字符串
            if ((str == null) || (str.Length == 0) || (length < 0)) { return ""; }

            //创建Unicode字符集
            Encoding ec = Encoding.Unicode;
            //将字符串转为容器
            byte[] arr1 = ec.GetBytes(str);

            //已选择的长度 = 0
            int count = 0;
            //实际下标
            int i = 0;
            // Walks the UTF-16 little-endian bytes two per character: the low byte always adds one
            // column and the high byte adds another only when it is non-zero, so ASCII counts 1
            // and a Chinese character counts 2. The loop stops as soon as length columns are
            // reached, leaving i just past the last counted byte.
            for (; i < arr1.GetLength(0) && (count < length); i++)
            {
                if (i % 2 == 0)
                //每2个字节的第一个字节
                {
                    count++;
                }
                else
                //每2个字节的第二个字节
                {
                    if (arr1[i] > 0)
                        count++;
                }
            }
            //解决截取字符时截取不同字符集(中英文)时出现的半个英文(?)的问题
            if (i % 2 == 1)
            {
                // An odd i means the loop stopped after a low byte. A non-zero high byte marks a
                // wide character that was only half counted, so i steps back and that character
                // stays in the returned remainder; a zero high byte marks a narrow character, so i
                // steps forward to include it in the removed prefix. For example "a中b" with length
                // 2 stops at i 3, the high byte of 中 is non-zero, i becomes 2, and the result is
                // "中b".
                if (arr1[i] > 0)
                { i = i - 1; }
                else//补足当前下标
                { i = i + 1; }
            }
            //初始化(避免str中无子串的情况)
            string substr = "";
            // i stays 0 when length is 0, or when length is 1 and the first character is wide, and
            // then an empty string is returned rather than the input.
            if (i > 0)
            {
                // The first `length` width units are removed and the remainder is returned, so
                // "ab" with length 1 gives "b". Only that leading prefix is removed from
                // str.
                substr = ec.GetString(arr1, 0, i);
                str = str.Substring(substr.Length);
                return str;
            }
            return "";
        }

        //打印长字段 又换行 如果过长则切短 商品名 品牌  批号， 
        public static void PrnItemWordCutAndLine(string sItemStr, int iItemWidth, int iItemCutType, ref string sActStr, ref int iActLine)
        {
            int iItemLen = 0;
            int iExceedLen = 0;
            int iChangeLine = 1;
            string sTmpStr1 = "";

            if (string.IsNullOrEmpty(sItemStr) || string.IsNullOrWhiteSpace(sItemStr))
            {
                iItemLen = 0;
            }
            else
            {
                // Width is the Encoding.Default byte count, so it depends on the system code page;
                // null, empty or whitespace-only text counts as 0 and comes back unchanged with
                // one line when iItemWidth is not negative.
                iItemLen = Encoding.Default.GetBytes(sItemStr).Length;
            }
            iExceedLen = iItemLen - iItemWidth;
            if (iExceedLen > 0)//需要折行或截断
            {

                // Cut type 0 removes the excess columns from the front through cutRightSubstring
                // and keeps the tail; for example a 14-column name with width 10 loses its first 4
                // columns.
                if (iItemCutType == 0)//截断
                {
                    iChangeLine = 1;

                    sTmpStr1 = sItemStr;
                    sTmpStr1 = cutRightSubstring(sTmpStr1, iExceedLen);
                }
                else if (iItemCutType == 1)//截断
                {
                    iChangeLine = 1;

                    sTmpStr1 = sItemStr;
                    // Cut type 1 hands truncation to the SubStringByCharLeft extension with the
                    // column width and a space filler, still reporting one line.
                    sTmpStr1 = sTmpStr1.SubStringByCharLeft(iItemWidth, " ");
                }
                else if (iItemCutType == 2)//换行 继续打
                {
                    sTmpStr1 = sItemStr;
                    // Cut type 2 keeps the whole text and reports a ceiling line count, e.g. 25
                    // columns at width 10 give 3 lines; iItemWidth must be non-zero here because
                    // it is the divisor.
                    if (iItemLen % iItemWidth == 0)
                    {
                        iChangeLine = iItemLen / iItemWidth;
                    }
                    else
                    {
                        iChangeLine = iItemLen / iItemWidth + 1;
                    }
                }
            }
            else//正常 返回原来的字符串 与 1行
            {
                sTmpStr1 = sItemStr;
                iChangeLine = 1;
            }

            // An unknown cut type leaves sTmpStr1 empty, so an over-long item comes back as an
            // empty string with one line; results leave only through the ref parameters.
            sActStr = sTmpStr1;
            iActLine = iChangeLine;
        }

        /// <summary>
        /// 按照指定长度分割字符串
        /// </summary>
        /// <param name="str">要分割的字符串</param>
        /// <param name="iLen">多少个字符串截断</param>
        /// <param name="iAlign">截断后对齐方向</param>
        public static List<string> SplitStrByLen(string str, int iLen, int iAlign = 0)
        {
            var txt = str;
            string strTmp1 = "";
            string sRetTmp = "";
            int iActLen = 0;
            int sActLine = 1;
            // Width is measured in Encoding.Default bytes, and str must not be null because
            // GetBytes is called on it directly.
            iActLen = Encoding.Default.GetBytes(txt).Length;

            // iLen is forced to at least 1 so the line count below never divides by zero.
            if (iLen < 1) { iLen = 1; }

            // The line count is the ceiling of width over iLen, e.g. 23 bytes with iLen 10 give 3
            // passes of the loop below.
            if (iActLen % iLen == 0)
            {
                sActLine = iActLen / iLen;
            }
            else
            {
                sActLine = iActLen / iLen + 1;
            }

            var listTmp1 = new List<string>();
            // Text that fits in one line is aligned once and returned as a single-item list.
            // iAlign 0, 1 and 2 map to the SubStringByCharRight, SubStringByCharLeft and
            // SubStringByCharCenter extensions, and any other value uses SubStringByCharRight.
            if (iActLen <= iLen)
            {
                switch (iAlign)
                {
                    case 0://靠右
                        sRetTmp = txt.SubStringByCharRight(iLen, " ");
                        // For alignment 0 a single space is appended when the result is still
                        // narrower than iLen in bytes; only one space is added, whatever the
                        // shortfall.
                        if (Encoding.Default.GetBytes(sRetTmp).Length < iLen)//自动补全空格
                        {
                            sRetTmp = sRetTmp + " ";
                        }
                        listTmp1.Add(sRetTmp);
                        break;
                    case 1://靠左
                        listTmp1.Add(
                           txt.SubStringByCharLeft(iLen, " ")
                            );
                        break;
                    case 2://靠中
                        listTmp1.Add(
                           txt.SubStringByCharCenter(iLen, " ", 1)
                            );
                        break;
                    default:
                        listTmp1.Add(txt.SubStringByCharRight(iLen, " "));
                        break;
                }

                return listTmp1;

            }
            //底数大于个数时方开始截取
            for (int i = 0; i < sActLine; i++)
            {
                // Each pass takes a chunk from the current remaining text with
                // SubStringByCharRight, trims trailing spaces, then adds it in the chosen
                // alignment, so the list gets exactly one item per computed line.
                strTmp1 = txt.SubStringByCharRight(iLen, " ");
                strTmp1 = strTmp1.TrimEnd();
                
                switch (iAlign)
                {
                    case 0://靠右
                        listTmp1.Add(strTmp1.SubStringByCharRight(iLen, " "));
                        break;
                    case 1://靠左
                        listTmp1.Add(strTmp1.SubStringByCharLeft(iLen, " "));
                        break;
                    case 2://靠中
                        listTmp1.Add(strTmp1.SubStringByCharCenter(iLen, " ", 1));
                        break;
                    default:
                        listTmp1.Add(strTmp1.SubStringByCharRight(iLen, " "));
                        break;
                }
                if (strTmp1.Length > 0)
                {
                    // Replace removes every occurrence of the chunk from txt, not just the first,
                    // so later copies of the same text also disappear; an empty chunk leaves txt
                    // as it was.
                    txt = txt.Replace(strTmp1, "");
                }
            }

            return listTmp1;
        }

        /// <summary>
        /// 按照字节截取字符串
        /// </summary>
        /// <param name="toSub"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string SubStringNew(string toSub, int startIndex, int length)
        {
            Encoding defaultEncoding = Encoding.Default;
            // startIndex and length count Encoding.Default bytes, not characters. A range past the
            // end of the byte array makes GetString throw, and a cut through a multi-byte
            // character leaves a partial sequence for the decoder to replace.
            byte[] toSubByteArr = defaultEncoding.GetBytes(toSub);
            return defaultEncoding.GetString(toSubByteArr, startIndex, length);
        }

        //正则 表达式
        public static string[] SplitChineseStringByChar(string str)
        {
            // Splits on each ideograph in the U+4E00 to U+9FA5 range, so the ideographs themselves
            // are dropped and only the runs between them remain; e.g. "ab中cd" gives "ab" and "cd",
            // and adjacent or edge ideographs produce empty entries.
            string pattern = "[\u4e00-\u9fa5]";//汉字 --> \p{Han}+
            return Regex.Split(str, pattern);
        }
        /// <summary>
        /// 按正整数按比较把一个字符串分割为多个字符串  
        /// </summary>
        /// <param name="input">要分割的字符串</param>
        /// <param name="maxLength">最大字符数为maxLength=5或则maxLength=20等正整数</param>
        /// <returns></returns>
        public static List<string> SplitStringByLength(string input,int maxLength)
        {
            string pattern = "[\u4e00-\u9fa5]";
            List<string> list = new List<string>();
            int num = 0;
            int num2 = 0;
            for (int i = 0; i < input.Length; i++)
            {
                // The same ideograph range decides width: 2 for such a character and 1 for
                // anything else, including full-width punctuation outside the range.
                int width = Regex.IsMatch(input[i].ToString(), pattern) ? 2 : 1;
                num += width;
                // A chunk ends before the character that pushes the count past maxLength, and that
                // character starts the next chunk. For example, maxLength 5 on "abcdefg" gives
                // "abcde", then "fg". A single character wider than maxLength stands alone.
                if (num > maxLength && i > num2)
                {
                    list.Add(input.Substring(num2, i - num2));
                    num = width;
                    num2 = i;
                }
                // The final chunk is flushed on the last character, so an empty input returns an
                // empty list; for example maxLength 3 on "中文a" gives "中" and then "文a".
                if (i == input.Length - 1)
                {
                    list.Add(input.Substring(num2));
                }
            }
            return list;
        }

        /// <summary>
        /// 截取指定长度的字符串，长度不足时用补足字符填充
        /// </summary>
        /// <param name="s"></param>
        /// <param name="len"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static SplitStrData GetSpecLenStr(string s, int len, string style = " ")
        {
            SplitStrData modelTmp = new SplitStrData();
            string s_cp = s;//初始化字符串，可跟随入参任意更改
            string ss = string.Empty;//初始化新截取字符串
            // A null input returns a new SplitStrData with no fields set here.
            if (s_cp == null) return modelTmp;
            int iretlen = 0;
            // Width is measured by replacing every character outside \x00-\xff with two letters,
            // so such characters count 2 and Latin-1 characters count 1. The loop runs until that
            // width reaches len, so a len of 0 or less returns an empty string with iretlen 0.
            while (Regex.Replace(ss, @"[^\x00-\xff]", "zz", RegexOptions.IgnoreCase).Length < len)//未达到指定长度前循环
            {
                // The next source character is taken only if the result stays within len; iretlen
                // counts the source characters consumed, so callers know where the remainder
                // starts.
                if (iretlen < s_cp.Length && Regex.Replace(ss + s_cp.Substring(iretlen, 1), @"[^\x00-\xff]", "zz", RegexOptions.IgnoreCase).Length <= len)//如果新截取字符串添加第iretlen个有效字符长度有效（length<len）
                {
                    ss += s_cp.Substring(iretlen, 1);
                    iretlen++;
                }
                else//新截取字符超出有效长度或者入参已经全部截取完成
                {
                    // Once the source is used up or the next character would overflow, the filler
                    // is appended. If the filler is too wide but one space fills the width
                    // exactly, a space is added instead and the loop ends. For example "中文" with
                    // len 3 takes 中, cannot fit 文, pads one space, and returns "中 " with iretlen
                    // 1.
                    if (Regex.Replace(ss + style, @"[^\x00-\xff]", "zz", RegexOptions.IgnoreCase).Length > len
                        && Regex.Replace(ss + " ", @"[^\x00-\xff]", "zz", RegexOptions.IgnoreCase).Length == len)//如果新截取的字符串再添加补足字符过长，尝试添加一个空格补长度
                    {
                        ss += " ";
                        break;
                    }
                    ss += style;
                }
            }
            modelTmp.sret = ss;
            modelTmp.iretlen = iretlen;
            return modelTmp;
        }
        /// <summary>
        /// 字符串集合中，包含有中文，而且不好确定一行能放几个字，
        /// 这就需要根据打印机器宽度截取字符串了，
        /// 使用Unicode编码来计算字符串的字节数，
        /// </summary>
        public static void GetSubStringList(string str, int length, List<string> list)
        {
            string tmp = "";
            // Width comes from UTF-16 bytes, two per character; pieces are appended to the
            // caller's list in order, and the method recurses on the leftover text.
            byte[] byteArr = System.Text.Encoding.Unicode.GetBytes(str);
            // When length exceeds the byte count (more than twice the character count), the rest
            // fits on one line and is added as is; an empty string adds nothing, which ends the
            // recursion.
            if (length > byteArr.Length)
            {
                tmp = str;
                if (tmp != "")
                {
                    list.Add(tmp);
                    return;
                }
            }
            else
            {
                int cutLength = 0;
                // Counts characters with a zero high byte among the first length characters, or
                // among all of them if there are fewer; these are taken as one-column characters.
                for (int i = 0; i < (length * 2) && i < (str.Length * 2); i++)
                {
                    if (i % 2 != 0)
                    {
                        if (byteArr[i] == 0)
                        {
                            cutLength++;
                        }
                    }
                }

                // Columns left after those narrow characters are filled with wide ones at two
                // columns each, using integer division, and the cut is capped at the string
                // length. For example "ab中文字" with length 4 finds 2 narrow characters and adds 1
                // more, so it cuts "ab中", and "文字" forms the next line.
                cutLength += (int)Math.Floor((double)((length - cutLength) / 2));
                if (cutLength > str.Length)
                {
                    cutLength = str.Length;
                }
                tmp = str.Substring(0, cutLength);
                string strLeft = str.Substring(cutLength);
                list.Add(tmp);
                // Progress needs a cut of at least one character: a length of 0, or a length of 1
                // in front of a wide character, gives a cut of 0 and passes the same text to the
                // next call.
                GetSubStringList(strLeft, length, list);
            }
        }
        /// <summary>
        /// 字符串截取（即中文字符按两字节计算）
        /// </summary>
        private static string SubStrByByte(string str, int start, int length)
        {
            int iSubLenNum = length;
            //根据指定字符集编码方式获取参数字串的字节个数
            int byteCount = System.Text.Encoding.Default.GetByteCount(str);
            // The byte count is capped at the total, but start is not, so start plus that count
            // must stay inside the byte array or GetString throws.
            if (iSubLenNum > byteCount)
            {
                iSubLenNum = byteCount;
            }

            //返回字符串的Byte数组表示形式
            byte[] bytes = System.Text.Encoding.Default.GetBytes(str);

            /*
             从指定字符集编码字节数组的指定位置开始，解码指定数目的字节,并将其存储在一个字符串中,返回存储在该字符串中的字符

                byte[] buffer, 一字节数组,包含要解码的字节序列 
                int index , 索引指定解码的起点的字节序列
                int count ,指定要解码的字节数

             */
            string tempString = System.Text.Encoding.Default.GetString(bytes, start, iSubLenNum);
            // When the decoded text ends in '?' but the source character at that position is not
            // '?', the last character is taken to be a double-byte character cut in half and is
            // dropped.
            if (tempString.EndsWith("?") && !str.Substring(tempString.Length - 1, 1).Equals("?"))
            {
                tempString = tempString.Substring(0, tempString.Length - 1);
            }
            // "..." is appended in every case, even when nothing was cut off; e.g. "ab" with
            // length 5 gives "ab...".
            return tempString + "...";
        }

        /// <summary>
        /// 在微支付打印中，将收取找零和现金进行特殊处理
        /// </summary>
        /// <param name="str"></param>
        /// <param name="splitor"></param>
        /// <returns></returns>
        public static List<string> SplitStrBySpecItem(string str, string splitor)
        {
            var txt = str;
            var listTmp1 = new List<string>();

            //按分隔符拆分，再找出其中的【找零:】、【现金:】
            listTmp1 = (txt.Split(new string[] { splitor }, StringSplitOptions.RemoveEmptyEntries)).ToList();
            // Empty pieces were removed by the split, so the count covers only non-empty entries.
            int i = 1;
            i = listTmp1.Count();

            int ipos1 = -1;//存储现金位置
            int ipos2 = -1;//存储找零的位置
            decimal dPayMoney = 0;
            decimal dChgMoney = 0;
            decimal dRecMoney = 0;
            var ret = new List<string>();
            for (int j = 0; j < i; j++)
            {
                // Every cash entry adds to the received total, so entries of 50 and 30 count as
                // 80. Substring(3) expects the entry to start with the three-character cash
                // prefix, and an unparsable amount adds 0 because TryParse sets it to 0.
                if (listTmp1[j].Contains("现金:"))
                {
                    ipos1 = j;
                    decimal.TryParse(listTmp1[j].Substring(3), out dPayMoney);
                    dRecMoney = dRecMoney + dPayMoney;
                }
                else if (listTmp1[j].Contains("找零"))
                {
                    // Only the last change entry is kept, since its position and amount are
                    // overwritten on each match; an entry holding both labels is treated as cash
                    // because that test comes first.
                    ipos2 = j;
                    decimal.TryParse(listTmp1[j].Substring(3), out dChgMoney);
                }
                else
                {
                    // Every other entry is kept in its original order, ahead of the cash lines
                    // appended below.
                    ret.Add(listTmp1[j]);
                }
            }

            // Without a cash entry nothing is appended, so a change entry on its own is dropped
            // from the output. Cash shown is received minus change, with two to three decimals;
            // e.g. "现金:100", "找零:20" and "微信:50" give "微信:50", then cash 80.00, then received
            // 100.00 followed by the original change entry.
            if (ipos1 >= 0)
            {
                // TicketLanguage picks simplified Chinese or traditional Chinese labels, and
                // English labels for any other value.
                if (CommBusiness.sysPrnParam.TicketLanguage == "中文小票")
                {
                    ret.Add("现金:" + string.Format("{0:##0.00#}", (dRecMoney - dChgMoney)));
                    if (ipos2 >= 0)
                    {
                        ret.Add("实收:" + string.Format("{0:##0.00#}", dRecMoney) + "  " + listTmp1[ipos2]);
                    }
                    else
                    {
                        // With no change entry, the received amount uses the default decimal
                        // ToString and keeps the scale of the parsed text, e.g. "100.5" rather
                        // than "100.50"; a zero change text is appended after it.
                        ret.Add("实收:" + (dRecMoney - dChgMoney).ToString() + "  " + "找零:0.00");
                    }

                }
                else if (CommBusiness.sysPrnParam.TicketLanguage == "繁體小票")
                {
                    ret.Add("現金:" + string.Format("{0:##0.00#}", (dRecMoney - dChgMoney)));
                    if (ipos2 >= 0)
                    {
                        ret.Add("實收:" + string.Format("{0:##0.00#}", dRecMoney) + "  " + listTmp1[ipos2]);
                    }
                    else
                    {
                        ret.Add("實收:" + (dRecMoney - dChgMoney).ToString() + "  " + "找零:0.00");
                    }

                }
                else
                {
                    ret.Add("Cash:" + string.Format("{0:##0.00#}", (dRecMoney - dChgMoney)));
                    if (ipos2 >= 0)
                    {
                        ret.Add("NetReceipts:" + string.Format("{0:##0.00#}", dRecMoney) + "  " + listTmp1[ipos2]);
                    }
                    else
                    {
                        ret.Add("NetReceipts:" + (dRecMoney - dChgMoney).ToString() + "  " + "GiveChange:0.00");
                    }

                }



            }

            return ret;
        }

        /// <summary>
        /// Win32 file creation bound with ANSI strings; handles are declared as int throughout
        /// these kernel32 imports.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int CreateFile(
                                            string lpFileName, //指向文件名的指针
                                            uint dwDesiredAccess, //访问模式（写 - 读）
                                            int dwShareMode, //共享模式参数为0
                                            int lpSecurityAttributes, //指向安全属性的指针 
                                            int dwCreationDisposition, //如何创建
                                            int dwFlagsAndAttributes, //文件属性
                                            int hTemplateFile //用于复制文件句柄
                                            );

        /// <summary>
        /// WriteFile takes a CreateFile handle, the buffer and a byte count, and reports the bytes
        /// written through a ref int; the OVERLAPPED struct is passed by reference.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool WriteFile(
                                            int hFile, //文件句柄
                                            byte[] lpBuffer, //数据缓冲区 
                                            int nNumberOfBytesToWrite, //将要写入的字节数
                                            ref int lpNumberOfBytesWritten, ///返回写入的字节数 
                                            ref OVERLAPPED lpOverlapped //异步I / O标志 
                                            );

        /// <summary>
        /// Releases a handle obtained from CreateFile.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(
                                            int hObject     // handle to object
                                            );

        /// <summary>
        /// Binds the export OpenCashDrawerEx_stdcall in pos_ad_dll_tld.dll with stdcall. The DLL is
        /// loaded on first call, so a missing DLL or export only surfaces then, as
        /// DllNotFoundException or EntryPointNotFoundException.
        /// </summary>
        [DllImport("pos_ad_dll_tld.dll", EntryPoint = "OpenCashDrawerEx_stdcall", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ISmartEvoOpenDrawer();//打开钱箱

        /// <summary>
        /// Same export name in a different DLL, so the method chosen decides which DLL opens the
        /// drawer.
        /// </summary>
        [DllImport("pos_ad_dll_uan.dll", EntryPoint = "OpenCashDrawerEx_stdcall", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int YouAnOpenDrawer();//优安开钱箱
        //用来重新定义一个MS_DOS设备名。

        [DllImport("kernel32.dll ")]
        private static extern bool DefineDosDevice(int dwFlags, string lpDeviceName, string lpTargetPath);

        /// <summary>
        /// ReadFile takes the int handle from CreateFile and passes the overlapped argument as a
        /// plain int.
        /// </summary>
        [DllImport("kernel32.dll ")]
        private static extern bool ReadFile(int hFile, byte[] lpBuffer, int nNumberOfBytesToRead, ref int lpNumberOfBytesRead, int lpOverlapped);

        //winspool.drv 一些对打印机的操作函数
        [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter")]
        private static extern bool SetDefaultPrinter(string Name); //设为默认打印机     

        /// <summary>
        /// Static, so one value is shared by every caller in the process; its int type matches the
        /// handle type in the kernel32 declarations above.
        /// </summary>
        private static int iHandle;

        /// <summary>
        /// 新的打印小票接口
        /// </summary>
        /// <param name="PrnMallOrder"></param>
        /// <param name="PrnMaster"></param>
        /// <param name="PrnDetailList"></param>
        /// <param name="PrnPayList"></param>
        /// <param name="VipMasterInfo"></param>
        public static void NewDllPrintMallOrder(
            t_mall_order_master_Model PrnMallOrder,
             t_sale_master_Model PrnMaster,
             List<t_sale_detail_Model> PrnDetailList,             
             List<t_sale_payway_Model> PrnPayList,
             t_vip_info_Model VipMasterInfo)
        { 
          // The path is relative to the process's current working directory, which is also where
          // NewDllPrintSaleRep writes.
          string sTmpDataFile = System.Environment.CurrentDirectory + "\\打印内容.txt";

            //组装打印数据

            var delphiPrnData = new DelphiPrnData();
            delphiPrnData.prnmaster = PrnMaster;
            delphiPrnData.prndetail = PrnDetailList;
            delphiPrnData.prnvipinfo = VipMasterInfo;

            delphiPrnData.machno = CommBusiness.GetMachNo();
            delphiPrnData.storename = CommBusiness.systemParam.storename;

            // Numbers and dates become strings here, so the JSON carries fixed text; times use the
            // 24-hour "yyyy-MM-dd HH:mm:ss" form.
            delphiPrnData.coupons = PrnMallOrder.coupons.ToString();
            delphiPrnData.subtracted = PrnMallOrder.subtracted.ToString();
            delphiPrnData.DiscountAmt = PrnMallOrder.DiscountAmt.ToString();
            delphiPrnData.paidamt = PrnMallOrder.paidamt.ToString();
            delphiPrnData.printtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            delphiPrnData.createtime = PrnMallOrder.createtime.ToString("yyyy-MM-dd HH:mm:ss");
            delphiPrnData.ordertype = PrnMallOrder.ordertype.ToString();
            delphiPrnData.message = PrnMallOrder.message;
            delphiPrnData.remark = PrnMallOrder.remark;
            delphiPrnData.consigneename = PrnMallOrder.consigneename;
            delphiPrnData.consigneemobile = PrnMallOrder.consigneemobile;
            // sendtime goes through Convert.ToDateTime before formatting, so it must hold a value
            // that converts to a date.
            delphiPrnData.sendtime = Convert.ToDateTime(PrnMallOrder.sendtime).ToString("yyyy-MM-dd HH:mm:ss");
            delphiPrnData.consigneeaddress = PrnMallOrder.addressNew;

            var prnDataJson = JsonConvert.SerializeObject(delphiPrnData);
            // The serialized object is wrapped under a "delphidata" key before writing.
            var prnDataModelJson = "{\"delphidata\":" + prnDataJson + "}";
            try
            {
                // FileMode.Create overwrites any earlier contents, and the StreamWriter writes
                // UTF-8. A write failure is only logged, and printing still goes ahead with the
                // file as it stands.
                StreamWriter swTmp1 = new StreamWriter(new FileStream(sTmpDataFile, FileMode.Create));
                swTmp1.Write(prnDataModelJson);
                swTmp1.Close();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("生成打印内容异常：" + ex.Message);
            }

            // Pauses 100 ms after the file is closed and before the printer and template are
            // resolved and the print call is made.
            System.Threading.Thread.Sleep(100);

            // Uses the cached default printer name, unlike NewDllPrintSaleRep, which uses the
            // configured PrnName.
            string sPrnParam = DefaultPrinter();

        
            string sPrnModelPath = "";

            // This replacement comes after serialization, so the written JSON keeps a null member;
            // the new instance only keeps the log line and typeid tests below from failing.
            if (VipMasterInfo == null)
            {
                VipMasterInfo = new t_vip_info_Model();
            }

            Log4NetService.NotesToFile("deliverytypeText：" + PrnMallOrder.deliverytypeText + ";payoption:" + PrnMallOrder.payoption.ToString() + ";typeid:" + VipMasterInfo.typeid);
            // Orders whose delivery text contains "配送" use the delivery templates, and all others
            // use the pickup templates. Within each group, cash on delivery (payoption 2) is
            // checked first, then any payment with payid "03" or "04", then a member whose typeid
            // is not "0".
            if (PrnMallOrder.deliverytypeText.Contains("配送"))
            {
                //配送订单
                if (PrnMallOrder.payoption == 2)//货到现金支付
                {
                    sPrnModelPath = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\配送货到付款样式2.rmf";
                }
                else if (PrnPayList.Where(a => a.payid == "03" || a.payid == "04").Count() > 0)//【会员卡、微支付】
                {
                    sPrnModelPath = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\配送微支付样式2.rmf";
                }
                else if (VipMasterInfo.typeid != "0")
                {
                    sPrnModelPath = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\配送会员卡样式2.rmf";
                }
            }
            else
            {
                //自提货站订单
                if (PrnMallOrder.payoption == 2)//货到现金支付
                {
                    sPrnModelPath = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\自提货到付款样式2.rmf";
                }
                else if (PrnPayList.Where(a => a.payid == "03" || a.payid == "04").Count() > 0)//【会员卡、微支付】
                {
                    sPrnModelPath = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\自提微支付样式2.rmf";
                }
                else if (VipMasterInfo.typeid != "0")
                {
                    sPrnModelPath = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\自提会员卡样式2.rmf";
                }
            }

            Log4NetService.NotesToFile("商城订单模版路径为：" + sPrnModelPath);
            // If no rule matched, the path stays empty and nothing is printed or reported.
            if (!string.IsNullOrWhiteSpace(sPrnModelPath))
            {                
                if (File.Exists(sPrnModelPath))
                {
                    DelphiCallDll.PrintSaleBill(sTmpDataFile, sPrnParam, sPrnModelPath, 1);                   
                }
                else
                {
                    // A missing template is reported through the MVVM Light messenger under the
                    // "SendAllMsg" token instead of printing.
                    Messenger.Default.Send<string>(sPrnModelPath + " 不存在！", "SendAllMsg");
                }

            }
        }
        /// <summary>
        /// 新的打印小票接口
        /// </summary>
        /// <param name="PrnMaster"></param>
        /// <param name="PrnDetailList"></param>
        /// <param name="PrnPayList"></param>
        /// <param name="VipMasterInfo"></param>
        /// <param name="PrnSendParam"></param>
        public static void NewDllPrintSaleRep(
             t_sale_master_Model PrnMaster,
             List<t_sale_detail_Model> PrnDetailList,             
             List<t_sale_payway_Model> PrnPayList,
             t_vip_info_Model VipMasterInfo,
             PrnSendModel PrnSendParam)
        {
            // Member balance to print; it stays 0 unless one of the cases below sets it.
            decimal nowMoney=0;
                  

            string sTmpDataFile = System.Environment.CurrentDirectory + "\\打印内容.txt";


            //组装打印数据
            DelphiPrnData delphiPrnData = new DelphiPrnData();
            // The bill number prefix and printed discount below are set on the DeepClone result,
            // while the detail and pay lists further down are assigned as passed.
            delphiPrnData.prnmaster = PrnMaster.DeepClone();
          
            var realDiscountAmt = delphiPrnData.prnmaster.discountamt;
            //四舍五入分种模式
            if (CommBusiness.systemParam.AmountHandleType == "1")
            {
                // When AmountHandleType is "1", the rounding amount is added to the printed
                // discount; e.g. a discount of 2.00 and rounding of 0.30 print as 2.30, while the
                // discountamt field itself is left as it was.
                realDiscountAmt  = realDiscountAmt + delphiPrnData.prnmaster.roundamt;
            }


            var sPreprint = "";
            // The pre-print flag is "1" when PrnSendParam.TicketPrePrint or
            // CommBusiness.GlobalTestGetMoney is true, otherwise "0".
            if (PrnSendParam.TicketPrePrint || CommBusiness.GlobalTestGetMoney)
            {
                sPreprint = "1";
            }
            else
            {
                sPreprint = "0";
            }
            delphiPrnData.preprintflag = sPreprint;
            delphiPrnData.prnmaster.Billdiscountamt = realDiscountAmt;
            // Reprints of a pending order get "(挂单)" in front of the bill number.
            if (PrnSendParam.PendingorderRePrint)
            {
                delphiPrnData.prnmaster.billno = "(挂单)" + delphiPrnData.prnmaster.billno;
            }

            delphiPrnData.prndetail = PrnDetailList;
            delphiPrnData.prnpaylist = PrnPayList;

            // Without member info, prnvipinfo stays unset and the member region below is skipped.
            if (VipMasterInfo != null)
            {
                delphiPrnData.prnvipinfo = VipMasterInfo.DeepClone();//引用值的拷贝 避免引用传递的后续问题
            }

            //20190531 小票打印收银员编号
            if (!string.IsNullOrWhiteSpace(PrnMaster?.cashname))
            {
                delphiPrnData.username = PrnMaster?.cashname;
            }

            //20181216 修改打印会员累计消费的金额 本期会员余额          
            var vipInfoList = GetPrintVipInfo(PrnPayList);
            // Any exception in this block is swallowed, so prnvipinfo may be only partly updated
            // and printing still proceeds.
            try
            {
                // When the payment records yield card entries and one matches the member's card,
                // the lowest matching balance is used, provided the member has accumulated
                // spending or the first match has a non-zero balance; otherwise 0. With no such
                // entries, the member's own nowmoney is used when it or the accumulated spending
                // is positive. For example, matches with balances 50 and 30 print 30.
                if (vipInfoList != null && vipInfoList.Count > 0)
                {
                    if (VipMasterInfo != null)
                    {
                        if (vipInfoList.Find(c => c.VipCardNo == VipMasterInfo.vipno) != null)
                        {
                            if (VipMasterInfo.alladdmoney > 0 || vipInfoList.Find(c => c.VipCardNo == VipMasterInfo.vipno).VipCardYe != 0)
                            {
                                nowMoney = vipInfoList.FindAll(c => c.VipCardNo == VipMasterInfo.vipno).Min(c => c.VipCardYe);
                            }
                            else
                            {
                                nowMoney = 0;
                            }
                        }
                    }
                    else
                    {
                        nowMoney = 0;
                    }
                }
                else if (VipMasterInfo != null)
                {
                    if (VipMasterInfo.alladdmoney > 0 || VipMasterInfo.nowmoney > 0)
                    {
                        nowMoney = VipMasterInfo?.nowmoney ?? 0;
                    }
                    else
                    {
                        nowMoney = 0;
                    }
                }


                #region 临时处理，增加vipinfo内容
                if (VipMasterInfo != null)
                {
                   
                    // Balance and cumulative spend are written to prnvipinfo. The ?? applies to
                    // the whole sum, so a null result of the lifted addition becomes 0.
                    delphiPrnData.prnvipinfo.nowmoney = nowMoney;

                    //只记正常的销售记录
                    delphiPrnData.prnvipinfo.allsalemoney = delphiPrnData.prnvipinfo.allsalemoney + PrnMaster?.amt ?? 0;

                    // A successful lookup by vipid that returns records overrides both the balance
                    // just computed and the arrears with the first returned record.
                    var getMemberInfo = memberBusiness.GetMemberInfoAccurately(delphiPrnData.prnvipinfo.vipid, 1, "", false);
                    if (getMemberInfo.Success)
                    {
                        var memberInfoModelList = getMemberInfo.Data as List<MemberInfoModel>;
                        if (memberInfoModelList != null && memberInfoModelList.Count() > 0)
                        {
                            delphiPrnData.prnvipinfo.arrearages = memberInfoModelList[0].arrearages;
                            delphiPrnData.prnvipinfo.nowmoney = memberInfoModelList[0].nowmoney;
                        }
                    }

                }
                #endregion
            }
            catch { }

            var prnDataJson = JsonConvert.SerializeObject(delphiPrnData);
            var prnDataModelJson = "{\"delphidata\":" + prnDataJson + "}";
            try
            {
                StreamWriter swTmp1 = new StreamWriter(new FileStream(sTmpDataFile, FileMode.Create));
                swTmp1.Write(prnDataModelJson);
                swTmp1.Close();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("生成打印内容异常：" + ex.Message);
            }

            System.Threading.Thread.Sleep(100);

            // The printer name comes from the configured PrnName, not the cached default printer.
            string sPrnParam = CommBusiness.sysPrnParam.PrnName;

            // The template file name is configurable; when the file is missing, nothing is printed
            // and no message is sent.
            string replaceFullPath = System.Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\" + CommBusiness.sysPrnParam.PrnRepModelName;

            if (File.Exists(replaceFullPath))
            {
                DelphiCallDll.PrintSaleBill(sTmpDataFile, sPrnParam, replaceFullPath, 1);                
            }
        }

        /// <summary>
        /// 取得默认打印机名，如有有两台以上打印机，可以自已定义默认的打印机
        /// </summary>
        public static string DefaultPrinter()
        {
            // Caches the first non-blank name in CommBusiness.sCurrDefaultPrinter, and later calls
            // return that value even if the system default changes, until the cache is cleared.
            if (string.IsNullOrWhiteSpace(CommBusiness.sCurrDefaultPrinter))
            {
                // Read only when the cached name is null, empty or blank.
                CommBusiness.sCurrDefaultPrinter = fPrintDocument.PrinterSettings.PrinterName;
            }
            return CommBusiness.sCurrDefaultPrinter;
        }

        /// <summary>
        /// 获取指定报表  指定栏位  一组打印格式
        /// </summary>
        /// <param name="sRepName"></param>
        /// <param name="iTmpRepType"></param>
        /// <returns></returns>
        public static List<PrnItemSet> GetRepDBItemSetList(
            string sRepName,
            int iTmpRepType)
        {
            // Rows for one report name, report type and the current store, ordered by iPrnSortNo.
            // Single quotes in the name are doubled so it stays inside the SQL literal, a null
            // name matches an empty name, and the numbers and store id are concatenated as they
            // are.
            var s = DbHelper.ExecuteList<PrnItemSet>(
                "select * from t_print_item_set where sRepName = '"
                + (sRepName ?? "").Replace("'", "''") + "' and iRepType = " + iTmpRepType + " and  sStoreID = " + CommBusiness.systemParam.sid + " order by iPrnSortNo ");

            return s;

        }

        /// <summary>
        /// 获取指定报表  指定栏位  一组打印格式
        /// </summary>
        /// <param name="sRepName"></param>
        /// <param name="iTmpRepType"></param>
        /// <returns></returns>
        public static List<PrnItemSet> GetRepAreaDBItemSetList(
            string sRepName,
            int iTmpRepType,
            int iTmpAreaSort)
        {
            // Same query as GetRepDBItemSetList with an extra iAreaSort filter.
            var s = DbHelper.ExecuteList<PrnItemSet>(
                "select * from t_print_item_set where sRepName = '"
                + (sRepName ?? "").Replace("'", "''") + "' and iRepType = " + iTmpRepType + " and  iAreaSort = " + iTmpAreaSort + " and  sStoreID = " + CommBusiness.systemParam.sid + " order by iPrnSortNo ");

            return s;

        }

        /// <summary>
        /// 获取指定报表  指定栏位  一组打印格式
        /// </summary>
        /// <param name="sRepName"></param>
        /// <param name="iTmpRepType"></param>
        /// <returns></returns>
        public static List<PrnItemSet> GetRepDBItemSetListByArea(
            string sRepName,
            int iTmpRepType)
        {
            // Returns every area of the report at once, ordered by iAreaSort and then iPrnSortNo,
            // so callers can walk the areas in sequence.
            var s = DbHelper.ExecuteList<PrnItemSet>(
                "select * from t_print_item_set where sRepName = '"
                + (sRepName ?? "").Replace("'", "''") + "' and iRepType = " + iTmpRepType + " and  sStoreID = " + CommBusiness.systemParam.sid + " order by iAreaSort, iPrnSortNo ");

            return s;

        }

        /// <summary>
        /// 获取指定报表  指定栏位  一组打印格式
        /// </summary>
        /// <param name="sRepName"></param>
        /// <param name="iTmpRepType"></param>
        /// <returns></returns>
        public static List<PrnItemSet> GetRepDBAreaItemSetList(
            string sRepName,
            int iTmpRepType,
            int iTmpAreaSort)
        {
            // Builds the same filter and order as GetRepAreaDBItemSetList, so both return the same
            // rows.
            var s = DbHelper.ExecuteList<PrnItemSet>(
                 "select * from t_print_item_set where sRepName = '"
                + (sRepName ?? "").Replace("'", "''") + "' and iRepType = " + iTmpRepType + " and iAreaSort = " + iTmpAreaSort + " and  sStoreID = " + CommBusiness.systemParam.sid + " order by iPrnSortNo ");

            return s;

        }


    }
}
