/*
 * A WinForms panel that carries a caller-editable list of strings and starts a timer with a
 * one-millisecond interval at construction; the timer disables itself on its first tick, so it
 * fires once. Disposal releases the timer and empties and drops the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace ControlsLib
{
    public class Panel : System.Windows.Forms.Panel
    {
        private System.ComponentModel.IContainer components;
        private Timer m_Timer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // This block runs only when disposing and components is set, which
                // InitializeComponent ensures once the constructor has run.
                if (m_Timer != null) { m_Timer.Dispose(); m_Timer = null; }
                if (m_StringList != null) { m_StringList.Clear(); m_StringList = null; }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private List<string> m_StringList = new List<string>();

        public Panel()
        {
            InitializeComponent();
            m_Timer = new Timer();
            m_Timer.Interval = 1;
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
            m_Timer.Enabled = true;
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            m_Timer.Enabled = false;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers add and remove entries directly.
        /// </summary>
        public List<string> StringList
        {
            get { return m_StringList; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
