/*
 * Shows a one-column pick list inside the column filter form. ShowData turns each item of the
 * config's DataSource into a full-width Label, and hovering highlights that label. A click passes
 * the Label to AfterItemClick, whose handler reads the chosen item from its Tag. ClearSelected and
 * mouse leave both reset every label to the panel's back colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WinControls.Common;
using System.Collections;
using System.ComponentModel;
using Microsoft.Common;
using System.Linq.Expressions;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class ListOne : PanelBase
    {
        /// <summary>
        /// Invoked from li_click with the clicked Label as sender; while it is null, clicks do
        /// nothing.
        /// </summary>
        public EventHandler AfterItemClick;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ListOne()
        {
            InitializeComponent();
        }

        void li_mouseEnter(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            SetCurrentItem(lbl);
        }

        void li_mouseLeave(object sender, EventArgs e)
        {
            SetCurrentItem(null);
        }

        void li_click(object sender, EventArgs e)
        {
            if (AfterItemClick != null)
            {
                AfterItemClick(sender, e);
            }
        }

        public override void ShowData(ColumnFilterConfig _cfg)
        {
            this.BackColor = _cfg.BackColor;

            // DataSource must be a non-null IEnumerable; otherwise the as-cast yields null and
            // foreach throws. Labels from earlier calls are not removed, so calling ShowData twice
            // lists the items twice.
            foreach (Object itemData in (_cfg.DataSource as System.Collections.IEnumerable))
            {
                Label item = new Label();
                item.AutoSize = false;
                item.Dock = DockStyle.Top;
                item.Height = _cfg.LineHeight;
                item.TextAlign = ContentAlignment.MiddleCenter;
                item.ForeColor = _cfg.ForeColor;
                item.Font = _cfg.Font;
                // Reads the text through the member named by DisplayMember. Tag keeps the item
                // itself so the click handler can hand it back.
                item.Text = Microsoft.Common.Entity.GetValue<String>(itemData, _cfg.DisplayMember);
                item.MouseEnter += li_mouseEnter;
                item.Tag = itemData;
                item.MouseLeave += li_mouseLeave;
                item.Click += li_click;
                this.Controls.Add(item);
            }
        }

        public override void ClearSelected()
        {
            SetCurrentItem(null);
        }

        void SetCurrentItem(Label _curItem)
        {
            // Casts every child to Label, so the panel must hold only labels; any other control
            // here makes this loop throw InvalidCastException.
            foreach (Label ctr in this.Controls)
            {
                if (ctr != _curItem)
                {
                    ctr.BackColor = this.BackColor;
                }
            }
            // A null item leaves every label reset, which is how mouse leave and ClearSelected
            // remove the highlight.
            if (_curItem != null)
            {
                _curItem.BackColor = SystemColors.Highlight;
            }
        }


        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ListOne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ListOne";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
