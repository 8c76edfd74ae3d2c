/*
 * Plain property holders for data-grid cells: one holds a starting X across cells, the other holds
 * content offsets, an icon image and two icon offset pairs.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Microsoft.WinControls.Default.DataGrid
{
    internal class CellAssistData
    {
        public int CrossCellInitX { get; set; }
    }


    public class CellDecorateData
    {

        public int OffsetX { get; set; }
        public int OffsetY { get; set; }

        public int IconOffsetX { get; set; }
        public int IconOffsetY { get; set; }
        /// <summary>
        /// Defaults to null; nothing here draws or disposes it.
        /// </summary>
        public Image Icon { get; set; }


        public int EcIconOffsetX { get; set; }
        public int EcIconOffsetY { get; set; }
    }
}
