using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 界面辅助：延时调用、弹出窗体定位、遮罩对话框
    /// </summary>
    public static class UIAssistor
    {
        private const BindingFlags MethodFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        /// <summary>
        /// 未执行的不重复调用（对象+方法名 → 计时器）
        /// </summary>
        private static readonly Dictionary<string, Timer> m_pendingCalls = new Dictionary<string, Timer>();

        /// <summary>
        /// 延时（毫秒）后在界面线程调用对象的方法（含私有方法）
        /// </summary>
        public static void AsyncCall(object _target, string _method, object[] _args, int _span)
        {
            Timer timer = new Timer() { Interval = Math.Max(1, _span) };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                timer.Dispose();
                Invoke(_target, _method, _args);
            };
            timer.Start();
        }

        /// <summary>
        /// 延时调用；延时内再次请求同一对象的同一方法时重新计时，只执行最后一次
        /// </summary>
        public static void AsyncNotRepeatCall(Control _host, object _target, string _method, object[] _args, int _span)
        {
            string key = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(_target) + "." + _method;
            Timer timer;
            if (m_pendingCalls.TryGetValue(key, out timer))
            {
                timer.Stop();
                timer.Dispose();
            }
            timer = new Timer() { Interval = Math.Max(1, _span) };
            m_pendingCalls[key] = timer;
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                timer.Dispose();
                m_pendingCalls.Remove(key);
                if (_host == null || !_host.IsDisposed)
                {
                    Invoke(_target, _method, _args);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// 延时设置焦点
        /// </summary>
        public static void AsyncSetFocus(Control _ctl, int _span)
        {
            AsyncCall(_ctl, "Focus", null, _span);
        }

        /// <summary>
        /// 触发控件事件，如 "EventMouseDown" 调用 OnMouseDown
        /// </summary>
        public static void CallEvent(Control _ctl, object _sender, string _eventName, EventArgs _args)
        {
            string name = _eventName.StartsWith("Event") ? _eventName.Substring(5) : _eventName;
            MethodInfo mi = FindMethod(_ctl.GetType(), "On" + name);
            if (mi == null)
            {
                throw new MissingMethodException(_ctl.GetType().FullName, "On" + name);
            }
            if (_args == null)
            {
                Type argType = mi.GetParameters()[0].ParameterType;
                _args = argType == typeof(MouseEventArgs) ? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) : EventArgs.Empty;
            }
            mi.Invoke(_ctl, new object[] { _args });
        }

        /// <summary>
        /// 计算弹出窗体相对关联控件的屏幕位置；不忽略越界时，超出屏幕工作区则翻到另一侧
        /// </summary>
        public static PopupFormPositionInfo GetPopupFormPositionInfo(Control _link, Form _popup, FormHorizontalAlign _horizontal, FormVerticalAlign _vertical, bool _isIgnoreOverflow)
        {
            Rectangle link = _link.RectangleToScreen(_link.ClientRectangle);
            Rectangle area = Screen.FromControl(_link).WorkingArea;
            if (!_isIgnoreOverflow)
            {
                if (_horizontal == FormHorizontalAlign.Left && link.Left + _popup.Width > area.Right)
                    _horizontal = FormHorizontalAlign.Right;
                else if (_horizontal == FormHorizontalAlign.Right && link.Right - _popup.Width < area.Left)
                    _horizontal = FormHorizontalAlign.Left;
                if (_vertical == FormVerticalAlign.Bottom && link.Bottom + _popup.Height > area.Bottom)
                    _vertical = FormVerticalAlign.Top;
                else if (_vertical == FormVerticalAlign.Top && link.Top - _popup.Height < area.Top)
                    _vertical = FormVerticalAlign.Bottom;
            }
            int x = _horizontal == FormHorizontalAlign.Left ? link.Left : link.Right - _popup.Width;
            int y = _vertical == FormVerticalAlign.Bottom ? link.Bottom : link.Top - _popup.Height;
            return new PopupFormPositionInfo()
            {
                Point = new Point(x, y),
                HorizontalAlign = _horizontal,
                VerticalAlign = _vertical
            };
        }

        /// <summary>
        /// 设置控件背景图（居中）；非初始化时立即重绘
        /// </summary>
        public static void SetControlBackgrounImage(Control _ctl, Image _image, bool _isInit)
        {
            _ctl.BackgroundImage = _image;
            _ctl.BackgroundImageLayout = ImageLayout.Center;
            if (!_isInit)
            {
                _ctl.Refresh();
            }
        }

        /// <summary>
        /// 在所有者窗体上加半透明遮罩后显示模式对话框
        /// </summary>
        public static DialogResult ShowMaskDialog(Form _owner, Form _dialog)
        {
            using (Form mask = new Form())
            {
                mask.FormBorderStyle = FormBorderStyle.None;
                mask.ShowInTaskbar = false;
                mask.StartPosition = FormStartPosition.Manual;
                mask.BackColor = Color.Black;
                mask.Opacity = 0.3d;
                mask.Bounds = _owner.Bounds;
                mask.Show(_owner);
                _dialog.StartPosition = FormStartPosition.CenterParent;
                DialogResult result = _dialog.ShowDialog(mask);
                mask.Close();
                return result;
            }
        }

        private static void Invoke(object _target, string _method, object[] _args)
        {
            Control ctl = _target as Control;
            if (ctl != null && ctl.IsDisposed)
            {
                return;
            }
            int count = _args == null ? 0 : _args.Length;
            MethodInfo mi = FindMethod(_target.GetType(), _method, count);
            if (mi == null)
            {
                throw new MissingMethodException(_target.GetType().FullName, _method);
            }
            mi.Invoke(_target, _args);
        }

        private static MethodInfo FindMethod(Type _type, string _method, int _argCount = 1)
        {
            for (Type t = _type; t != null; t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(MethodFlags))
                {
                    if (mi.Name == _method && mi.GetParameters().Length == _argCount)
                    {
                        return mi;
                    }
                }
            }
            return null;
        }
    }
}
