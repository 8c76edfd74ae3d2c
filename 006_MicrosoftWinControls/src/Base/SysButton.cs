/*
 * Button subclass whose enabled-change override only calls the base; it declares a silver disabled
 * fore-colour field.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 系统按钮
    /// </summary>
    public class SysButton : Button
    {
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
        }

        private Color m_disabledForeColor = Color.Silver;

    }
}
