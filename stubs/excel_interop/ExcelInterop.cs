// Stand-in for Microsoft.Office.Interop.Excel (Office COM automation, which cannot run on Mono/Linux).
// It offers the members SeviceLayer ExcelService.ExportExcel drives (Application, Workbooks.Add,
// Worksheets[1], Cells[r,c], UsedRange.EntireColumn.AutoFit, UsedRange.Font.Size, SaveAs, Close, Quit)
// and writes the workbook with NPOI: HSSF for xlExcel8 (.xls), XSSF for xlOpenXMLWorkbook (.xlsx).
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlExcel8 = 56,
        xlOpenXMLWorkbook = 51
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
            Workbooks.Clear();
        }
    }

    public class Workbooks
    {
        private readonly List<Workbook> books = new List<Workbook>();

        public Workbook Add(object template)
        {
            Workbook book = new Workbook();
            books.Add(book);
            return book;
        }

        internal void Clear()
        {
            books.Clear();
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            IWorkbook book;
            if (FileFormat is XlFileFormat && (XlFileFormat)FileFormat == XlFileFormat.xlOpenXMLWorkbook)
            {
                book = new XSSFWorkbook();
            }
            else
            {
                book = new HSSFWorkbook();
            }
            for (int n = 1; n <= Worksheets.Count; n++)
            {
                ((Worksheet)Worksheets[n]).WriteTo(book);
            }
            using (FileStream fs = new FileStream(Filename.ToString(), FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet("Sheet1") };

        public int Count { get { return sheets.Count; } }

        /// <summary>1-based, as in Excel</summary>
        public object this[object index]
        {
            get { return sheets[Convert.ToInt32(index) - 1]; }
        }
    }

    public class Worksheet
    {
        internal readonly string Name;
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> values = new SortedDictionary<int, SortedDictionary<int, object>>();
        internal double? fontSize;
        internal bool autoFitColumns;

        internal Worksheet(string name)
        {
            Name = name;
            Cells = new Range(this);
        }

        public Range Cells { get; }

        /// <summary>Every cell written so far (Excel's UsedRange)</summary>
        public Range UsedRange
        {
            get { return new Range(this); }
        }

        internal void WriteTo(IWorkbook book)
        {
            ISheet sheet = book.CreateSheet(Name);
            ICellStyle style = null;
            if (fontSize.HasValue)
            {
                IFont font = book.CreateFont();
                font.FontHeightInPoints = (short)fontSize.Value;
                style = book.CreateCellStyle();
                style.SetFont(font);
            }
            int maxCol = -1;
            foreach (var row in values)
            {
                IRow r = sheet.CreateRow(row.Key - 1);
                foreach (var cell in row.Value)
                {
                    ICell c = r.CreateCell(cell.Key - 1);
                    if (cell.Value is double || cell.Value is int || cell.Value is decimal)
                    {
                        c.SetCellValue(Convert.ToDouble(cell.Value));
                    }
                    else
                    {
                        c.SetCellValue(cell.Value == null ? "" : cell.Value.ToString());
                    }
                    if (style != null)
                    {
                        c.CellStyle = style;
                    }
                    maxCol = Math.Max(maxCol, cell.Key - 1);
                }
            }
            if (autoFitColumns)
            {
                for (int col = 0; col <= maxCol; col++)
                {
                    sheet.AutoSizeColumn(col);
                }
            }
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>Cells[row, column], 1-based</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                SortedDictionary<int, object> row;
                object v;
                if (sheet.values.TryGetValue(Convert.ToInt32(RowIndex), out row) && row.TryGetValue(Convert.ToInt32(ColumnIndex), out v))
                {
                    return v;
                }
                return null;
            }
            set
            {
                int r = Convert.ToInt32(RowIndex);
                if (!sheet.values.ContainsKey(r))
                {
                    sheet.values[r] = new SortedDictionary<int, object>();
                }
                sheet.values[r][Convert.ToInt32(ColumnIndex)] = value;
            }
        }

        public Range EntireColumn
        {
            get { return this; }
        }

        public Font Font
        {
            get { return new Font(sheet); }
        }

        public object AutoFit()
        {
            sheet.autoFitColumns = true;
            return true;
        }
    }

    public class Font
    {
        private readonly Worksheet sheet;

        internal Font(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public object Size
        {
            get { return sheet.fontSize; }
            set { sheet.fontSize = Convert.ToDouble(value); }
        }
    }
}
