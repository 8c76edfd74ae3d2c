/*
 * A panel that shows the properties of the selected designer elements in an inner property editor
 * and reports edits back to FrmMain. After InitFace hooks PropertyChanged, each edit calls
 * frmMain.SyncToLabelEditor. RefreshData checks whether several elements are selected and defers
 * the real update by name to RefreshEditor. RefreshEditor then either fills the editor or hides it
 * behind a note.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Common;

namespace WinModules.LabelBuilder.LabelManage
{
    public class PropertyEditor : UserControl
    {
        private FrmMain frmMain;

        public PropertyEditor(FrmMain _frmMain)
        {
            frmMain = _frmMain;
            InitializeComponent();
        }

        #region 属性值变化后
        private void editor_propertyChanged(object sender, EventArgs e)
        {
            frmMain.SyncToLabelEditor();
        }
        #endregion

        #region 初始化外观
        /// <summary>
        /// The constructor does not call this, so the owner must call it before property edits are
        /// forwarded to FrmMain.
        /// </summary>
        public void InitFace()
        {
            editor.property.ToolbarVisible = false;
            editor.PropertyChanged = editor_propertyChanged;
        } 
        #endregion

        #region 显示
        private bool m_isMutil;
        public void RefreshData(object _object)
        {
            // Only a List<DesignerElementBase> counts as a multiple selection. A list of 2 gives
            // true; a list of 1 or any other object gives false, and the object is passed to the
            // editor as it is.
            List<DesignerElementBase> list = _object as List<DesignerElementBase>;
            if (list != null)
            {
                //多个元素时不允许编辑
                m_isMutil = list.Count > 1;
            }
            else
            {
                m_isMutil = false;
            }


            // RefreshEditor is named by string here, so its name and its (object, bool) parameters
            // must match these arguments.
            UIAssistor.AsyncNotRepeatCall(this, this, "RefreshEditor", new object[] { _object, m_isMutil }, 150); 
        } 
        #endregion
        #region 清空数据
        public void ClearData()
        {
            // Only clears the grid's selection; the visibility of the editor and the note is left
            // as it was.
            editor.property.SelectedObject = null;
        } 
        #endregion

        #region 使用状态改变时
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            editor.Enabled = this.Enabled; 
        }
        #endregion

        #region 刷新编辑器
        /// <summary>
        /// With several elements selected, the editor is hidden and not refreshed, and the note
        /// takes its place.
        /// </summary>
        private void RefreshEditor(object _object, bool _isMutil)
        {
            editor.Visible = !_isMutil;
            lblNote.Visible = _isMutil;

            if (!_isMutil)
            {
                editor.RefreshData(_object); 
            }
        } 
        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel hd;
        private System.Windows.Forms.Label lblTitle;
        public Microsoft.WinControls.Designers.Common.PropertyEditor editor;
        private System.Windows.Forms.Label lblNote;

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
            this.hd = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.editor = new Microsoft.WinControls.Designers.Common.PropertyEditor();
            this.lblNote = new System.Windows.Forms.Label();
            this.hd.SuspendLayout();
            this.SuspendLayout();
            // 
            // hd
            // 
            this.hd.BackColor = System.Drawing.Color.Silver;
            this.hd.Controls.Add(this.lblTitle);
            this.hd.Dock = System.Windows.Forms.DockStyle.Top;
            this.hd.Location = new System.Drawing.Point(0, 0);
            this.hd.Name = "hd";
            this.hd.Size = new System.Drawing.Size(294, 31);
            this.hd.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(80, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "标签元素属性";
            // 
            // editor
            // 
            this.editor.BackColor = System.Drawing.Color.White;
            this.editor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editor.Location = new System.Drawing.Point(0, 31);
            this.editor.Margin = new System.Windows.Forms.Padding(0);
            this.editor.Name = "editor";
            this.editor.Size = new System.Drawing.Size(294, 569);
            this.editor.TabIndex = 5;
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNote.ForeColor = System.Drawing.Color.Black;
            this.lblNote.Location = new System.Drawing.Point(21, 118);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(237, 33);
            this.lblNote.TabIndex = 1;
            this.lblNote.Text = "注：不支持多个元素编辑！";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNote.Visible = false;
            // 
            // PropertyEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.editor);
            this.Controls.Add(this.hd);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PropertyEditor";
            this.Size = new System.Drawing.Size(294, 600);
            this.hd.ResumeLayout(false);
            this.hd.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
