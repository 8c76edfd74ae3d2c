using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.PrintPraser;

namespace WinModules.LabelBuilder.PrintBrowser
{
    /// <summary>
    /// 标签打印预览：按当前设置和数据生成打印文档并预览
    /// </summary>
    public class PreviewBrowser : Control
    {
        private readonly PrintPreviewControl preview;
        private readonly Label lblMessage;

        public PreviewBrowser()
        {
            preview = new PrintPreviewControl()
            {
                Dock = DockStyle.Fill,
                AutoZoom = true,
                BackColor = Color.White,
                UseAntiAlias = true
            };
            lblMessage = new Label()
            {
                Dock = DockStyle.Top,
                Height = 24,
                ForeColor = Color.Red,
                TextAlign = ContentAlignment.MiddleLeft,
                Visible = false
            };
            this.Controls.Add(preview);
            this.Controls.Add(lblMessage);
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public PrintSetupData Config { get; set; }

        /// <summary>
        /// 打印数据
        /// </summary>
        public List<object> Data { get; set; }

        /// <summary>
        /// 当前预览的文档
        /// </summary>
        public LabelPrintDocument Document
        {
            get { return preview.Document as LabelPrintDocument; }
        }

        /// <summary>
        /// 按当前设置生成文档
        /// </summary>
        public LabelPrintDocument CreateDocument()
        {
            return new LabelPrintDocument()
            {
                Config = this.Config,
                Data = this.Data ?? new List<object>(),
                Mode = DocumentDisplayMode.Preview,
                DocumentName = "标签打印"
            };
        }

        /// <summary>
        /// 显示指定文档
        /// </summary>
        public void SetDocument(LabelPrintDocument _doc)
        {
            string msg = _doc.ValidateData(_doc.Config);
            lblMessage.Text = msg;
            lblMessage.Visible = !string.IsNullOrEmpty(msg);
            preview.Document = string.IsNullOrEmpty(msg) ? _doc : null;
            preview.InvalidatePreview();
        }

        /// <summary>
        /// 重新生成预览
        /// </summary>
        public void RefreshDocument()
        {
            SetDocument(CreateDocument());
        }
    }
}
