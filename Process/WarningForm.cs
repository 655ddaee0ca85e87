/*
 * A warning window that shows a message in a single label. m_Message reads and replaces that
 * label's text. Until m_Message is set, the label shows the designer's memory-full text. On load,
 * the window picks an owner, raises the main form on CE, and centres itself over MainForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using DataStore;
using Process;

namespace Process
{
    public class WarningForm : Form
    {
		public int m_Function;
        private Form MainForm;
        private System.ComponentModel.IContainer components;
        private Label vMessage;

        #region Properties        
        /// <summary>
        /// Reads or replaces the label text shown in the window.
        /// </summary>
        public string m_Message
        {
            get { return vMessage.Text; }
			set { vMessage.Text = value; }
		}

		#endregion

	    public WarningForm(Form mainForm)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            MainForm = mainForm;
        }


        private void WarningForm_Load(object sender, System.EventArgs e)
        {
            // When a popup is active, that popup's parent Form becomes the owner. Otherwise
            // MainForm becomes the Owner of the form held in Core.WarningDlg.
            if (ControlsLib.GlobalFunctions.ActivePopup != null)
                this.Owner = (Form)ControlsLib.GlobalFunctions.ActivePopup.Parent;
            else
                Core.WarningDlg.Owner = MainForm;

            // Only when Core.IsCE is set is the shared main form made TopMost.
            if (Core.IsCE)
            {
                ControlsLib.GlobalFunctions.m_MainForm.TopMost = true;
            }

            // Centres the window over MainForm, with the same arithmetic as the date dialog.
            this.Left = MainForm.Left + (MainForm.Width - this.Width) / 2;
            this.Top = MainForm.Top + (MainForm.Height - this.Height) / 2;
        }

        private void WarningForm_MouseDown(object sender, MouseEventArgs e)
        {
			Core.myCore.LCDTimeReset();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.vMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // vMessage
            // 
            this.vMessage.Font = new System.Drawing.Font("Arial",12F, System.Drawing.FontStyle.Regular);
            
            this.vMessage.Location = new System.Drawing.Point(3, 9);
            this.vMessage.Name = "vMessage";
            this.vMessage.Size = new System.Drawing.Size(264, 139);
            this.vMessage.Text = "Memory used almost full,  \r\nalarm and datalog stop work.  \r\nPlease dump or clear alarm and datalog.\r\n";
            // 
            // WarningForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(270, 137);
            this.ControlBox = false;
            this.Controls.Add(this.vMessage);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarningForm";
            this.Text = "Warning";
            this.Load += new System.EventHandler(this.WarningForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WarningForm_MouseDown);
            this.ResumeLayout(false);

        }
		#endregion
    }
}
