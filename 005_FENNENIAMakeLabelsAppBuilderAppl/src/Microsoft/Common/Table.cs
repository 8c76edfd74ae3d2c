using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Microsoft.Common
{
    /// <summary>
    /// DataTable 操作
    /// </summary>
    public static class Table
    {
        /// <summary>
        /// DataTable → 对象列表。_mapping 形如 "列名 as 属性名,..."，未映射的列按同名属性赋值
        /// </summary>
        /// <param name="_exParam">保留参数（调用处为 null）</param>
        /// <param name="_exParam2">保留参数（调用处为 null）</param>
        public static List<T> ConvertTableToList<T>(DataTable _dt, string _mapping, object _exParam = null, object _exParam2 = null) where T : new()
        {
            List<T> list = new List<T>();
            if (_dt == null)
                return list;
            Dictionary<string, string> mapping = ParseMapping(_mapping);
            PropertyInfo[] props = typeof(T).GetProperties();
            foreach (DataRow row in _dt.Rows)
            {
                T item = new T();
                foreach (DataColumn col in _dt.Columns)
                {
                    string propName;
                    if (!mapping.TryGetValue(col.ColumnName, out propName))
                        propName = col.ColumnName;
                    PropertyInfo prop = props.FirstOrDefault(p => string.Equals(p.Name, propName, StringComparison.OrdinalIgnoreCase) && p.CanWrite);
                    object value = row[col];
                    if (prop == null || value == DBNull.Value)
                        continue;
                    Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    prop.SetValue(item, type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type));
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 去掉逗号分隔列出的列
        /// </summary>
        public static void RemoveColumns(DataTable _dt, string _fields)
        {
            if (_dt == null || string.IsNullOrEmpty(_fields))
                return;
            foreach (string field in _fields.Split(','))
            {
                string name = field.Trim();
                if (name.Length > 0 && _dt.Columns.Contains(name))
                {
                    _dt.Columns.Remove(name);
                }
            }
        }

        /// <summary>
        /// 给行的列赋值（列不存在则忽略，null 写为 DBNull）
        /// </summary>
        public static void SetValue(DataRow _row, string _column, object _value)
        {
            if (!_row.Table.Columns.Contains(_column))
                return;
            _row[_column] = _value ?? DBNull.Value;
        }

        private static Dictionary<string, string> ParseMapping(string _mapping)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrWhiteSpace(_mapping))
                return result;
            foreach (string part in _mapping.Split(','))
            {
                string[] pair = part.Trim().Split(new[] { " as ", " AS " }, StringSplitOptions.None);
                if (pair.Length == 2)
                {
                    result[pair[0].Trim()] = pair[1].Trim();
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 常用工具
    /// </summary>
    public static class Tool
    {
        /// <summary>
        /// 左补0到指定长度，如 ("5", 6) → "000005"
        /// </summary>
        public static string ConvertToCode(string _value, int _length)
        {
            return (_value ?? string.Empty).PadLeft(_length, '0');
        }
    }
}
