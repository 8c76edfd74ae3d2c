/*
 * Plain settable data for one resize handle: a direction string, its position and size, and the
 * cursor to show over it.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    public class AnchorData
    {
        public string Dictrection { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public Cursor Cursor { get; set; }
    }
}
