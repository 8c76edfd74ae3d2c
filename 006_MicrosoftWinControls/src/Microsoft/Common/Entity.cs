using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Common
{
    /// <summary>
    /// 实体对象操作
    /// </summary>
    public static class Entity
    {
        /// <summary>
        /// 取对象属性值（支持 a.b.c 形式）
        /// </summary>
        public static T GetValue<T>(object _obj, string _member)
        {
            return _obj.GetComplexValue<T>(_member);
        }

        /// <summary>
        /// 把一个集合对象转换为指定类型的列表，null 得到空列表
        /// </summary>
        public static List<T> ConvertObjectToList<T>(object _obj)
        {
            List<T> list = new List<T>();
            IEnumerable items = _obj as IEnumerable;
            if (items == null)
            {
                return list;
            }
            foreach (object item in items)
            {
                list.Add((T)item);
            }
            return list;
        }

        /// <summary>
        /// 取列表中某属性的值，用逗号连接（_quote 为 true 时每个值加单引号）
        /// </summary>
        public static string GetIDS<T>(List<T> _list, string _member, bool _quote)
        {
            return string.Join(",", _list.Select(item =>
            {
                string value = Convert.ToString(item.GetComplexProperty(_member));
                return _quote ? "'" + value.Replace("'", "''") + "'" : value;
            }));
        }
    }
}
