/*
 * Manages receipt and label print layouts that are stored as rows in t_print_item_set, plus a few
 * helpers around printing. Almost every query is limited to the current store through
 * CommBusiness.systemParam.sid and, where the layout kind matters, to an iRepType code. The name
 * getters, row counters and reflection loaders read those rows, while InsertItemList replaces a
 * whole layout by deleting, inserting and then restamping the store id. Read failures are logged
 * through Log4NetService and turned into a default value instead of being thrown. Fixed option
 * lists feed pickers, the font helpers turn columns and lines into millimetres or pixels, and the
 * last methods open the cash drawer and build and upload a WeChat receipt image on a background
 * task.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using SeviceLayer;
using SeviceLayer.DbService;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Newtonsoft.Json;
using System.Data;


namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        /// <summary>
        /// Instance state, created empty with each PrnModelBusiness; every method in this part of
        /// the class is static and cannot reach it without an instance.
        /// </summary>
        List<t_supplier_info_Model> SupperList = new List<t_supplier_info_Model>();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal in the
            // concatenated SQL below, e.g. a'b becomes a''b. A null value passes through as null,
            // and string concatenation then turns it into an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取标签单打印格式名称
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetBQDRepName()
        {
            // The default entry is added before the query, so the picker always offers it, even
            // when the query throws or the store has no layouts of this type.
            ObservableCollection<string> PrnMemos = new ObservableCollection<string>();
            PrnMemos.Add("默认格式");

            try
            {
                // The store id is appended without quotes. Report type 4 is the same code that
                // LoadPrnBQDItem filters on.
                string retSql = "Select distinct(sRepName) as sRepName from t_print_item_set where iRepType = 4 and sStoreid = " + CommBusiness.systemParam.sid;
                List<PrnItemSet> modelList = DbHelper.ExecuteList<PrnItemSet>(retSql);
                foreach (PrnItemSet model in modelList)
                {
                    // Rows carrying the default name are skipped because that name is already at
                    // the head of the list, so it never appears twice.
                    if (model.sRepName != "默认格式")
                    {
                        PrnMemos.Add(model.sRepName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any names added before the failure stay in the list, so the caller still gets at
                // least the default entry.
                Log4NetService.NotesToFile("获取标签单打印格式名称异常:" + ex.Message);
            }

            return PrnMemos;
        }

        /// <summary>
        /// 获取厨打单打印格式名称
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetCDDRepName()
        {
            // Same pattern as GetBQDRepName, but with report type 1, the code that LoadPrnCDDItem
            // and GetPrnCDDItemList also use.
            ObservableCollection<string> PrnMemos = new ObservableCollection<string>();
            PrnMemos.Add("默认格式");

            try
            {
                string retSql = "Select distinct(sRepName) as sRepName  from t_print_item_set where iRepType = 1 and sStoreid = " + CommBusiness.systemParam.sid;
                List<PrnItemSet> modelList = DbHelper.ExecuteList<PrnItemSet>(retSql);
                foreach (PrnItemSet model in modelList)
                {
                    if (model.sRepName != "默认格式")
                    {
                        PrnMemos.Add(model.sRepName);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("获取厨打单打印格式名称异常:" + ex.Message);
            }

            return PrnMemos;
        }

        /// <summary>
        /// 获取厨打单打印格式名称
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetCDDRepNameWithNONE()
        {
            // The list starts with NONE instead of the default name, and the filter below still
            // drops rows named like the default, so the default name never appears in this list.
            ObservableCollection<string> PrnMemos = new ObservableCollection<string>();
            PrnMemos.Add("NONE");

            try
            {
                string retSql = "Select distinct(sRepName) as sRepName from t_print_item_set where iRepType = 1 and sStoreid = " + CommBusiness.systemParam.sid;
                List<PrnItemSet> modelList = DbHelper.ExecuteList<PrnItemSet>(retSql);
                foreach (PrnItemSet model in modelList)
                {
                    if (model.sRepName != "默认格式")
                    {
                        PrnMemos.Add(model.sRepName);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("获取厨打单打印格式名称异常:" + ex.Message);
            }

            return PrnMemos;
        }

        /// <summary>
        /// 获取台单打印格式名称
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetKTDRepName()
        {
            // Report type 2, matching LoadPrnKTDItem; otherwise this works like GetBQDRepName.
            ObservableCollection<string> PrnMemos = new ObservableCollection<string>();
            PrnMemos.Add("默认格式");
            try
            {
                string retSql = "Select distinct(sRepName) as sRepName  from t_print_item_set where iRepType = 2 and sStoreid = " + CommBusiness.systemParam.sid;
                List<PrnItemSet> modelList = DbHelper.ExecuteList<PrnItemSet>(retSql);
                foreach (PrnItemSet model in modelList)
                {
                    if (model.sRepName != "默认格式")
                    {
                        PrnMemos.Add(model.sRepName);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("获取台单打印格式名称异常:" + ex.Message);
            }

            return PrnMemos;
        }

        /// <summary>
        /// 获取结账单打印格式名称
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetJZDRepName()
        {
            // Report type 3, the same code used by the checkout-template methods that follow and
            // by LoadPrnJZDItem.
            ObservableCollection<string> PrnMemos = new ObservableCollection<string>();
            PrnMemos.Add("默认格式");

            try
            {
                string retSql = "Select distinct(sRepName) as sRepName  from t_print_item_set where iRepType = 3 and sStoreid = " + CommBusiness.systemParam.sid;
                List<PrnItemSet> modelList = DbHelper.ExecuteList<PrnItemSet>(retSql);
                foreach (PrnItemSet model in modelList)
                {
                    if (model.sRepName != "默认格式")
                    {
                        PrnMemos.Add(model.sRepName);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("获取结账单打印格式名称异常:" + ex.Message);
            }

            return PrnMemos;
        }

        /// <summary>
        /// 获取结账单自定义模板
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetJZDSpecRepName()
        {
            // The built-in template names come first, in this fixed order, and the stored layouts
            // follow them. The last built-in entry is the generic custom-template name.
            ObservableCollection<string> collection = new ObservableCollection<string>();
            collection.Add("品名-数量-金额");
            collection.Add("品名-单价-数量-金额");
            collection.Add("品名整行-数量-单价-金额-条码(双行)");
            collection.Add("品名-单价-数量-金额-条码(双行)");
            collection.Add("品名-原价-实价-条码-数量-金额(双行)");
            collection.Add("条码-单价-数量-金额");
            collection.Add("品名整行-单价-数量-金额");
            collection.Add("条码-品名-单价-数量-金额(双行)");
            collection.Add("品名-原价-数量-金额");
            collection.Add("自定义模板");

            try
            {
                // GROUP BY yields each stored name once. The generic custom-template name is
                // excluded here because the fixed list above already contains it.
                string retSql = "Select sRepName from t_print_item_set where iRepType = 3 and sStoreid = " + CommBusiness.systemParam.sid + "  and sRepName <> '自定义模板' group by sRepName ";
                DataTable dt = new DataTable();
                dt = DbHelper.ExecuteDataTable(retSql);

                // Rows are read by column name, so the query must keep the column name sRepName. A
                // NULL value becomes a null entry in the collection.
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        collection.Add(dt.Rows[i].Field<string>("sRepName"));
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("获取结账单打印格式名称异常:" + ex.Message);
            }

            return collection;
        }

        /// <summary>
        /// 获取结账单自定义模板
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetJZDSpecRepItemList(string sRepName)
        {
            ObservableCollection<string> collection = new ObservableCollection<string>();

            try
            {
                // Returns the item names of one type-3 layout in print order (ascending
                // iPrnSortNo). A name with no rows, or a failed query, gives an empty collection.
                string retSql = "Select sItemName from t_print_item_set where iRepType = 3 and sStoreid = " + CommBusiness.systemParam.sid + " and sRepName = '" + EscapeSqlValue(sRepName) + "' order by iPrnSortNo ";
                DataTable dt = new DataTable();
                dt = DbHelper.ExecuteDataTable(retSql);

                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        collection.Add(dt.Rows[i].Field<string>("sItemName"));
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile(" GetJZDSpecRepItemList异常:" + ex.Message);
            }

            return collection;
        }

        /// <summary>
        /// 获取结账单自定义模板
        /// </summary>
        /// <returns></returns>
        public static List<Dictionary<string, string>> GetJZDSpecRepFieldList(string sRepName)
        {
            // Each row becomes a dictionary with two keys, sMemo and iPrnSortNo, both holding
            // strings, and the rows are ordered by iPrnSortNo. For example, a row with sMemo x and
            // sort number 3 gives {sMemo: x, iPrnSortNo: "3"}. A failure gives an empty list.
            List<Dictionary<string, string>> ret = new List<Dictionary<string, string>>();
            try
            {
                string retSql = "Select sMemo,iPrnSortNo from t_print_item_set where iRepType = 3 and sStoreid = " + CommBusiness.systemParam.sid + " and sRepName = '" + EscapeSqlValue(sRepName) + "' order by iPrnSortNo ";
                DataTable dt = new DataTable();
                dt = DbHelper.ExecuteDataTable(retSql);

                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add("sMemo", dt.Rows[i].Field<string>("sMemo"));
                        // The integer sort number is converted to its string form.
                        dic.Add("iPrnSortNo", Convert.ToString(dt.Rows[i]["iPrnSortNo"]));
                        ret.Add(dic);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetJZDSpecRepFieldList异常:" + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// //获取对齐方式
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetItemAlignment()
        {
            // A new collection of the three alignment choices is built on each call, so a caller
            // can change its copy without affecting any other caller.
            ObservableCollection<string> PrnMemos = new ObservableCollection<string>() { "左对齐", "右对齐", "中间对齐" };

            return PrnMemos;
        }

        /// <summary>
        /// 获取超长是否自动换行
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetItemOverWidth()
        {
            // A fixed set of three overflow choices, rebuilt on each call.
            ObservableCollection<string> PrnMemos = new ObservableCollection<string>() { "截断左边", "截断右边", "自动换行" };

            return PrnMemos;
        }

        /// <summary>
        /// 获取端口类型
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetItemRepPortType()
        {
            // Two port-type choices, rebuilt on each call.
            ObservableCollection<string> PrnMemos = new ObservableCollection<string>() { "网口", "驱动" };

            return PrnMemos;
        }

        /// <summary>
        /// 获取打印倍数
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetItemRepBeiShu()
        {
            // Four size-multiplier choices, in the order the picker shows them.
            ObservableCollection<string> PrnMemos = new ObservableCollection<string>() { "倍高", "标准", "倍高倍宽", "2倍高2倍宽" };

            return PrnMemos;
        }

        /// <summary>
        /// 获取打印的版式序号最大值
        /// </summary>
        /// <returns></returns>
        public static int GetPrnMaxSortNo(string sRepName)
        {
            int maxSortNo = 0;

            try
            {
                // Counts every row with this name in the store across all iRepType values, not
                // only one layout kind. A query that throws gives 0.
                maxSortNo = DbHelper.execSqlInt("select count(*) from t_print_item_set where sRepName = '" + EscapeSqlValue(sRepName) + "' and sStoreid = " + CommBusiness.systemParam.sid);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetPrnMaxSortNo异常:" + ex.Message);
                maxSortNo = 0;
            }

            return maxSortNo;
        }

        /// <summary>
        /// 获取打印的版式头部区域打印项数
        /// </summary>
        /// <returns></returns>
        public static int GetPrnMaxHeadAreaNo(string sRepName)
        {
            int maxSortNo = 0;

            try
            {
                // Counts the rows of the head area (iAreasort 1). A failure returns 0 at once.
                maxSortNo = DbHelper.execSqlInt("select count(*) from t_print_item_set where iAreasort = 1 and sRepName = '" + EscapeSqlValue(sRepName) + "' and sStoreid = " + CommBusiness.systemParam.sid);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetPrnMaxHeadAreaNo异常:" + ex.Message);
                return 0;
            }

            return maxSortNo;
        }

        /// <summary>
        /// 获取打印的版式中间区域打印项数
        /// </summary>
        /// <returns></returns>
        public static int GetPrnMaxMiddleAreaNo(string sRepName)
        {
            int maxSortNo = 0;

            try
            {
                // Unlike the other area helpers, this returns the largest iPrnSortNo in the middle
                // area (iAreasort 2) rather than a row count. For example, middle rows numbered 4,
                // 5 and 9 give 9, where a count would give 3.
                maxSortNo = DbHelper.execSqlInt("select max(iPrnSortNo) from t_print_item_set where iAreasort = 2 and sRepName = '" + EscapeSqlValue(sRepName) + "' and sStoreid = " + CommBusiness.systemParam.sid);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetPrnMaxMiddleAreaNo异常:" + ex.Message);
                return 0;
            }

            return maxSortNo;
        }

        /// <summary>
        /// 获取打印的版式尾部区域打印项数
        /// </summary>
        /// <returns></returns>
        public static int GetPrnMaxEndAreaNo(string sRepName)
        {
            int maxSortNo = 0;

            try
            {
                // Counts the end-area rows (iAreasort 3). A failure returns 0.
                maxSortNo = DbHelper.execSqlInt("select count(*) from t_print_item_set where iAreasort = 3 and sRepName = '" + EscapeSqlValue(sRepName) + "' and sStoreid = " + CommBusiness.systemParam.sid);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetPrnMaxMiddleAreaNo异常:" + ex.Message);
                return 0;
            }

            return maxSortNo;
        }

        /// <summary>
        /// 获取中部区域打印项数
        /// </summary>
        /// <returns></returns>
        public static int GetPrnMiddleNums(string sRepName)
        {
            int maxSortNo = 0;

            try
            {
                // Counts the middle-area rows but leaves out the list-header item. With one header
                // row and five detail rows, the result is 5.
                maxSortNo = DbHelper.execSqlInt("select count(*) from t_print_item_set where iAreasort = 2 and sItemName <> '列表头' and sRepName = '" + EscapeSqlValue(sRepName) + "' and sStoreid = " + CommBusiness.systemParam.sid);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetPrnMiddleNums异常:" + ex.Message);
                return 0;
            }

            return maxSortNo;
        }

        /// <summary>
        /// 获取用户设置的版式类型
        /// </summary>
        /// <returns></returns>
        public static int GetPrnUserRepType(string sRepName)
        {
            int PrnType = 0;

            try
            {
                // Reads iPrnType from the row whose iPrnSortNo is 1. LIMIT 0,1 means offset 0 and
                // one row, so only the first match is used. Rows of any iRepType that share this
                // name can be that match.
                PrnType = DbHelper.execSqlInt("Select  iPrnType from t_print_item_set where sRepName = '" + EscapeSqlValue(sRepName) + "' and sStoreid = " + CommBusiness.systemParam.sid + "  and iPrnSortNo = 1 limit 0,1 ");
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("GetPrnUserRepType异常:" + ex.Message);
                // On failure this returns 1, while the value before the query is 0.
                return 1;
            }

            return PrnType;
        }

        /// <summary>
        /// 从数据库里面读取指定名称的配置
        /// </summary>
        /// <returns></returns>
        public static PrnItemSet LoadPrnSpecItemSet(string sRepName, string sMemo)
        {
            // The result depends on how far the method got. It is null if an exception occurs
            // before the placeholder is created, an empty PrnItemSet if no row matches, and
            // otherwise the last row returned when several rows share the name and memo.
            PrnItemSet modelPrn = null;
            try
            {
                string retSql = "select * from t_print_item_set where sRepName = '" + EscapeSqlValue(sRepName) + "' and  sMemo = '" + EscapeSqlValue(sMemo) + "' and sStoreid = " + CommBusiness.systemParam.sid;
                modelPrn = new PrnItemSet();

                List<PrnItemSet> modelList = DbHelper.ExecuteList<PrnItemSet>(retSql);
                // The loop overwrites on each row, so the final row in query order wins. The query
                // has no ORDER BY, so the database decides which row that is.
                foreach (PrnItemSet model in modelList)
                {
                    modelPrn = model;
                }

            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("LoadPrnSpecItem异常:" + ex.Message);
            }

            return modelPrn;
        }

        /// <summary>
        /// 把毫米转化为像素
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static double MillimetersToPixelsWidth(double length)
        {
            // Converts millimetres to pixels at the horizontal DPI, using 25.4 mm per inch. With a
            // GlobaldpiX of 96, a 50 mm width gives 50 × 96 / 25.4 ≈ 189 pixels.
            return length * CommBusiness.GlobaldpiX / 25.4;
        }

        /// <summary>
        /// 获取文字列在对应宽度下的打印字体的绝对宽度(像素点)
        /// </summary>
        /// <param name="actItemWidth"></param>
        /// <param name="actFontNo"></param>
        /// <param name="actBold"></param>
        /// <returns></returns>
        public static double GetWidthPixesByFont(int actItemWidth, int actFontNo, int actBold)
        {
            // Measures a run of actItemWidth capital A characters, one per column, to stand for
            // that many columns. Zero columns measures an empty string. The starting value 1 is
            // always replaced.
            double dWidth = 1;
            string strItemWidth = "";
            for (int i = 0; i < actItemWidth; i++)
            {
                strItemWidth += "A";
            }
            // A default FontStretch is passed. Only the weight changes: bold when actBold is 1 and
            // normal for any other value. actFontNo is passed as the size.
            FontStretch fontStretch = new FontStretch();

            if (actBold == 1)
            {
                dWidth = GetTextDisplayWidthHelper.GetTextDisplayWidth(strItemWidth, new System.Windows.Media.FontFamily("宋体"), FontStyles.Normal, FontWeights.Bold, fontStretch, actFontNo);
            }
            else
            {
                dWidth = GetTextDisplayWidthHelper.GetTextDisplayWidth(strItemWidth, new System.Windows.Media.FontFamily("宋体"), FontStyles.Normal, FontWeights.Normal, fontStretch, actFontNo);
            }
            return dWidth;
        }


        /// <summary>
        /// 获取文字在对应行数下的打印字体的绝对高度(像素点)
        /// </summary>
        /// <param name="actItemLines"></param>
        /// <param name="actFontNo"></param>
        /// <returns></returns>
        public static double GetHeightPixesByFont(int actItemLines, int actFontNo)
        {
            // Builds actItemLines lines of "AA", each ending in CRLF, and measures the whole
            // block, so the height includes the line spacing for that count. For example, 3 lines
            // measures AA\r\nAA\r\nAA\r\n.
            string strItemLines = "";
            for (int i = 0; i < actItemLines; i++)
            {
                strItemLines += "AA" + "\r\n";
            }
            System.Windows.Forms.Panel canflabel = new System.Windows.Forms.Panel();

            // The Panel is created only to get a window handle. Graphics.FromHwnd uses that handle
            // to supply a screen graphics context for MeasureString.
            Graphics mygraphic = Graphics.FromHwnd(canflabel.Handle);

            // This Font constructor reads actFontNo as a size in points. The height comes back in
            // the graphics object's display units.
            SizeF theSize = mygraphic.MeasureString(strItemLines, new Font("宋体", actFontNo));//获取Panel指定字符串显示的真实长宽

            double dHegiht = theSize.Height;

            mygraphic.Dispose();
            return dHegiht;
        }

        /// <summary>
        /// 字符是按照每行32个字符(一个汉字=两个字节)，来划分的。再根据输入的字符换算出对应的按字打印的宽度
        /// </summary>
        /// <returns></returns>
        public static double GetPrnItemWidth(int actItemWidth, int actFontNo)
        {
            // Converts a column count to millimetres. First the font size goes from points to mm
            // with K = size × 25.4 / 72, then the result is actItemWidth / 2.0 × K × 6.3. For
            // example, 4 columns at size 9 give K = 3.175 and 4 / 2 × 3.175 × 6.3 ≈ 40.0. Dividing
            // by 2.0 keeps odd column counts from being truncated.
            double dWidth = 1, K = 1;

            // 字体转化为毫米
            K = actFontNo * 25.4 / 72;
            // 1:2
            dWidth = actItemWidth / 2.0 * K * 6.3;

            return dWidth;
        }

        /// <summary>
        /// 行数是按照正常行(5.3mm),1(5.3mm),3(15.9mm)来划分的。再根据输入的字符换算出对应的宽度
        /// </summary>
        /// <returns></returns>
        public static double GetPrnItemHeight(int actItemLines, int actFontNo)
        {
            double dWidth = 1, K = 1;

            // 字体转化为毫米
            K = actFontNo * 25.4 / 72;
            // Uses the same point-to-millimetre factor, times 5.3 per line. For example, 2 lines
            // at size 9 give 2 × 3.175 × 5.3 ≈ 33.7. The variable dWidth holds this height.
            dWidth = actItemLines * K * 5.3;

            return dWidth;
        }

        /// <summary>  
        /// 截取字符串中左边指定长度的子字符串。  
        /// </summary>  
        /// <param name="str">字符串。</param>  
        /// <param name="length">截取的字节长度。</param>  
        /// <returns>结果子字符串</returns>  
        public static string cutLeftSubstring(string str, int length)
        {
            // Null, an empty string or a negative length returns an empty string. A length of 0
            // also returns empty, because the loop below never runs.
            if (str == null || str.Length == 0 || length < 0)
            {
                return "";
            }
            // UTF-16 little-endian encoding gives two bytes per char, low byte first. Each char
            // costs one unit at its low byte and one more at its high byte when that byte is
            // non-zero. So chars up to U+00FF count as 1, and wider chars such as Chinese
            // characters count as 2.
            byte[] bs = Encoding.Unicode.GetBytes(str);
            int n = 0, i = 0;
            // The loop stops as soon as n reaches the budget or the bytes run out, so a budget
            // larger than the string returns the whole string.
            while (i < bs.GetLength(0) && n < length)
            {
                if (i % 2 == 0)
                {
                    n++;
                }
                else
                {
                    if (bs[i] > 0)
                    {
                        n++;
                    }
                }
                i++;
            }
            // An odd i means the loop stopped between the two bytes of one char. If that char is
            // wide, i steps back and the char is dropped, so a 2-unit char never goes over the
            // budget. Otherwise i steps forward to include the zero high byte. For example, "a中b"
            // with length 2 has bytes 61 00 2D 4E 62 00. The loop ends at i = 3 with n = 2, and
            // bs[3] = 0x4E, so i becomes 2 and "a" is returned. With length 3, the result is "a中".
            if (i % 2 == 1)
            {
                if (bs[i] > 0)
                {
                    i--;
                }
                else
                {
                    i++;
                }
            }
            // After the adjustment i is always even, so GetString decodes only whole chars.
            return Encoding.Unicode.GetString(bs, 0, i);
        }

        /// <summary>
        /// 从数据库里面读取标签单打印格式
        /// </summary>
        /// <returns></returns>
        public static void LoadPrnBQDItem(PrnBQDItem PrnSelItem, string sRepName)
        {
            try
            {
                //清空所有选择框
                foreach (var prop in PrnSelItem.GetType().GetProperties())
                {
                    // Every public property is first set to the string "0", so each one must be a
                    // writable string property. A property of any other type makes SetValue throw,
                    // the catch logs it, and the flags are left only partly reset.
                    prop.SetValue(PrnSelItem, "0", null);
                }

                string retSql = "select * from t_print_item_set where sRepName = '" + EscapeSqlValue(sRepName) + "' and iRepType = 4  and sStoreid = " + CommBusiness.systemParam.sid;
                List<PrnItemSet> modelList = SeviceLayer.DbService.DbHelper.ExecuteList<PrnItemSet>(retSql);
                foreach (PrnItemSet model in modelList)
                {
                    // A row's sMemo, minus its first three characters, names the flag property to
                    // set. Rows that match no property are ignored. A null sMemo, or one shorter
                    // than three characters, throws and ends the loop through the catch. For
                    // example, sMemo xx_Total sets a property named Total.
                    var info = PrnSelItem.GetType().GetProperty(model.sMemo.Substring(3)); //把m_开头的去掉再与属性名比较
                    if (info != null)
                    {
                        // The flag is set to the string "1", the counterpart of the "0" used in
                        // the reset.
                        info.SetValue(PrnSelItem, "1", null);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("LoadPrnByDB异常:" + ex.Message);
            }

        }

        /// <summary>
        /// 从数据库里面读取结账单打印格式
        /// </summary>
        /// <returns></returns>
        public static int LoadPrnJZDItem(PrnJZDItem PrnSelItem, string sRepName)
        {
            // Returns 1 once at least one stored row matched a property and -1 when none did. Any
            // exception also gives -1, even if some flags were already set.
            int ret = -1;
            try
            {
                //清空所有选择框
                foreach (var prop in PrnSelItem.GetType().GetProperties())
                {
                    prop.SetValue(PrnSelItem, "0", null);
                }

                string retSql = "select * from t_print_item_set where sRepName = '" + EscapeSqlValue(sRepName) + "' and iRepType = 3  and sStoreid = " + CommBusiness.systemParam.sid;
                List<PrnItemSet> modelList = SeviceLayer.DbService.DbHelper.ExecuteList<PrnItemSet>(retSql);
                foreach (PrnItemSet model in modelList)
                {
                    var info = PrnSelItem.GetType().GetProperty(model.sMemo.Substring(3)); //把m_开头的去掉再与属性名比较
                    if (info != null)
                    {
                        info.SetValue(PrnSelItem, "1", null);
                        // ret records a match only, so rows that name no property leave it at -1.
                        ret = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = -1;
                Log4NetService.NotesToFile("LoadPrnByDB异常:" + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 查询结账单的打印格式
        /// </summary>
        /// <returns></returns>
        public static List<PrnItemSet> GetPrnJZDItemList(string sRepName)
        {
            try
            {
                string retSql = "select * from t_print_item_set where sRepName = '" + EscapeSqlValue(sRepName) + "' and iRepType = 3  and sStoreid = " + CommBusiness.systemParam.sid;
                // Returns the raw rows of a type-3 layout in no set order. After a logged failure
                // it returns null, so callers must check for null.
                return SeviceLayer.DbService.DbHelper.ExecuteList<PrnItemSet>(retSql);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("LoadPrnByDB异常:" + ex.Message);
            }

            return null;

        }

        /// <summary>
        /// 插入相应打印的数据
        /// </summary>
        /// <param name="prnItemSets"></param>
        public static void InsertItemList(List<PrnItemSet> prnItemSets)
        {
            try
            {
                // The first item supplies the name and report type for the whole batch, so every
                // item is expected to share them. An item with a different name or type is still
                // inserted, but its old rows are not deleted.
                string sRepName = "";
                // The old rows are deleted by name, store and report type, so layouts of other
                // stores or report types with the same name are kept.
                if (prnItemSets != null && prnItemSets.Count() > 0)
                {
                    sRepName = prnItemSets[0].sRepName;
                    DbHelper.ExecuteSql(string.Format("delete from t_print_item_set where sRepName = '{0}' and sStoreid = {1} and iRepType = {2} ", EscapeSqlValue(sRepName), CommBusiness.systemParam.sid, prnItemSets[0].iRepType));
                }

                // A null list skips the delete above but then throws here in OrderBy, and the
                // catch logs it. An empty list deletes nothing and inserts nothing. Items are
                // inserted in ascending iPrnSortNo order.
                foreach (PrnItemSet prnItemSet in prnItemSets.OrderBy(c => c.iPrnSortNo))
                {
                    // The values travel as the PrnItemSet object, next to @-named placeholders,
                    // instead of being concatenated into the text like the other statements.
                    DbHelper.ExecuteScalar("insert into t_print_item_set (sStoreID,sTerminalNo,sRepName,sItemName,sItemValue,iItemDigits,iItemValueType,iItemNamePrnYN,sItemOtherName,sUserDefStr,iRepType, iPrnType,iSumWidth,iRepWidth,iRepHeight,iPrnSortNo,iPrnSumLines,iPrnSumItems,iPrnItemRow,iPrnItemCol,iLinePosY,iLineHeight,iPrnFontNo,iSolid,iHeigtTimes,iWidthTimes,iPrnAlign,iItemWidth,iOverWidth,iAreaSort,iAutoWordrap,sMemo) values (@sStoreID,@sTerminalNo,@sRepName,@sItemName,@sItemValue,@iItemDigits,@iItemValueType,@iItemNamePrnYN,@sItemOtherName,@sUserDefStr,@iRepType, @iPrnType,@iSumWidth,@iRepWidth,@iRepHeight,@iPrnSortNo,@iPrnSumLines,@iPrnSumItems,@iPrnItemRow,@iPrnItemCol,@iLinePosY,@iLineHeight,@iPrnFontNo,@iSolid,@iHeigtTimes,@iWidthTimes,@iPrnAlign,@iItemWidth,@iOverWidth,@iAreaSort,@iAutoWordrap,@sMemo)", prnItemSet);
                }
                // The calling thread is blocked for 50 ms between the inserts and the store-id
                // update.
                System.Threading.Thread.Sleep(50);
                // Only the rows inserted above are restamped with the current store id.
                if (prnItemSets.Count() > 0)
                {
                    // The update matches rows by name and type, then by the first item's own
                    // sStoreID as text or by a null store id, and sets them to the current store.
                    // For example, items carrying sStoreID 0 that are saved while sid is 7 end up
                    // as store 7. Any other row with this name and type whose store id equals that
                    // value or is null is rewritten as well.
                    DbHelper.ExecuteSql(string.Format("update t_print_item_set set sStoreID = {0} where sRepName = '{1}' and iRepType = {2} and (sStoreID = '{3}' or sStoreID is null)", CommBusiness.systemParam.sid.ToString(), EscapeSqlValue(sRepName), prnItemSets[0].iRepType, EscapeSqlValue(Convert.ToString(prnItemSets[0].sStoreID))));
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("InsertItemList异常:" + ex.Message);
            }

        }

        /// <summary>
        /// 从数据库里面读取台单打印格式
        /// </summary>
        /// <returns></returns>
        public static void LoadPrnKTDItem(PrnKTDItem PrnSelItem, string sRepName)
        {
            try
            {
                //清空所有选择框
                foreach (var prop in PrnSelItem.GetType().GetProperties())
                {
                    prop.SetValue(PrnSelItem, "0", null);
                }

                // Type-2 rows set the flags on PrnKTDItem with the same reset-then-mark steps as
                // LoadPrnBQDItem.
                string retSql = "select * from t_print_item_set where sRepName = '" + EscapeSqlValue(sRepName) + "' and iRepType = 2  and sStoreid = " + CommBusiness.systemParam.sid;
                List<PrnItemSet> modelList = SeviceLayer.DbService.DbHelper.ExecuteList<PrnItemSet>(retSql);
                foreach (PrnItemSet model in modelList)
                {
                    var info = PrnSelItem.GetType().GetProperty(model.sMemo.Substring(3)); //把m_开头的去掉再与属性名比较
                    if (info != null)
                    {
                        info.SetValue(PrnSelItem, "1", null);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("LoadPrnByDB异常:" + ex.Message);
            }
        }


        /// <summary>
        /// 从数据库里面读取厨打单打印格式
        /// </summary>
        /// <returns></returns>
        public static void LoadPrnCDDItem(PrnCDDItem PrnSelItem, string sRepName)
        {
            try
            {
                //清空所有选择框
                foreach (var prop in PrnSelItem.GetType().GetProperties())
                {
                    prop.SetValue(PrnSelItem, "0", null);
                }

                // Type-1 rows set the flags on PrnCDDItem with the same reset-then-mark steps.
                string retSql = "select * from t_print_item_set where sRepName = '" + EscapeSqlValue(sRepName) + "' and iRepType = 1  and sStoreid = " + CommBusiness.systemParam.sid;
                List<PrnItemSet> modelList = SeviceLayer.DbService.DbHelper.ExecuteList<PrnItemSet>(retSql);
                foreach (PrnItemSet model in modelList)
                {
                    var info = PrnSelItem.GetType().GetProperty(model.sMemo.Substring(3)); //把m_开头的去掉再与属性名比较
                    if (info != null)
                    {
                        info.SetValue(PrnSelItem, "1", null);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("LoadPrnByDB异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 获得小票打印机系统打印机名称
        /// </summary>
        public static ObservableCollection<string> GetLabelPrnName()
        {
            // NONE comes first, so a no-printer choice exists even when listing the printers
            // fails.
            ObservableCollection<string> PrnReceiptNames = new ObservableCollection<string>();

            // 新增一行NONE
            PrnReceiptNames.Add("NONE");
            try
            {
                // Printer names are added in the order the system reports them. Any exception is
                // swallowed, which leaves only NONE in the list.
                foreach (string fPrinterName in PrinterSettings.InstalledPrinters)
                {
                    PrnReceiptNames.Add(fPrinterName);
                }
            }
            catch
            {
                //可能没有安装打印机组件，安装组件需要管理员权限。
            }

            return PrnReceiptNames;

        }



        /// <summary>
        /// 根据结算方式打开钱箱
        /// </summary>
        /// <param name="payway"></param>
        public static void OpenDrawerCmdByPayway(t_payway_info_Model payway)
        {
            // Only a payway whose opendrawer is 1 opens the drawer; a null payway or any other
            // value does nothing. The port, printer name and command come from the shared
            // CommBusiness settings, not from the payway.
            if (payway != null)
            {
                if (payway.opendrawer == 1)
                {
                    OpenDrawerCmd(CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort, CommBusiness.sysPrnParam.PrnName, CommBusiness.sysCashBoxScreenParam.OpenCashierBoxCmd);
                }
            }
        }

        /// <summary>
        /// 根据结算方式打开钱箱
        /// </summary>
        /// <param name="list"></param>
        public static void OpenDrawerCmdByPayway(List<t_payway_info_Model> list)
        {
            if (list != null)
            {
                // FirstOrDefault means that a split payment with several drawer-opening payways
                // still leads to at most one OpenDrawerCmd call.
                var model = list.FirstOrDefault(c => c.opendrawer == 1);
                if (model != null)
                {
                    OpenDrawerCmd(CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort, CommBusiness.sysPrnParam.PrnName, CommBusiness.sysCashBoxScreenParam.OpenCashierBoxCmd);
                }
            }
        }

        /// <summary>
        /// 获取打印纸宽度(字符数)
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetPrnPageWidth()
        {
            // Fixed paper widths, in characters, held as strings.
            ObservableCollection<string> PrnMemos = new ObservableCollection<string>() { "32", "40", "42" };

            return PrnMemos;
        }

        /// <summary>
        /// 查询厨打单的打印格式
        /// </summary>
        /// <returns></returns>
        public static List<PrnItemSet> GetPrnCDDItemList(string sRepName)
        {
            try
            {
                // Works like GetPrnJZDItemList but for report type 1, and returns null after a
                // logged failure.
                string retSql = "select * from t_print_item_set where sRepName = '" + EscapeSqlValue(sRepName) + "' and iRepType = 1  and sStoreid = " + CommBusiness.systemParam.sid;
                return SeviceLayer.DbService.DbHelper.ExecuteList<PrnItemSet>(retSql);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("LoadPrnByDB异常:" + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// 判断是否需要上传微信电子小票
        /// </summary>
        /// <param name="payList"></param>
        /// <returns>1:需要上传 -1:不需要</returns>
        public static int GetWechatTicketFlag(List<t_sale_payway_Model> payList)
        {
            // Each check can stop the upload: a feature flag of "0", a payment platform other than
            // LeShua, or no payment with the WeChat pay id. The method returns 1 only when all
            // three pass. A null flag or any other string counts as enabled.
            if (CommBusiness.systemParam.WechatTicketFlag == "0")
            {
                return -1;
            }

            if (CommBusiness.PaymentPlat != EnumPaymentPlatForm.LeShua)
            {
                return -1;
            }

            // A null payList throws ArgumentNullException here, outside any try, so the exception
            // reaches the caller.
            var wechatPay = payList.FirstOrDefault(c => c.payid == Constants.PAY_WECHAT);
            if (wechatPay == null)
            {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// 生成并上传微信电子小票
        /// </summary>
        /// <param name="PrnReceipt"></param>
        /// <param name="ticketInfos"></param>
        /// <param name="payList"></param>
        public static void UpLoadWechatTicketInfo(PrinterParam PrnReceipt, List<PrnTicketInfo> ticketInfos, List<t_sale_payway_Model> payList)
        {
            // GetWechatTicketFlag runs first, so the same rules about the flag, the platform and
            // payList apply here.
            if (GetWechatTicketFlag(payList) < 0)
            {
                return;
            }

            // The flag check has already confirmed that a WeChat payment exists. All six WeChat
            // identifiers must be non-blank; otherwise nothing is generated.
            t_sale_payway_Model wechatPay = payList.FirstOrDefault(c => c.payid == Constants.PAY_WECHAT);
            if (string.IsNullOrWhiteSpace(wechatPay.wxtrade) || string.IsNullOrWhiteSpace(wechatPay.wxclientid) || string.IsNullOrWhiteSpace(wechatPay.wx_transaction_id)
                || string.IsNullOrWhiteSpace(wechatPay.wx_merchant_id) || string.IsNullOrWhiteSpace(wechatPay.wx_sub_merchant_id) || string.IsNullOrWhiteSpace(wechatPay.wx_openid))
            {
                return;
            }

            // Images go into a wechatTicket folder under the application base directory. If the
            // folder cannot be created, the method logs it and returns before starting any work.
            string wechatTicketPath = AppDomain.CurrentDomain.BaseDirectory + "wechatTicket";
            if (!Directory.Exists(wechatTicketPath))
            {
                try
                {
                    Directory.CreateDirectory(wechatTicketPath);
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("创建微信电子小票目录失败：" + ex.Message);
                    return;
                }
            }

            // Generation and upload run on a background task, so this method returns at once and
            // the caller gets no result. Failures inside the task are only logged.
            Task.Factory.StartNew(() =>
            {
                PrnSendDrvInfo sendInfo = new PrnSendDrvInfo();
                sendInfo.HeadLogoUrl = PrnReceipt.HeadLogoUrl;
                sendInfo.EndLogoUrl = PrnReceipt.EndLogoUrl;
                sendInfo.ReceiptLength = PrnReceipt.PrnWordWidth;
                sendInfo.FeedingEndLines = PrnReceipt.FeedingEndLines;
                // Layout values are copied from PrnReceipt, and ReceiptType is fixed at 1.
                sendInfo.ReceiptType = 1;

                foreach (PrnTicketInfo ticketInfo in ticketInfos)
                {
                    // Each ticket passes through DeepClone before it is added to the send list.
                    sendInfo.PrnTicketInfoList.Add(ObjectCopierExtensions.DeepClone<PrnTicketInfo>(ticketInfo));
                }

                int ret = 0;
                try
                {
                    // wxclientid is passed to PrintTicketImage, and it is also the file name the
                    // code later looks for in the wechatTicket folder.
                    ret = sendInfo.PrintTicketImage(wechatPay.wxclientid);
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("生成微信电子小票异常:" + ex.Message);
                    return;
                }

                // A result of -2 is logged with its own message. Any value of 0 or below stops the
                // process before upload.
                if (ret == -2)
                {
                    Log4NetService.NotesToFile("生成微信电子小票失败，未设置不小票打印设置");
                    return;
                }

                if (ret <= 0)
                {
                    Log4NetService.NotesToFile("生成微信电子小票失败");
                    return;
                }

                // The path is the folder, a backslash, then wxclientid plus ".png".
                string imagePath = wechatTicketPath + "\\" + wechatPay.wxclientid + ".png";
                // If the image file is missing, the order id and path are logged and nothing is
                // uploaded.
                if (!File.Exists(imagePath))
                {
                    Log4NetService.NotesToFile("订单" + wechatPay.wxclientid + "生成小票图片" + imagePath + "，不存在");
                    return;
                }

                IUpLogBusiness upLogBusiness = new UpLogBusiness();
                // A non-blank response string from the upload counts as success, and that is the
                // only case in which the image is deleted. A failed upload leaves the file in
                // place, and a failed delete is ignored.
                if (!string.IsNullOrWhiteSpace(upLogBusiness.UpWechatTicketImage(imagePath, wechatPay)))
                {
                    try
                    {
                        File.Delete(imagePath);
                        Log4NetService.NotesToFile("UpLoadWechatTicketInfo success, deleted image file:" + imagePath);
                    }
                    catch
                    {
                    }
                }
            });
        }
    }
}
