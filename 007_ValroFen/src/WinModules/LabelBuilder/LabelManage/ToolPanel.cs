/*
 * Hosts a LabelManager inside a panel and sends toolbar clicks to label actions, most of which
 * delegate to that manager and to the owning FrmMain. After every click, SetEnabled recomputes the
 * buttons from three things: the current label, whether it is new, and whether the editor's
 * designer reports changes. The manager is created only in OnLoad through InitFace, so SetEnabled
 * and every action rely on OnLoad having run. When FrmMain.Caller is "edit", most buttons and the
 * manager panel are hidden, and Save and Exit end the form's dialog.
 */
using System;
using System.Windows.Forms;
using WinModules.Common.AssistTool;
using System.IO;
using Microsoft.Common;
using System.Xml.Serialization;

namespace WinModules.LabelBuilder.LabelManage
{
    public partial class ToolPanel : UserControl
    {
        #region 数据成员
        /// <summary>
        /// Owning form; it supplies Caller, Proxy and labelEditor, and is asked to refresh its own
        /// state after each action.
        /// </summary>
        private FrmMain frmMain;

        /// <summary>
        /// Stays null until InitFace runs from OnLoad.
        /// </summary>
        public LabelManager manager;

        /// <summary>
        /// Forwards to the manager's current label.
        /// </summary>
        public Microsoft.WinControls.Designers.CacheDao.Label.LabelData CurrentLabel
        {
            get { return manager.CurrentLabel; }
        }
        #endregion

        public ToolPanel(FrmMain _frmMain)
        {
            this.frmMain = _frmMain;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
        }

        /// <summary>
        /// The switch matches the designer's item Name strings, so renaming an item silently
        /// disables its action. Exit is a ToolStripLabel, but it raises ItemClicked like the
        /// buttons do.
        /// </summary>
        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "tbbAdd":
                    Add();
                    break;
                case "tbbEdit":
                    Edit();
                    break;
                case "tbbDelete":
                    Delete();
                    break;
                case "tbbReject":
                    Reject();
                    break;
                case "tbbImport":
                    Import();
                    break;
                case "tbbExport":
                    Export();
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
            // Runs after every click, including unknown items, so the toolbar always reflects the
            // state the action left behind.
            this.SetEnabled();
        }
        #region public 方法
        /// <summary>
        /// A label is "changed" when it exists and is either new or reported modified by the
        /// editor. For an existing, unmodified label, changed is false: Add, Edit, Delete, Exit,
        /// Export and Import are enabled, and Save and Reject are disabled. While a label is
        /// changed, only Save, Reject and Export stay usable, and the manager itself is disabled so
        /// another label cannot be selected.
        /// </summary>
        public void SetEnabled()
        {
            var labelData = this.manager.CurrentLabel;
            bool isValid = this.CurrentLabel != null;
            bool isNew = isValid && labelData.IsNew;
            bool modified = this.frmMain.labelEditor != null && this.frmMain.labelEditor.designer.IsModify;
            bool changed = isValid && (modified || isNew);


            this.tbbAdd.Enabled = false;
            this.tbbEdit.Enabled = isValid;
            this.tbbDelete.Enabled = false;
            this.tbbExport.Enabled = isValid;
            this.tbbImport.Enabled = false;
            this.tbbSave.Enabled = false;
            this.tbbReject.Enabled = false;
            this.tbbExit.Enabled = false;
            if (changed)
            {
                this.tbbSave.Enabled = true;
                this.tbbReject.Enabled = true;
                this.manager.Enabled = false;
            }
            else
            {
                this.tbbAdd.Enabled = true;
                this.tbbEdit.Enabled = isValid;
                this.tbbDelete.Enabled = isValid;
                this.tbbExit.Enabled = true;
                this.manager.Enabled = true;
            }
            // Import follows the opposite of Reject, so it is only available when nothing is
            // pending.
            this.tbbImport.Enabled = !this.tbbReject.Enabled;      
        }
        #endregion

        private void InitFace()
        {
            // The local and the field refer to the same new instance; the manager fills the panel
            // and shares the form's Proxy.
            LabelManager manager = this.manager = new LabelManager(this.frmMain);

            manager.Dock = DockStyle.Fill;
            manager.Proxy = this.frmMain.Proxy;
            this.ccLabelManager.Controls.Add(manager);

            if (this.frmMain.Caller == "edit")
            {
                this.InitEditFace();
            }
            this.SetEnabled();
        }

        /// <summary>
        /// Edit mode leaves only Save, relabelled as confirm, and Exit, relabelled as return,
        /// visible.
        /// </summary>
        private void InitEditFace()
        {
            this.tbbAdd.Visible = false;
            this.tbbEdit.Visible = false;
            this.tbbDelete.Visible = false;
            this.tbbsp1.Visible = false;
            this.tbbExport.Visible = false;
            this.tbbImport.Visible = false;
            this.tbbsp2.Visible = false;
            this.tbbSave.Text = "确定";
            this.tbbReject.Visible = false;
            this.tbbExit.Text = "返回";

            this.ccLabelManager.Visible = false;
        }

