/*
 * Offers three fixed time and date format strings as a drop-down in a property grid, but still
 * accepts any other typed value because the list is not exclusive.
 */
using System.ComponentModel;
using System.Drawing.Printing;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    public class ListStringConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // A new array is built on every call.
            return new StandardValuesCollection(new string[] { "HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss" });
        }
        /// <summary>
        /// 返回false，除下拉列表中的值外，也可输入其他值
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
