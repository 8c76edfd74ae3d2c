
/*
 * Pairs a display object with a value object inside SelectProductForm, storing both exactly as
 * passed to the constructor.
 */
using Microsoft.WinControls.Base;


using System;
using System.Windows.Forms;

using ComBusinessLayer;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    public partial class SelectProductForm : FlatDefaultBase
    {
        private class ComboBoxItem
        {
            /// <summary>
            /// Accepts any objects, including null, without checks, and both properties can be
            /// reassigned later.
            /// </summary>
            public ComboBoxItem(object displayMember, object valueMember)
            {
                DisplayMember = displayMember;
                ValueMember = valueMember;
            }
            public object DisplayMember { get; set; }
            public object ValueMember { get; set; }
           
        }
    }


}
