namespace SymbolFactoryDotNet
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using SymbolFactoryNetEngine;
    using NetToolKit;

    /// <summary>
    /// Property page of a StandardControl: the symbol page lists the category files (CategoryTree)
    /// and their symbols (SymbolView); choosing a symbol puts its shape into the control's
    /// ActiveSymbol. The band page edits the symbol's bands (BandAnimation). The ActiveSymbol is
    /// edited in place.
    /// </summary>
    internal class OptionsPropertyPage : Form
    {
        private TabControl tabControl;
        private TabPage symbolTabPage;
        private TabPage bandTabPage;
        internal ListBox CategoryListBox;
        internal Panel SymbolViewPanel;
        internal Panel BandPanel;
        internal ComboBox AnimationModeComboBox;
        internal NumericUpDown BandCountUpDown;
        private Label animationModeLabel;
        private Label bandCountLabel;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonAbout;

        private PropertyDesigner designer;
        private ActiveSymbol activeSymbol;
        private CategoryTree categoryTree;
        private SymbolView symbolView;
        private BandAnimation bandAnimation;
        private string configPath;

        public OptionsPropertyPage(PropertyDesigner designer, ref object activeSymbol, int page, Screen screen)
        {
            this.InitializeComponent();
            this.designer = designer;
            this.activeSymbol = (ActiveSymbol)activeSymbol;
            // Pages are counted from 1: page 1 is the symbol page.
            if(page >= 1 && page <= this.tabControl.TabCount)
                this.tabControl.SelectedIndex = page - 1;
            if(screen != null)
                this.Location = new Point(screen.WorkingArea.Left + (screen.WorkingArea.Width - this.Width) / 2,
                    screen.WorkingArea.Top + (screen.WorkingArea.Height - this.Height) / 2);
        }

        public string ConfigPath
        {
            get { return this.configPath; }
            set { this.configPath = value; }
        }

        /// <summary>
        /// Leaves only the symbol page.
        /// </summary>
        public void OnlySymbolPage()
        {
            this.tabControl.TabPages.Remove(this.bandTabPage);
            this.tabControl.SelectedTab = this.symbolTabPage;
        }

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.symbolTabPage = new System.Windows.Forms.TabPage();
            this.bandTabPage = new System.Windows.Forms.TabPage();
            this.CategoryListBox = new System.Windows.Forms.ListBox();
            this.SymbolViewPanel = new System.Windows.Forms.Panel();
            this.BandPanel = new System.Windows.Forms.Panel();
            this.AnimationModeComboBox = new System.Windows.Forms.ComboBox();
            this.BandCountUpDown = new System.Windows.Forms.NumericUpDown();
            this.animationModeLabel = new System.Windows.Forms.Label();
            this.bandCountLabel = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.symbolTabPage.SuspendLayout();
            this.bandTabPage.SuspendLayout();
            this.SuspendLayout();
            this.tabControl.Controls.Add(this.symbolTabPage);
            this.tabControl.Controls.Add(this.bandTabPage);
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(520, 400);
            this.symbolTabPage.Controls.Add(this.CategoryListBox);
            this.symbolTabPage.Controls.Add(this.SymbolViewPanel);
            this.symbolTabPage.Name = "symbolTabPage";
            this.symbolTabPage.Text = "Symbol";
            this.CategoryListBox.Location = new System.Drawing.Point(8, 8);
            this.CategoryListBox.Name = "CategoryListBox";
            this.CategoryListBox.Size = new System.Drawing.Size(160, 350);
            this.SymbolViewPanel.BackColor = System.Drawing.Color.White;
            this.SymbolViewPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SymbolViewPanel.Location = new System.Drawing.Point(176, 8);
            this.SymbolViewPanel.Name = "SymbolViewPanel";
            this.SymbolViewPanel.Size = new System.Drawing.Size(328, 350);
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
            this.Name = "OptionsPropertyPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Properties";
            this.Load += new System.EventHandler(this.OptionsPropertyPage_Load);
            this.tabControl.ResumeLayout(false);
            this.symbolTabPage.ResumeLayout(false);
            this.bandTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void OptionsPropertyPage_Load(object sender, EventArgs e)
        {
            this.symbolView = new SymbolView(this.SymbolViewPanel);
            this.categoryTree = new CategoryTree(this.CategoryListBox, this.activeSymbol.CategoryPath);
            this.categoryTree.callbackNotifyCategoryTree += new CategoryTree.NotifyCategoryTreeSelChangedDelegate(this.CategoryTree_SelChanged);
            if(this.categoryTree.FillTree() == 1 && this.categoryTree.SelectByName(this.activeSymbol.CategoryName) == -1)
                this.categoryTree.SelectByIndex(0);
            // Hooked after the first category is shown, so opening the page leaves the symbol as
            // it is until one is chosen.
            this.symbolView.callbackNotifySymbolView += new SymbolView.NotifySymbolViewSelChangedDelegate(this.SymbolView_SelChanged);
            if(this.tabControl.TabPages.Contains(this.bandTabPage))
            {
                object symbol = this.activeSymbol;
                this.bandAnimation = new BandAnimation(this.BandPanel, symbol);
                NetMisc.PopulateCombo(this.AnimationModeComboBox, this.bandAnimation.FillAnimationModeString());
                this.AnimationModeComboBox.SelectedIndex = (int)this.activeSymbol.AnimationMode;
                this.BandCountUpDown.Value = this.activeSymbol.BandCount;
                this.AnimationModeComboBox.SelectedIndexChanged += new System.EventHandler(this.AnimationModeComboBox_SelectedIndexChanged);
                this.BandCountUpDown.ValueChanged += new System.EventHandler(this.BandCountUpDown_ValueChanged);
            }
        }

        private void CategoryTree_SelChanged()
        {
            this.symbolView.SetCategory(this.categoryTree.CategoryFile, 0, 0);
        }

        /// <summary>
        /// The chosen symbol's shape becomes the control's symbol.
        /// </summary>
        private void SymbolView_SelChanged()
        {
            Symbol symbol = this.symbolView.CurrentSymbol;
            if(symbol == null)
                return;
            ActiveSymbol chosen = new ActiveSymbol();
            chosen.SetData(symbol.GetData(Consts.CodeSymbolReturnString), Consts.CodeSymbolReturnString);
            chosen.SymbolHandle = symbol.SymbolHandle;
            chosen.SymbolType = symbol.SymbolType;
            chosen.CategoryName = symbol.CategoryName;
            if(this.bandAnimation != null)
            {
                this.bandAnimation.ChangeSymbolImage(chosen);
                this.bandAnimation.ExchangeStandardBandProperties(this.activeSymbol);
            }
            else
            {
                this.activeSymbol.SetData(chosen.GetData(Consts.CodeSymbolReturnString), Consts.CodeSymbolReturnString);
                this.activeSymbol.SymbolHandle = chosen.SymbolHandle;
                this.activeSymbol.SymbolType = chosen.SymbolType;
                this.activeSymbol.CategoryName = chosen.CategoryName;
                this.activeSymbol.originalSize = chosen.originalSize;
                this.activeSymbol.SymbolSize = chosen.SymbolSize;
            }
        }

        private void AnimationModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.activeSymbol.AnimationMode = (AnimationModeOptions)(short)this.AnimationModeComboBox.SelectedIndex;
            this.bandAnimation.Mode = this.activeSymbol.AnimationMode;
        }

        private void BandCountUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.bandAnimation.BandCount = (short)this.BandCountUpDown.Value;
        }

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.ConfigPath = this.configPath;
            about.ShowDialog(this);
            about.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(this.symbolView != null)
                    this.symbolView.Dispose();
                if(this.bandAnimation != null)
                    this.bandAnimation.ClearBandNotification();
            }
            base.Dispose(disposing);
        }
    }
}
