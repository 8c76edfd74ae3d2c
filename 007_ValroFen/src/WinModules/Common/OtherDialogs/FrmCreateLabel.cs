using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;

namespace WinModules.Common.OtherDialogs
{
    /// <summary>
    /// 新建标签 / 重命名标签
    /// </summary>
    public class FrmCreateLabel : Form
    {
        public TextBox txtInput;

        /// <summary>
        /// add：新建；edit：重命名
        /// </summary>
        public string Action { get; set; }

        public LabelPresentConfigData Present { get; set; }

        public LabelData LabelData { get; set; }

        public LabelProxyBase Proxy { get; set; }

        public LabelData Result { get; private set; }

        public FrmCreateLabel()
        {
            this.Text = "标签名称";
            this.ClientSize = new Size(320, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            txtInput = new TextBox() { Name = "txtInput", Location = new Point(12, 14), Width = 296, Font = new Font("微软雅黑", 10F) };
            var btnOK = new Button() { Name = "btnOK", Text = "确定", Location = new Point(152, 52), Width = 75 };
            var btnCancel = new Button() { Name = "btnCancel", Text = "取消", Location = new Point(233, 52), Width = 75, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_click;
            this.Controls.Add(txtInput);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Text = Action == "edit" ? "修改标签名称" : "新建标签";
        }

        private void btnOK_click(object sender, EventArgs e)
        {
            string name = txtInput.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show("请输入标签名称！", "验证提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Action == "edit" && LabelData != null)
            {
                var label = Serial.Copy(LabelData) as LabelData;
                label.LabelName = name;
                if (!label.IsNew && Proxy != null)
                {
                    SQLResult<LabelData> result = Proxy.Update(label);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        MessageBox.Show(result.ErrMessage, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    label = result.Data;
                }
                Result = label;
            }
            else
            {
                Result = new LabelData() { LabelName = name, IsNew = true, PaperData = new PaperData() };
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
