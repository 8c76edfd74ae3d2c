using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;
using Models.LabelModel;

namespace WinModules.LabelBuilder.LabelManage
{
    /// <summary>
    /// 标签设计窗体：工具条 + 字段工具箱 + 设计器 + 属性编辑
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// 标签数据代理
        /// </summary>
        public LabelProxyBase Proxy { get; set; }

        /// <summary>
        /// 调用方式（edit：编辑指定标签后返回）
        /// </summary>
        public string Caller { get; set; }

        public LabelEditor labelEditor;
        public ToolPanel toolpanel;
        public PropertyEditor propertyEditor;
        public ToolStrip toolbox;
        private readonly Dictionary<ToolStripItem, FieldElementConfigData> m_toolboxFields = new Dictionary<ToolStripItem, FieldElementConfigData>();

        /// <summary>
        /// 修改标签字段名称的处理（设计器双击字段时调用）
        /// </summary>
        public Func<int, string> UpdateLabelFieldHandler { get; set; }

        public FrmMain()
        {
            this.Text = "标签设计";
            this.Size = new Size(1000, 680);
            this.Font = new Font("微软雅黑", 9F);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        public void InitFace()
        {
            labelEditor = new LabelEditor() { Dock = DockStyle.Fill };
            // 画板在 InitFace 时取走数据变化的处理，所以先设处理再初始化
            labelEditor.designer.AfterDataChanged = designer_afterDataChanged;
            labelEditor.designer.InitFace();

            propertyEditor = new PropertyEditor(this) { Dock = DockStyle.Right, Width = 260 };

            toolbox = new ToolStrip()
            {
                Dock = DockStyle.Left,
                LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow,
                GripStyle = ToolStripGripStyle.Hidden,
                AutoSize = false,
                Width = 100
            };
            InitToolbox();

            toolpanel = new ToolPanel(this) { Dock = DockStyle.Top };

            this.Controls.Add(labelEditor);
            this.Controls.Add(toolbox);
            this.Controls.Add(propertyEditor);
            this.Controls.Add(toolpanel);
            propertyEditor.InitFace();
            SetEnabled();
        }

        /// <summary>
        /// 工具箱：固定的文本、时间、条码、二维码、图片 + 代理提供的字段
        /// </summary>
        private void InitToolbox()
        {
            var items = new List<FieldElementConfigData>()
            {
                new FieldElementConfigData() { DesignerType = DesignerElementType.Label, DisplayName = "文本" },
                new FieldElementConfigData() { DesignerType = DesignerElementType.CurrentTime, DisplayName = "当前时间" },
                new FieldElementConfigData() { DesignerType = DesignerElementType.Label, DisplayName = "条码", PresentType = DesignerElementPresentType.条码 },
                new FieldElementConfigData() { DesignerType = DesignerElementType.Label, DisplayName = "二维码", PresentType = DesignerElementPresentType.二维码 },
                new FieldElementConfigData() { DesignerType = DesignerElementType.Picture, DisplayName = "图片" }
            };
            if (Proxy != null)
            {
                SQLResult<List<FieldElementConfigData>> result = Proxy.GetDesignerFields();
                if (result != null && result.Data != null)
                {
                    items.AddRange(result.Data);
                }
            }
            foreach (var field in items)
            {
                var button = new ToolStripButton(field.DisplayName)
                {
                    DisplayStyle = ToolStripItemDisplayStyle.Text,
                    Tag = CreateElementConfig(field)
                };
                m_toolboxFields[button] = field;
                button.MouseDown += toolboxButton_mouseDown;
                toolbox.Items.Add(button);
            }
        }

        /// <summary>
        /// 字段配置 → 元素配置
        /// </summary>
        public static DesignerElementConfig CreateElementConfig(FieldElementConfigData _field)
        {
            return new DesignerElementConfig()
            {
                ElementType = _field.DesignerType,
                PresentType = _field.PresentType,
                Text = _field.DesignerType == DesignerElementType.Field ? null : _field.DisplayName,
                FieldName = _field.FieldName,
                AutoSize = _field.AutoSize,
                IsDefault = _field.IsDefault
            };
        }

        private void toolboxButton_mouseDown(object sender, MouseEventArgs e)
        {
            var button = sender as ToolStripButton;
            // 设计器按 ToolStripItem 类型取拖放数据，按钮的 Tag 为元素配置；每次拖放用新的配置，放下的元素各有一份
            button.Tag = CreateElementConfig(m_toolboxFields[button]);
            toolbox.DoDragDrop(new DataObject(typeof(ToolStripItem).FullName, button), DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void designer_afterDataChanged(object sender, EventArgs e)
        {
            propertyEditor.RefreshData(labelEditor.designer.GetSelectedObjects());
            SetEnabled();
        }

        /// <summary>
        /// 属性编辑后同步到设计器
        /// </summary>
        public void SyncToLabelEditor()
        {
            labelEditor.designer.RefreshFace();
            SetEnabled();
        }

        public LabelData GetData()
        {
            return labelEditor.GetData();
        }

        public void ShowData(LabelData _labelData)
        {
            labelEditor.ShowData(_labelData);
            if (_labelData == null)
            {
                propertyEditor.ClearData();
            }
            SetEnabled();
        }

        /// <summary>
        /// 放弃修改，恢复为指定标签
        /// </summary>
        public void Reject(LabelData _labelData)
        {
            ShowData(_labelData);
        }

        public void SetEnabled()
        {
            if (toolpanel != null && toolpanel.manager != null)
            {
                toolpanel.SetEnabled();
            }
        }

        /// <summary>
        /// 修改标签字段名称（设计器元素双击时调用）
        /// </summary>
        public string UpdateLabelField(int id)
        {
            return UpdateLabelFieldHandler == null ? null : UpdateLabelFieldHandler(id);
        }
    }
}
