/*
 * Serializable holder for a background image and its margin; the image starts null until it is
 * set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    [Serializable]
    public class BackgroundData
    {

        public Padding Margin { get; set; }

        private Image m_image = null;
        public Image Image
        {
            get { return m_image; }
            set { m_image = value; }
        }
    }
}
