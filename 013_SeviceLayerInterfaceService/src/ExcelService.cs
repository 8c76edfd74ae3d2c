/*
 * Converts between DataTable objects and spreadsheet files, and posts a file's bytes to an HTTP
 * endpoint. ExportExcel drives a spreadsheet application through COM interop. TableToExcelForXLS
 * and UnionTableToExcelForXLS build an .xls workbook in memory with NPOI and then write it to
 * disk. ExcelToDataTableHelper reads an .xls sheet back into a DataTable, turning each cell into
 * text through GetValueType. Tolist maps table rows onto objects by matching each property's
 * DisplayName to a column name, and GetFieldName does the reverse lookup from a display name to a
 * property name. Every member is static and no state is shared between calls.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Models;
using Models.LabelModel;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// 说明：ExcelService类，完成DataTable对象导出为Excel文件，以及Excel文件读取为DataTable。
    /// </summary>
    public class ExcelService
    {
        /// <summary>
        /// DataTable导出到Excel文件
        /// </summary>
        /// <param name="dtSource">源DataTable</param>
        /// <param name="filepath">保存路径</param>
        public static void ExportExcel(System.Data.DataTable dtSource,string filepath)
        {
            #region 2007 xlsx  2003 xls
            // Starts an application instance through COM and adds a blank workbook. Interop
            // collections are 1-based, so Worksheets[1] is the workbook's first sheet.
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook excelWorkbook = excelApp.Workbooks.Add(Type.Missing);

            Microsoft.Office.Interop.Excel.Worksheet excelWorksheet = (Microsoft.Office.Interop.Excel.Worksheet)excelWorkbook.Worksheets[1];

            // Only data rows are written, with no header row of column names. Table row i, column
            // j lands at Cells[i+1, j+1], so row 0, column 0 goes to A1, and every value is stored
            // as its ToString text.
            for (int i = 0; i < dtSource.Rows.Count; i++)
            {
                for (int j = 0; j < dtSource.Columns.Count; j++)
                {
                    excelWorksheet.Cells[i + 1,j + 1] = dtSource.Rows[i][j].ToString();
                }
            }
            // UsedRange is the block that was just filled, so autofit and font size touch only
            // written cells.
            Microsoft.Office.Interop.Excel.Range rng = excelWorksheet.UsedRange;


            rng.EntireColumn.AutoFit();  //自动调整列宽
            rng.Font.Size = 10;  //指定字号

            // The format follows the extension, compared case-insensitively: ".xlsx" or ".XLSX"
            // saves as an Open XML workbook, and any other extension, including ".xls" or none,
            // saves in the Excel 8 binary format.
            Microsoft.Office.Interop.Excel.XlFileFormat format = Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel8;
            if(Path.GetExtension(filepath).ToLower()==".xlsx")
            {
                format = Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook;
            }
            // Missing.Value leaves each optional SaveAs argument at its default. Only the path,
            // the format and the access mode are given.
            excelWorkbook.SaveAs(filepath, format, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value,
                Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            // The workbook is closed and the application is quit after saving, so no instance
            // stays open once the method returns normally.
            excelWorkbook.Close(Type.Missing, Type.Missing, Type.Missing);
            excelApp.Quit();

            #endregion

        }


        /// <summary>
        /// Reads the whole file into a byte array with one Read call sized to the file's length,
        /// then closes the file. The bytes are returned in a MemoryStream positioned at 0, so the
        /// caller works on memory and the file handle is already released.
        /// </summary>
        public static Stream FileToStream(string fileName)
		{
			// 打开文件
			FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

			// 读取文件的 byte[]
			byte[] bytes = new byte[fileStream.Length];
			fileStream.Read(bytes, 0, bytes.Length);
			fileStream.Close();

			// 把 byte[] 转换成 Stream
			Stream stream = new MemoryStream(bytes);
			return stream;
		}

        /// <summary>
        /// Sends the raw bytes of fileName as a POST body to url, with sid, spid, soperid and
        /// sImportFlag in four custom headers. It returns the response body decoded as UTF-8. Any
        /// exception returns an empty string, including a failed file read or an HTTP error status,
        /// which makes GetResponse throw a WebException. Callers therefore cannot tell a failure
        /// from an empty reply.
        /// </summary>
        public static string UploadExcelFile(string url, string fileName,string sid, string spid, string soperid, string sImportFlag)
        {
            try
            {
                var httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.Method = "POST";

                // The file is first copied into this buffer in 1024-byte chunks. The buffer is
                // later rewound and copied into the request.
                var stream = new MemoryStream();
                try
                {
                    using (var fileStream = FileToStream(fileName))
                    {
                        byte[] bytes = new byte[1024];
                        int size = 0;
                        while ((size = fileStream.Read(bytes, 0, bytes.Length)) != 0)
                        {
                            stream.Write(bytes, 0, size);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // Headers and properties are all set before GetRequestStream is called.
                // HttpWebRequest rejects changes to them once the request stream has been opened.
                httpWebRequest.ContentType = "multipart/form-data";
                httpWebRequest.ProtocolVersion = new Version(1, 0);
                httpWebRequest.Accept = "*/*";
                httpWebRequest.KeepAlive = true;
                httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727; .NET CLR 3.0.)";

                // The header names are sent as written. The server side must read these exact
                // names.
                httpWebRequest.Headers.Add("qc_dommyid", sid);
                httpWebRequest.Headers.Add("qc_dommypid", spid);
                httpWebRequest.Headers.Add("qc_dommyoper", soperid);
                httpWebRequest.Headers.Add("qc_importflag", sImportFlag);


                if (stream != null)
                {
                    // Writing the file left the position at the end of the buffer. Without this
                    // rewind, the first Read would return 0 and the request would go out with an
                    // empty body.
                    stream.Position = 0;
                    Stream requestStream = httpWebRequest.GetRequestStream(); // 读取请求的信息，并将其赋给数据流中  
                    byte[] bytes = new byte[1024];
                    int size2 = 0;
                    while ((size2 = stream.Read(bytes, 0, bytes.Length)) != 0)
                    {
                        requestStream.Write(bytes, 0, size2);
                    }
                    stream.Close();
                }

                // The response is read to the end as UTF-8 text. The nested using blocks dispose
                // the reader, the stream and the response even on the early return.
                using (HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse)
                {
                    using (Stream responseStream = httpWebResponse.GetResponseStream())
                    {
                        using (var streamReader = new StreamReader(responseStream, Encoding.GetEncoding("utf-8")))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Writes a one-sheet .xls file. Row 0 holds the column names, and table row i goes to
        /// sheet row i+1, so a 2-row table fills sheet rows 0 to 2. Every value is stored as a text
        /// cell from ToString. FileMode.Create replaces any existing file at that path.
        /// </summary>
        public static void TableToExcelForXLS(DataTable dt, String file)
        {
            HSSFWorkbook hssfworkbook = new HSSFWorkbook();
            ISheet sheet1 = hssfworkbook.CreateSheet("Sheet1");

            //首行的内容是dt表中的字段名
            IRow rowFirst = sheet1.CreateRow(0);
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                rowFirst.CreateCell(j).SetCellValue(dt.Columns[j].ColumnName);
            }

            //首行以后的内容是表dt中的所有数据
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                IRow rowtemp = sheet1.CreateRow(i + 1);
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    rowtemp.CreateCell(j).SetCellValue(dt.Rows[i][j].ToString());
                }
            }
            // The whole workbook is serialized to memory first, and its bytes are then written to
            // the file in a single call.
            MemoryStream ms = new MemoryStream();
            hssfworkbook.Write(ms);
            byte[] bytes = ms.ToArray();
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();
            }
        }


        /// <summary>
        /// Stacks up to five tables under a single header row taken from dt1's column names, so dt1
        /// must not be null. Rows are appended in argument order, null tables are skipped, and
        /// rowIndex carries on across tables. For example, 3 rows in dt1, a null dt2 and 2 rows in
        /// dt3 fill sheet rows 1–3 and then 4–5. Each table uses its own column count, so columns
        /// line up by position, not by name.
        /// </summary>
        public static void UnionTableToExcelForXLS(DataTable dt1, DataTable dt2, DataTable dt3, DataTable dt4, DataTable dt5, String file)
        {
            HSSFWorkbook hssfworkbook = new HSSFWorkbook();
            ISheet sheet1 = hssfworkbook.CreateSheet("Sheet1");

            //首行的内容是dt表中的字段名
            IRow rowFirst = sheet1.CreateRow(0);
            for (int j = 0; j < dt1.Columns.Count; j++)
            {
                rowFirst.CreateCell(j).SetCellValue(dt1.Columns[j].ColumnName);
            }

            //首行以后的内容是表dt中的所有数据
            int rowIndex = 1;
            foreach (DataTable dt in new DataTable[] { dt1, dt2, dt3, dt4, dt5 })
            {
                if (dt == null)
                    continue;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    IRow rowtemp = sheet1.CreateRow(rowIndex++);
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        rowtemp.CreateCell(j).SetCellValue(dt.Rows[i][j].ToString());
                    }
                }
            }
            MemoryStream ms = new MemoryStream();
            hssfworkbook.Write(ms);
            byte[] bytes = ms.ToArray();
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();
            }
        }

        /// <summary>
        /// Shows a modal save dialog limited to *.xls files. It returns the full chosen path, or
        /// null when the user cancels.
        /// </summary>
        public static String SaveExcelFileDialog()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = "xls";
            saveFileDialog1.Filter = "Excel文件|*.xls";
            saveFileDialog1.FilterIndex = 1;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                return saveFileDialog1.FileName; //工程文件名
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Works like SaveExcelFileDialog, but pre-fills sDefaultName and also offers an all-files
        /// filter. With that filter, a name can end in another extension.
        /// </summary>
        public static String SaveExcelFileDialogDefaultName(string sDefaultName)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = "xls";
            saveFileDialog1.Filter = "Excel文件|*.xls|所有文件|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.FileName = sDefaultName;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                return saveFileDialog1.FileName; //工程文件名
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Wraps the dialog so a cancelled choice comes back as an empty string instead of null.
        /// Callers can test for an empty string without a null check.
        /// </summary>
        public static string OpenExportFileDialog(string sDefaultFileName)
        {
            String sPath = "";
            String sSelected = SaveExcelFileDialogDefaultName(sDefaultFileName);
            if (sSelected == null)
            {
                sPath = "";
            }
            else
            {
                sPath = sSelected.ToString();
            }
            return sPath;
        }

        public static bool ExportModels()
        {
            


            return true;
        }


        /// <summary>
        /// Reads one sheet of an .xls file into a DataTable whose columns all hold strings. The
        /// sheet is chosen by sheetName, falling back to the first sheet if the name is null or not
        /// found. ColumnNum is the 1-based row number of the header row, and data starts right
        /// after it. Any exception is written to the console and returns null. The finally block
        /// closes the file stream on every path.
        /// </summary>
        public static System.Data.DataTable ExcelToDataTableHelper(string fileNameurl, string sheetName, int ColumnNum = 1)
        {


            /*** 仅支持 excel 2003 版本（xls）***/
            IWorkbook wk = null;

            //现将Excel文件转为文件流types 
            FileStream stream = null; ;

            //创建一个sheet
            ISheet sheet = null;

            //创建一个datatable
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                //获取文件的路径
                stream = new FileStream(fileNameurl, FileMode.Open, FileAccess.Read);
                // 2003版本
                if (fileNameurl.IndexOf(".xlsx") <= 0 && fileNameurl.IndexOf(".xls") > 0)
                {
                    wk = new HSSFWorkbook(stream);
                }

                if (sheetName != null)
                {
                    sheet = wk.GetSheet(sheetName);
                    if (sheet == null) //如果没有找到指定的sheetName对应的sheet，则尝试获取第一个sheet
                    {
                        sheet = wk.GetSheetAt(0);
                    }
                }
                else
                {
                    sheet = wk.GetSheetAt(0);
                }
                if (sheet != null)
                {

                    IRow headerRow;  //从第一行开始是表头

                    // ColumnNum is 1-based: 1 reads the header from row index 0, and 3 reads it
                    // from row index 2. Zero or a negative value also falls back to row index 0.
                    if (ColumnNum > 0)
                    {
                        headerRow = sheet.GetRow(ColumnNum - 1);
                    }
                    else
                    {
                        headerRow = sheet.GetRow(0);
                    }

                    
                    //一行最后一个方格的编号 即总的列数
                    int cellCount = headerRow.LastCellNum;


                    // sheetColumns maps each DataTable column index to its sheet column, because
                    // blank header cells get no column. If the header has A="Name", B empty and
                    // C="Qty", table columns 0 and 1 map to sheet columns 0 and 2. A repeated
                    // header text makes Columns.Add throw, which ends in the null result.
                    List<int> sheetColumns = new List<int>();
                    for(int j = headerRow.FirstCellNum; j < cellCount; j++)  //所有列
                    {
                        ICell cell = headerRow.GetCell(j);//一行里面一个cell 一个cell的读

                        if (cell != null)
                        {
                            string cellValue = cell.StringCellValue;

                            if (cellValue != null && cellValue != "")
                            {
                                DataColumn column = new DataColumn(cellValue);
                                dt.Columns.Add(column);//把列头加入到dt
                                sheetColumns.Add(j);
                            }
                            
                        }
                    }

                    // cellCount is reset to the number of kept columns, so the row loop stays
                    // within the bounds of sheetColumns.
                    cellCount = dt.Columns.Count;
                    //从（表头行ColumnNum -1）+ 1 到 sheet.LastRowNum  行是数据 
                    for (int i = (ColumnNum); i <= sheet.LastRowNum; i++)
                    {
                        IRow row = sheet.GetRow(i);  /*一行*/
                        // Rows that are missing from the sheet are skipped. In a row that does
                        // exist, a missing cell leaves its field as DBNull, and the row is still
                        // added.
                        if (row != null)  //如果是空行（即没有任何数据、格式），直接把它过滤掉
                        {
                            DataRow dataRow = dt.NewRow();//新建一行dr
                            for (int j = 0; j < cellCount; j++)
                            {
                                if (row.GetCell(sheetColumns[j]) != null)
                                {
                                    ICell cell = row.GetCell(sheetColumns[j]);


                                    // Each cell is stored under the table column of its header cell.
                                    dataRow[j] = GetValueType(cell, wk);
                                }
                            }
                            dt.Rows.Add(dataRow);//最后读取的数据加入到dt里面
                        }
                    }
                }
                return dt;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
                return null;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Turns one cell into text according to its type. Formulas are evaluated and give their
        /// numeric or string result. Numbers in a date format become formatted date strings. Other
        /// numbers become their double text. String cells give their text. Boolean and all other
        /// cell types give an empty string.
        /// </summary>
        private static string GetValueType(ICell cell, IWorkbook wk)
        {
            string dataValue = "";
            switch (cell.CellType)  //datatable里面的数据类型
            {
                case CellType.Formula: //Excel中公式类型
                    // Formulas are evaluated now, and their numeric or string result is taken.
                    CellValue formulaValue = new HSSFFormulaEvaluator(wk).Evaluate(cell);
                    // A numeric formula result becomes its double text, and any other result takes
                    // the evaluator's StringValue.
                    dataValue = formulaValue.CellType == CellType.Numeric ? formulaValue.NumberValue.ToString() : formulaValue.StringValue;
                    break;
                case CellType.Numeric: //Excel中数字类型是数值型
                    {
                        // The built-in "m/d/yy" style gives the date alone as yyyy-MM-dd. Every
                        // other date style gives both date and time as yyyy-MM-dd HH:mm:ss.
                        if (DateUtil.IsCellDateFormatted(cell))///根据表格单元格的格式来判断是否为日期格式
                        {
                            string dataFormat = "";
                            if (cell.CellStyle.DataFormat == HSSFDataFormat.GetBuiltinFormat("m/d/yy"))///如果日期格式为2015/6/8
                            {
                                dataFormat = "yyyy-MM-dd";
                            }
                            else
                            {
                                dataFormat = "yyyy-MM-dd HH:mm:ss";
                            }
                            dataValue = cell.DateCellValue.ToString(dataFormat);
                        }
                        else if (cell.CellStyle.DataFormat == 58)
                        {
                            // This branch runs only when IsCellDateFormatted returned false and
                            // the style index is exactly 58. The stored number v is added as days
                            // to the base date below, so v = 2.5 gives two days and 12 hours after
                            // that base.
                            string dataFormat = "yyyy-MM-dd HH:mm:ss";
                            double v = cell.NumericCellValue;

                            // 使用1900年为时间基数，需要减2
                            DateTime date = new DateTime(1899, 12, 30);
                            // 增加实际天数
                            date = date.AddDays(v);

                            dataValue = date.ToString(dataFormat);
                        }

                        else//如果是纯数字
                        {
                            
                            // A plain number is formatted with double.ToString, so 3.0 becomes "3"
                            // and 2.5 becomes "2.5".
                            dataValue = cell.NumericCellValue.ToString();
                        }
                        break;
                    }

                case CellType.String://如果excel中的类型为字符串
                    dataValue = cell.StringCellValue;//那么 string类型的datavalue直接可以取到value
                    break;
                case CellType.Boolean://Excel中布尔类型
                    // Boolean cells are not converted. They come back as an empty string, the same
                    // as blank or error cells.
                    dataValue = "";
                    break;
                default://其它类型
                    dataValue = "";
                    break;
            }

            return dataValue;
        }

        /// <summary>
        /// 将DataTable转换成泛型集合
        /// </summary>
        /// <typeparam name="T">集合项类型</typeparam>
        /// <param name="dt">数据表</param>
        /// <returns>集合</returns>
        public static List<T> Tolist<T>(DataTable dt) where T : class, new()
        {
            // Properties are read once for the type and then reused for every row. Only properties
            // with a DisplayName attribute take part, and the first such attribute supplies the
            // column name.
            PropertyInfo[] propertys = typeof(T).GetProperties();//实体类所有属性名

            // 定义集合
            List<T> ts = new List<T>();
		    
            // Each row gives one new T, so the list keeps the table's row count and order. A
            // property keeps its default when it has no matching column, is read-only, or when the
            // cell is DBNull. String properties get the value's text, and other properties get the
            // raw object. With the all-string tables from ExcelToDataTableHelper, only string
            // properties can be filled without SetValue throwing.
            foreach (DataRow row in dt.Rows)
            {
                T t = new T();
                // 获得此模型的公共属性
                foreach (PropertyInfo pi in propertys)
                {
                    var attObjs = pi.GetCustomAttributes(typeof(DisplayNameAttribute), false);  // descAttribute;
                    if (attObjs != null && attObjs.Count() > 0)
                    {
                        string sObj = ((DisplayNameAttribute)attObjs[0]).DisplayName;

                            if (dt.Columns.Contains(sObj))
                            {
                                if (pi.CanWrite)
                                {
                                    object value = row[sObj]; //如果存在相应字段
                                    if (value != DBNull.Value)//nGrid列表中无此字段时值为System.DBNull.value
                                    {
                                        if (pi.PropertyType == typeof(String))
                                        {
                                            pi.SetValue(t, value.ToString(), null);
                                        }
                                        else
                                        {
                                            pi.SetValue(t, value, null);//将值付给
                                        }
                                    }
                                }
                            }
                    }
                }
                ts.Add(t);
            }
            return ts;
        }

		/// <summary>
		/// Returns the name of the first public property of DataGridProdutList whose DisplayName
		/// equals projectName exactly, comparing case-sensitively. It returns an empty string when
		/// no property matches.
		/// </summary>
		public static string GetFieldName(string projectName) 
        {
            // 获得此模型的类型  
            Type type = typeof(DataGridProdutList);
            string tReturn = string.Empty;

	        // 获得此模型的公共属性
            PropertyInfo[] propertys = type.GetProperties();//实体类所有属性名
	        foreach (PropertyInfo pi in propertys)
	        {
                var attObjs = pi.GetCustomAttributes(typeof(DisplayNameAttribute), false);  // descAttribute;
		        if (attObjs != null && attObjs.Count() > 0 )
		        {
                    string sObj = ((DisplayNameAttribute)attObjs[0]).DisplayName;
			        if (sObj == projectName)
			        {
                        tReturn = pi.Name;
                        break;
			        }
		        }
			}

			return tReturn;
		}
    }

}
