using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;

namespace WinModules.LabelBuilder.LabelManage
{
    /// <summary>
    /// 选择标签对话框
    /// </summary>
    public class FrmList_SelectDialog : Form
    {
        private readonly ListBox lstLabel;

        public LabelData CurrentLabel { get; set; }

        public LabelProxyBase Proxy { get; set; }

        public LabelPresentConfigData Present { get; set; }

        /// <summary>
        /// 选定的标签
        /// </summary>
        public LabelData Result { get; private set; }

        public FrmList_SelectDialog()
        {
            this.Text = "选择标签";
            this.Width = 360;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            lstLabel = new ListBox() { Dock = DockStyle.Fill, Font = new Font("微软雅黑", 10F), IntegralHeight = false };
            lstLabel.FormattingEnabled = true;
            lstLabel.Format += lstLabel_format;
            lstLabel.DoubleClick += btnOK_click;
            var btnOK = new Button() { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom, Height = 36 };
            btnOK.Click += btnOK_click;
            this.Controls.Add(lstLabel);
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (var label in LabelListAssistor.SelectLabels())
            {
                lstLabel.Items.Add(label);
                if (CurrentLabel != null && label.LabelId == CurrentLabel.LabelId)
                {
                    lstLabel.SelectedItem = label;
                }
            }
        }

        private void lstLabel_format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = Entity.GetValue<string>(e.ListItem, Present == null ? "LabelName" : Present.DisplayName);
        }

        private void btnOK_click(object sender, EventArgs e)
        {
            Result = lstLabel.SelectedItem as LabelData;
            if (Result != null)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
