/*
 * A custom title bar that drags its parent window and closes it through a docked "X" button.
 * MouseDown records the parent's position and the click point. While the mouse is captured,
 * MouseMove shifts the parent by the pointer's offset, unless DoNotMove is set. A KeyDown flag,
 * set by a key press on the button, lets the next click pass without closing. OnPaint draws
 * TextStr, not Text, in white.
 */
using System.Drawing;
using System.Windows.Forms;


namespace Process {

    public class TitleBarCtrl : UserControl {

        public string TextStr = "TitleBar";       // Titkle Bar Text, 불러질 발생하는 Window Header UIText
        public bool DoNotMove;

        private int nOldWndLeft = 0;              // Left Cordinate
        private int nOldWndTop = 0;               // Top Cordinate
        private int nClickX = 0;                  // Click Cordinate (X)
        private int nClickY = 0;                  // Click Cordinate (Y)
        private bool KeyDown;

        private System.ComponentModel.IContainer components;
        public Button button1;

        public TitleBarCtrl()
        {
            InitializeComponent();
            this.ForeColor = Color.White;
			this.Text = "Screen1";
        }

		private void Bt_MouseLeave(object sender, System.EventArgs e)
		{		
		}


		private void OptionBt_Paint(object sender, PaintEventArgs e)
		{
		}

        private void Bt_MouseEnter(object sender, System.EventArgs e)
        {
        }

        #region Mouse Event
        private void TitleBarCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            Core.myCore.LCDTimeReset();

            // Requires a non-null Parent; the stored values are the base for the next MouseMove.
            nOldWndLeft = this.Parent.Left;
            nOldWndTop = this.Parent.Top;
            nClickX = e.X;
            nClickY = e.Y;
        }


        private void TitleBarCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            if (DoNotMove)
                return;

            if (Capture == true)
            {
                // e.X and e.Y are relative to this control, which moves with its parent. Clicking
                // at Y 10 with Top 100 and then moving to Y 15 gives Top 105.
                this.Parent.Top = e.Y + nOldWndTop - nClickY;
                this.Parent.Left = e.X + nOldWndLeft - nClickX;

                // Rebases on the new position, because the next e.Y is measured from the moved
                // control.
                nOldWndLeft = Parent.Left;
                nOldWndTop = Parent.Top;
            }
        }
        #endregion

        #region Close Window
        private void button1_Click(object sender, System.EventArgs e)
        {
            // A Click that follows a key press on the button is swallowed once, and the flag is
            // cleared.
            if (KeyDown)
            {
                KeyDown = false;
                return;
            }

            // The cast throws if the parent is not a Form.
            Form frame = (Form)this.Parent;
            frame.Close();
        }
        #endregion

        // Title Bar Color 변경시 Text 출력 되도록 한다.
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The leading space pads the text from the left edge; the text is drawn before the
            // base paint runs.
            pe.Graphics.DrawString(" " + TextStr, Font, new SolidBrush(Color.White), 0, 0);
            base.OnPaint(pe);
        }

        private void button1_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyDown = true;
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Silver;
            this.button1.Dock = System.Windows.Forms.DockStyle.Right;
            this.button1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(717, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(28, 26);
            this.button1.TabIndex = 0;
            this.button1.TabStop = false;
            this.button1.Text = "X";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.button1_KeyPress);
            // 
            // TitleBarCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Navy;
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "TitleBarCtrl";
            this.Size = new System.Drawing.Size(745, 26);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TitleBarCtrl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleBarCtrl_MouseDown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
