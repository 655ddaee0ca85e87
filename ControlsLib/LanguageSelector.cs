/*
 * Combo box that lists the available languages and asks the system to switch language when the
 * user picks one. InitialControl fills the items and selects the first one while m_Init is still
 * true, so that start-up selection does not trigger a change. Every later index change calls the
 * ChangeLanguage system function with the chosen item's text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlsLib
{
    public class LanguageSelector : ComboBox
    {
        public LanguageSelector()
        {
            InitializeComponent();
        }
        private Boolean m_Init = true;
        private List<string> LangLst;
        public override void Initialize()
        {
            base.Initialize();
        }

        public override void InitialControl()
        {
            LangLst = GlobalFunctions.GetLanguages();
            // Items gets its own copy of the language list; with no languages, nothing is
            // selected.
            Items = new List<string>(LangLst.ToArray());
            if (Items.Count > 0)
                SelectedIndex = 0;
            m_Init = false;
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        public override void OnSelectedIndexChanged(int index)
        {
            // The selected item's text is the argument, so index must be a valid position in
            // Items.
            if (!m_Init)
                GlobalFunctions.CallSysFunc(this, "ChangeLanguage", Items[index], null);
            base.OnSelectedIndexChanged(index);
        }
        public void ChangeIndex(int index)
        {
            SelectedIndex = index;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        
        #endregion
    }
}
