using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy;
using global::Microsoft.AjaxJsonEx;
using global::Microsoft.WinControls.Designers.Common;
using global::Models.LabelModel;
using global::SeviceLayer.DbService;
using global::WinModules.Common.OtherDialogs;
using global::WinModules.LabelBuilder.LabelManage;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// Designing a label in the designer window (LabelManage.FrmMain): new, place fields / barcode / QR code / text, save,
    /// rename, delete — stored in t_label_print_label.
    /// </summary>
    public class DesignTests : LabelMakerDb
    {
        private readonly FrmMain frm;

        public DesignTests()
        {
            // the main window puts the preset templates in place before the designer is reached
            new global::ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness.PrintLabelBusiness().InitLabelTemplate();
            frm = new FrmMain() { Proxy = new LabelProxy() };
            frm.Show();
            Pump(300);
        }

        public override void Dispose()
        {
            frm.Close();
            frm.Dispose();
            base.Dispose();
        }

        private void Toolbar(string item)
        {
            ToolStrip bar = (ToolStrip)frm.toolpanel.Controls.Find("toolbar", true).Single();
            ToolStripItem button = bar.Items[item];
            Assert.True(button.Enabled, item + " is disabled");
            // a mouse click on the toolbar raises ItemClicked (PerformClick does not under Mono)
            typeof(ToolPanel).GetMethod("toolbar_itemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(frm.toolpanel, new object[] { bar, new ToolStripItemClickedEventArgs(button) });
            Pump(100);
        }

        /// <summary>
        /// Drags a toolbox entry onto the paper at (x, y) of the paper, as the mouse does.
        /// </summary>
        private void Drop(string toolboxText, int x, int y)
        {
            ToolStripButton button = frm.toolbox.Items.OfType<ToolStripButton>().Single(b => b.Text == toolboxText);
            Paper paper = frm.labelEditor.designer.paper;
            Point screen = paper.PointToScreen(new Point(x, y));
            var data = new DataObject(typeof(ToolStripItem).FullName, button);
            var args = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.Move);
            // the toolbox fills the button's element configuration when the drag starts; the drag itself is replayed on the paper
            button.Tag = FrmMain.CreateElementConfig(((System.Collections.Generic.Dictionary<ToolStripItem, global::Microsoft.WinControls.Designers.CacheDao.Label.FieldElementConfigData>)
                typeof(FrmMain).GetField("m_toolboxFields", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm))[button]);
            typeof(Paper).GetMethod("paper_dragEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(paper, new object[] { paper, args });
            typeof(Paper).GetMethod("paper_dragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(paper, new object[] { paper, args });
            // the dropped element is selected after a 250 ms debounce
            Pump(400);
        }

        private static string StoredContent(string name)
        {
            return Convert.ToString(DbHelper.ExecuteScalar("select Content from t_label_print_label where status=1 and LabelName='" + name + "'"));
        }

        [Fact]
        public void NewLabel_WithFieldsBarcodeQrAndText_IsSavedAsATemplate()
        {
            Dialogs.Answer<FrmCreateLabel>(d => { d.txtInput.Text = "货架价签"; d.AcceptButton.PerformClick(); });
            Toolbar("tbbAdd");
            Assert.Equal("货架价签", frm.labelEditor.GetData().LabelName);

            Drop("商品名称", 10, 10);
            Drop("零售价", 10, 50);
            Drop("商品条码", 10, 90);
            Drop("二维码", 160, 90);
            Drop("文本", 160, 10);
            Assert.Equal(5, frm.labelEditor.designer.GetData().ElementList.Count);

            Toolbar("tbbSave");
            string content = StoredContent("货架价签");
            Assert.False(string.IsNullOrEmpty(content), "template not stored");
            PaperData paper = JsonTool.Deserialize<PaperData>(content);
            Assert.Equal(new[] { "productcode", "productname", "sellprice" },
                paper.ElementList.Where(e => e.ElementType == DesignerElementType.Field).Select(e => e.FieldName).OrderBy(n => n));
            Assert.Single(paper.ElementList, e => e.FieldName == "productcode" && e.PresentType == DesignerElementPresentType.条码);
            Assert.Single(paper.ElementList, e => e.PresentType == DesignerElementPresentType.二维码);
            Assert.Single(paper.ElementList, e => e.ElementType == DesignerElementType.Label && e.Text == "文本");
        }

        [Fact]
        public void SavedLabel_CanBeRenamed_AndDeleted()
        {
            Dialogs.Answer<FrmCreateLabel>(d => { d.txtInput.Text = "临时标签"; d.AcceptButton.PerformClick(); });
            Toolbar("tbbAdd");
            Drop("商品名称", 10, 10);
            Toolbar("tbbSave");
            Assert.False(string.IsNullOrEmpty(StoredContent("临时标签")));

            Dialogs.Answer<FrmCreateLabel>(d => { d.txtInput.Text = "促销价签"; d.AcceptButton.PerformClick(); });
            Toolbar("tbbEdit");
            Assert.True(string.IsNullOrEmpty(StoredContent("临时标签")));
            Assert.False(string.IsNullOrEmpty(StoredContent("促销价签")));

            Dialogs.AnswerMessageBox(DialogResult.OK);
            Toolbar("tbbDelete");
            Assert.True(string.IsNullOrEmpty(StoredContent("促销价签")));
        }
        [Fact]
        public void Label_ExportedToATextFile_ImportsBackIntoTheDesigner()
        {
            Dialogs.Answer<FrmCreateLabel>(d => { d.txtInput.Text = "导出价签"; d.AcceptButton.PerformClick(); });
            Toolbar("tbbAdd");
            Drop("商品名称", 10, 10);
            Drop("商品条码", 10, 60);
            Toolbar("tbbSave");

            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "label-" + Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                Dialogs.AnswerFileDialog(file);
                Toolbar("tbbExport");
                var exported = JsonTool.Deserialize<global::Microsoft.WinControls.Designers.CacheDao.Label.LabelData>(System.IO.File.ReadAllText(file));
                Assert.Equal("导出价签", exported.LabelName);
                Assert.Equal(2, exported.PaperData.ElementList.Count);

                Dialogs.AnswerFileDialog(file);
                Toolbar("tbbImport");
                Assert.True(frm.toolpanel.manager.CurrentLabel.IsNew);
                Assert.Equal(new[] { "productcode", "productname" }, frm.labelEditor.designer.GetData().ElementList.Select(e => e.FieldName).OrderBy(n => n));
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void Export_ToANameWithTwoDots_WritesThatFile_AndLeavesTheShorterNameAlone()
        {
            Dialogs.Answer<FrmCreateLabel>(d => { d.txtInput.Text = "导出价签"; d.AcceptButton.PerformClick(); });
            Toolbar("tbbAdd");
            Drop("商品名称", 10, 10);
            Toolbar("tbbSave");

            string stem = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "label-" + Guid.NewGuid().ToString("N"));
            System.IO.File.WriteAllText(stem + ".txt", "kept");
            try
            {
                Dialogs.AnswerFileDialog(stem + ".v2.txt");
                Toolbar("tbbExport");
                Assert.Equal("kept", System.IO.File.ReadAllText(stem + ".txt"));
                Assert.Equal("导出价签", JsonTool.Deserialize<global::Microsoft.WinControls.Designers.CacheDao.Label.LabelData>(System.IO.File.ReadAllText(stem + ".v2.txt")).LabelName);
            }
            finally
            {
                System.IO.File.Delete(stem + ".txt");
                System.IO.File.Delete(stem + ".v2.txt");
            }
        }
    }
}
