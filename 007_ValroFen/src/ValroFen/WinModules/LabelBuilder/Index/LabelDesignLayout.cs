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
            // 先按设计窗体的大小摆放再显示：在默认的 150 宽里 Mono 把工具栏右侧标签名称的宽度压成 0 并按此重算锚定距离，
            // 放大后标签名称和下拉按钮就落到窗口外
            this.Size = frmDesigner.Size;
            this.Controls.Add(frmDesigner);
            frmDesigner.Show();
        }
    }
}
