using System.Windows.Forms;

internal sealed partial class CutawayForm
{
    private SymbolFactoryDotNet.CutawayControl _editorControl;
    private SymbolFactoryNetEngine.CutawayBandCollection _temporaryCut;

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this._control.Location = new System.Drawing.Point(8, 8);
        this._control.Name = "_control";
        this.ClientSize = new System.Drawing.Size(160, 200);
        this.Controls.Add(this._control);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CutawayForm";
        this.Text = "Cutaway";
        this.ResumeLayout(false);
    }

    /// <summary>
    /// The form has no icon resource of its own, so it shows none.
    /// </summary>
    private void InitializeIcons()
    {
        this.ShowIcon = false;
    }
}
