using ValroFen.WinModules.LabelBuilder.Index;
using WinModules.LabelBuilder.AppFace.Face;

namespace ValroFen.WinModules.LabelBuilder.AppFace.Face
{
    /// <summary>
    /// 标签工具的共享上下文：配置（各代理）、打印列表、设计器
    /// </summary>
    public class LabelManageForm
    {
        /// <summary>
        /// 各代理配置
        /// </summary>
        public LabelBuilderConfigData Config { get; } = new LabelBuilderConfigData();

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool isShowCloseButton { get; set; } = true;

        /// <summary>
        /// 打印列表
        /// </summary>
        public PrintLaberList list { get; set; }

        /// <summary>
        /// 标签设计窗体
        /// </summary>
        public global::WinModules.LabelBuilder.LabelManage.FrmMain designer { get; set; }

        /// <summary>
        /// 修改标签字段名称（设计器中双击字段），返回新名称；空表示不修改
        /// </summary>
        public string UpdateLabelField(int id)
        {
            using (var dlg = new global::WinModules.Common.OtherDialogs.FrmCreateLabel())
            {
                dlg.Text = "修改字段名称";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return dlg.txtInput.Text.Trim();
                }
            }
            return null;
        }
    }
}
