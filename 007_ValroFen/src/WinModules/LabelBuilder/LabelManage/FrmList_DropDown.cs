using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Designers.CacheDao.Label;

namespace WinModules.LabelBuilder.LabelManage
{
    /// <summary>
    /// 标签下拉列表：点选一个标签后回调 AfterConfirm
    /// </summary>
    public class FrmList_DropDown : FlatPopupBase
    {
        private readonly ListBox lstLabel;

        public LabelProxyBase Proxy { get; set; }

        public LabelPresentConfigData Present { get; set; }

        /// <summary>
        /// 选定后的回调（sender, 标签）
        /// </summary>
        public Action<object, object> AfterConfirm { get; set; }

        public FrmList_DropDown()
        {
            lstLabel = new ListBox()
            {
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                Font = new Font("微软雅黑", 10F),
                IntegralHeight = false
            };
            lstLabel.FormattingEnabled = true;
            lstLabel.Format += lstLabel_format;
            lstLabel.Click += lstLabel_click;
            this.Controls.Add(lstLabel);
            lstLabel.BringToFront();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReloadData(null);
        }

        /// <summary>
        /// 重新加载列表，并选中指定标签
        /// </summary>
        public void ReloadData(LabelData _current)
        {
            lstLabel.Items.Clear();
            foreach (var label in LabelListAssistor.SelectLabels())
            {
                lstLabel.Items.Add(label);
                if (_current != null && label.LabelId == _current.LabelId)
                {
                    lstLabel.SelectedItem = label;
                }
            }
        }

        private void lstLabel_format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = Entity.GetValue<string>(e.ListItem, Present == null ? "LabelName" : Present.DisplayName);
        }

        private void lstLabel_click(object sender, EventArgs e)
        {
            var label = lstLabel.SelectedItem as LabelData;
            if (label == null)
                return;
            this.Hide();
            if (AfterConfirm != null)
            {
                AfterConfirm(this, label);
            }
        }
    }
}
