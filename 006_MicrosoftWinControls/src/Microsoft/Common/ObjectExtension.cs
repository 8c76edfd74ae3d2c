using System;
using System.Drawing;
using System.Reflection;

namespace Microsoft.Common
{
    /// <summary>
    /// 对象属性读写扩展（按名称，含私有成员；a.b.c 形式逐级读取）
    /// </summary>
    public static class ObjectExtension
    {
        private const BindingFlags Flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// 取属性或字段的值，找不到时返回 null
        /// </summary>
        public static object GetProperty(this object _obj, string _name)
        {
            if (_obj == null || string.IsNullOrEmpty(_name))
            {
                return null;
            }
            for (Type t = _obj.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo pi = t.GetProperty(_name, Flags | BindingFlags.DeclaredOnly);
                if (pi != null && pi.GetIndexParameters().Length == 0)
                {
                    return pi.GetValue(_obj, null);
                }
                FieldInfo fi = t.GetField(_name, Flags | BindingFlags.DeclaredOnly);
                if (fi != null)
                {
                    return fi.GetValue(_obj);
                }
            }
            return null;
        }

        /// <summary>
        /// 设置属性或字段的值（按目标类型转换）
        /// </summary>
        public static void SetProperty(this object _obj, string _name, object _value)
        {
            for (Type t = _obj.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo pi = t.GetProperty(_name, Flags | BindingFlags.DeclaredOnly);
                if (pi != null && pi.CanWrite)
                {
                    pi.SetValue(_obj, ChangeType(_value, pi.PropertyType), null);
                    return;
                }
                FieldInfo fi = t.GetField(_name, Flags | BindingFlags.DeclaredOnly);
                if (fi != null)
                {
                    fi.SetValue(_obj, ChangeType(_value, fi.FieldType));
                    return;
                }
            }
            throw new MissingMemberException(_obj.GetType().FullName, _name);
        }

        /// <summary>
        /// 按 a.b.c 路径取值，中途为 null 时返回 null
        /// </summary>
        public static object GetComplexProperty(this object _obj, string _path)
        {
            object current = _obj;
            foreach (string name in _path.Split('.'))
            {
                if (current == null)
                {
                    return null;
                }
                current = current.GetProperty(name);
            }
            return current;
        }

        /// <summary>
        /// 按 a.b.c 路径取值并转换为指定类型
        /// </summary>
        public static T GetComplexValue<T>(this object _obj, string _path)
        {
            object value = _obj.GetComplexProperty(_path);
            if (value == null || value is DBNull)
            {
                return default(T);
            }
            return (T)ChangeType(value, typeof(T));
        }

        /// <summary>
        /// 按 a.b.c 路径设置值
        /// </summary>
        public static void SetComplexProperty(this object _obj, string _path, object _value)
        {
            int pos = _path.LastIndexOf('.');
            object owner = pos < 0 ? _obj : _obj.GetComplexProperty(_path.Substring(0, pos));
            owner.SetProperty(pos < 0 ? _path : _path.Substring(pos + 1), _value);
        }

        /// <summary>
        /// 复制图片
        /// </summary>
        public static Image Copy(this Image _image)
        {
            return _image == null ? null : (Image)_image.Clone();
        }

        private static object ChangeType(object _value, Type _type)
        {
            if (_value == null || _value is DBNull)
            {
                return _type.IsValueType ? Activator.CreateInstance(_type) : null;
            }
            if (_type.IsInstanceOfType(_value) || _type == typeof(object))
            {
                return _value;
            }
            Type type = Nullable.GetUnderlyingType(_type) ?? _type;
            if (type.IsEnum)
            {
                return _value is string ? Enum.Parse(type, (string)_value) : Enum.ToObject(type, _value);
            }
            return Convert.ChangeType(_value, type);
        }
    }
}
