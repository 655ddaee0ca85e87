/*
 * Connects the style controls and the band page of a cutaway to one shared Cutaway object. The
 * constructor takes the Cutaway from the control. Load then builds CutawayStyles over this page,
 * fills the controls from the Cutaway, hooks the change handlers and shows the bands. Each later
 * edit of a style control goes through StyleControl_Changed, which refreshes the styles and hands
 * the Cutaway to the band editor. The preview panel repaints through CutawayStyles. Load must run
 * before these handlers, since cutawayStyles exists only from then on.
 */
namespace SymbolFactoryDotNet
{
    using System;
    using System.Windows.Forms;
    using SymbolFactoryNetEngine;

    /// <summary>
    /// Property page of a CutawayControl: the style page (CutawayStyles reads and writes its
    /// controls) and the band page (BandAnimation). The control's Cutaway is edited in place.
    /// </summary>
    internal class CutawayPropertyPage : BandPropertyPage
    {
        private TabPage styleTabPage;
        internal Panel CutawayPreviewPanel;
        internal Button EmptyColorButton;
        internal Button FillColorButton;
        internal Button BlinkColorButton;
        internal ComboBox BorderTypeComboBox;
        internal ComboBox BlinkModeComboBox;
        internal ComboBox BlinkSpeedComboBox;
        internal CheckBox WaterSurfaceCheckBox;
        internal TextBox LevelMaxTextBox;
        internal TextBox LevelMinTextBox;
        internal TextBox LevelTextBox;
        internal Label BlinkSpeedLabel;
        internal Label BlinkColorLabel;
        private Label emptyColorLabel;
        private Label fillColorLabel;
        private Label borderTypeLabel;
        private Label blinkModeLabel;
        private Label levelMaxLabel;
        private Label levelMinLabel;
        private Label levelLabel;
        private Button buttonDefaults;

        private CutawayControl cutawayControl;
        private Cutaway cutaway;
        /// <summary>
        /// Created in Load and null until then, which the paint handler checks for.
        /// </summary>
        private CutawayStyles cutawayStyles;

        public CutawayPropertyPage(ref object cutawayControl, Screen screen) : base(screen)
        {
            this.InitializeComponent();
            // The ref object must hold a CutawayControl; any other type throws
            // InvalidCastException at this cast.
            this.cutawayControl = (CutawayControl)cutawayControl;
            this.cutaway = this.cutawayControl.cutaway;
        }

