/*
 * Holds one shortcut-key row as a bindable model, storing the main key and modifier as Key enum
 * names and building display text from them on each read. Setting key or modifierskey also calls
 * RaisePropertyChanged for the display properties that depend on them, so bound views re-read
 * keyshow, modifierskeyshow and showcombokey. KeyToStringConvert turns a parsed Key into a short
 * label, which showcombokey joins with "+" into text such as "Ctrl+1".
 */
using System;
using System.Windows.Input;

namespace Models.DBModels
{
    /// <summary>
    /// Being marked Serializable means every backing field is serialized, including the cached
    /// display strings, which are recomputed on read anyway.
    /// </summary>
    [Serializable]
    public class t_shortcutkey_Model : NotificationObject
    {
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }

        private int _sid;
        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }

        private int _seq;
        public int seq
        {
            get { return _seq; }
            set { _seq = value; RaisePropertyChanged("seq"); }
        }

        private string _code;
        public string code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("code"); }
        }

        private string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("name"); }
        }

        private int _openflag;
        public int openflag
        {
            get { return _openflag; }
            set { _openflag = value; RaisePropertyChanged("openflag"); }
        }

        /// <summary>
        ///按键字符串
        /// </summary>
        private string _key;
        public string key
        {
            get { return _key; }
            // Besides its own name, this setter notifies the properties derived from _key, so a
            // combined label shown in the view refreshes when only the main key changes.
            set { _key = value; RaisePropertyChanged("key"); RaisePropertyChanged("keyEnum"); RaisePropertyChanged("keyshow"); RaisePropertyChanged("showcombokey"); }
        }

        /// <summary>
        ///组合按键字符串
        /// </summary>
        private string _modifierskey;
        public string modifierskey
        {
            get { return _modifierskey; }
            // Mirrors the key setter: the modifier feeds modifierskeyshow and showcombokey, so
            // both are notified along with this property.
            set { _modifierskey = value; RaisePropertyChanged("modifierskey"); RaisePropertyChanged("modifierskeyEnum"); RaisePropertyChanged("modifierskeyshow"); RaisePropertyChanged("showcombokey"); }
        }

        /// <summary>
        ///按键
        /// </summary>
        private string _keyshow;
        public string keyshow
        {
            get
            {
                // Recomputed on every read, so any value assigned through the setter is
                // overwritten here. Enum.Parse is case-sensitive and throws if _key is not a Key
                // member name or number; for example "NumPad7" parses to Key.NumPad7 and shows
                // "7", while "F5" falls through to the default and shows "F5".
                _keyshow = string.IsNullOrWhiteSpace(_key) ? "" : KeyToStringConvert((Key)Enum.Parse(typeof(Key),_key));
                return _keyshow;
            }
            set { _keyshow = value; RaisePropertyChanged("keyshow"); }
        }

        /// <summary>
        ///组合按键
        /// </summary>
        private string _modifierskeyshow;
        public string modifierskeyshow
        {
            get 
            { 
                // The modifier is parsed with the same Key enum as the main key, so it is stored
                // as a key name such as "LeftCtrl", which shows as "Ctrl". A non-blank value that
                // is not a Key name throws, as in keyshow.
                _modifierskeyshow = string.IsNullOrWhiteSpace(_modifierskey) ? "" : KeyToStringConvert((Key)Enum.Parse(typeof(Key),_modifierskey));
                return _modifierskeyshow; 
            }
            set { _modifierskeyshow = value; RaisePropertyChanged("modifierskeyshow"); }
        }

        private int _KeyType;
        public int KeyType
        {
            get { return _KeyType; }
            set { _KeyType = value; RaisePropertyChanged("KeyType"); }
        }

        private int _paywayisort;
        public int paywayisort
        {
            get { return _paywayisort; }
            set { _paywayisort = value; RaisePropertyChanged("paywayisort"); }
        }

        private string _paywaycode;
        public string paywaycode
        {
            get { return _paywaycode; }
            set { _paywaycode = value; RaisePropertyChanged("paywaycode"); }
        }

        private string _showcombokey;
        public string showcombokey
        {
            get {
                // With a blank modifier only the main key is shown, so no stray "+" appears; for
                // example modifierskey "LeftCtrl" with key "NumPad1" gives "Ctrl+1", and with no
                // modifier just "1".
                if (string.IsNullOrWhiteSpace(_modifierskey))
                {
                    return keyshow;
                }
                return modifierskeyshow + "+" + keyshow; 
            }
            // The getter never reads _showcombokey, so assigning here only raises the
            // notification; the shown text still comes from key and modifierskey.
            set { _showcombokey = value; RaisePropertyChanged("showcombokey"); }
        }

        private int _defflag;

        public int defflag
        {
            get { return _defflag; }
            set { _defflag = value; RaisePropertyChanged("defflag"); }
        }

        private string _payid;

        public string payid
        {
            get { return _payid; }
            set { _payid = value; RaisePropertyChanged("payid"); }
        }

        /// <summary>
        ///键盘语音指定类别
        /// </summary>
        private int _paytype;
        public int paytype
        {
            get { return _paytype; }
            set { _paytype = value; RaisePropertyChanged("paytype"); }
        }

        /// <summary>
        ///水单语音指定类别
        /// </summary>
        private int _VoiceTipType;
        public int VoiceTipType
        {
            get { return _VoiceTipType; }
            set { _VoiceTipType = value; RaisePropertyChanged("VoiceTipType"); }
        }


        /// <summary>
        /// Maps a key to the short label used by keyshow and modifierskeyshow; keys without a case
        /// fall back to their enum name.
        /// </summary>
        public string KeyToStringConvert(Key key)
        {
            string keyStr = string.Empty;

            switch (key) 
            {
                // Numeric keypad keys share labels with their main-keyboard counterparts, so
                // NumPad1 and D1 both give "1", Subtract and OemMinus both give "-", and Divide
                // and Oem2 both give "/".
                case Key.Divide:keyStr = "/";
                    break;
                case Key.Multiply:keyStr = "*";
                    break;
                case Key.Subtract:keyStr = "-";
                    break;
                case Key.Add:keyStr = "+";
                    break;
                case Key.NumPad7:keyStr = "7";
                    break;
                case Key.NumPad8:keyStr = "8";
                    break;
                case Key.NumPad9:keyStr = "9";
                    break;
                case Key.NumPad4:keyStr = "4";
                    break;
                case Key.NumPad5:keyStr = "5";
                    break;
                case Key.NumPad6:keyStr = "6";
                    break;
                case Key.NumPad1:keyStr = "1";
                    break;
                case Key.NumPad2:keyStr = "2";
                    break;
                case Key.NumPad3:keyStr = "3";
                    break;
                case Key.NumPad0:keyStr = "0";
                    break;
                case Key.Decimal:keyStr = ".";
                    break;
                case Key.Up:keyStr = "Up";
                    break;
                case Key.Down:keyStr = "Down";
                    break;
                case Key.Left:keyStr = "Left";
                    break;
                case Key.Right:keyStr = "Right";
                    break;
                // Several Oem keys get printable characters rather than their enum names, which
                // would otherwise show as "Oem5" and similar.
                case Key.Oem5:keyStr = "\\";
                    break;
                case Key.OemPlus:keyStr = "=";
                    break;
                case Key.OemMinus:keyStr = "-";
                    break;
                case Key.D0:keyStr = "0";
                    break;
                case Key.D9:keyStr = "9";
                    break;
                case Key.D8:keyStr = "8";
                    break;
                case Key.D7:keyStr = "7";
                    break;
                case Key.D6:keyStr = "6";
                    break;
                case Key.D5:keyStr = "5";
                    break;
                case Key.D4:keyStr = "4";
                    break;
                case Key.D3:keyStr = "3";
                    break;
                case Key.D2:keyStr = "2";
                    break;
                case Key.D1:keyStr = "1";
                    break;
                case Key.Oem3:keyStr = "`";
                    break;
                case Key.Oem4:keyStr = "{";
                    break;
                case Key.Oem6:keyStr = "}";
                    break;
                case Key.Oem1:keyStr = ";";
                    break;
                case Key.Oem7:keyStr = "\"";
                    break;
                case Key.OemComma:keyStr = ",";
                    break;
                case Key.OemPeriod:keyStr = ".";
                    break;
                case Key.Oem2:keyStr = "/";
                    break;
                case Key.Tab:keyStr = "Tab";
                    break;
                // Key.Capital, Key.Return and Key.Next share values with other Key names
                // (CapsLock, Enter, PageDown), so explicit cases give a fixed label instead of
                // whichever alias name ToString picks.
                case Key.Capital:keyStr = "CapsLock";
                    break;
                // Left and right variants of Shift and Ctrl collapse to one label, so a stored
                // LeftShift and RightShift look the same to the user.
                case Key.LeftShift:keyStr = "Shift";
                    break;
                case Key.LeftCtrl:keyStr = "Ctrl";
                    break;
                case Key.System:keyStr = "Win";
                    break;
                case Key.LeftAlt:keyStr = "Alt";
                    break;
                case Key.RightAlt:keyStr = "AltGr";
                    break;
                case Key.Apps:keyStr = "Menu";
                    break;
                case Key.RightCtrl:keyStr = "Ctrl";
                    break;
                case Key.RightShift:keyStr = "Shift";
                    break;
                case Key.Return:keyStr = "Enter";
                    break;
                case Key.Space:keyStr = "Space";
                    break;
                case Key.Next:keyStr = "PageDown";
                    break;
                // Any other key, letters and function keys included, shows its enum name
                // unchanged, for example Key.A as "A".
                default:keyStr = key.ToString();
                    break;
            }

            return keyStr;
        }
    }
}
