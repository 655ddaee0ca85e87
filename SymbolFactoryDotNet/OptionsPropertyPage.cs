/*
 * Lets the designer pick a symbol for a StandardControl and edit its bands on one tabbed page. The
 * constructor keeps the designer and the ActiveSymbol and chooses the first tab shown. Load
 * creates the SymbolView over its panel and the CategoryTree over the list box, selects the
 * symbol's category, and only then hooks the symbol callback. A category change loads that
 * category's file into the SymbolView. A symbol choice writes the chosen shape into the
 * ActiveSymbol, either through the band editor or field by field. If OnlySymbolPage runs before
 * Load, Load skips the bands.
 */
namespace SymbolFactoryDotNet
{
    using System;
    using System.Windows.Forms;
    using SymbolFactoryNetEngine;

    /// <summary>
    /// Property page of a StandardControl: the symbol page lists the category files (CategoryTree)
    /// and their symbols (SymbolView); choosing a symbol puts its shape into the control's
    /// ActiveSymbol. The band page edits the symbol's bands (BandAnimation). The ActiveSymbol is
    /// edited in place.
    /// </summary>
    internal class OptionsPropertyPage : BandPropertyPage
    {
        private TabPage symbolTabPage;
        internal ListBox CategoryListBox;
        internal Panel SymbolViewPanel;

        private PropertyDesigner designer;
        /// <summary>
        /// The control's own symbol, cast from the ref object; every symbol choice and band edit is
        /// written to this object.
        /// </summary>
        private ActiveSymbol activeSymbol;
        private CategoryTree categoryTree;
        private SymbolView symbolView;

        public OptionsPropertyPage(PropertyDesigner designer, ref object activeSymbol, int page, Screen screen) : base(screen)
        {
            this.InitializeComponent();
            this.designer = designer;
            this.activeSymbol = (ActiveSymbol)activeSymbol;
            // Pages are counted from 1: page 1 is the symbol page.
            if(page >= 1 && page <= this.tabControl.TabCount)
                this.tabControl.SelectedIndex = page - 1;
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
            this.symbolTabPage = new System.Windows.Forms.TabPage();
            this.CategoryListBox = new System.Windows.Forms.ListBox();
            this.SymbolViewPanel = new System.Windows.Forms.Panel();
            this.tabControl.SuspendLayout();
            this.symbolTabPage.SuspendLayout();
            this.SuspendLayout();
            this.tabControl.Controls.Add(this.symbolTabPage);
            this.tabControl.Controls.Add(this.bandTabPage);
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
            this.Name = "OptionsPropertyPage";
            this.Load += new System.EventHandler(this.OptionsPropertyPage_Load);
            this.tabControl.ResumeLayout(false);
            this.symbolTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void OptionsPropertyPage_Load(object sender, EventArgs e)
        {
            this.symbolView = new SymbolView(this.SymbolViewPanel);
            this.categoryTree = new CategoryTree(this.CategoryListBox, this.activeSymbol.CategoryPath);
            this.categoryTree.callbackNotifyCategoryTree += new CategoryTree.NotifyCategoryTreeSelChangedDelegate(this.CategoryTree_SelChanged);
            // When FillTree returns 1 and SelectByName finds no category with the symbol's name
            // (-1), the first category is selected instead; with any other FillTree result nothing
            // is selected here.
            if(this.categoryTree.FillTree() == 1 && this.categoryTree.SelectByName(this.activeSymbol.CategoryName) == -1)
                this.categoryTree.SelectByIndex(0);
            // Hooked after the first category is shown, so opening the page leaves the symbol as
            // it is until one is chosen.
            this.symbolView.callbackNotifySymbolView += new SymbolView.NotifySymbolViewSelChangedDelegate(this.SymbolView_SelChanged);
            // The band page is gone once OnlySymbolPage has run, and then no bands are shown.
            if(this.tabControl.TabPages.Contains(this.bandTabPage))
                this.ShowBands(this.activeSymbol, this.activeSymbol.AnimationMode, this.activeSymbol.BandCount);
        }

        private void CategoryTree_SelChanged()
        {
            // Each category change loads the newly chosen category file into the symbol view.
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
            // A separate ActiveSymbol is built from the chosen symbol's data string, handle, type
            // and category, and that is what gets passed on.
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
                // Without a band editor, the ActiveSymbol the control holds is updated field by
                // field, including its original and current sizes, rather than replaced.
                this.activeSymbol.SetData(chosen.GetData(Consts.CodeSymbolReturnString), Consts.CodeSymbolReturnString);
                this.activeSymbol.SymbolHandle = chosen.SymbolHandle;
                this.activeSymbol.SymbolType = chosen.SymbolType;
                this.activeSymbol.CategoryName = chosen.CategoryName;
                this.activeSymbol.originalSize = chosen.originalSize;
                this.activeSymbol.SymbolSize = chosen.SymbolSize;
            }
        }

        protected override void AnimationModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // As on the cutaway page, the list index becomes the enum value directly, so index 2
            // gives value 2.
            this.activeSymbol.AnimationMode = (AnimationModeOptions)(short)this.AnimationModeComboBox.SelectedIndex;
            this.bandAnimation.Mode = this.activeSymbol.AnimationMode;
        }

        protected override void Dispose(bool disposing)
        {
            // symbolView exists only once Load has run, so a page disposed before loading skips
            // it.
            if(disposing && this.symbolView != null)
                this.symbolView.Dispose();
            base.Dispose(disposing);
        }
    }
}
