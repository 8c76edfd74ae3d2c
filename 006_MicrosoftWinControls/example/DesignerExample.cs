// Example: the label designer on a form with a label, a barcode, a QR code and a picture element placed,
// the barcode moved with the arrow key and shown in the property editor.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Designers;
using Microsoft.WinControls.Designers.Common;
using Models.LabelModel;

static class DesignerExample
{
    [STAThread]
    static void Main()
    {
        Form form = new Form() { Text = "标签设计", Size = new Size(900, 520) };
        LabelDesigner designer = new LabelDesigner() { Dock = DockStyle.Fill };
        PropertyEditor editor = new PropertyEditor() { Dock = DockStyle.Right, Width = 320 };
        form.Controls.Add(designer);
        form.Controls.Add(editor);
        // 选中或改动元素后刷新属性表，属性表改动后刷新画面（在 InitFace 前挂上，画板才会转发）
        designer.AfterDataChanged = (s, e) => editor.RefreshData(designer.GetSelectedObjects());
        designer.InitFace();
        editor.PropertyChanged = (s, e) => designer.RefreshFace();

        Bitmap picture = new Bitmap(60, 60);
        using (Graphics g = Graphics.FromImage(picture))
        {
            g.Clear(Color.LightSkyBlue);
            g.FillEllipse(Brushes.OrangeRed, 10, 10, 40, 40);
        }
        PaperData paper = new PaperData() { Width = 400, Height = 240 };
        paper.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Label, Text = "商品名称", Left = 20, Top = 20, Width = 150, Height = 30, Font = new Font("宋体", 16, GraphicsUnit.Pixel) });
        paper.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Field, FieldName = "productcode", Text = "6901234567892", PresentType = DesignerElementPresentType.条码, Left = 20, Top = 80, Width = 200, Height = 70 });
        paper.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Field, FieldName = "productcode", Text = "6901234567892", PresentType = DesignerElementPresentType.二维码, Left = 280, Top = 120, Width = 80, Height = 80 });
        paper.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Picture, Image = picture, Left = 280, Top = 20, Width = 80, Height = 80 });

        form.Shown += (s, e) =>
        {
            designer.ShowData(paper);
            DesignerElementBase barcode = designer.paper.Controls.Count > 0 ? FindBarcode(designer.paper) : null;
            barcode.SetFoucs();
            for (int i = 0; i < 30; i++)
            {
                designer.ProcessKeys(Keys.Right);
            }
            editor.RefreshData(designer.GetSelectedObjects());
            Console.WriteLine("条码元素位置: " + barcode.Location);
        };
        Application.Run(form);
    }

    static DesignerElementBase FindBarcode(Paper _paper)
    {
        foreach (Control c in _paper.Controls)
        {
            DesignerElementBase element = c as DesignerElementBase;
            if (element != null && element.Config.PresentType == DesignerElementPresentType.条码)
            {
                return element;
            }
        }
        return null;
    }
}
