/*
 * Builds the shared property dialog: a tab control, an Animation tab with a mode list, a band
 * count limited to 1..20 and a scrolling band panel, and OK, Cancel and About buttons. A subclass
 * adds its own first tab and then calls ShowBands with its symbol. ShowBands creates a
 * BandAnimation on BandPanel and connects the controls to it. A band count change goes straight to
 * bandAnimation, and a mode change goes to the subclass override. OK calls ExchangeBandValue
 * before the dialog returns, and Dispose clears the band notification.
 */
namespace SymbolFactoryDotNet
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using SymbolFactoryNetEngine;
    using NetToolKit;

    /// <summary>
    /// What both property pages share: the tab control with the band page (BandAnimation), the
    /// OK/Cancel/About buttons and the ConfigPath the About box reads. A page adds its own first
    /// tab, then the band tab, to tabControl.
    /// </summary>
    internal abstract class BandPropertyPage : Form
    {
        protected TabControl tabControl;
        protected TabPage bandTabPage;
        internal Panel BandPanel;
        internal ComboBox AnimationModeComboBox;
        internal NumericUpDown BandCountUpDown;
        private Label animationModeLabel;
        private Label bandCountLabel;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonAbout;

        protected BandAnimation bandAnimation;
        private string configPath;

        protected BandPropertyPage(Screen screen)
        {
            this.InitializeComponent();
            // With no screen, the designer location stays, because StartPosition is Manual.
            if(screen != null)
                this.Location = new Point(screen.WorkingArea.Left + (screen.WorkingArea.Width - this.Width) / 2,
                    screen.WorkingArea.Top + (screen.WorkingArea.Height - this.Height) / 2);
        }

        /// <summary>
        /// The dialog only passes this to the About box, and it stays null until a caller sets it.
        /// </summary>
        public string ConfigPath
        {
            get { return this.configPath; }
            set { this.configPath = value; }
        }

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.bandTabPage = new System.Windows.Forms.TabPage();
            this.BandPanel = new System.Windows.Forms.Panel();
            this.AnimationModeComboBox = new System.Windows.Forms.ComboBox();
            this.BandCountUpDown = new System.Windows.Forms.NumericUpDown();
            this.animationModeLabel = new System.Windows.Forms.Label();
            this.bandCountLabel = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.bandTabPage.SuspendLayout();
            this.SuspendLayout();
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(520, 400);
            this.bandTabPage.Controls.Add(this.animationModeLabel);
            this.bandTabPage.Controls.Add(this.AnimationModeComboBox);
            this.bandTabPage.Controls.Add(this.bandCountLabel);
            this.bandTabPage.Controls.Add(this.BandCountUpDown);
            this.bandTabPage.Controls.Add(this.BandPanel);
            this.bandTabPage.Name = "bandTabPage";
            this.bandTabPage.Text = "Animation";
            this.animationModeLabel.Location = new System.Drawing.Point(8, 12);
            this.animationModeLabel.Name = "animationModeLabel";
            this.animationModeLabel.Size = new System.Drawing.Size(100, 16);
            this.animationModeLabel.Text = "Animation Mode";
            this.AnimationModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnimationModeComboBox.Location = new System.Drawing.Point(112, 8);
            this.AnimationModeComboBox.Name = "AnimationModeComboBox";
            this.AnimationModeComboBox.Size = new System.Drawing.Size(160, 21);
            this.bandCountLabel.Location = new System.Drawing.Point(288, 12);
            this.bandCountLabel.Name = "bandCountLabel";
            this.bandCountLabel.Size = new System.Drawing.Size(80, 16);
            this.bandCountLabel.Text = "Band Count";
            this.BandCountUpDown.Location = new System.Drawing.Point(368, 8);
            this.BandCountUpDown.Minimum = new decimal(1);
            this.BandCountUpDown.Maximum = new decimal(20);
            this.BandCountUpDown.Name = "BandCountUpDown";
            this.BandCountUpDown.Size = new System.Drawing.Size(56, 20);
            this.BandPanel.AutoScroll = true;
            this.BandPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.BandPanel.Location = new System.Drawing.Point(8, 40);
            this.BandPanel.Name = "BandPanel";
            this.BandPanel.Size = new System.Drawing.Size(496, 318);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(280, 416);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(364, 416);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonAbout.Location = new System.Drawing.Point(448, 416);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Text = "About";
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(536, 448);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAbout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Properties";
            this.tabControl.ResumeLayout(false);
            this.bandTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the band page from the symbol (an ActiveSymbol or a Cutaway), then hooks its controls.
        /// </summary>
        protected void ShowBands(object symbol, AnimationModeOptions mode, short bandCount)
        {
            this.bandAnimation = new BandAnimation(this.BandPanel, symbol);
            NetMisc.PopulateCombo(this.AnimationModeComboBox, this.bandAnimation.FillAnimationModeString());
            // The enum value is used as the item index, so the strings must come in enum order.
            this.AnimationModeComboBox.SelectedIndex = (int)mode;
            // A count outside 1..20 makes NumericUpDown throw ArgumentOutOfRangeException.
            this.BandCountUpDown.Value = bandCount;
            // The handlers are hooked after the initial values are set, so loading the page pushes
            // nothing back to the symbol.
            this.AnimationModeComboBox.SelectedIndexChanged += new System.EventHandler(this.AnimationModeComboBox_SelectedIndexChanged);
            this.BandCountUpDown.ValueChanged += new System.EventHandler(this.BandCountUpDown_ValueChanged);
        }

        /// <summary>
        /// Stores the chosen mode in the page's symbol and in bandAnimation.
        /// </summary>
        protected abstract void AnimationModeComboBox_SelectedIndexChanged(object sender, EventArgs e);

        private void BandCountUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The up-down only holds whole numbers from 1 to 20, so the cast to short loses
            // nothing.
            this.bandAnimation.BandCount = (short)this.BandCountUpDown.Value;
        }

        /// <summary>
        /// A breakpoint typed after the last style or colour change reaches the symbol here.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // If ShowBands was never called, there is nothing to exchange and OK only closes.
            if(this.bandAnimation != null)
                this.bandAnimation.ExchangeBandValue();
        }

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.ConfigPath = this.configPath;
            // A dialog shown modally is not disposed when it closes, so it is disposed here
            // explicitly.
            about.ShowDialog(this);
            about.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Only a page whose bands were shown has a notification to clear.
            if(disposing && this.bandAnimation != null)
                this.bandAnimation.ClearBandNotification();
            base.Dispose(disposing);
        }
    }
}
