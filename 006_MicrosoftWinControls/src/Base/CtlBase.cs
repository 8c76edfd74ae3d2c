/*
 * A UserControl base that tracks an IsProcessing flag and can change Enabled with a delay.
 * ResetEnabled records the wanted value and starts a 200 ms timer whose tick applies it.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
    public class CtlBase : UserControl
    {
        private Boolean m_isProcessing;     //是否处理过程中.
        private Boolean m_setValue; // for set enabled .

        private System.ComponentModel.IContainer components;
        private Timer timerEnabled;

        public Boolean IsProcessing
        {
            get { return m_isProcessing; }
            set { m_isProcessing = value; }
        }

        public CtlBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The timer stops on its first tick, so each ResetEnabled applies once, and only the last
        /// value set before the tick counts.
        /// </summary>
        private void timerEnabled_tick(Object sender, EventArgs e)
        {
            this.timerEnabled.Stop();
            if (this.Enabled != m_setValue)
            {
                this.Enabled = m_setValue;
            }
        }

        public void ResetEnabled(Boolean _value)
        {
            this.m_setValue = _value;
            this.timerEnabled.Start();
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerEnabled = new Timer(this.components);
            this.SuspendLayout();
            // 
            // timerEnabled
            // 
            this.timerEnabled.Interval = 200;
            this.timerEnabled.Tick += new EventHandler(this.timerEnabled_tick);
            // 
            // CtlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "CtlBase";
            this.Size = new System.Drawing.Size(323, 71);
            this.ResumeLayout(false);
        }
    }
}