        private void Add()
        {
            this.manager.Add();
            this.frmMain.SetEnabled();
        }

        private void Edit()
        {
            this.manager.Edit();
            this.frmMain.SetEnabled();
        }

        /// <summary>
        /// Unlike Add and Edit, Delete refreshes the toolbar immediately as well; the click handler
        /// refreshes it again afterwards.
        /// </summary>
        private void Delete()
        {
            this.manager.Delete();
            this.frmMain.SetEnabled();
            this.SetEnabled();
        }

        private void Export()
        {            
            SaveFileDialog sf = new SaveFileDialog();

            sf.Title = "标签导出";
            sf.DefaultExt = "txt";
            sf.Filter = "普通文本|*.txt";

            sf.OverwritePrompt = true;
            sf.SupportMultiDottedExtensions = false;

            if (sf.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The exported content comes from the editor's data, not from the manager's label.
                var strData = Microsoft.AjaxJsonEx.JsonTool.Serialize(this.frmMain.labelEditor.GetData());
                var fileName = sf.FileName;

                // The name is cut at the last dot after the last path separator, and ".txt" is
                // appended. For example, "C:\out\a.b.csv" becomes "C:\out\a.b.txt".
                int nameStart = fileName.LastIndexOf(Path.DirectorySeparatorChar) + 1;
                if (fileName.LastIndexOf('.') >= nameStart)
                {
                    fileName = fileName.Substring(0, fileName.LastIndexOf('.'));
                }
                fileName += ".txt";

                // Any existing file at the normalized name is removed before writing.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                IO.WriteStrToFileForUTF8(fileName, strData, false, true);
                this.frmMain.SetEnabled();
            }
            catch (Exception ex)
            {                
                MessageBox.Show("错误信息:" + ex.Message, "系统错误", MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
        }

        private void Import()
        {
            OpenFileDialog sf = new OpenFileDialog();
            sf.Title = "标签导出";
            sf.DefaultExt = "txt";
            sf.Filter = "普通文本|*.txt";            
            sf.SupportMultiDottedExtensions = false;

            if (sf.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                var fileName = sf.FileName;

                // Uses the same extension normalization as Export, so choosing "a.json" reads
                // "a.txt" and shows a prompt if that file does not exist.
                int nameStart = fileName.LastIndexOf(Path.DirectorySeparatorChar) + 1;
                if (fileName.LastIndexOf('.') >= nameStart)
                {
                    fileName = fileName.Substring(0, fileName.LastIndexOf('.'));
                }
                fileName += ".txt";

                if (!File.Exists(fileName))
                {
                    UIAssistorEx.ShowPrompt("文件不存在！");
                    return;                    
                }

                var label = Microsoft.AjaxJsonEx.JsonTool.Deserialize<Microsoft.WinControls.Designers.CacheDao.Label.LabelData>
                    (IO.ReadStrFromFile(fileName));

                // Marking the imported label as new makes SetEnabled treat it as changed, which
                // enables Save and Reject until it is saved or rejected.
                label.IsNew = true;
                this.manager.CurrentLabel = label;
                this.manager.RefreshFace();
                this.frmMain.labelEditor.ShowData(label);
                this.frmMain.SetEnabled();
            }
            catch (Exception ex)
            {                
                MessageBox.Show("错误信息:" + ex.Message, "系统错误", MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// In edit mode, setting DialogResult to OK ends the form's dialog once the save completes.
        /// </summary>
        private void Save()
        {
            this.manager.Save();
            this.frmMain.SetEnabled();
            if (frmMain.Caller == "edit")
            {
                frmMain.DialogResult = DialogResult.OK;
            }
        }

        private void Reject()
        {           
            Microsoft.WinControls.Designers.CacheDao.Label.LabelData currentLabel = null;
            // A new label has no source to fall back to, so SourceLabel and CurrentLabel are both
            // cleared to null. Otherwise, CurrentLabel is replaced by the value Serial.Copy
            // returns for SourceLabel.
            if (this.CurrentLabel.IsNew)
            {
                currentLabel = this.manager.CurrentLabel = (this.manager.SourceLabel = null);
            }
            else
            {
                currentLabel = this.manager.CurrentLabel = (Serial.Copy(this.manager.SourceLabel)
                    as Microsoft.WinControls.Designers.CacheDao.Label.LabelData);
            }
            this.manager.RefreshFace();

            // The form receives the restored label, or null, so it can reset the editor to match.
            this.frmMain.Reject(currentLabel);

            this.frmMain.SetEnabled();
        }

        private void Exit()
        {           
            // The checks short-circuit, so confirmation is asked only when a label exists, the
            // editor exists and its designer reports changes. Otherwise the form closes with
            // Cancel right away.
            if ((this.manager.CurrentLabel == null) || this.frmMain.labelEditor == null ||
                !this.frmMain.labelEditor.designer.IsModify || 
                UIAssistorEx.ShowConfirm("数据已变更，真的放弃修改吗？") == DialogResult.OK)
            {
                this.frmMain.DialogResult = DialogResult.Cancel;
            }            
        }

    }
}
