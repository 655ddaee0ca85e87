/*
 * Edits multi-line text in a fixed dialog; SetText fills both the box and RZ, and only OK copies
 * the box back into RZ.
 */
using System;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Dialog that edits a multi-line text; RZ holds the text after OK.
    /// </summary>
    public class MyTextEditor : Form
    {
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        public string RZ = "";

        public MyTextEditor()
        {
            InitializeComponent();
            OKBtn.Text = GlobalFunctions.GetString("OK");
            CancelBtn.Text = GlobalFunctions.GetString("Cancel");
        }

        public void SetText(string Str)
        {
            textBox1.Text = Str;
            RZ = Str;
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Cancel skips this, so RZ keeps the text SetText gave it, or stays empty if SetText
            // was never called.
            RZ = textBox1.Text;
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.AcceptsReturn = true;
            this.textBox1.Location = new System.Drawing.Point(8, 8);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(316, 160);
            this.textBox1.TabIndex = 0;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(168, 176);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 27);
            this.OKBtn.TabIndex = 1;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(249, 176);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 27);
            this.CancelBtn.TabIndex = 2;
            // 
            // MyTextEditor
            // 
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(332, 211);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyTextEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
