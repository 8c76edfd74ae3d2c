using System.Windows.Forms;
using ValroFen.WinModules.LabelBuilder.AppFace.Face;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    /// <summary>
    /// 标签设计视图：内嵌标签设计窗体
    /// </summary>
    public class LabelDesignLayout : UserControl
    {
        private readonly LabelManageForm _form;

        public global::WinModules.LabelBuilder.LabelManage.FrmMain frmDesigner;

        public LabelDesignLayout(LabelManageForm form)
        {
            _form = form;
            frmDesigner = new global::WinModules.LabelBuilder.LabelManage.FrmMain()
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Proxy = form.Config.LabelProxy,
                UpdateLabelFieldHandler = form.UpdateLabelField
            };
            form.designer = frmDesigner;
            this.Controls.Add(frmDesigner);
            frmDesigner.Show();
        }
    }
}
