using System.Windows.Forms;
using SymbolFactoryDotNet;

internal sealed partial class CutawayHostForm
{
    private CutawayControl cc;
    private Cutaway cutDef;

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.sourceCutawayControl.Location = new System.Drawing.Point(8, 8);
        this.sourceCutawayControl.Name = "sourceCutawayControl";
        this.ClientSize = new System.Drawing.Size(160, 200);
        this.Controls.Add(this.sourceCutawayControl);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CutawayHostForm";
        this.Text = "Cutaway";
        this.ResumeLayout(false);
    }

    /// <summary>
    /// The form handles no events of its own beyond the hosted control's.
    /// </summary>
    private void InitializeEvents()
    {
    }
}
