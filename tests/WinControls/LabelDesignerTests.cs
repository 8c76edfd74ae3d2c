using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;
using Models.LabelModel;
using Xunit;

namespace Enterprise.Tests.WinControls
{
    public class LabelDesignerTests
    {
        [Fact]
        public void DroppingAToolboxButton_PlacesItsElementWhereItIsDropped()
        {
            UiThread.Run(() =>
            {
                using (DesignerHost host = new DesignerHost())
                {
                    Paper paper = host.Designer.paper;
                    ToolStripButton button = new ToolStripButton("当前时间")
                    {
                        Tag = new DesignerElementConfig() { ElementType = DesignerElementType.CurrentTime, TimeFormat = "yyyy-MM-dd" }
                    };
                    // The toolbox starts its drag with the ToolStripItem format the paper looks for.
                    DataObject data = new DataObject(typeof(ToolStripItem).FullName, button);
                    Point screen = paper.PointToScreen(new Point(30, 160));
                    DragEventArgs e = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.Move);
                    int before = host.Changes;
                    Raise(paper, "OnDragEnter", e);
                    Raise(paper, "OnDragDrop", e);
                    // The new element is selected, and the selection writes the layout back shortly after.
                    Assert.True(host.WaitForChange(before));

                    DesignerElementConfig placed = host.Saved(DesignerElementType.CurrentTime);
                    Assert.Equal(4, host.Designer.GetData().ElementList.Count);
                    Assert.Equal(new Point(30, 160), new Point(placed.Left, placed.Top));
                    Assert.True(placed.Width > 0 && placed.Height > 0);
                }
            });
        }

        [Fact]
        public void ArrowKeysMoveTheSelectedElement_AndStopAtThePaperEdge()
        {
            UiThread.Run(() =>
            {
                using (DesignerHost host = new DesignerHost())
                {
                    DesignerElementBase picture = host.Element(DesignerElementType.Picture);
                    picture.SetFoucs();
                    host.Designer.ProcessKeys(Keys.Left);
                    host.Designer.ProcessKeys(Keys.Down);
                    host.Designer.ProcessKeys(Keys.Down);
                    Assert.Equal(new Point(279, 22), new Point(host.Saved(DesignerElementType.Picture).Left, host.Saved(DesignerElementType.Picture).Top));

                    // 400 wide paper, element 80 wide at x = 320: already flush with the right edge.
                    picture.Left = 320;
                    host.Designer.ProcessKeys(Keys.Right);
                    Assert.Equal(320, host.Saved(DesignerElementType.Picture).Left);
                    // The label was not selected and stays where it was.
                    Assert.Equal(20, host.Saved(DesignerElementType.Label).Left);
                }
            });
        }

        [Fact]
        public void ControlArrowKeysResizeTheSelectedElement_NotBelowTheMinimum()
        {
            UiThread.Run(() =>
            {
                using (DesignerHost host = new DesignerHost())
                {
                    DesignerElementBase label = host.Element(DesignerElementType.Label);
                    label.SetFoucs();
                    host.Designer.ProcessKeys(Keys.Right | Keys.Control);
                    host.Designer.ProcessKeys(Keys.Down | Keys.Control);
                    Assert.Equal(new Size(151, 31), new Size(host.Saved(DesignerElementType.Label).Width, host.Saved(DesignerElementType.Label).Height));

                    label.Height = 16;
                    host.Designer.ProcessKeys(Keys.Up | Keys.Control);
                    Assert.Equal(16, host.Saved(DesignerElementType.Label).Height);
                }
            });
        }

        [Theory]
        [InlineData(AlignDirection.Left, 20, 20)]
        [InlineData(AlignDirection.Right, 140, 20)]
        [InlineData(AlignDirection.Top, 280, 80)]
        [InlineData(AlignDirection.Bottom, 280, 70)]
        public void AlignMovesTheOtherSelectedElementsToTheFirstClicked(AlignDirection _direction, int _pictureLeft, int _pictureTop)
        {
            UiThread.Run(() =>
            {
                using (DesignerHost host = new DesignerHost())
                {
                    // All selected; the barcode (20,80 200x70) was clicked first, the others later.
                    host.Element(DesignerElementType.Field).ClickIndex = 1;
                    host.Element(DesignerElementType.Picture).ClickIndex = 2;
                    host.Element(DesignerElementType.Label).ClickIndex = 3;
                    host.Designer.ProcessKeys(Keys.A | Keys.Control);

                    host.Designer.SetAlign(_direction.ToString().ToLower());

                    DesignerElementConfig saved = host.Saved(DesignerElementType.Picture);
                    Assert.Equal(new Point(_pictureLeft, _pictureTop), new Point(saved.Left, saved.Top));
                    Assert.Equal(new Point(20, 80), new Point(host.Saved(DesignerElementType.Field).Left, host.Saved(DesignerElementType.Field).Top));
                }
            });
        }

