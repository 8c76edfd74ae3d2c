using System;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 设置、获取属性的统一基类。
    /// </summary>
    public class PropertyBase : Component
    {
        public PropertyValueChanged ValueChanged;
        public void NotifyParent(object _oldValue, object _newValue)
        {
            // Compares string forms, so values with equal ToString raise nothing. A null _oldValue
            // compares as an empty string.
            if ((ValueChanged != null) && (Convert.ToString(_oldValue) != Convert.ToString(_newValue)))
            {
                this.ValueChanged(this, _newValue);
            }
        }

        public void NotifyParent(Font _src, Font _new)
        {
            if (ValueChanged != null)
            {
                // Family, size, unit, bold, italic, underline and strikeout changes raise a notification.
                if ((_src.FontFamily != _new.FontFamily) || (_src.Size != _new.Size) || (_src.Unit != _new.Unit) || (_src.Bold != _new.Bold)
                    || (_src.Italic != _new.Italic) || (_src.Underline != _new.Underline) || (_src.Strikeout != _new.Strikeout))
                {
                    _src = _new;
                    this.ValueChanged(this, _new);
                }
            }
        }

    }
}
