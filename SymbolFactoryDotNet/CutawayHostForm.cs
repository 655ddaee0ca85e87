/*
 * Wraps a form around a copy of a cutaway control: the passed object is cast, cloned into a
 * private instance, and that copy's current definition becomes the form's working definition.
 */
using SymbolFactoryDotNet;

internal sealed partial class CutawayHostForm : System.Windows.Forms.Form {
	private CutawayControl sourceCutawayControl = new CutawayControl();
	public CutawayHostForm(ref object cutawayControl) {
		InitializeComponent();
		InitializeEvents();
		cc = (CutawayControl) cutawayControl;
		// A null control is only traced here, so construction continues into the clone.
		System.Diagnostics.Trace.WriteLineIf((cc == null), Messages.GetString(462738461));
		
		CutawayControl.CloneCutawayControl(cc, ref this.sourceCutawayControl);
		System.Diagnostics.Trace.WriteLineIf((this.sourceCutawayControl.currentCutawayDefinition == null), Messages.GetString(462738494));
		this.cutDef = this.sourceCutawayControl.currentCutawayDefinition;
	}
}