        [Fact]
        public void CopyAndPaste_AddsAnIndependentCopyTenPixelsDownRight()
        {
            UiThread.Run(() =>
            {
                using (DesignerHost host = new DesignerHost())
                {
                    host.Element(DesignerElementType.Field).SetFoucs();
                    host.Designer.ProcessKeys(Keys.C | Keys.Control);
                    host.Designer.ProcessKeys(Keys.V | Keys.Control);

                    var barcodes = host.Designer.GetData().ElementList.Where(c => c.ElementType == DesignerElementType.Field).ToList();
                    Assert.Equal(2, barcodes.Count);
                    DesignerElementConfig copy = barcodes.Single(c => c.Left == 30);
                    Assert.Equal(90, copy.Top);
                    Assert.Equal(DesignerElementPresentType.条码, copy.PresentType);
                    Assert.Equal("6901234567892", copy.Text);
                    Assert.NotSame(barcodes.Single(c => c.Left == 20), copy);
                }
            });
        }

        [Fact]
        public void DeleteKeyRemovesOnlyTheSelectedElement()
        {
            UiThread.Run(() =>
            {
                using (DesignerHost host = new DesignerHost())
                {
                    host.Element(DesignerElementType.Label).SetFoucs();
                    host.Designer.ProcessKeys(Keys.Delete);
                    Assert.Equal(new[] { DesignerElementType.Picture, DesignerElementType.Field },
                        host.Designer.GetData().ElementList.Select(c => c.ElementType).OrderBy(t => t).ToArray());
                }
            });
        }

        [Fact]
        public void PaperDataStoredAsLabelContent_ComesBackUnmodified()
        {
            UiThread.Run(() =>
            {
                string content;
                using (DesignerHost host = new DesignerHost())
                {
                    host.Element(DesignerElementType.Field).SetFoucs();
                    host.Designer.ProcessKeys(Keys.Right);
                    // Stored the way the label table keeps it: PaperData as JSON in Content.
                    content = new LabelData() { LabelName = "测试", PaperData = host.Designer.GetData() }.Content;
                }

                PaperData loaded = new LabelData() { Content = content }.PaperData;
                using (DesignerHost host = new DesignerHost(loaded))
                {
                    Assert.False(host.Designer.IsModify);
                    PaperData data = host.Designer.GetData();
                    Assert.Equal(new Size(400, 240), new Size(data.Width, data.Height));
                    DesignerElementConfig barcode = host.Saved(DesignerElementType.Field);
                    Assert.Equal(new Rectangle(21, 80, 200, 70), new Rectangle(barcode.Left, barcode.Top, barcode.Width, barcode.Height));
                    Assert.Equal(DesignerElementPresentType.条码, barcode.PresentType);
                    Assert.Equal("商品名称", host.Saved(DesignerElementType.Label).Text);
                    Assert.Equal(new Size(20, 20), host.Saved(DesignerElementType.Picture).Image.Size);

                    host.Element(DesignerElementType.Label).SetFoucs();
                    host.Designer.ProcessKeys(Keys.Up);
                    Assert.True(host.Designer.IsModify);
                }
            });
        }

        [Fact]
        public void ALabelStoredItalicAndUnderlined_IsSavedItalicAgain()
        {
            UiThread.Run(() =>
            {
                PaperData data = DesignerHost.CreateData();
                DesignerElementConfig stored = data.ElementList.First(c => c.ElementType == DesignerElementType.Label);
                stored.Italic = true;
                stored.Underline = true;
                using (DesignerHost host = new DesignerHost(data))
                {
                    // Moving the label writes its font back to the stored config.
                    host.Element(DesignerElementType.Label).SetFoucs();
                    host.Designer.ProcessKeys(Keys.Right);
                    DesignerElementConfig saved = host.Saved(DesignerElementType.Label);
                    Assert.True(saved.Italic);
                    Assert.True(saved.Underline);
                }
            });
        }

        private static void Raise(Control _control, string _method, DragEventArgs _args)
        {
            typeof(Control).GetMethod(_method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_control, new object[] { _args });
        }
    }
}
