/*
 * Stores per-column layout and behaviour settings on a DataGridView column by keeping one
 * ColumnPropertyExData object in its header cell's Style.Tag. Each setter creates that container
 * on first use. It also creates the nested CellDecorateData or CellAssistData when it needs one,
 * and then writes only its own fields. Settings made by different setters therefore build up in
 * the same object instead of replacing each other. Getters only read: when the tag, container or
 * nested object is missing they return 0, a zero Point, null or
 * DataGridViewColumnCheckBoxStyle.Default, so they can be called before anything has been set.
 */
using Microsoft.WinControls.Default.DataGrid;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Default.DataGrid
{
    // 以DataGridViewColumn 扩展
    // 支持偏移值设置
    // 过滤条件设置
    public static class DataGridViewColumnExtension
    {
        // 获取横纵坐标偏移
        public static int GetOffsetX( this DataGridViewColumn _dc )
        {
             // Every read goes through the header cell's style tag, and a missing tag means
             // nothing has been set for this column.
             if( _dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null )
             {
                 // `as` gives null when the tag holds some other kind of object, so such a column
                 // reads as having no offset.
                 ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData ;
                 // Only the offset setters create DecorateData, so a column that has only a filter
                 // or footer set still returns 0 here.
                 if (cpe != null && cpe.DecorateData != null)
                 {
                     return cpe.DecorateData.OffsetX;
                 }
             }
             return 0;
        }

        /// <summary>
        /// Same lookup as GetOffsetX, returning the vertical part of the pair written by SetOffset.
        /// </summary>
        public static int GetOffsetY(this DataGridViewColumn _dc)
        {
			if( _dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null )
			{
				ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData ;
                if (cpe != null && cpe.DecorateData != null)
                {
                    return cpe.DecorateData.OffsetY;
                }
            }
            return 0;
        }

		/// <summary>
		/// Writes both parts at once; to change only X, pass the current Y back in, e.g.
		/// col.SetOffset(8, col.GetOffsetY()).
		/// </summary>
		public static void SetOffset(this DataGridViewColumn _dc,int _offsetX,int _offsetY)
		{
            // The first setter call on a column creates the shared container, and later calls
            // reuse it, so a filter, footer or other settings already stored stay in place.
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            // The tag is expected to hold a ColumnPropertyExData here; when the tag started out
            // empty, the step above put one there.
            ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
            // The plain, icon and EcIcon offsets all share DecorateData, so it is created once and
            // afterwards only this method's two fields are overwritten.
            if (cpe.DecorateData == null)
            {
                cpe.DecorateData = new CellDecorateData() ;
            }
            // Example: after col.SetOffset(4, -2), col.GetOffsetX() returns 4 and col.GetOffsetY()
            // returns -2.
            cpe.DecorateData.OffsetX = _offsetX;
            cpe.DecorateData.OffsetY = _offsetY;
        }

        /// <summary>
        /// Reads the EcIcon offset kept in the same DecorateData as the plain offsets; it pairs
        /// with SetEcIconOffset.
        /// </summary>
        public static int GetEcIconOffsetX ( this DataGridViewColumn _dc )
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData ;
                if (cpe != null && cpe.DecorateData != null)
                {
                    return cpe.DecorateData.EcIconOffsetX;
                }
            }
            return 0;
        }

        public static int GetEcIconOffsetY(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (cpe != null && cpe.DecorateData != null)
                {
                    return cpe.DecorateData.EcIconOffsetY;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns both EcIcon parts as one Point from a single lookup, instead of calling the two
        /// single-axis getters.
        /// </summary>
        public static Point GetEcIconOffset(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (cpe != null && cpe.DecorateData != null)
                {
                    return new Point() { X = cpe.DecorateData.EcIconOffsetX, Y = cpe.DecorateData.EcIconOffsetY };
                }
            }
            // Same default as the single-axis getters: (0, 0) when no EcIcon offset is stored.
            return new Point() { X = 0, Y = 0 };
        }

        /// <summary>
        /// Works like SetOffset but writes the EcIcon fields, leaving the plain and icon offsets in
        /// the same DecorateData untouched.
        /// </summary>
        public static void SetEcIconOffset(this DataGridViewColumn _dc, int _offsetX, int _offsetY)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
            if (cpe.DecorateData == null)
            {
                cpe.DecorateData = new CellDecorateData();
            }
            cpe.DecorateData.EcIconOffsetX = _offsetX;
            cpe.DecorateData.EcIconOffsetY = _offsetY;
        }

		public static int GetIconOffsetX( this DataGridViewColumn _dc )
		{				
			if( _dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null )
			{
				ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (cpe != null && cpe.DecorateData != null)
                {
                    return cpe.DecorateData.IconOffsetX;
                }
            }
            return 0;
        }

		public static int GetIconOffsetY( this DataGridViewColumn _dc )
		{			
			if( _dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null )
			{
				ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (cpe != null && cpe.DecorateData != null)
                {
                    return cpe.DecorateData.IconOffsetY;
                }
            }
            return 0;
        }

		/// <summary>
		/// Writes only the icon pair into the shared DecorateData, so offsets set through SetOffset
		/// or SetEcIconOffset keep their values.
		/// </summary>
		public static void SetIconOffset( this DataGridViewColumn _dc,int _offsetX,int _offsetY )
		{
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
            if (cpe.DecorateData == null)
            {
                cpe.DecorateData = new CellDecorateData() ;
            }
            cpe.DecorateData.IconOffsetX = _offsetX;
            cpe.DecorateData.IconOffsetY = _offsetY;
        }

        /// <summary>
        /// The filter config sits directly on the container with no nested object, so there is no
        /// second creation step.
        /// </summary>
        public static void SetFilter(this DataGridViewColumn _dc, ColumnFilterConfig _source)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            ( _dc.HeaderCell.Style.Tag as ColumnPropertyExData ).FilterConfig = _source;
        }

        public static ColumnFilterConfig GetFilter(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                // Returns what SetFilter last stored for this column; with no tag at all the
                // result is null.
                return (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).FilterConfig;
            }
            return null;
        }

        /// <summary>
        /// Footer data goes on the same container, so setting it keeps any offsets or filter
        /// already stored.
        /// </summary>
        public static void SetFooter(this DataGridViewColumn _dc, CellFooterData _footer)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            ( _dc.HeaderCell.Style.Tag as ColumnPropertyExData ).Footer = _footer;
        }

        public static CellFooterData GetFooter(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                return (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).Footer ;
            }
            return null;
        }      

        /// <summary>
        /// 设定附带扩展窗体
        /// </summary>
        public static void SetFloatDialog(this DataGridViewColumn _dc, Form _dialog)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).FloatDialog = _dialog;
        }

        /// <summary>
        /// Gives back the form last passed to SetFloatDialog for this column, or null when the
        /// header style has no tag.
        /// </summary>
        public static Form GetFloatDialog(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                return (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).FloatDialog;
            }
            return null;
        }

        /// <summary>
        /// Spinner settings sit next to the other column data on the shared container.
        /// </summary>
        public static void SetNumericSpinner(this DataGridViewColumn _dc, NumericSpinnerData _cfg)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).NumericSpinnerData = _cfg;
        }

        public static NumericSpinnerData GetNumericSpinner(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                return (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).NumericSpinnerData;
            }
            return null;
        }

        /// <summary>
        /// The cross-cell X lives in CellAssistData, apart from the offset data, and reads 0 when
        /// no CellAssistData exists.
        /// </summary>
        public static int GetCorssCellInitX(this DataGridViewColumn _dc)
        {
			if( _dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null )
			{
				ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData ;
                if (cpe != null && cpe.AssistData != null)
                {
                    return cpe.AssistData.CrossCellInitX;
                }
            }
            return 0;
        }

		public static void SetCorssCellInitX(this DataGridViewColumn _dc,int _x )
		{
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
            // Created on the first cross-cell X write when the container has none yet.
            if (cpe.AssistData == null)
            {
                cpe.AssistData = new CellAssistData() ;
            }
            cpe.AssistData.CrossCellInitX = _x;
        }

        /// <summary>
        /// CheckBox Style
        /// </summary>
        public static void SetCheckStyle(this DataGridViewCheckBoxColumn _dc,DataGridViewColumnCheckBoxStyle _style)
        {
            // Only checkbox columns can set a style here, while GetCheckStyle reads from any
            // column.
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).CheckBoxStyle = _style;
        }

        public static DataGridViewColumnCheckBoxStyle GetCheckStyle(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                ColumnPropertyExData cpe = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                // A tag of another type counts as unset instead of being read as a style.
                if (cpe == null)
                {
                    return DataGridViewColumnCheckBoxStyle.Default;
                }
                return cpe.CheckBoxStyle;
            }
            // Default covers columns whose header style has no tag, such as any column never
            // passed to a setter here.
            return DataGridViewColumnCheckBoxStyle.Default;
        }

    }
}
