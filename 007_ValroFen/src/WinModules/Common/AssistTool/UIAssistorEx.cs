using System.Windows.Forms;
using Microsoft.Common;

namespace WinModules.Common.AssistTool
{
    /// <summary>
    /// 界面提示、对话框辅助
    /// </summary>
    public static class UIAssistorEx
    {
        /// <summary>
        /// 确认提示（确定/取消）
        /// </summary>
        public static DialogResult ShowConfirm(string _msg)
        {
            return MessageBox.Show(_msg, "确认提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 一般提示
        /// </summary>
        public static void ShowPrompt(string _msg)
        {
            MessageBox.Show(_msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示操作结果中的错误信息
        /// </summary>
        public static void ShowError<T>(SQLResult<T> _result)
        {
            MessageBox.Show(_result.ErrMessage, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 模式显示窗体
        /// </summary>
        public static DialogResult ShowDialog(Form _form, object _owner)
        {
            IWin32Window owner = _owner as IWin32Window ?? Form.ActiveForm;
            if (_form.StartPosition == FormStartPosition.WindowsDefaultLocation)
            {
                _form.StartPosition = FormStartPosition.CenterScreen;
            }
            return owner == null ? _form.ShowDialog() : _form.ShowDialog(owner);
        }
    }
}
