using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    /// <summary>
    /// 属性显示顺序
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        public int Order { get; private set; }

        public PropertyOrderAttribute(int order)
        {
            this.Order = order;
        }
    }

    /// <summary>
    /// 按PropertyOrder排列属性的转换器，未标顺序的排在最后
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            // 稳定排序：顺序号相同的保持原有先后，未标顺序的排在最后
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in pdc)
            {
                list.Add(pd);
            }
            string[] names = list.OrderBy(p => GetOrder(p)).Select(p => p.Name).ToArray();
            return pdc.Sort(names);
        }

        private static int GetOrder(PropertyDescriptor pd)
        {
            PropertyOrderAttribute poa = pd.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute;
            return poa == null ? int.MaxValue : poa.Order;
        }
    }
}
