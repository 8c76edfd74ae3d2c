using System.Windows.Forms;
using Microsoft.WinControls.Designers;
using Microsoft.WinControls.Designers.CacheDao.Label;

namespace WinModules.LabelBuilder.LabelManage
{
    /// <summary>
    /// 标签编辑区：承载标签设计器，按 LabelData 读写版面（设计器由宿主 InitFace）
    /// </summary>
    public class LabelEditor : UserControl
    {
        /// <summary>
        /// 设计器
        /// </summary>
        public LabelDesigner designer;

        private LabelData m_labelData;

        public LabelEditor()
        {
            designer = new LabelDesigner() { Dock = DockStyle.Fill };
            this.Controls.Add(designer);
        }

        /// <summary>
        /// 显示标签（null 清空设计器）
        /// </summary>
        public void ShowData(LabelData _labelData)
        {
            m_labelData = _labelData;
            if (_labelData == null)
            {
                designer.ClearData();
                return;
            }
            if (_labelData.PaperData == null)
            {
                _labelData.PaperData = new Microsoft.WinControls.Designers.Common.PaperData();
            }
            designer.ShowData(_labelData.PaperData);
        }

        /// <summary>
        /// 取当前标签（版面取自设计器）
        /// </summary>
        public LabelData GetData()
        {
            if (m_labelData == null)
                return null;
            m_labelData.PaperData = designer.GetData();
            return m_labelData;
        }
    }
}
