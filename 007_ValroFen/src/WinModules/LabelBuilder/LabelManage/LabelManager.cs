/*
 * A WinForms control that shows the name of the label being worked on and lets the user pick,
 * create, edit, delete and save labels through Proxy. On load it builds the drop-down list form,
 * fetches the display settings with Proxy.GetPresent and sets the caption. Two copies of a label
 * are kept: SourceLabel and CurrentLabel, one made from the other with Serial.Copy. FrmMain
 * displays and edits CurrentLabel. Choosing from the list, confirming the create/edit dialog and
 * saving all push the label to FrmMain and then refresh the caption.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.DropDownIcon;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Designers.CacheDao.Label;

using WinModules.Common.AssistTool;
using WinModules.Common;

namespace WinModules.LabelBuilder.LabelManage
{
    public class LabelManager : UserControl
    {
        /// <summary>
        /// InitFace copies this value into the list form at load time, and every database call here
        /// goes through it, so it must be assigned before the control loads.
        /// </summary>
        public LabelProxyBase Proxy { get; set; }
       
        //数据库加载数据，用来存储原始数据
        private LabelData m_sourceLabel;
        public LabelData SourceLabel
        {
            get { return m_sourceLabel; }
            set { m_sourceLabel = value; }
        }

        //工作数据，实时显示的数据
        private LabelData m_currentLabel;
        /// <summary>
        /// Null when no label is chosen, for example after a delete; SetEnabled checks this to pick
        /// the caption.
        /// </summary>
        public LabelData CurrentLabel
        {
            get { return m_currentLabel; }
            set { m_currentLabel = value; }
        }

        //呈现数据
        private LabelPresentConfigData m_present;

        private FrmMain frmMain;
        /// <summary>
        /// Only assigned in InitFace during OnLoad, so Add, Edit, Delete and Save depend on the
        /// control having loaded.
        /// </summary>
        private FrmList_DropDown frmList;

        public LabelManager(FrmMain _frmMain)
        {
            frmMain = _frmMain;
            InitializeComponent();
        }

        /// <summary>
        /// InitFace must run before InitData, because SelectPresent writes the display settings
        /// into btnSelect.PopupForm, which InitFace creates.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();             
            InitData();
            SetEnabled();               
        }

        #region FrmList委托实现
        /// <summary>
        /// Callback handed to the list form as AfterConfirm; the picked item arrives as object and
        /// is cast with as.
        /// </summary>
        void frmList_afterConfirm(object sender, object _data)
        {
            ShowData(_data as LabelData);
        }
        #endregion

        #region 同步刷新外观
        public void RefreshFace()
        {
            SetEnabled();
        }
        #endregion

        #region 标签增删改保管理
        /// <summary>
        /// 新建标签
        /// </summary>
        public void Add()
        {
            // The list is reloaded with null here, while Save passes CurrentLabel.
            OpenLabelDialog("add");
            SetEnabled();
            frmList.ReloadData(null);
        }

        /// <summary>
        /// 编辑标签
        /// </summary>
        public void Edit()
        {
            OpenLabelDialog("edit");
            SetEnabled();
            frmList.ReloadData(null);
        }

        /// <summary>
        /// 删除标签
        /// </summary>
        public void Delete()
        {
            try
            {
                // Nothing changes unless the user confirms.
                if (WinModules.Common.AssistTool.UIAssistorEx.ShowConfirm("真的删除吗？") == DialogResult.OK)
                {
                    SQLResult<LabelData> result = Proxy.Delete(CurrentLabel);

                    // On a proxy error the current label stays shown and selected.
                    if (!String.IsNullOrEmpty(result.ErrMessage))
                    {
                        WinModules.Common.AssistTool.UIAssistorEx.ShowError(result);
                        return;
                    }

                    // Cleared before SetEnabled so the caption switches to the red prompt.
                    CurrentLabel = null;
                    frmMain.ShowData((LabelData)null);
                    SetEnabled();
                    frmList.ReloadData(null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 保存标签
        /// </summary>
        public void Save()
        {
            try
            {
                SQLResult<LabelData> result = new SQLResult<LabelData>();
                LabelData label = frmMain.GetData();
               
                // IsNew chooses between Insert and Update, so the initial empty result above is
                // always replaced.
                if (label.IsNew)
                    result = Proxy.Insert(label);
                else
                    result = Proxy.Update(label);

                if (!String.IsNullOrEmpty(result.ErrMessage))
                {
                    // An ErrKey of "validate" shows the message as a confirm prompt instead of an
                    // error dialog; either way the method returns with nothing changed.
                    if (result.ErrKey == "validate")
                    {
                        WinModules.Common.AssistTool.UIAssistorEx.ShowConfirm(result.ErrMessage);
                    }
                    else
                    {
                        WinModules.Common.AssistTool.UIAssistorEx.ShowError(result);
                    }

                    return;
                }
                LabelData data = result.Data;
                // Marking the saved label as not new makes the next Save call Update instead of
                // Insert.
                data.IsNew = false;
                CurrentLabel = data;

                // SourceLabel becomes a serialized copy, so later edits to CurrentLabel in FrmMain
                // do not reach it.
                SourceLabel = Serial.Copy(data as LabelData) as LabelData;

                frmMain.ShowData(data);
                frmList.ReloadData(CurrentLabel);
                frmMain.SetEnabled();
                this.SetEnabled();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 显示标签
        public void ShowLabel(LabelData _labelData)
        {
            ShowData(_labelData);
        }
        #endregion

        /// <summary>
        /// The caption is first set from the field named by m_present.DisplayName. SetEnabled at
        /// the end then rewrites it from CurrentLabel.LabelName.
        /// </summary>
        private void ShowData(LabelData _labelData)
        {                        
            lblName.Text = Entity.GetValue<string>(_labelData, m_present.DisplayName);
            SourceLabel = _labelData;
            // FrmMain receives the copy, so its edits leave SourceLabel as it was shown.
            CurrentLabel = Serial.Copy(_labelData) as LabelData;
            frmMain.ShowData(CurrentLabel);
            SetEnabled();
        }

        private void InitFace()
        {
            //列表界面
            FrmList_DropDown _frmList = frmList = new FrmList_DropDown();
            _frmList.Proxy = this.Proxy;
            _frmList.AfterConfirm = this.frmList_afterConfirm;
            btnSelect.PopupForm = _frmList;
            btnSelect.PopupExtensionData.BackColor = Color.White;
        }

        private void InitData()
        {
            SelectPresent();
        }

        /// <summary>
        /// Prefills the dialog name: empty for "add", and for "edit" the display-name value of
        /// CurrentLabel. If the display settings failed to load (m_present null), or for any other
        /// action, the name stays empty.
        /// </summary>
        private void OpenLabelDialog(string _action)
        {
            string name = "";

            switch (_action)
            {
                //点击“新建”按钮
                case "add":
                    name = "";                    
                    break;

                //点击“编辑”按钮
                case "edit":
                    if (m_present != null)
                    {
                        name = Entity.GetValue<string>(CurrentLabel, m_present.DisplayName);
                    }
                    break;
            }

            WinModules.Common.OtherDialogs.FrmCreateLabel frmDlg = new WinModules.Common.OtherDialogs.FrmCreateLabel();
            frmDlg.Action = _action;
            frmDlg.txtInput.Text = name;
            //当前呈现数据
            frmDlg.Present = m_present;
            //当前标签数据
            frmDlg.LabelData = CurrentLabel;
            frmDlg.Proxy = this.Proxy;

            // Only an OK result is shown. ShowData makes the dialog's result SourceLabel and a
            // copy of it CurrentLabel.
            if (UIAssistor.ShowMaskDialog(frmMain, frmDlg) == DialogResult.OK)
            {
                ShowData(frmDlg.Result);
            }
        }

        /// <summary>
        /// Only updates the caption text and colour from CurrentLabel: red prompt when null, blue
        /// label name otherwise.
        /// </summary>
        private void SetEnabled()
        {
            if (CurrentLabel == null)
            {
                lblName.ForeColor = Color.Red;
                lblName.Text = "还没标签，请[选择]或[新建]标签！";
            }
            else
            {
                lblName.Text = CurrentLabel.LabelName;
                lblName.ForeColor = Color.Blue;
            }
        }

        private void SelectPresent()
        {
            try
            {
                SQLResult<LabelPresentConfigData> result = Proxy.GetPresent();

                // On an error m_present stays null, and the list form does not receive display
                // settings.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    WinModules.Common.AssistTool.UIAssistorEx.ShowError(result);
                    return;
                }

                m_present = result.Data;
                (btnSelect.PopupForm as FrmList_DropDown).Present = result.Data;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblName;
        private DropDownIconEx btnSelect;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelManager));
            this.lblName = new System.Windows.Forms.Label();
            this.btnSelect = new DropDownIconEx();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(125, 46);
            this.lblName.TabIndex = 147;
            this.lblName.Text = "还没标签";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSelect.ButtonStyle = SelectButtonStyle.ArrowDown;
            this.btnSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelect.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSelect.Location = new System.Drawing.Point(125, 0);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelect.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.PopupExtensionData.ArcArgsData.LeftBottom = 16;
            this.btnSelect.PopupExtensionData.ArcArgsData.LeftTop = 16;
            this.btnSelect.PopupExtensionData.ArcArgsData.RightBottom = 16;
            this.btnSelect.PopupExtensionData.ArcArgsData.RightTop = 16;
            this.btnSelect.PopupExtensionData.ArcArgsData.Shape = null;
            this.btnSelect.PopupExtensionData.ArrowBottomOffset = 0;
            this.btnSelect.PopupExtensionData.ArrowDockStyle = ArrowDockStyle.Top;
            this.btnSelect.PopupExtensionData.ArrowHeight = 13;
            this.btnSelect.PopupExtensionData.ArrowLefOffset = 0;
            this.btnSelect.PopupExtensionData.ArrowRigthOffset = -20;
            this.btnSelect.PopupExtensionData.ArrowTopOffset = 0;
            this.btnSelect.PopupExtensionData.ArrowWidth = 12;
            this.btnSelect.PopupExtensionData.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelect.PopupExtensionData.BorderColor = System.Drawing.Color.DarkGray;
            this.btnSelect.PopupExtensionData.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSelect.PopupExtensionData.FormHorizontalAlign = FormHorizontalAlign.Right;
            this.btnSelect.PopupExtensionData.FormVerticalAlign = FormVerticalAlign.Bottom;
            this.btnSelect.PopupExtensionData.Height = 49;
            this.btnSelect.PopupExtensionData.ItemForeColor = System.Drawing.Color.White;
            this.btnSelect.PopupExtensionData.ItemPadding = new System.Windows.Forms.Padding(5);
            this.btnSelect.PopupExtensionData.LinkControl = null;
            this.btnSelect.PopupExtensionData.OffsetBottom = 0;
            this.btnSelect.PopupExtensionData.OffsetLeft = 0;
            this.btnSelect.PopupExtensionData.OffsetRight = -2;
            this.btnSelect.PopupExtensionData.OffsetTop = 0;
            this.btnSelect.PopupExtensionData.Opacity = 0.5D;
            this.btnSelect.PopupExtensionData.ShadowColor = System.Drawing.Color.DarkGray;
            this.btnSelect.PopupExtensionData.ShadowWidth = 4;
            this.btnSelect.PopupExtensionData.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnSelect.PopupExtensionData.Width = 400;
            this.btnSelect.PopupForm = null;
            this.btnSelect.PopupSizeOnForm = true;
            this.btnSelect.Size = new System.Drawing.Size(45, 46);
            this.btnSelect.TabIndex = 148;
            // 
            // LabelManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.btnSelect);
            this.Name = "LabelManager";
            this.Size = new System.Drawing.Size(170, 46);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
