/*
 * Base user control that keeps a per-control string list and a tag-binding list, and routes bound
 * values to overridable hooks. When the control first gets a parent it fills its string list
 * through InitStringList, and does so again only if InitOnce is set back to true. BindTagSource,
 * on its initial pass, adds this control's tag name to the list before handing the list to the
 * shared binding helper. Bound values then arrive through the BindingValue setter, which forwards
 * them to UpdateBinding for subclasses to handle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataStore;

namespace ControlsLib
{
    public class BcUCBase : UserControl
    {
        internal List<string> m_StringList = new List<string>();
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Cleared after the first parent change; setting it to true again makes the next parent
        /// change call InitStringList once more.
        /// </summary>
        public Boolean InitOnce = true;

        public BcUCBase()
        {
            InitializeComponent();
        }

        public List<string> StringList
        {
            get { return m_StringList; }
        }
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Runs on every parent change but fills the list only while InitOnce is true, so
            // re-parenting does not rebuild it.
            if (InitOnce)
                InitStringList();
            InitOnce = false;
        }
        public virtual void InitStringList()
        {
        }
        /// <summary>
        /// Subclasses take the new strings; the base only invalidates, so the control repaints.
        /// </summary>
        public virtual void UpdateStrings(List<string> StrLst)
        {
            this.Invalidate();
        }

        internal Pen m_BasePen;
        internal SolidBrush m_BackBrush;

        internal List<BindData> m_TagSrcLst = new List<BindData>();
        public List<BindData> TagSrcList
        {
            get { return m_TagSrcLst; }
        }
        internal string m_TagSrc = "";

        /// <summary>
        /// Each call appends another entry, so calling BindTagSource(true) twice leaves two entries
        /// for the same tag name.
        /// </summary>
        public virtual void GetTagSourceLst()
        {
            TagSrcList.Add(new BindData(this.TagBinding));
        }
        public void BindTagSource(bool Initial)
        {
            if (Initial)
                GetTagSourceLst();
            GlobalFunctions.BindTagSource(this.m_TagSrcLst, Initial);
        }
        public void UnbindTagSource()
        {
            GlobalFunctions.CtrlUnbindTag(this);
        }

        public object BindingValue
        {
            set { UpdateBinding(value); }
        }
        public virtual void UpdateBinding(object value)
        {
        }

        /// <summary>
        /// TagBinding and TagSource are two names for the same field; writing either one changes
        /// both.
        /// </summary>
        public string TagBinding
        {
            get { return m_TagSrc; }
            set { m_TagSrc = value; }
        }

        public string TagSource
        {
            get { return m_TagSrc; }
            set { m_TagSrc = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // Runs only when disposing is true and components exist; after that, StringList
                // returns null.
                if (m_StringList != null)
                {
                    m_StringList.Clear();
                    m_StringList = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
        #endregion
    }
}
