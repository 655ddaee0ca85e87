using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// An arc control set to draw as a filled pie slice.
    /// </summary>
    public class Pie : ArcBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Pie()
            : base()
        {
            // 該調用是 Windows.Forms 設計器所必需的。
            InitializeComponent();

            //扇形圖專用
            this.IsPie = true;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The slice is drawn before the base paint, so anything the base draws appears on top.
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

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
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
        /// Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
