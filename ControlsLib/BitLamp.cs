/*
 * Defines a bordered lamp control: it sets a single fixed border in its constructor, and its paint
 * override only calls the LampBase painting.
 */
using System.Windows.Forms;

namespace ControlsLib
{
    public class BitLamp : LampBase
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here before the base cleanup.
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        public BitLamp()
        {
            InitializeComponent();
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
