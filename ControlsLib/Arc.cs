/*
 * Arc draws an elliptical arc with ArcBase's drawing logic. It passes its StartAngle and
 * SweepAngle to DrawArc both when the control paints itself and when a caller hands another
 * Graphics to Draw, so both routes produce the same shape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using NetToolKit;
using DataStore;

namespace ControlsLib
{
    public class Arc : ArcBase
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
        }
        #endregion
        public Arc()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {

            // The arc is drawn before base.OnPaint runs, so anything the base painting adds
            // appears on top of it.
            DrawArc(pe.Graphics, m_DrawRect, StartAngle, SweepAngle);
            base.OnPaint(pe);
        }

        public override void Draw(Graphics gx)
        {
            DrawArc(gx, m_DrawRect, StartAngle, SweepAngle);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }
    }
}
