/*
 * Stores extra per-cell settings in the cell style's Tag and reads them back with fixed defaults.
 * Hot areas, enabled state, offset height and spinner visibility live in a CellPropertyExData,
 * while the icon lives in the DecorateData of a ColumnPropertyExData. Both share the single Tag,
 * so SetIcon replaces any CellPropertyExData and loses those settings. Getters fall back to null
 * hot areas, enabled true, offset 0, no icon and a visible spinner when the Tag is missing or
 * holds the other type.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 列扩展方法
    /// </summary>
    public static class DataGridViewCellExtension
    {
        public static void SetHotAreas(this DataGridViewCell _cell, List<HotArea> _areas)
        {
            // Each setter creates CellPropertyExData on first use. If Tag holds another type,
            // such as ColumnPropertyExData set by SetIcon, it is replaced.
            if (!(_cell.Style.Tag is CellPropertyExData))
            {
                _cell.Style.Tag = new CellPropertyExData();
            }
            (_cell.Style.Tag as CellPropertyExData).HotAreas = _areas;
        }

        public static List<HotArea> GetHotAreas(this DataGridViewCell _cell)
        {
            if (_cell.Style != null && _cell.Style.Tag != null)
            {
                CellPropertyExData cellData = _cell.Style.Tag as CellPropertyExData;
                if (cellData == null) return null;
                return cellData.HotAreas;
            }
            return null;
        }

        /// <summary>
        /// Stored inverted as Disabled, so a freshly created CellPropertyExData reads as enabled.
        /// </summary>
        public static void SetEnable(this DataGridViewCell _cell, bool _value)
        {
            if (!(_cell.Style.Tag is CellPropertyExData))
            {
                _cell.Style.Tag = new CellPropertyExData();
            }
            (_cell.Style.Tag as CellPropertyExData).Disabled = !_value;
        }

        /// <summary>
        /// Returns true unless a CellPropertyExData is present with Disabled set.
        /// </summary>
        public static bool GetEnable(this DataGridViewCell _cell)
        {
            if (_cell.Style != null && _cell.Style.Tag != null)
            {
                CellPropertyExData cellData = _cell.Style.Tag as CellPropertyExData;
                if (cellData == null) return true;
                return !cellData.Disabled;
            }
            return true;
        }

        public static void SetOffsetHeight(this DataGridViewCell _cell, int _value)
        {
            if (!(_cell.Style.Tag is CellPropertyExData))
            {
                _cell.Style.Tag = new CellPropertyExData();
            }
            (_cell.Style.Tag as CellPropertyExData).OffsetHeight = _value;
        }

        /// <summary>
        /// Returns 0 when no CellPropertyExData is stored; a stored value may be negative.
        /// </summary>
        public static int GetOffsetHeight(this DataGridViewCell _cell)
        {
            if (_cell.Style != null && _cell.Style.Tag != null)
            {
                CellPropertyExData cellData = _cell.Style.Tag as CellPropertyExData;
                if (cellData == null) return 0;
                return cellData.OffsetHeight;
            }
            return 0;
        }

        public static Image GetIcon(this DataGridViewCell _cell)
        {
            if (_cell.Style != null && _cell.Style.Tag != null)
            {
                ColumnPropertyExData cellData = _cell.Style.Tag as ColumnPropertyExData;
                if (cellData == null || cellData.DecorateData == null) return null;
                return cellData.DecorateData.Icon;
            }
            return null;
        }

        /// <summary>
        /// Keeps an existing ColumnPropertyExData and its DecorateData, changing only the icon;
        /// passing null makes GetIcon return null.
        /// </summary>
        public static void SetIcon(this DataGridViewCell _cell, Image _icon)
        {
            if (!(_cell.Style.Tag is ColumnPropertyExData))
            {
                _cell.Style.Tag = new ColumnPropertyExData();
            }
            ColumnPropertyExData colProp = _cell.Style.Tag as ColumnPropertyExData;
            if (colProp.DecorateData == null)
            {
                colProp.DecorateData = new CellDecorateData();                
            }
            colProp.DecorateData.Icon = _icon;
        }

        /// <summary>
        /// 设置在选中状态下不需要显示附加的垂直微调控件
        /// </summary>
        public static void HideNumericSpinner(this DataGridViewCell _cell)
        {
            if (!(_cell.Style.Tag is CellPropertyExData))
            {
                _cell.Style.Tag = new CellPropertyExData();
            }
            (_cell.Style.Tag as CellPropertyExData).IsHideNumericSpinner = true;
        }

        /// <summary>
        /// 获取是否需要显示垂直微调控件
        /// </summary>
        public static bool GetNumericSpinnerVisible(this DataGridViewCell _cell)
        {
            // Only HideNumericSpinner sets the flag and nothing here clears it, so the spinner
            // stays hidden until the Tag is replaced, for example by SetIcon.
            if (_cell.Style != null && _cell.Style.Tag != null)
            {
                CellPropertyExData cellData = _cell.Style.Tag as CellPropertyExData;
                if (cellData == null) return true;
                return !cellData.IsHideNumericSpinner;
            }
            return true;
        }
    }
}
