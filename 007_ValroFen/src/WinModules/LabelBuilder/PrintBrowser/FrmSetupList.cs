using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.AjaxJsonEx;
using Microsoft.WinControls.Designers.CacheDao.Print;

namespace WinModules.LabelBuilder.PrintBrowser
{
    /// <summary>
    /// 选择打印方案：PrintSetupDao 保存的方案
    /// </summary>
    public class FrmSetupList : Form
    {
        private readonly ListBox lstSetup;

        /// <summary>
        /// 选中的方案
        /// </summary>
        public PrintSetupData Result { get; private set; }

        public FrmSetupList()
        {
            this.Text = "选择打印方案";
            this.Size = new Size(320, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            lstSetup = new ListBox() { Dock = DockStyle.Fill, DisplayMember = "SetupName", Font = new Font("微软雅黑", 10F) };
            lstSetup.DoubleClick += btnOK_Click;
            Button btnOK = new Button() { Text = "确定", Dock = DockStyle.Bottom, Height = 32 };
            btnOK.Click += btnOK_Click;
            this.Controls.Add(lstSetup);
            this.Controls.Add(btnOK);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!Directory.Exists(PrintSetupDao.CachePath))
                return;
            foreach (string file in Directory.GetFiles(PrintSetupDao.CachePath, "*.json"))
            {
                lstSetup.Items.Add(JsonTool.Deserialize<PrintSetupData>(File.ReadAllText(file, Encoding.UTF8)));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Result = lstSetup.SelectedItem as PrintSetupData;
            if (Result != null)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
