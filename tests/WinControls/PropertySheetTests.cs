using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace;
using Microsoft.WinControls.Designers.PropertyGrid;
using Models.LabelModel;
using Xunit;

namespace Enterprise.Tests.WinControls
{
    public class PropertySheetTests
    {
        [Fact]
        public void PropertySorterListsRowsByPropertyOrder_UnorderedLast()
        {
            UiThread.Run(() =>
            {
                FieldBarCodeConfig face = new FieldBarCodeConfig();
                TypeConverter converter = TypeDescriptor.GetConverter(face);
                Assert.IsType<PropertySorter>(converter);

                PropertyDescriptorCollection rows = converter.GetProperties(null, face, new System.Attribute[] { BrowsableAttribute.Yes });
                int[] orders = rows.Cast<PropertyDescriptor>()
                    .Select(p => (p.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute)?.Order ?? int.MaxValue)
                    .ToArray();
                Assert.Equal(orders.OrderBy(o => o).ToArray(), orders);
                Assert.Equal("AutoSize", rows[0].Name);
                Assert.Contains("Format", rows.Cast<PropertyDescriptor>().Select(p => p.Name));
                // Hidden rows of the barcode sheet are not listed.
                Assert.DoesNotContain("Image", rows.Cast<PropertyDescriptor>().Select(p => p.Name));
            });
        }

        [Fact]
        public void EditingABarcodeInTheSheet_WritesBackToTheElement()
        {
            UiThread.Run(() =>
            {
                using (DesignerHost host = new DesignerHost())
                using (PropertyEditor editor = new PropertyEditor())
                {
                    host.Form.Controls.Add(editor);
                    editor.PropertyChanged = (s, e) => host.Designer.RefreshFace();
                    DesignerElementBase barcode = host.Element(DesignerElementType.Field);
                    barcode.SetFoucs();
                    editor.RefreshData(host.Designer.GetSelectedObjects());

                    FieldBarCodeConfig face = Assert.IsType<FieldBarCodeConfig>(editor.property.SelectedObject);
                    Assert.Equal(ZXing.BarcodeFormat.CODE_128, face.Format);
                    GridItem width = FindRow(editor.property, "宽度");
                    width.PropertyDescriptor.SetValue(face, 240);
                    face.Format = ZXing.BarcodeFormat.EAN_13;
                    RaiseValueChanged(editor, width);

                    DesignerElementConfig saved = host.Saved(DesignerElementType.Field);
                    Assert.Equal(240, barcode.Width);
                    Assert.Equal(240, saved.Width);
                    Assert.Equal((int)ZXing.BarcodeFormat.EAN_13, saved.DefaultBarCodeFormat);
                }
            });
        }

        [Fact]
        public void EditingThePaperInTheSheet_ResizesItInMillimetres()
        {
            UiThread.Run(() =>
            {
                using (DesignerHost host = new DesignerHost())
                using (PropertyEditor editor = new PropertyEditor())
                {
                    host.Form.Controls.Add(editor);
                    editor.PropertyChanged = (s, e) => host.Designer.RefreshFace();
                    host.Designer.paper.SetFoucs();
                    editor.RefreshData(host.Designer.GetSelectedObjects());

                    // 400 x 240 pixels at 4 pixels per millimetre.
                    FacePaperConfig face = Assert.IsType<FacePaperConfig>(editor.property.SelectedObject);
                    Assert.Equal(new[] { 100, 60 }, new[] { face.Width, face.Height });
                    face.Width = 50;
                    face.Rotating = AngleType.九O度;
                    RaiseValueChanged(editor, FindRow(editor.property, "宽度(mm)"));

                    Assert.Equal(200, host.Designer.paper.Width);
                    PaperData data = host.Designer.GetData();
                    Assert.Equal(200, data.Width);
                    Assert.Equal(90, data.Rotating);
                }
            });
        }

        [Fact]
        public void AutoWidthElementsShowSizeRowsReadOnly()
        {
            UiThread.Run(() =>
            {
                using (DesignerHost host = new DesignerHost())
                using (PropertyEditor editor = new PropertyEditor())
                {
                    host.Form.Controls.Add(editor);
                    DesignerElementBase label = host.Element(DesignerElementType.Label);
                    label.Config.AutoSize = true;
                    label.SetFoucs();
                    editor.RefreshData(host.Designer.GetSelectedObjects());

                    object face = editor.property.SelectedObject;
                    Assert.True(TypeDescriptor.GetProperties(face)["Width"].IsReadOnly);
                    Assert.Equal(EnumBoolEx.单行显示, ((FaceElementBase)face).LineFeed);

                    label.Config.AutoSize = false;
                    editor.RefreshData(host.Designer.GetSelectedObjects());
                    Assert.False(TypeDescriptor.GetProperties(editor.property.SelectedObject)["Width"].IsReadOnly);
                }
            });
        }

        [Fact]
        public void EditingAnItalicUnderlinedLabelInTheSheet_KeepsItItalic()
        {
            UiThread.Run(() =>
            {
                PaperData data = DesignerHost.CreateData();
                DesignerElementConfig stored = data.ElementList.First(c => c.ElementType == DesignerElementType.Label);
                stored.Italic = true;
                stored.Underline = true;
                using (DesignerHost host = new DesignerHost(data))
                using (PropertyEditor editor = new PropertyEditor())
                {
                    host.Form.Controls.Add(editor);
                    editor.PropertyChanged = (s, e) => host.Designer.RefreshFace();
                    DesignerElementBase label = host.Element(DesignerElementType.Label);
                    label.SetFoucs();
                    editor.RefreshData(host.Designer.GetSelectedObjects());

                    GridItem width = FindRow(editor.property, "宽度");
                    width.PropertyDescriptor.SetValue(editor.property.SelectedObject, 160);
                    RaiseValueChanged(editor, width);

                    DesignerElementConfig saved = host.Saved(DesignerElementType.Label);
                    Assert.Equal(160, saved.Width);
                    Assert.True(saved.Italic);
                    Assert.True(saved.Underline);
                }
            });
        }

        private static GridItem FindRow(System.Windows.Forms.PropertyGrid _grid, string _label)
        {
            GridItem root = _grid.SelectedGridItem;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            return Flatten(root).First(i => i.Label == _label);
        }

        private static System.Collections.Generic.IEnumerable<GridItem> Flatten(GridItem _item)
        {
            yield return _item;
            foreach (GridItem child in _item.GridItems)
            {
                foreach (GridItem g in Flatten(child))
                {
                    yield return g;
                }
            }
        }

        private static void RaiseValueChanged(PropertyEditor _editor, GridItem _row)
        {
            // What the grid raises after the user commits a cell.
            typeof(System.Windows.Forms.PropertyGrid).GetMethod("OnPropertyValueChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(_editor.property, new object[] { new PropertyValueChangedEventArgs(_row, 200) });
        }
    }
}