        private void InitializeComponent()
        {
            this.styleTabPage = new System.Windows.Forms.TabPage();
            this.CutawayPreviewPanel = new System.Windows.Forms.Panel();
            this.EmptyColorButton = new System.Windows.Forms.Button();
            this.FillColorButton = new System.Windows.Forms.Button();
            this.BlinkColorButton = new System.Windows.Forms.Button();
            this.BorderTypeComboBox = new System.Windows.Forms.ComboBox();
            this.BlinkModeComboBox = new System.Windows.Forms.ComboBox();
            this.BlinkSpeedComboBox = new System.Windows.Forms.ComboBox();
            this.WaterSurfaceCheckBox = new System.Windows.Forms.CheckBox();
            this.LevelMaxTextBox = new System.Windows.Forms.TextBox();
            this.LevelMinTextBox = new System.Windows.Forms.TextBox();
            this.LevelTextBox = new System.Windows.Forms.TextBox();
            this.BlinkSpeedLabel = new System.Windows.Forms.Label();
            this.BlinkColorLabel = new System.Windows.Forms.Label();
            this.emptyColorLabel = new System.Windows.Forms.Label();
            this.fillColorLabel = new System.Windows.Forms.Label();
            this.borderTypeLabel = new System.Windows.Forms.Label();
            this.blinkModeLabel = new System.Windows.Forms.Label();
            this.levelMaxLabel = new System.Windows.Forms.Label();
            this.levelMinLabel = new System.Windows.Forms.Label();
            this.levelLabel = new System.Windows.Forms.Label();
            this.buttonDefaults = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.styleTabPage.SuspendLayout();
            this.SuspendLayout();
            this.tabControl.Controls.Add(this.styleTabPage);
            this.tabControl.Controls.Add(this.bandTabPage);
            this.styleTabPage.Controls.Add(this.CutawayPreviewPanel);
            this.styleTabPage.Controls.Add(this.emptyColorLabel);
            this.styleTabPage.Controls.Add(this.EmptyColorButton);
            this.styleTabPage.Controls.Add(this.fillColorLabel);
            this.styleTabPage.Controls.Add(this.FillColorButton);
            this.styleTabPage.Controls.Add(this.borderTypeLabel);
            this.styleTabPage.Controls.Add(this.BorderTypeComboBox);
            this.styleTabPage.Controls.Add(this.WaterSurfaceCheckBox);
            this.styleTabPage.Controls.Add(this.blinkModeLabel);
            this.styleTabPage.Controls.Add(this.BlinkModeComboBox);
            this.styleTabPage.Controls.Add(this.BlinkSpeedLabel);
            this.styleTabPage.Controls.Add(this.BlinkSpeedComboBox);
            this.styleTabPage.Controls.Add(this.BlinkColorLabel);
            this.styleTabPage.Controls.Add(this.BlinkColorButton);
            this.styleTabPage.Controls.Add(this.levelMaxLabel);
            this.styleTabPage.Controls.Add(this.LevelMaxTextBox);
            this.styleTabPage.Controls.Add(this.levelMinLabel);
            this.styleTabPage.Controls.Add(this.LevelMinTextBox);
            this.styleTabPage.Controls.Add(this.levelLabel);
            this.styleTabPage.Controls.Add(this.LevelTextBox);
            this.styleTabPage.Controls.Add(this.buttonDefaults);
            this.styleTabPage.Name = "styleTabPage";
            this.styleTabPage.Text = "Style";
            this.CutawayPreviewPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CutawayPreviewPanel.Location = new System.Drawing.Point(16, 16);
            this.CutawayPreviewPanel.Name = "CutawayPreviewPanel";
            this.CutawayPreviewPanel.Size = new System.Drawing.Size(60, 240);
            this.CutawayPreviewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.CutawayPreviewPanel_Paint);
            this.emptyColorLabel.Location = new System.Drawing.Point(104, 20);
            this.emptyColorLabel.Size = new System.Drawing.Size(100, 16);
            this.emptyColorLabel.Text = "Empty Color";
            this.EmptyColorButton.Location = new System.Drawing.Point(216, 16);
            this.EmptyColorButton.Name = "EmptyColorButton";
            this.EmptyColorButton.Size = new System.Drawing.Size(48, 23);
            this.fillColorLabel.Location = new System.Drawing.Point(104, 52);
            this.fillColorLabel.Size = new System.Drawing.Size(100, 16);
            this.fillColorLabel.Text = "Fill Color";
            this.FillColorButton.Location = new System.Drawing.Point(216, 48);
            this.FillColorButton.Name = "FillColorButton";
            this.FillColorButton.Size = new System.Drawing.Size(48, 23);
            this.borderTypeLabel.Location = new System.Drawing.Point(104, 84);
            this.borderTypeLabel.Size = new System.Drawing.Size(100, 16);
            this.borderTypeLabel.Text = "Border Type";
            this.BorderTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BorderTypeComboBox.Location = new System.Drawing.Point(216, 80);
            this.BorderTypeComboBox.Name = "BorderTypeComboBox";
            this.BorderTypeComboBox.Size = new System.Drawing.Size(120, 21);
            this.WaterSurfaceCheckBox.Location = new System.Drawing.Point(104, 112);
            this.WaterSurfaceCheckBox.Name = "WaterSurfaceCheckBox";
            this.WaterSurfaceCheckBox.Size = new System.Drawing.Size(160, 20);
            this.WaterSurfaceCheckBox.Text = "Water Surface";
            this.blinkModeLabel.Location = new System.Drawing.Point(104, 148);
            this.blinkModeLabel.Size = new System.Drawing.Size(100, 16);
            this.blinkModeLabel.Text = "Blink Mode";
            this.BlinkModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BlinkModeComboBox.Location = new System.Drawing.Point(216, 144);
            this.BlinkModeComboBox.Name = "BlinkModeComboBox";
            this.BlinkModeComboBox.Size = new System.Drawing.Size(120, 21);
            this.BlinkSpeedLabel.Location = new System.Drawing.Point(104, 180);
            this.BlinkSpeedLabel.Name = "BlinkSpeedLabel";
            this.BlinkSpeedLabel.Size = new System.Drawing.Size(100, 16);
            this.BlinkSpeedLabel.Text = "Blink Speed";
            this.BlinkSpeedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BlinkSpeedComboBox.Location = new System.Drawing.Point(216, 176);
            this.BlinkSpeedComboBox.Name = "BlinkSpeedComboBox";
            this.BlinkSpeedComboBox.Size = new System.Drawing.Size(120, 21);
            this.BlinkColorLabel.Location = new System.Drawing.Point(104, 212);
            this.BlinkColorLabel.Name = "BlinkColorLabel";
            this.BlinkColorLabel.Size = new System.Drawing.Size(100, 16);
            this.BlinkColorLabel.Text = "Blink Color";
            this.BlinkColorButton.Location = new System.Drawing.Point(216, 208);
            this.BlinkColorButton.Name = "BlinkColorButton";
            this.BlinkColorButton.Size = new System.Drawing.Size(48, 23);
            this.levelMaxLabel.Location = new System.Drawing.Point(104, 252);
            this.levelMaxLabel.Size = new System.Drawing.Size(100, 16);
            this.levelMaxLabel.Text = "Level Max";
            this.LevelMaxTextBox.Location = new System.Drawing.Point(216, 248);
            this.LevelMaxTextBox.Name = "LevelMaxTextBox";
            this.LevelMaxTextBox.Size = new System.Drawing.Size(80, 20);
            this.levelMinLabel.Location = new System.Drawing.Point(104, 284);
            this.levelMinLabel.Size = new System.Drawing.Size(100, 16);
            this.levelMinLabel.Text = "Level Min";
            this.LevelMinTextBox.Location = new System.Drawing.Point(216, 280);
            this.LevelMinTextBox.Name = "LevelMinTextBox";
            this.LevelMinTextBox.Size = new System.Drawing.Size(80, 20);
            this.levelLabel.Location = new System.Drawing.Point(104, 316);
            this.levelLabel.Size = new System.Drawing.Size(100, 16);
            this.levelLabel.Text = "Level";
            this.LevelTextBox.Location = new System.Drawing.Point(216, 312);
            this.LevelTextBox.Name = "LevelTextBox";
            this.LevelTextBox.Size = new System.Drawing.Size(80, 20);
            this.buttonDefaults.Location = new System.Drawing.Point(16, 312);
            this.buttonDefaults.Name = "buttonDefaults";
            this.buttonDefaults.Text = "Defaults";
            this.buttonDefaults.Click += new System.EventHandler(this.buttonDefaults_Click);
            this.Name = "CutawayPropertyPage";
            this.Load += new System.EventHandler(this.CutawayPropertyPage_Load);
            this.tabControl.ResumeLayout(false);
            this.styleTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void CutawayPropertyPage_Load(object sender, EventArgs e)
        {
            this.cutawayStyles = new CutawayStyles(this, ref this.cutaway);
            this.cutawayStyles.InitilizeControls();
            this.cutawayStyles.CutawayToPageControls();
            // The handlers are added only after CutawayToPageControls has filled the controls, so
            // filling them does not call StyleControl_Changed.
            this.BorderTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.StyleControl_Changed);
            this.BlinkModeComboBox.SelectedIndexChanged += new System.EventHandler(this.StyleControl_Changed);
            this.BlinkSpeedComboBox.SelectedIndexChanged += new System.EventHandler(this.StyleControl_Changed);
            this.WaterSurfaceCheckBox.CheckedChanged += new System.EventHandler(this.StyleControl_Changed);
            this.LevelMaxTextBox.TextChanged += new System.EventHandler(this.StyleControl_Changed);
            this.LevelMinTextBox.TextChanged += new System.EventHandler(this.StyleControl_Changed);
            this.LevelTextBox.TextChanged += new System.EventHandler(this.StyleControl_Changed);
            // At least one band is shown: a BandCount of 0 gives Math.Max(0, 1) = 1.
            this.ShowBands(this.cutaway, this.cutaway.AnimationMode, Math.Max(this.cutaway.BandCount, (short)1));
        }

        private void StyleControl_Changed(object sender, EventArgs e)
        {
            this.cutawayStyles.UpdateStyleAppearance();
            this.bandAnimation.ExchangeCutawayBandProperties(this.cutaway);
        }

        private void CutawayPreviewPanel_Paint(object sender, PaintEventArgs e)
        {
            // Skips drawing the preview until Load has created cutawayStyles.
            if(this.cutawayStyles != null)
                this.cutawayStyles.UpdateStylePreview();
        }

        private void buttonDefaults_Click(object sender, EventArgs e)
        {
            this.cutawayStyles.SetDefaultValues();
        }

        protected override void AnimationModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list index is cast straight to the enum, so the items must follow the order of
            // the enum's values: index 0 becomes value 0.
            this.cutaway.AnimationMode = (AnimationModeOptions)(short)this.AnimationModeComboBox.SelectedIndex;
            this.bandAnimation.Mode = this.cutaway.AnimationMode;
        }
    }
}
