/*
 * A serializable holder for label print layout settings, with no validation or behaviour of its
 * own. It records which label is printed, how many copies go across and down a sheet and the
 * spacing between them, a position offset, a rotation and a barcode format. Values pass through
 * their properties unchanged.
 */
using System;


using System.Drawing.Design;

namespace Microsoft.WinControls.Designers.CacheDao.Print
{
    /// <summary>
    /// 打印设置
    /// </summary>
    [Serializable]
    public class PrintLabelSetupData
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PrintLabelSetupData()
        {

        }
        /// <summary>
        /// Stored apart from m_labelData; setting one does not update the other.
        /// </summary>
        long m_labelId;
        /// <summary>
        /// 标签ID
        /// </summary>
        public long LabelId
        {
            set { m_labelId = value; }
            get { return m_labelId; }
        }


        private Microsoft.WinControls.Designers.CacheDao.Label.LabelData m_labelData;
        /// <summary>
        /// 标签数据
        /// </summary>
        public Microsoft.WinControls.Designers.CacheDao.Label.LabelData LabelData
        {
            set { m_labelData = value; }
            get { return m_labelData; }
        }

        /// <summary>
        /// Defaults to 1 so an unset layout still prints a single row; the setter accepts any
        /// value, including 0 or negatives.
        /// </summary>
        int m_rowCount = 1;
        /// <summary>
        /// 行数
        /// </summary>
        public int RowCount
        {
            set { m_rowCount = value; }
            get { return m_rowCount; }
        }
        /// <summary>
        /// Gap between rows, stored as an int with no unit conversion here.
        /// </summary>
        int m_rowSpace;
        /// <summary>
        /// 行间距
        /// </summary>
        public int RowSpace
        {
            set { m_rowSpace = value; }
            get { return m_rowSpace; }
        }
        /// <summary>
        /// Defaults to 1, like m_rowCount, so a fresh instance describes a 1 x 1 grid.
        /// </summary>
        int m_colCount = 1;
        /// <summary>
        /// 列数
        /// </summary>
        public int ColCount
        {
            set { m_colCount = value; }
            get { return m_colCount; }
        }
        int m_colSpace;
        /// <summary>
        /// 列间距
        /// </summary>
        public int ColSpace
        {
            set { m_colSpace = value; }
            get { return m_colSpace; }
        }
        /// <summary>
        /// Kept as decimal, unlike the int row and column spacing, so fractional offsets survive
        /// serialization.
        /// </summary>
        decimal m_offsetX;
        /// <summary>
        /// 横坐标偏移量
        /// </summary>
        public decimal OffsetX
        {
            set { m_offsetX = value; }
            get { return m_offsetX; }
        }
        decimal m_offsetY;
        /// <summary>
        /// 纵坐标偏移量
        /// </summary>
        public decimal OffsetY
        {
            set { m_offsetY = value; }
            get { return m_offsetY; }
        }
        /// <summary>
        /// 倒转角度:0,90,180,270,360
        /// </summary>
        int m_reverseAngle;
        /// <summary>
        /// 倒转角度
        /// </summary>
        public int ReverseAngle
        {
            set { m_reverseAngle = value; }
            get { return m_reverseAngle; }
        }
        /// <summary>
        /// 光标条码类型
        /// </summary>
        private int m_applyBarCodeFormat = 16;
        /// <summary>
        /// 光标条码类型
        /// </summary>
        public int ApplyBarCodeFormat
        {
            set { m_applyBarCodeFormat = value; }
            get { return m_applyBarCodeFormat; }
        }
    }
}
