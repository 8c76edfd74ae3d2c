using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;

namespace Microsoft.Common.Extensoin
{
    /// <summary>
    /// 集合扩展
    /// </summary>
    public static class ListExtension
    {
        /// <summary>
        /// 按逗号分隔的属性名依次排序，返回新列表
        /// </summary>
        public static List<T> Sort<T>(this List<T> _list, string _fields, bool _desc)
        {
            if (_list == null || _list.Count == 0)
            {
                return _list;
            }
            IOrderedEnumerable<T> ordered = null;
            foreach (string field in _fields.Split(','))
            {
                string name = field.Trim();
                if (ordered == null)
                {
                    ordered = _desc ? _list.OrderByDescending(x => x.GetComplexProperty(name)) : _list.OrderBy(x => x.GetComplexProperty(name));
                }
                else
                {
                    ordered = _desc ? ordered.ThenByDescending(x => x.GetComplexProperty(name)) : ordered.ThenBy(x => x.GetComplexProperty(name));
                }
            }
            return ordered.ToList();
        }

        /// <summary>
        /// 集合元素个数（null 为 0）
        /// </summary>
        public static int GetCount(this object _obj)
        {
            IEnumerable items = _obj as IEnumerable;
            if (items == null)
            {
                return 0;
            }
            ICollection collection = items as ICollection;
            if (collection != null)
            {
                return collection.Count;
            }
            int count = 0;
            foreach (object item in items)
            {
                count++;
            }
            return count;
        }
    }
}
