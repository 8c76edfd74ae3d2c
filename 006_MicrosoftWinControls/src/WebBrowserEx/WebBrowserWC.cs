/*
 * Defines one callback delegate type that takes two strings and two objects and returns nothing.
 */
using System.Windows.Forms;

using System.Security;
using System.Security.Permissions;

namespace Microsoft.WinControls.WebBrowserEx {
    public delegate void WebFormCallbackHandler(string _src, string _action, object _data, object _tag);

}
