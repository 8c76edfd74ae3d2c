using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using global::BraneLin.BY.MakeLabels.AppBuilder;
using global::FENNENIA.MakeLabels;
using global::SeviceLayer.DbService;
using global::ValroFen.WinModules.LabelBuilder.Index;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// The program's start: main window with the print list, the three views, the clock and closing.
    /// </summary>
    public class StartTests : LabelMakerDb
    {
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        internal static void Raise(object target, string handler, object sender)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { sender, EventArgs.Empty });
        }

        [Fact]
        public void MainWindow_OpensMaximizedOnThePrintList_SwitchesViews_AndCloses()
        {
            LabelManage win = Program.CreateMainWindow();
            // (Xvfb has no window manager to maximize a shown window, so the state is read before showing)
            Assert.Equal(FormWindowState.Maximized, win.WindowState);
            win.Show();
            Pump();

            Assert.Equal("标签打印", win.Text);
            Assert.Equal("测试门店", Find<Label>(win, "storenamelbl").Text);
            Assert.Equal("张三", Find<Label>(win, "operatornamelbl").Text);
            Assert.Equal(DateTime.Now.ToString("MM-dd"), Find<Label>(win, "daylbl").Text);
            Assert.Matches(@"^\d\d:\d\d$", Find<Label>(win, "timelbl").Text);
            // the six preset templates are in place after the start
            Assert.Equal(6L, Convert.ToInt64(DbHelper.ExecuteScalar("select count(1) from t_label_print_label where LabelId in (99972290000001, 99972290000002, 99972290000003, 99972290000004, 99972290000105, 99972290000106)")));

            Panel printing = Find<Panel>(win, "LabelPrinting"), design = Find<Panel>(win, "centerpanel"), settings = Find<Panel>(win, "PrintSetup");
            Assert.True(printing.Visible);
            Assert.Single(printing.Controls.OfType<PrintLaberList>());

            Raise(win, "labelSetpanel_Click", Find<Panel>(win, "labelDesignpanel"));
            Assert.True(design.Visible && !printing.Visible && !settings.Visible);
            Assert.Single(design.Controls.OfType<LabelDesignLayout>());

            Raise(win, "labelSetpanel_Click", Find<Label>(win, "label4"));
            Assert.True(settings.Visible && !printing.Visible && !design.Visible);
            Assert.Single(settings.Controls.OfType<PrintSetupSetting>());

            Raise(win, "labelSetpanel_Click", Find<Panel>(win, "labelPrintpanel"));
            Assert.True(printing.Visible && !design.Visible && !settings.Visible);

            Raise(win, "closepb_Click", null);
            Pump(200);
            Assert.False(win.Visible);
            win.Dispose();
        }
    }
}
