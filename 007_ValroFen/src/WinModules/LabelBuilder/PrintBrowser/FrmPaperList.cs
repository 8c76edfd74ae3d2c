using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Designers.CacheDao.Print;

namespace WinModules.LabelBuilder.PrintBrowser
{
    /// <summary>
    /// 选择纸张：当前打印机支持的纸张（毫米）
    /// </summary>
    public class FrmPaperList : Form
    {
        private readonly ListBox lstPaper;

        /// <summary>
        /// 选中的纸张（宽高：毫米）
        /// </summary>
        public PrintPaperSetupData Result { get; private set; }

        public FrmPaperList()
        {
            this.Text = "选择纸张";
            this.Size = new Size(320, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            lstPaper = new ListBox() { Dock = DockStyle.Fill, Font = new Font("微软雅黑", 10F) };
            lstPaper.DoubleClick += btnOK_Click;
            Button btnOK = new Button() { Text = "确定", Dock = DockStyle.Bottom, Height = 32 };
            btnOK.Click += btnOK_Click;
            this.Controls.Add(lstPaper);
            this.Controls.Add(btnOK);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                foreach (System.Drawing.Printing.PaperSize size in new System.Drawing.Printing.PrinterSettings().PaperSizes)
                {
                    lstPaper.Items.Add(new PaperItem(size.PaperName, ToMm(size.Width), ToMm(size.Height)));
                }
            }
            catch (Exception)
            {
                // 没有打印机时只列出常用标签纸
            }
            if (lstPaper.Items.Count == 0)
            {
                lstPaper.Items.Add(new PaperItem("40x30", 40, 30));
                lstPaper.Items.Add(new PaperItem("60x40", 60, 40));
                lstPaper.Items.Add(new PaperItem("A4", 210, 297));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            PaperItem item = lstPaper.SelectedItem as PaperItem;
            if (item == null)
                return;
            Result = new PrintPaperSetupData() { Width = item.Width, Height = item.Height };
            this.DialogResult = DialogResult.OK;
        }

        private static decimal ToMm(int _hundredthInch)
        {
            return Math.Round(_hundredthInch * 25.4m / 100m, 1);
        }

        private class PaperItem
        {
            public PaperItem(string _name, decimal _width, decimal _height)
            {
                Name = _name;
                Width = _width;
                Height = _height;
            }

            public string Name { get; }

            public decimal Width { get; }

            public decimal Height { get; }

            public override string ToString()
            {
                return string.Format("{0}  ({1}×{2}mm)", Name, Width, Height);
            }
        }
    }
}
