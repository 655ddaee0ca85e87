using System;
using System.Drawing;
using System.Windows.Forms;
using DataStore;

namespace ControlsLib {
    public class GroupPanel : AlphaControl {

        #region Auto-Generated Code
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

        #endregion

        private bool m_GroupControls;

        // ---------------------- Construction -----------
        public GroupPanel() {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe) {
            base.OnPaint(pe);
        }

        // -------------------- Properties -------------
        public override void Draw(Graphics gx) {
            // A transparent back color skips the fill entirely; any other color fills CtrlRect
            // with a brush from GlobalFunctions.GetBrush.
            if (Back_Color != Color.Transparent) { gx.FillRectangle(GlobalFunctions.GetBrush(Back_Color), CtrlRect); }
        }

        public bool GroupControls {
            get { return m_GroupControls; }
            set { m_GroupControls = value; }
        }

        public override void Initialize() {
            base.Initialize();
        }

        private void UnGroupControls() {
            // The children are copied to an array first because adding each one to
            // ParentFm.Controls takes it out of this panel's Controls, which would shift the
            // collection during the loop.
            Control[] ctrls = new Control[Controls.Count];
            Controls.CopyTo(ctrls, 0);
            for (int i = 0; i < ctrls.Length; i++) {
                ParentFm.Controls.Add(ctrls[i]);
                // Moves the control to the panel's current z-order index in the parent rather than
                // leaving it wherever Add put it.
                ParentFm.Controls.SetChildIndex(ctrls[i], ParentFm.Controls.IndexOf(this));
                Point pt = ctrls[i].Location;
                // Offsets the child by CtrlPos; for example, a child at (5, 10) with CtrlPos (100,
                // 40) ends at (105, 50).
                Point pt1 = new Point(pt.X + CtrlPos.X, ctrls[i].Location.Y + CtrlPos.Y);
                ctrls[i].Location = pt1;
            }
        }
    }
}
