/*
 * Static WinForms helpers with no shared state. They turn hotkey text such as "Ctrl+Shift+F5" into
 * one integer, locate the running executable, host a Form inside another control, find a direct
 * child control by full type name, and copy control-typed fields from one object to another by
 * reflection. GetShortKeysValue splits a combination on '+' and sums GetShortKeyValue for each
 * part. The two-argument CopyUserInfterfaceElements forwards to the three-argument one with
 * protected-only filtering off.
 */
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;
using System.Reflection;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 程序辅助类
    /// </summary>
    public class AppTool
    {
        /// <summary>
        /// 获取快捷键对应值(仅支持单一的热键)
        /// 支持单字符、D0~D9, 以及 Alt, Control(or Ctrl), Shift, F1, F2, ... F12
        /// </summary>
        /// <param name="_key">键名</param>
        /// <returns>键值</returns>
        public static int GetShortKeyValue(string _key)
        {
            // A one-character name returns its own character code unchanged, so case matters: "S"
            // gives 83 while "s" gives 115.
            if (_key.Length == 1)
            {
                return _key[0];
            }
            else if (_key.Length == 2)
            {
                // Among two-character names only D0 to D9 are recognised; any other two-character
                // name falls through to the switch below.
                if (_key == "D0" || _key == "D1" || _key == "D2" || _key == "D3" || _key == "D4" || _key == "D5" || _key == "D6" || _key == "D7" || _key == "D8" || _key == "D9")
                {
                    // Returns the digit's character code, e.g. "D7" gives '7', which is 55.
                    return _key.Substring(1, 1)[0];
                }
            }

            // Names that match no case below, including the empty string, return 0 and so add
            // nothing when summed; a null name throws at the Length check above.
            int keyValue = 0;
            switch (_key)
            {
                case "Alt":
                    // The modifiers sit in bits above the low 16, which hold the key code, so
                    // adding one to a key code combines them the way Keys flags do: Alt 0x40000,
                    // Control 0x20000, Shift 0x10000.
                    keyValue = 0x40000;
                    break;
                case "Control":
                    keyValue = 0x20000;
                    break;
                // Ctrl is an alias with the same value as Control.
                case "Ctrl":
                    keyValue = 0x20000;
                    break;
                case "Shift":
                    keyValue = 0x10000;
                    break;
                // F1 to F12 map to the consecutive codes 0x70 to 0x7B.
                case "F1":
                    keyValue = 0x70;
                    break;
                case "F2":
                    keyValue = 0x71;
                    break;
                case "F3":
                    keyValue = 0x72;
                    break;
                case "F4":
                    keyValue = 0x73;
                    break;
                case "F5":
                    keyValue = 0x74;
                    break;
                case "F6":
                    keyValue = 0x75;
                    break;
                case "F7":
                    keyValue = 0x76;
                    break;
                case "F8":
                    keyValue = 0x77;
                    break;
                case "F9":
                    keyValue = 0x78;
                    break;
                case "F10":
                    keyValue = 0x79;
                    break;
                case "F11":
                    keyValue = 0x7a;
                    break;
                case "F12":
                    keyValue = 0x7b;
                    break;
            }

            return keyValue;
        }

        /// <summary>
        /// 获取快捷键组对应值
        /// </summary>
        /// <param name="_keys">快捷键组字符串</param>
        /// <returns>键值</returns>
        public static int GetShortKeysValue(string _keys)
        {
            // A literal '+' key can't be named here: "Ctrl++" splits into "Ctrl" and two empty
            // strings, which add 0, giving just 0x20000.
            string[] ary = _keys.Split(new char[]{'+'});

            int keyValue = 0;
            foreach (string k in ary)
            {
                // Values are added, not OR-ed, so part order doesn't matter but a repeated part
                // counts twice: "Ctrl+S" gives 0x20000 + 83 = 0x20053, while "Ctrl+Ctrl" gives
                // 0x40000, the same as "Alt".
                keyValue += GetShortKeyValue(k);
            }

            return keyValue;
        }

        /// <summary>
        /// 获取运行文件目录
        /// </summary>
        /// <returns>运行文件目录</returns>
        public static string GetRunPath()
        {
            // Directory part of Application.ExecutablePath, without a trailing separator.
            return System.IO.Path.GetDirectoryName(Application.ExecutablePath);
        }

        /// <summary>
        /// 获取运行文件名称(包含扩展名)
        /// </summary>
        /// <returns>运行文件名称</returns>
        public static string GetRunFileName()
        {
            // File name and extension of the executable, with the directory removed.
            return System.IO.Path.GetFileName(Application.ExecutablePath);
        }

        /// <summary>
        /// 将窗口添加到某一容器控件内
        /// </summary>
        /// <param name="_container">容器控件，如Panel</param>
        /// <param name="_form">窗口</param>
        public static void AddFormToContainer(Control _container, Form _form)
        {
            // A Form must stop being top level before WinForms accepts it as a child control;
            // adding it while it is still top level throws.
            _form.TopLevel = false;
            _form.FormBorderStyle = FormBorderStyle.None;
            // The form loses its caption and border and fills the container's client area; its
            // visibility is left as it was.
            _form.Dock = DockStyle.Fill;
            _container.Controls.Add(_form);
        }

        /// <summary>
        /// 从指定容器内获取指定类型的控件
        /// </summary>
        /// <param name="_container">容器控件</param>
        /// <param name="_fullName">区分大小写的表示名</param>
        /// <returns>特定类型的控件</returns>
        public static Control GetControlFromContainer(Control _container, string _fullName)
        {
            // Searches only direct children, in collection order, and returns the first whose
            // runtime type full name matches exactly (ordinal, case-sensitive); subclasses of the
            // wanted type don't match, and null comes back when nothing does.
            foreach (Control c in _container.Controls)
            {
                if (c.GetType().FullName == _fullName)
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// 复制控件内所有的UI元素
        /// </summary>
        /// <param name="_source">源Winform控件</param>
        /// <param name="_target">目标Winform控件</param>
        public static void CopyUserInfterfaceElements(Control _source, object _target)
        {
            AppTool.CopyUserInfterfaceElements(_source, _target, false);
        }

        /// <summary>
        /// 复制控件内所有的UI元素
        /// </summary>
        /// <param name="_source">源Winform控件</param>
        /// <param name="_target">目标Winform控件</param>
        /// <param name="_isOlnyProtected">是否仅仅复制Protected成员</param>
        public static void CopyUserInfterfaceElements(Control _source, object _target, bool _isOlnyProtected)
        {
            FieldInfo[] fsSource = _source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty | BindingFlags.GetField);
            FieldInfo[] fsTarget = _target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty | BindingFlags.GetField);

            foreach (FieldInfo f in fsSource)
            {
                string fName = f.Name;

                // A field is a candidate when it isn't the designer's "components" container and
                // either filtering is off or the field is protected; a field named "imageList" is
                // taken regardless of the protected-only filter.
                if ((fName != "components" &&
                    (_isOlnyProtected == false || f.IsFamily == true))
                    || fName == "imageList")
                {
                    foreach (FieldInfo ff in fsTarget)
                    {
                        // The target field must have the same name and the same field type full
                        // name; the first such match ends the inner search whether or not a value
                        // is copied.
                        if (ff.Name == fName && ff.FieldType.FullName == f.FieldType.FullName)
                        {
                            object val = f.GetValue(_source);
                            // Only Control and ImageList values are assigned, by reference, so
                            // source and target then share the same instances; null values and
                            // other types are skipped.
                            if (val is Control || val is ImageList)
                            {
                                ff.SetValue(_target, val);
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
