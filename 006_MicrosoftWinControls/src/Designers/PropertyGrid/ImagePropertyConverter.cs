/*
 * Keeps ExpandableObjectConverter behaviour but reports no sub-properties, so property grids show
 * no expand control.
 */
using System.ComponentModel;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    /// <summary>
    /// 图片扩张类
    /// </summary>
    public class ImagePropertyConverter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
