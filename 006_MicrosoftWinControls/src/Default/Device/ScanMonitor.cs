using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.Device
{
    /// <summary>
    /// Watches a form's keys to tell scanner input from typing: keys arriving within 100 ms of each
    /// other and ending in Enter are reported through AfterScan as the collected text.
    /// </summary>
    public class ScanMonitor
    {

        private Form m_host;
        private int m_pointer;
        private bool m_isScaning;

        /// <summary>
        /// after scan event handler
        /// </summary>
        public ScanMonitorHandler AfterScan;

        private int m_minLength = 2;
        /// <summary>
        /// attribute of min input length
        /// </summary>
        public int MinLength
        {
            get { return m_minLength; } 
            set { m_minLength = value; }
        }

        /// <summary>
        /// record input char order text
        /// </summary>
        private string m_text = "";

        /// <summary>
        /// attribute of IsScaning,to see whether is scanning
        /// </summary>
        public bool IsScaning 
        {
            get { return m_isScaning; }
            set { m_isScaning = value; }
        }

        private DateTime m_lastTime = DateTime.Now;

        public ScanMonitor(Form _host) 
        {
            m_host = _host;
            // KeyPreview lets the form see keys before the focused child control, so scans are
            // caught whatever has focus.
            _host.KeyPreview = true;
            _host.KeyDown += new KeyEventHandler(host_keyDown);
            _host.KeyUp += new KeyEventHandler(host_keyUp);
        }

        /// <summary>
        /// KeyDown input event handle
        /// </summary>
        private void host_keyDown(object sender, KeyEventArgs e) 
        {
            // m_pointer counts keys in the current sequence. The queued checks compare it with the
            // count they captured to know whether more keys arrived since.
            m_pointer++;
            if (m_pointer == 1)
            {
                m_isScaning = true;
                // Starts a 100 ms check. If no other key came and the first key was not Enter, it
                // is treated as typing and the state is cleared.
                UIAssistor.AsyncCall(this, "CheckInput", new object[] {e, m_pointer}, 100);
            }
            else 
            {
                // A gap over 100 ms since the last non-Enter key marks the input as not a scan.
                if ((DateTime.Now - m_lastTime).TotalMilliseconds > 100)
                {
                    IsScaning = false;
                }
                UIAssistor.AsyncCall(this, "CheckInput", new object[] {e, m_pointer}, 100);
            }
            if (e.KeyCode != Keys.Return)
            {
                m_lastTime = DateTime.Now;
                // KeyValue is cast straight to a char, so the text holds key codes rather than
                // shifted or layout-specific characters.
                m_text += ((char)e.KeyValue).ToString();
            }
        }

        /// <summary>
        /// KeyUp Event
        /// </summary>
        private void host_keyUp(object sender, KeyEventArgs e) 
        {
            if (e.KeyCode == Keys.Return)
            {
                // Finishes 100 ms after Enter is released, only if no further key arrived, using
                // the release time to judge the gap.
                UIAssistor.AsyncCall(this, "DelayProcess", new object[] { e, m_pointer, DateTime.Now }, 100);
            }
        }

        /// <summary>
        /// clear scan info
        /// </summary>
        public void ClearMonitor() 
        {
            m_isScaning = false;
            m_pointer = 0;
            m_text = "";
        }

        /// <summary>
        /// Check Input 
        /// </summary>
        private void CheckInput(KeyEventArgs e, int _idx) 
        {
            if (m_pointer == _idx)
            {
                if (e.KeyCode != Keys.Return)
                {
                    ClearMonitor();
                }
            }
        }

        /// <summary>
        /// process end Event
        /// </summary>
        private void DelayProcess(KeyEventArgs e, int _idx, DateTime _pressTime) 
        {
            if (m_pointer == _idx)
            {
                // Reports only when the input is still judged a scan, Enter came within 100 ms of
                // the last character and at least MinLength characters (2 by default) were
                // collected. The state is cleared either way.
                if (m_isScaning && (_pressTime - m_lastTime).TotalMilliseconds < 100 &&
                    m_text.Length >= m_minLength && AfterScan != null)
                {
                    AfterScan(this, m_text);
                } 
                ClearMonitor();
            }
        }



  
    }

}
