/*
 * A title-bar user control whose only custom state is the TitleText dependency property.
 */
using System.Windows;
using System.Windows.Controls;

namespace NordeTro.CommControls
{
    public partial class UCWinTitle : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 标签 文本，
        /// </summary>
        public static readonly DependencyProperty TitleTextProperty =
          DependencyProperty.Register("TitleText", typeof(string), typeof(UCWinTitle));
        /// <summary>
        /// 标签 文本，
        /// </summary>
        [System.ComponentModel.Description("标签 文本"), System.ComponentModel.Category("输入设置"), System.ComponentModel.DefaultValue("")]
        public string TitleText
        {
            // The wrapper goes straight through GetValue and SetValue; the property is registered
            // without metadata, so its value is null until set, and the DefaultValue attribute
            // only informs designers.
            get { return (string)GetValue(TitleTextProperty); }
            set { SetValue(TitleTextProperty, value); }
        }
        public UCWinTitle()
        {
            this.InitializeComponent();
        }
    }
}
