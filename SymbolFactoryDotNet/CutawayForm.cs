/*
 * Sets up a cutaway editor form that edits a cloned copy of the caller's control rather than the
 * control itself.
 */
using System.Windows.Forms;
using System.Diagnostics;

using SymbolFactoryDotNet;
using SymbolFactoryNetEngine;
using DesignTimeTool;
using NetToolKit;
using LanguageTool;

internal sealed partial class CutawayForm : Form
{
    private SymbolFactoryDotNet.CutawayControl _control =
        new SymbolFactoryDotNet.CutawayControl();

    public CutawayForm(ref object controlIn)
        : base()
    {

        InitializeComponent();

        InitializeIcons();

        // A null argument passes the cast and is only traced below, while an object of another
        // type makes the cast throw.
        _editorControl = (SymbolFactoryDotNet.CutawayControl)controlIn;

        Trace.WriteLineIf(_editorControl == null,
            "(CutawayEditor) SymbolEditorControl==null");

        SymbolFactoryDotNet.CutawayControl.CloneCutawayKnockOuts(_editorControl, ref _control);

        Trace.WriteLineIf(_control.CutMultipletItems == null,
            "unable to clone the CutawayDecoration");

        // Taken after cloning, so it refers to the copy's items.
        _temporaryCut = _control.CutMultipletItems;
    }
}
