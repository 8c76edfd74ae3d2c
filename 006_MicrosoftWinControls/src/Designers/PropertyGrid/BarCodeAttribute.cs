/*
 * Empty marker attribute, allowed only on properties, carrying no data of its own.
 */
using System;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    /// <summary>
    /// 一维码
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BarCodeAttribute:Attribute
    {
        public BarCodeAttribute()
        {
        }
    }
}
