using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Designers;
using Microsoft.WinControls.Designers.Common;
using Models.LabelModel;

namespace Enterprise.Tests.WinControls
{
    /// <summary>
    /// A shown form holding the label designer, loaded with a label, a barcode and a picture.
    /// </summary>
    internal sealed class DesignerHost : IDisposable
    {
        public Form Form { get; }
        public LabelDesigner Designer { get; }
        public int Changes { get; private set; }

        public DesignerHost(PaperData _data = null)
        {
            Form = new Form() { Size = new Size(800, 600), ShowInTaskbar = false };
            Designer = new LabelDesigner() { Dock = DockStyle.Fill };
            Form.Controls.Add(Designer);
            // A host listens for changes before the paper is made, as the label maker's form does.
            Designer.AfterDataChanged = (s, e) => Changes++;
            Designer.InitFace();
            Form.Show();
            Designer.ShowData(_data ?? CreateData());
            Application.DoEvents();
        }

        public static PaperData CreateData()
        {
            Bitmap picture = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.Orange);
            }
            PaperData data = new PaperData() { Width = 400, Height = 240 };
            data.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Label, Text = "商品名称", Left = 20, Top = 20, Width = 150, Height = 30 });
            data.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Field, FieldName = "productcode", Text = "6901234567892", PresentType = DesignerElementPresentType.条码, Left = 20, Top = 80, Width = 200, Height = 70 });
            data.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Picture, Image = picture, Left = 280, Top = 20, Width = 80, Height = 80 });
            return data;
        }

        public DesignerElementBase Element(DesignerElementType _type)
        {
            return Designer.paper.Controls.OfType<DesignerElementBase>().First(e => e.Config.ElementType == _type);
        }

        public DesignerElementConfig Saved(DesignerElementType _type)
        {
            return Designer.GetData().ElementList.First(c => c.ElementType == _type);
        }

        /// <summary>
        /// Runs the message loop until the designer reports a change (its timers need it).
        /// </summary>
        public bool WaitForChange(int _before)
        {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            while (Changes == _before && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return Changes > _before;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
