/*
 * Fills a property grid drop-down with the names of the printers installed on the machine and,
 * being exclusive, accepts only a name from that list.
 */
using System.ComponentModel;
using System.Linq;
using System.Drawing.Printing;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    public class PrinterListConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The printers are queried again on each call, and the list is empty when no printer
            // is installed.
            return new StandardValuesCollection(PrinterSettings.InstalledPrinters.Cast<string>().ToArray());
        }
    }
}
