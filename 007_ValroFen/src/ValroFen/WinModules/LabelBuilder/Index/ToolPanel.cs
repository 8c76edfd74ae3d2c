/*
 * Toolbar panel for the label builder's main form. Button clicks are dispatched by item name to
 * actions on the owning FrmMain and its setup object. After every click the Save button's enabled
 * state is recomputed from the setup's IsEditing flag. The form reference passed to the
 * constructor is the panel's only shared state.
 */
using System;
using System.Windows.Forms;

using Microsoft.WinControls.Default.Toolbar;
using Models;

using ValroFen.WinModules.LabelBuilder.IndexHelper;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    public partial class ToolPanel : UserControl
    {
        FrmMain frmMain;

        public ToolPanel(FrmMain _frmMain)
        {
            this.frmMain = _frmMain;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        #region --System功能-- +

        /// <summary>
        /// 操作按钮
        /// </summary>
        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatch uses the Name strings set in InitializeComponent, so renaming a button
            // there sends its clicks to the default branch.
            switch (e.ClickedItem.Name)
            {
                case "tbbAdd":
                    Add();
                    break;
                case "tbbSelect":
                    SelectSetup();
                    break;
                case "tbbSave":
                    Save();
                    break;
                case "tbbExit":
                    Exit();
                    break;
                default:
                    break;
            }
            // Runs after every click, including unmatched ones, so Save always reflects IsEditing
            // as it stands after the action.
            SetEnabled();
        }

        public void SetEnabled()
        {
            // Save starts disabled, so a form whose setup is still null never offers it.
            this.tbbSave.Enabled = false;

            if (this.frmMain.setup != null)
            {
                bool enable = this.frmMain.setup.IsEditing;
                this.tbbSave.Enabled = enable;
            }
        }

        private void InitFace()
        {
            // Called from OnLoad rather than the constructor, so the initial Save state is read
            // once the control is loading.
            SetEnabled();
        }

        #endregion


        #region --功能函数-- +

        /// <summary>
        /// 选择配置
        /// </summary>
        private void SelectSetup()
        {
            this.frmMain.setup.SelectSetup();
        }

        /// <summary>
        /// 新建
        /// </summary>
        private void Add()
        {
        }

        private void Save()
        {
            this.frmMain.setup.Save();
        }

        private void Exit()
        {
            // Setting DialogResult on a modally shown form closes it and returns Cancel to the
            // caller.
            this.frmMain.DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
