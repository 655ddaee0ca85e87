/*
 * Wraps a Cutaway drawing engine in a Windows Forms user control and exposes its fill level, band,
 * blink and border settings as designer properties. Most setters follow one pattern: return when
 * the engine is absent or the value is unchanged, write to the engine, call SetModifiedFlag,
 * report old and new values to the designer through NotifyContainerChanged, and repaint through
 * InvalidateEx. Between BeginInit and EndInit, band setters park their values in private fields
 * and painting is skipped. Items from a SymbolFactoryDotNet.Config file are held in a static
 * SymbolConfig shared by all instances, and they set captions, hide flags and which animation
 * modes are offered.
 */
namespace SymbolFactoryDotNet {
    using System;
    using NetToolKit;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using SymbolFactoryNetEngine;
    using DesignTimeTool;
    using System.Drawing.Design;
    using System.Reflection;

    /// <summary>
    /// The toolbox bitmap is looked up as a resource relative to the StandardControl type, and
    /// PropertyDesigner supplies the design-time behaviour. Implementing ISupportInitialize lets
    /// designer-generated code wrap its property assignments in BeginInit and EndInit, which
    /// switches the band setters into parking mode.
    /// </summary>
    [ToolboxBitmap(typeof(StandardControl), "CutawayCtrl.bmp")]
    [Designer(typeof(PropertyDesigner))]
    public class CutawayControl : UserControl, ICloneable, IDisposable, ISupportInitialize {
        internal const string InstallPathKey = @"SOFTWARE\Example Vendor\Symbol Factory .NET";

        /// <summary>
        /// The engine that holds every drawable setting. Dispose sets it to null, and from then on
        /// the getters return values from defaultValues while most setters return without doing
        /// anything.
        /// </summary>
        internal Cutaway cutaway;
        /// <summary>
        /// Stays null unless something assigns it; Dispose only disposes it when it is not null.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// Fallback values: getters return these when there is no engine, and the Reset methods and
        /// SetBandColorAndNotify use them as reset targets and as substitute old values.
        /// </summary>
        private DefaultValues defaultValues = new DefaultValues();
        /// <summary>
        /// Static, so one SymbolConfig is shared by every CutawayControl. Each instance's first
        /// GetConfig call replaces it for all controls. The config-reading methods below call
        /// GetItemValue on it directly, so it must have been loaded before they run.
        /// </summary>
        internal static SymbolConfig config;

        // Private members for initialization 
        // All private members needs to be set to default values 
        private bool _Initializing = false;
        /// <summary>
        /// A band collection assigned while _Initializing is true is held here; EndInit hands it to
        /// the BandsCollection setter once initialisation ends.
        /// </summary>
        private CutawayBandCollection _bandCollection;
        /// <summary>
        /// Breakpoint, colour, style and discrete values assigned during initialisation land in
        /// these fields instead of in the engine; their setters return right after storing them.
        /// </summary>
        private double _band1BreakPoint;
        private double _band2BreakPoint;
        private double _band3BreakPoint;
        private double _band4BreakPoint;
        private int _band1IntBreakPoint;
        private int _band2IntBreakPoint;
        private int _band3IntBreakPoint;
        private int _band4IntBreakPoint;
        private Color _band1Color;
        private Color _band2Color;
        private Color _band3Color;
        private Color _band4Color;
        private Color _band5Color;
        private CutawayBandStyleOptions _band1Style;
        private CutawayBandStyleOptions _band2Style;
        private CutawayBandStyleOptions _band3Style;
        private CutawayBandStyleOptions _band4Style;
        private CutawayBandStyleOptions _band5Style;
        private bool _discreteValue1;
        private bool _discreteValue2;
        private bool _discreteValue3;
        private bool _discreteValue4;
        private bool _discreteValue5;
        /// <summary>
        /// Per-instance flag that makes GetConfig read the config file once per control. It is set
        /// before the read, so a read that throws is not tried again.
        /// </summary>
        private bool isConfigDone = false;
        /// <summary>
        /// Returned by VisibleAnimationMode only when there is no engine.
        /// </summary>
        private long visiableAnimationMode = 0;
        /// <summary>
        /// Cache for GetComponentPath. An empty string counts as not cached, so a failed lookup is
        /// repeated on the next call.
        /// </summary>
        private string componentPath;
        /// <summary>
        /// The screen that draws this control through AlphaDraw (set by the ControlsLib subclass);
        /// repaints then go to its area.
        /// </summary>
        protected Control m_ParentFm;

        /// <summary>
        /// Hook that runs first in the constructor, before InitializeComponent and before the
        /// engine exists. An override that reads properties here gets the defaultValues fallbacks.
        /// </summary>
        public virtual void SetShowProps() {
        }

        /// <summary>
        /// The order matters: the engine must exist before the redraw callbacks are wired, and the
        /// config must be loaded before SetConfigValues reads items from it.
        /// </summary>
        public CutawayControl() {
            SetShowProps();
            InitializeComponent();
            this.cutaway = new Cutaway();
            // The band count is set on the engine directly, because the public BandCount setter
            // ignores its value.
            this.cutaway.BandCount = 7;
            // Setup callbacks
            this.cutaway.callbackNotifyRedraw += new Cutaway.NotifyRedrawDelegate(this.RedrawSymbol);
            // Band edits then repaint through RedrawSymbol just as engine redraw requests do. The
            // guard covers an engine that returns no collection.
            if(this.BandsCollection != null)
                this.BandsCollection.callbackBandCollectionChangeNotify += new CutawayBandCollection.NotifyBandCollectionChangeDelegate(this.RedrawSymbol);
            // The path lookup may fail at this stage. The Load handler and the Site setter repeat
            // the work that depends on the config once the control is placed.
            GetConfig();
            SetConfigValues();
        }

        #region "Animation properties"

        /// <summary>
        /// Selects the animation mode of the engine. A config setting that exposes a single mode
        /// can override the requested value.
        /// </summary>
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [CLSCompliant(false)]
        [Description("Read/Write property that sets the animation mode of the control")]
        [DefaultValue(AnimationModeOptions.None)]
        [Browsable(true)]
        public AnimationModeOptions AnimationMode {
            get { if(this.cutaway!=null) return cutaway.AnimationMode; return AnimationModeOptions.None; }
            set {
                // Nothing changes without an engine or when the mode is already the requested one,
                // so no change is reported in those cases.
                if(this.cutaway == null) return;
                if(value == this.cutaway.AnimationMode) return;
                // The old mode is captured as a number before any overwrite and is passed to the
                // designer that way.
                long oldValue = (int)this.cutaway.AnimationMode;
                // If the config has narrowed the visible modes to exactly one of the three fill
                // modes, any request other than None is replaced by that mode. For example, with
                // VisibleAnimationMode equal to DiscreteColorFill, setting AnalogColorFill stores
                // DiscreteColorFill. None is let through.
                if(value != AnimationModeOptions.None) {
                    if(this.cutaway.VisibleAnimationMode == (long)AnimationModeOptions.AnalogColorFill || this.cutaway.VisibleAnimationMode == (long)AnimationModeOptions.DiscreteColorFill || this.cutaway.VisibleAnimationMode == (long)AnimationModeOptions.AnalogIntegerColorFill)
                        value = (AnimationModeOptions)this.cutaway.VisibleAnimationMode;
                }
                // The value goes through NetMisc.NetClamp with None and AnalogIntegerColorFill as
                // the bounds, computed in double and cast back through short to the enum.
                this.cutaway.AnimationMode = (AnimationModeOptions)(short)NetMisc.NetClamp((double)(int)value, (double)AnimationModeOptions.None, (double)AnimationModeOptions.AnalogIntegerColorFill);
                this.cutaway.SetModifiedFlag();
                NotifyContainerChanged("AnimationMode", oldValue, this.cutaway.AnimationMode);
                // The whole control is repainted, because a mode change can alter every band's
                // appearance.
                this.InvalidateEx();
            }
        }

        /// <summary>
        /// Breakpoint of band index 0. The getter reads from the engine; when there is no engine it
        /// returns the default.
        /// </summary>
        [Description("Read/Write property that retrieve/set the band1 breakpoint at which the control changes its appearance from one animation band setting to another when the AnimationMode property is set to AnimationModeAnalogFill.")]
        [Browsable(false)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(90)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Band1Breakpoint {
            get { if(this.cutaway != null)return (this.cutaway.GetBandBreakpoint(0)); return defaultValues.DefaultBand1BreakPoint; }
            set {
                // During initialisation the value is only parked, so designer code can assign it
                // before the bands exist.
                if(this._Initializing) {
                    this._band1BreakPoint = value;
                    return;
                }
                // Returns early for no engine or no change, so nothing is reported for a repeated
                // assignment.
                if(this.cutaway == null || value == cutaway.GetBandBreakpoint(0)) return;
                double oldValue = cutaway.GetBandBreakpoint(0);
                // SetBandBreakpoint returns false for an out-of-range index or an unchanged value;
                // only a real write is reported, and the new value is read back from the engine.
                if(this.SetBandBreakpoint(0, value))
                    this.NotifyContainerChanged("Band1Breakpoint", oldValue, cutaway.GetBandBreakpoint(0));
            }
        }

        /// <summary>
        /// Same pattern as Band1Breakpoint, applied to band index 1.
        /// </summary>
        [Description("Read/Write property that retrieve/set the band2 breakpoint at which the control changes its appearance from one animation band setting to another when the AnimationMode property is set to AnimationModeAnalogFill.")]
        [Browsable(false)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(80)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Band2Breakpoint {
            get { if(this.cutaway != null)return (this.cutaway.GetBandBreakpoint(1)); return defaultValues.DefaultBand2BreakPoint; }
            set {
                if(this._Initializing) {
                    this._band2BreakPoint = value;
                    return;
                }
                if(this.cutaway == null || value == cutaway.GetBandBreakpoint(1)) return;
                double oldValue = cutaway.GetBandBreakpoint(1);
                // The designer is notified only when the write went through; after BeginInit the
                // band count is 0 until EndInit, and any index is rejected.
                if(this.SetBandBreakpoint(1, value))
                    this.NotifyContainerChanged("Band2Breakpoint", oldValue, cutaway.GetBandBreakpoint(1));
            }
        }

        /// <summary>
        /// Same pattern as Band1Breakpoint, applied to band index 2.
        /// </summary>
        [Description("Read/Write property that retrieve/set the band3 breakpoint at which the control changes its appearance from one animation band setting to another when the AnimationMode property is set to AnimationModeAnalogFill.")]
        [Browsable(false)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(70)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Band3Breakpoint {
            get { if(this.cutaway != null)return (this.cutaway.GetBandBreakpoint(2)); return defaultValues.DefaultBand1BreakPoint; }
            set {
                if(this._Initializing) {
                    this._band3BreakPoint = value;
                    return;
                }
                if(this.cutaway == null || value == cutaway.GetBandBreakpoint(2)) return;
                double oldValue = cutaway.GetBandBreakpoint(2);
                if(this.SetBandBreakpoint(2, value))
                    this.NotifyContainerChanged("Band3Breakpoint", oldValue, cutaway.GetBandBreakpoint(2));
            }
        }

        /// <summary>
        /// Same pattern as Band1Breakpoint, applied to band index 3.
        /// </summary>
        [Description("Read/Write property that retrieve/set the band4 breakpoint at which the control changes its appearance from one animation band setting to another when the AnimationMode property is set to AnimationModeAnalogFill.")]
        [Browsable(false)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(50)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Band4Breakpoint {
            get { if(this.cutaway != null)return (this.cutaway.GetBandBreakpoint(3)); return defaultValues.DefaultBand1BreakPoint; }
            set {
                if(this._Initializing) {
                    this._band4BreakPoint = value;
                    return;
                }
                if(this.cutaway == null || value == cutaway.GetBandBreakpoint(3)) return;
                double oldValue = cutaway.GetBandBreakpoint(3);
                if(this.SetBandBreakpoint(3, value))
                    this.NotifyContainerChanged("Band4Breakpoint", oldValue, cutaway.GetBandBreakpoint(3));
            }
        }

        /// <summary>
        /// The engine's band collection, serialized by content so the designer writes out each
        /// band. There is no collection without an engine.
        /// </summary>
        [GlobalizedCategory("Animation")]
        [CLSCompliant(false)]
        [DefaultValue((string)null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        public CutawayBandCollection BandsCollection {
            get { if(this.cutaway != null)return (cutaway.GetBands()); return null; }
            set {
                // During initialisation the collection is only parked; EndInit assigns it again
                // once _Initializing is false.
                if(this._Initializing) {
                    this._bandCollection = value;
                    return;
                }
                if(this.cutaway != null) {
                    // The redraw subscription moves from the old collection to the new one before
                    // the engine switches, so edits to the replaced collection no longer repaint
                    // this control. Removal by a new delegate works because delegates with the
                    // same target and method compare equal.
                    CutawayBandCollection oldValue = cutaway.GetBands();
                    oldValue.callbackBandCollectionChangeNotify -= new CutawayBandCollection.NotifyBandCollectionChangeDelegate(this.RedrawSymbol);
                    value.callbackBandCollectionChangeNotify += new CutawayBandCollection.NotifyBandCollectionChangeDelegate(this.RedrawSymbol);
                    cutaway.SetBands(value);
                    // The swap counts as a modification and repaints the whole control, since any
                    // band can differ.
                    cutaway.SetModifiedFlag();
                    NotifyContainerChanged("BandCollection", oldValue, cutaway.GetBands());
                    this.InvalidateEx();
                }
            }
        }

        /// <summary>
        /// Reset method for Band1Color, found by the designer through the Reset&lt;Property&gt;
        /// naming convention. It does nothing during initialisation and otherwise writes the
        /// default colour through SetBandColorAndNotify, which reports the change.
        /// </summary>
        private void ResetBand1Color() {
            if(this._Initializing) return;
            this.SetBandColorAndNotify(0, defaultValues.DefaultBand1Color);
        }

        /// <summary>
        /// Colour of band index 0. The getter falls back to the default both when there is no
        /// engine and when the engine returns no band for the index, for example while the band
        /// count is 0 during initialisation.
        /// </summary>
        [Description("Read/Write property that retrieves/sets the color of the animation band1 when AnimationMode is set to 1 - AnimationModeAnalogFill or 2 - AnimationModeDiscreteFill")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        public Color Band1Color {
            get { if(this.cutaway != null) { CutawayBands band = cutaway.GetBand(0); if(band != null)return (band.BandColor); } return defaultValues.DefaultBand1Color; }
            // Outside initialisation the write goes to SetBandColorAndNotify, which does its own
            // change notification, so this setter does not call NotifyContainerChanged.
            set {
                if(this._Initializing) {
                    this._band1Color = value;
                    return;
                } this.SetBandColorAndNotify(0, value);
            }
        }

        /// <summary>
        /// Same reset pattern as ResetBand1Color, for band index 1 and its default colour.
        /// </summary>
        private void ResetBand2Color() {
            if(this._Initializing) return;
            this.SetBandColorAndNotify(1, defaultValues.DefaultBand2Color);
        }

        /// <summary>
        /// Colour of band index 1, with the same null-band fallback as Band1Color.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Description("Read/Write property that retrieves/sets the color of the animation band2 when AnimationMode is set to 1 - AnimationModeAnalogFill or 2 - AnimationModeDiscreteFill")]
        [Bindable(false)]
        public Color Band2Color {
            get { if(this.cutaway != null) { CutawayBands band = cutaway.GetBand(1); if(band != null)return (band.BandColor); } return defaultValues.DefaultBand2Color; }
            set {
                if(this._Initializing) {
                    this._band2Color = value;
                    return;
                } this.SetBandColorAndNotify(1, value);
            }
        }

        /// <summary>
        /// Same reset pattern as ResetBand1Color, for band index 2.
        /// </summary>
        private void ResetBand3Color() {
            if(this._Initializing) return;
            this.SetBandColorAndNotify(2, defaultValues.DefaultBand3Color);
        }

        /// <summary>
        /// Colour of band index 2, with the same null-band fallback as Band1Color.
        /// </summary>
        [Description("Read/Write property that retrieves/sets the color of the animation band3 when AnimationMode is set to 1 - AnimationModeAnalogFill or 2 - AnimationModeDiscreteFill")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        public Color Band3Color {
            get { if(this.cutaway != null) { CutawayBands band = cutaway.GetBand(2); if(band != null)return (band.BandColor); } return defaultValues.DefaultBand3Color; }
            set {
                if(this._Initializing) {
                    this._band3Color = value;
                    return;
                } this.SetBandColorAndNotify(2, value);
            }
        }

        /// <summary>
        /// Same reset pattern as ResetBand1Color, for band index 3.
        /// </summary>
        private void ResetBand4Color() {
            if(this._Initializing) return;
            this.SetBandColorAndNotify(3, defaultValues.DefaultBand4Color);
        }

        /// <summary>
        /// Colour of band index 3, with the same null-band fallback as Band1Color.
        /// </summary>
        [Description("Read/Write property that retrieves/sets the color of the animation band4 when AnimationMode is set to 1 - AnimationModeAnalogFill or 2 - AnimationModeDiscreteFill")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        public Color Band4Color {
            get { if(this.cutaway != null) { CutawayBands band = cutaway.GetBand(3); if(band != null)return (band.BandColor); } return defaultValues.DefaultBand4Color; }
            set {
                if(this._Initializing) {
                    this._band4Color = value;
                    return;
                } this.SetBandColorAndNotify(3, value);
            }
        }

        /// <summary>
        /// Same reset pattern as ResetBand1Color, for band index 4.
        /// </summary>
        private void ResetBand5Color() {
            if(this._Initializing) return;
            this.SetBandColorAndNotify(4, defaultValues.DefaultBand5Color);
        }

        /// <summary>
        /// Colour of band index 4. It only has an effect while the engine has at least five bands,
        /// as with the default count of seven set in the constructor.
        /// </summary>
        [Description("Sets/Gets Band5 color")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        public Color Band5Color {
            get { if(this.cutaway != null) { CutawayBands band = cutaway.GetBand(4); if(band != null)return (band.BandColor); } return defaultValues.DefaultBand5Color; }
            set {
                if(this._Initializing) {
                    this._band5Color = value;
                    return;
                } this.SetBandColorAndNotify(4, value);
            }
        }

        /// <summary>
        /// Integer breakpoint of band index 0, used by the integer fill mode. It follows the
        /// pattern of the double breakpoints, but goes through SetBandIntBreakpoint.
        /// </summary>
        [Description("Read/Write property that retrieve/set the band1 integer breakpoint at which the control changes its appearance from one animation band setting to another when the AnimationMode property is set to AnimationModeAnalogFill.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(90)]
        public int Band1IntBreakpoint {
            get { if(this.cutaway != null)return (this.cutaway.GetBandIntBreakpoint(0)); return defaultValues.DefaultBand1IntBreakPoint; }
            set {
                if(this._Initializing) {
                    this._band1IntBreakPoint = value;
                    return;
                }
                // Unchanged values and a missing engine end the call before anything is reported.
                if(this.cutaway == null || value == cutaway.GetBandIntBreakpoint(0)) return;
                int oldValue = cutaway.GetBandIntBreakpoint(0);
                if(this.SetBandIntBreakpoint(0, value))
                    this.NotifyContainerChanged("Band1IntBreakpoint", oldValue, cutaway.GetBandIntBreakpoint(0));
            }
        }

        /// <summary>
        /// Same pattern as Band1IntBreakpoint, applied to band index 1.
        /// </summary>
        [Description("Read/Write property that retrieve/set the band2 integer breakpoint at which the control changes its appearance from one animation band setting to another when the AnimationMode property is set to AnimationModeAnalogFill.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(80)]
        public int Band2IntBreakpoint {
            get { if(this.cutaway != null)return (this.cutaway.GetBandIntBreakpoint(1)); return defaultValues.DefaultBand2IntBreakPoint; }
            set {
                if(this._Initializing) {
                    this._band2IntBreakPoint = value;
                    return;
                }
                if(this.cutaway == null || value == cutaway.GetBandIntBreakpoint(1)) return;
                int oldValue = cutaway.GetBandIntBreakpoint(1);
                if(this.SetBandIntBreakpoint(1, value))
                    this.NotifyContainerChanged("Band2IntBreakpoint", oldValue, cutaway.GetBandIntBreakpoint(1));
            }
        }

        /// <summary>
        /// Same pattern as Band1IntBreakpoint, applied to band index 2.
        /// </summary>
        [Description("Read/Write property that retrieve/set the band3 integer breakpoint at which the control changes its appearance from one animation band setting to another when the AnimationMode property is set to AnimationModeAnalogFill.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(70)]
        public int Band3IntBreakpoint {
            get { if(this.cutaway != null)return (this.cutaway.GetBandIntBreakpoint(2)); return defaultValues.DefaultBand3IntBreakPoint; }
            set {
                if(this._Initializing) {
                    this._band3IntBreakPoint = value;
                    return;
                }
                if(this.cutaway == null || value == cutaway.GetBandIntBreakpoint(2)) return;
                int oldValue = cutaway.GetBandIntBreakpoint(2);
                if(this.SetBandIntBreakpoint(2, value))
                    this.NotifyContainerChanged("Band3IntBreakpoint", oldValue, cutaway.GetBandIntBreakpoint(2));
            }
        }

        /// <summary>
        /// Same pattern as Band1IntBreakpoint, applied to band index 3.
        /// </summary>
        [Description("Read/Write property that retrieve/set the band4 integer breakpoint at which the control changes its appearance from one animation band setting to another when the AnimationMode property is set to AnimationModeAnalogFill.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(50)]
        public int Band4IntBreakpoint {
            get { if(this.cutaway != null)return (this.cutaway.GetBandIntBreakpoint(3)); return defaultValues.DefaultBand4IntBreakPoint; }
            set {
                if(this._Initializing) {
                    this._band4IntBreakPoint = value;
                    return;
                }
                if(this.cutaway == null || value == cutaway.GetBandIntBreakpoint(3)) return;
                int oldValue = cutaway.GetBandIntBreakpoint(3);
                if(this.SetBandIntBreakpoint(3, value))
                    this.NotifyContainerChanged("Band4IntBreakpoint", oldValue, cutaway.GetBandIntBreakpoint(3));
            }
        }

        /// <summary>
        /// Style of band index 0. The engine stores styles as short, so the value is cast to the
        /// enum on reads and back to short on writes.
        /// </summary>
        [Description("Read/Write property that retrieve/set the style of the control's appearance in band1 when the AnimationMode property is set to AnimationModeAnalogFill or AnimationModeDiscreteFill.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [CLSCompliant(false)]
        [Bindable(false)]
        [DefaultValue(CutawayBandStyleOptions.BandBlink)]
        public CutawayBandStyleOptions Band1Style {
            get { if(this.cutaway != null) return (CutawayBandStyleOptions)cutaway.GetBandStyle(0); return defaultValues.DefaultBand1Style; }
            set {
                if(this._Initializing) {
                    this._band1Style = value;
                    return;
                }
                // The comparison is made on the enum view of the stored short, and oldValue is
                // reported to the designer as the raw short.
                if(this.cutaway == null || value == (CutawayBandStyleOptions)cutaway.GetBandStyle(0)) return;
                short oldValue = cutaway.GetBandStyle(0);
                if(this.SetBandStyle(0, (short)value))
                    this.NotifyContainerChanged("Band1Style", oldValue, cutaway.GetBandStyle(0));
            }
        }

        /// <summary>
        /// Same pattern as Band1Style, applied to band index 1.
        /// </summary>
        [Description("Read/Write property that retrieve/set the style of the control's appearance in band2 when the AnimationMode property is set to AnimationModeAnalogFill or AnimationModeDiscreteFill.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [CLSCompliant(false)]
        [Bindable(false)]
        [DefaultValue(CutawayBandStyleOptions.BandChangeColor)]
        public CutawayBandStyleOptions Band2Style {
            get { if(this.cutaway != null)return (CutawayBandStyleOptions)cutaway.GetBandStyle(1); return defaultValues.DefaultBand2Style; }
            set {
                if(this._Initializing) {
                    this._band2Style = value;
                    return;
                }
                if(this.cutaway == null || value == (CutawayBandStyleOptions)cutaway.GetBandStyle(1)) return;
                short oldValue = cutaway.GetBandStyle(1);
                if(this.SetBandStyle(1, (short)value))
                    this.NotifyContainerChanged("Band2Style", oldValue, cutaway.GetBandStyle(1));
            }
        }

        /// <summary>
        /// Same pattern as Band1Style, applied to band index 2.
        /// </summary>
        [Description("Read/Write property that retrieve/set the style of the control's appearance in band3 when the AnimationMode property is set to AnimationModeAnalogFill or AnimationModeDiscreteFill.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [CLSCompliant(false)]
        [Bindable(false)]
        [DefaultValue(CutawayBandStyleOptions.BandOriginalColor)]
        public CutawayBandStyleOptions Band3Style {
            get { if(this.cutaway != null)return (CutawayBandStyleOptions)cutaway.GetBandStyle(2); return defaultValues.DefaultBand3Style; }
            set {
                if(this._Initializing) {
                    this._band3Style = value;
                    return;
                }
                if(this.cutaway == null || value == (CutawayBandStyleOptions)cutaway.GetBandStyle(2)) return;
                short oldValue = cutaway.GetBandStyle(2);
                if(this.SetBandStyle(2, (short)value))
                    this.NotifyContainerChanged("Band3Style", oldValue, cutaway.GetBandStyle(2));
            }
        }

        /// <summary>
        /// Same pattern as Band1Style, applied to band index 3.
        /// </summary>
        [Description("Read/Write property that retrieve/set the style of the control's appearance in band4 when the AnimationMode property is set to AnimationModeAnalogFill or AnimationModeDiscreteFill.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [CLSCompliant(false)]
        [Bindable(false)]
        [DefaultValue(CutawayBandStyleOptions.BandChangeColor)]
        public CutawayBandStyleOptions Band4Style {
            get { if(this.cutaway != null)return (CutawayBandStyleOptions)cutaway.GetBandStyle(3); return defaultValues.DefaultBand4Style; }
            set {
                if(this._Initializing) {
                    this._band4Style = value;
                    return;
                }
                if(this.cutaway == null || value == (CutawayBandStyleOptions)cutaway.GetBandStyle(3)) return;
                short oldValue = cutaway.GetBandStyle(3);
                if(this.SetBandStyle(3, (short)value))
                    this.NotifyContainerChanged("Band4Style", oldValue, cutaway.GetBandStyle(3));
            }
        }

        /// <summary>
        /// Same pattern as Band1Style, applied to band index 4.
        /// </summary>
        [Description("Sets/Gets band5 style of animation")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [CLSCompliant(false)]
        [Bindable(false)]
        [DefaultValue(CutawayBandStyleOptions.BandBlink)]
        public CutawayBandStyleOptions Band5Style {
            get { if(this.cutaway != null)return (CutawayBandStyleOptions)cutaway.GetBandStyle(4); return defaultValues.DefaultBand5Style; }
            set {
                if(this._Initializing) {
                    this._band5Style = value;
                    return;
                }
                if(this.cutaway == null || value == (CutawayBandStyleOptions)cutaway.GetBandStyle(4)) return;
                short oldValue = cutaway.GetBandStyle(4);
                if(this.SetBandStyle(4, (short)value))
                    this.NotifyContainerChanged("Band5Style", oldValue, cutaway.GetBandStyle(4));
            }
        }

        /// <summary>
        /// Reports the engine's band count, or the default count when there is no engine.
        /// </summary>
        [Description("Read/Write property that retrieves/sets the number of bands of analog or discrete animation when the AnimationMode property is set to 1 - AnimationModeAnalogFill or 2 - AnimationModeDiscreteFill.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue((short)7)]
        public short BandCount {
            get { if(this.cutaway != null)return this.cutaway.BandCount; return defaultValues.DefaultBandCount; }
            // The assigned value is discarded; the count only changes through cutaway.BandCount,
            // which the constructor, BeginInit and EndInit set.
            set {}
        }

        /// <summary>
        /// Goes through the BlinkColor setter, so a reset is reported to the designer and repainted
        /// like any other edit.
        /// </summary>
        private void ResetBlinkColor() {
            this.BlinkColor = defaultValues.DefaultBlinkColor;
        }

        /// <summary>
        /// The getter and the comparison use ActiveBlinkColor, and the setter writes both
        /// ActiveBlinkColor and BlinkColor so the two stay equal after each assignment.
        /// </summary>
        [Description("Sets/Gets Blink color")]
        [Browsable(true)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        public Color BlinkColor {
            get { if(this.cutaway != null)return (this.cutaway.ActiveBlinkColor); return defaultValues.DefaultBlinkColor; }
            set {
                if(this.cutaway == null) return;
                if(value == this.cutaway.ActiveBlinkColor) return;
                Color oldValue = this.cutaway.ActiveBlinkColor;
                this.cutaway.ActiveBlinkColor = value;
                this.cutaway.BlinkColor = value;
                NotifyContainerChanged("BlinkColor", oldValue, value);
                this.cutaway.SetModifiedFlag();
                this.InvalidateEx();
            }
        }

        /// <summary>
        /// Blink mode, written to both ActiveBlinkMode and BlinkMode. Values outside the enum range
        /// are pulled into it by the clamp.
        /// </summary>
        [Description("Read/Write property that sets the blinking mode of the control. When the control is in one of the blinking modes, the control will alternate its display between two colors defined by BlinkColor and FillColor at the rate defined by the BlinkSpeed property")]
        [Browsable(true)]
        [GlobalizedCategory("Animation")]
        [CLSCompliant(false)]
        [Bindable(false)]
        [DefaultValue(CutawayBlinkModeOptions.CutawayNoBlink)]
        public CutawayBlinkModeOptions BlinkMode {
            get { if(this.cutaway != null) return (this.cutaway.ActiveBlinkMode);return defaultValues.DefaultBlinkMode; }
            set {
                if(this.cutaway == null) return;
                if(value == this.cutaway.ActiveBlinkMode) return;
                CutawayBlinkModeOptions oldValue = this.cutaway.ActiveBlinkMode;
                // NetMisc.NetClamp bounds the short value between CutawayNoBlink and CutawayBlink
                // before it is cast back to the enum.
                this.cutaway.ActiveBlinkMode = (CutawayBlinkModeOptions)NetMisc.NetClamp((short)value, (short)CutawayBlinkModeOptions.CutawayNoBlink, (short)CutawayBlinkModeOptions.CutawayBlink);
                this.cutaway.BlinkMode = this.cutaway.ActiveBlinkMode;
                this.cutaway.SetModifiedFlag();
                NotifyContainerChanged("BlinkMode", oldValue, this.cutaway.BlinkMode);
                this.InvalidateEx();
            }
        }

        /// <summary>
        /// Blink speed. The requested value is re-bucketed by GetBlinkSpeedRange, so the stored
        /// option can differ from the assigned one.
        /// </summary>
        [Description("Read/Write property that retrieves/sets the speed at which the control blinks when the BlinkMode property is set to other then BlinkModeOptions.NoBlink.")]
        [Browsable(true)]
        [GlobalizedCategory("Animation")]
        [CLSCompliant(false)]
        [Bindable(false)]
        [DefaultValue(BlinkSpeedOptions.Medium_800)]
        public BlinkSpeedOptions BlinkSpeed {
            get { if(this.cutaway != null)return (this.cutaway.BlinkSpeed); return defaultValues.DefaultBlinkSpeed; }
            set {
                if(this.cutaway == null) return;
                if(value == this.cutaway.BlinkSpeed) return;
                BlinkSpeedOptions oldValue = this.cutaway.BlinkSpeed;
                // The enum's numeric value is mapped to one of three options by the thresholds in
                // GetBlinkSpeedRange.
                this.cutaway.BlinkSpeed = this.GetBlinkSpeedRange((short)value);
                this.InvalidateEx();
                NotifyContainerChanged("BlinkSpeed", oldValue, this.cutaway.BlinkSpeed);
            }
        }

        /// <summary>
        /// Border drawn around the control. Values that are not defined members of the enum are
        /// rejected silently.
        /// </summary>
        [Description("Read/Write property that retrieves/sets the type of border that is displayed around the cutaway control")]
        [Browsable(true)]
        [GlobalizedCategory("Appearance")]
        [CLSCompliant(false)]
        [Bindable(false)]
        [DefaultValue(BorderTypeOptions.BorderTypeInset)]
        public BorderTypeOptions BorderType{
            get { if(this.cutaway != null) return (this.cutaway.BorderType); return defaultValues.DefaultBorderType; }
            set {
                if(this.cutaway == null) return;
                if(value == this.cutaway.BorderType) return;
                // Enum.IsDefined catches numbers cast into the enum. For example,
                // (BorderTypeOptions)999 leaves the border unchanged unless the enum defines that
                // number.
                if(!Enum.IsDefined(this.cutaway.BorderType.GetType(), value)) return;
                BorderTypeOptions oldValue = this.cutaway.BorderType;
                this.cutaway.BorderType = value;
                this.cutaway.SetModifiedFlag();
                this.InvalidateEx();
                NotifyContainerChanged("BorderType", oldValue, value);
            }
        }

        /// <summary>
        /// First of five discrete flags that drive the discrete fill mode. The five slots are
        /// indexed 0 to 4 whatever the band count is.
        /// </summary>
        [Description("Read/Write property that retrieve/set the discrete value that is used to control the object's appearance when AnimationMode is set to 2 - AnimationModeDiscreteFill")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(false)]
        public bool DiscreteValue1 {
            get { if(this.cutaway != null)return cutaway.GetDiscreteValue(0); return defaultValues.DefaultDiscreteValue; }
            set {
                if(this._Initializing) {
                    this._discreteValue1 = value;
                    return;
                }
                // Unchanged values and a missing engine end the call early; SetDiscreteValue
                // rejects indexes outside 0 to 4.
                if(this.cutaway == null || value == this.cutaway.GetDiscreteValue(0)) return;
                bool oldValue = cutaway.GetDiscreteValue(0);
                if(this.SetDiscreteValue(0, value))
                    this.NotifyContainerChanged("DiscreteValue1", oldValue, cutaway.GetDiscreteValue(0));
            }
        }
        /// <summary>
        /// Same pattern as DiscreteValue1, applied to slot 1.
        /// </summary>
        [Description("Read/Write property that retrieve/set the discrete value that is used to control the object's appearance when AnimationMode is set to 2 - AnimationModeDiscreteFill")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(false)]
        public bool DiscreteValue2 {
            get { if(this.cutaway != null)return cutaway.GetDiscreteValue(1); return defaultValues.DefaultDiscreteValue; }
            set {
                if(this._Initializing) {
                    this._discreteValue2 = value;
                    return;
                }
                if(this.cutaway == null || value == this.cutaway.GetDiscreteValue(1)) return;
                bool oldValue = cutaway.GetDiscreteValue(1);
                if(this.SetDiscreteValue(1, value))
                    this.NotifyContainerChanged("DiscreteValue2", oldValue, cutaway.GetDiscreteValue(1));
            }
        }

        /// <summary>
        /// Same pattern as DiscreteValue1, applied to slot 2.
        /// </summary>
        [Description("Read/Write property that retrieve/set the discrete value that is used to control the object's appearance when AnimationMode is set to 2 - AnimationModeDiscreteFill")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(false)]
        public bool DiscreteValue3 {
            get { if(this.cutaway != null)return cutaway.GetDiscreteValue(2); return defaultValues.DefaultDiscreteValue; }
            set {
                if(this._Initializing) {
                    this._discreteValue3 = value;
                    return;
                }
                if(this.cutaway == null || value == this.cutaway.GetDiscreteValue(2)) return;
                bool oldValue = cutaway.GetDiscreteValue(2);
                if(this.SetDiscreteValue(2, value))
                    this.NotifyContainerChanged("DiscreteValue3", oldValue, cutaway.GetDiscreteValue(2));
            }
        }

        /// <summary>
        /// Same pattern as DiscreteValue1, applied to slot 3.
        /// </summary>
        [Description("Read/Write property that retrieve/set the discrete value that is used to control the object's appearance when AnimationMode is set to 2 - AnimationModeDiscreteFill")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(false)]
        public bool DiscreteValue4 {
            get { if(this.cutaway != null)return cutaway.GetDiscreteValue(3); return defaultValues.DefaultDiscreteValue; }
            set {
                if(this._Initializing) {
                    this._discreteValue4 = value;
                    return;
                }
                if(this.cutaway == null || value == this.cutaway.GetDiscreteValue(3)) return;
                bool oldValue = cutaway.GetDiscreteValue(3);
                if(this.SetDiscreteValue(3, value))
                    this.NotifyContainerChanged("DiscreteValue4", oldValue, cutaway.GetDiscreteValue(3));
            }
        }

        /// <summary>
        /// Same pattern as DiscreteValue1, applied to slot 4, the last slot SetDiscreteValue
        /// accepts.
        /// </summary>
        [Description("Read/Write property that retrieve/set the discrete value that is used to control the object's appearance when AnimationMode is set to 2 - AnimationModeDiscreteFill")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [DefaultValue(false)]
        public bool DiscreteValue5 {
            get { if(this.cutaway != null)return cutaway.GetDiscreteValue(4); return defaultValues.DefaultDiscreteValue; }
            set {
                if(this._Initializing) {
                    this._discreteValue5 = value;
                    return;
                }
                if(this.cutaway == null || value == this.cutaway.GetDiscreteValue(4)) return;
                bool oldValue = cutaway.GetDiscreteValue(4);
                if(this.SetDiscreteValue(4, value))
                    this.NotifyContainerChanged("DiscreteValue5", oldValue, cutaway.GetDiscreteValue(4));
            }
        }

        /// <summary>
        /// Writes opaque RGB 50,50,50 through the EmptyColor setter, so the reset is reported and
        /// repainted.
        /// </summary>
        public void ResetEmptyColor() {
            this.EmptyColor = Color.FromArgb(50, 50, 50);
        }

        [Description("Read/Write property that retrieves/sets the background color that appears behind the filled area of the control in the unfilled area")]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [Browsable(true)]
        public Color EmptyColor {
            // Colour of the unfilled area. A change repaints the whole control.
            get { if(this.cutaway != null)return (this.cutaway.EmptyColor); return defaultValues.DefaultEmptyColor; }
            set {
                if(this.cutaway == null) return;
                if(value == this.cutaway.EmptyColor) return;
                Color oldValue = this.cutaway.EmptyColor;
                this.cutaway.EmptyColor = value;
                this.cutaway.SetModifiedFlag();
                this.InvalidateEx();
                NotifyContainerChanged("EmptyColor", oldValue, this.cutaway.EmptyColor);
            }
        }

        /// <summary>
        /// Writes the default fill colour through the FillColor setter, so the reset is reported
        /// and repainted.
        /// </summary>
        public void ResetFillColor() {
            this.FillColor = defaultValues.DefaultFillColor;
        }

        [Browsable(true)]
        [Bindable(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Sets/Gets fill color of the control")]
        [GlobalizedCategory("Animation")]
        public Color FillColor {
            // The getter and the comparison use ActiveFillColor, and the setter writes both
            // ActiveFillColor and FillColor.
            get { if(this.cutaway != null) return (this.cutaway.ActiveFillColor); return defaultValues.DefaultFillColor; }
            set {
                if(this.cutaway == null) return;
                if(value == this.cutaway.ActiveFillColor) return;
                Color oldValue = this.cutaway.ActiveFillColor;
                cutaway.ActiveFillColor = value;
                cutaway.FillColor = value;
                cutaway.SetModifiedFlag();
                // ComputePieces runs against the current client area first, so FillRectangle and
                // SurfaceRectangle describe the present geometry before their union is repainted.
                // Only that union is invalidated, not the whole control.
                Rectangle ClientBounds = this.ClientRectangle;
                cutaway.ComputePieces(ClientBounds);
                RectangleF unionRegion = RectangleF.Union(cutaway.FillRectangle, cutaway.SurfaceRectangle);
                Region tempRegion = new Region(unionRegion);
                this.InvalidateEx(tempRegion);
                // InvalidateEx may translate the region, and the Region is disposed once it has
                // been used.
                tempRegion.Dispose();
                cutaway.SetModifiedFlag();
                NotifyContainerChanged("FillColor", oldValue, cutaway.ActiveFillColor);
            }
        }

        /// <summary>
        /// Analog fill level. Outside initialisation it is clamped into LevelMin..LevelMax, and
        /// only the area the level change affects is repainted.
        /// </summary>
        [Description("Read/Write property that retrieves/sets the analog value in the control that is used to control the Analog Color Fill animations")]
        [DefaultValue(50.0)]
        [Browsable(true)]
        [Bindable(true)]
        [GlobalizedCategory("Animation")]
        public double Level {
            get { if(this.cutaway != null)return cutaway.Level; return defaultValues.DefaultLevel; }
            set {
                // The equality test and the null check come before the initialisation branch, so
                // repeated values are skipped even during initialisation.
                if(this.cutaway == null || value == this.cutaway.Level) return;
                // During initialisation the value goes straight to the engine, without clamping,
                // repaint or notification, so it does not depend on LevelMin and LevelMax having
                // been assigned first.
                if(this._Initializing) {
                    this.cutaway.Level = value;
                    return;
                }
                // While the integer fill mode is active this property ignores writes; LevelInt
                // drives the level in that mode.
                if(this.cutaway.AnimationMode != AnimationModeOptions.AnalogIntegerColorFill) {
                    double oldValue = cutaway.Level;
                    Rectangle ClientBounds = this.ClientRectangle;
                    // Clamping example: with LevelMin 0 and LevelMax 100, an assigned 130 becomes
                    // 100 and -5 becomes 0.
                    double newValue = NetMisc.NetClamp(value, cutaway.LevelMin, cutaway.LevelMax);
                    // The invalid rectangle is computed from the old and new levels before the new
                    // level is stored, since it needs both to cover the area in between.
                    RectangleF invalidRectF = cutaway.GetInvalidRectFromLevelChange(ClientBounds, cutaway.Level, newValue);
                    cutaway.Level = newValue;
                    Region tempRegion = new Region(invalidRectF);
                    this.InvalidateEx(tempRegion);
                    tempRegion.Dispose();
                    cutaway.SetModifiedFlag();
                    NotifyContainerChanged("Level", oldValue, cutaway.Level);
                }
            }
        }

        /// <summary>
        /// Integer fill level. It only takes effect while AnimationMode is AnalogIntegerColorFill
        /// and is ignored in every other mode.
        /// </summary>
        [Description("Read/Write property that retrieves/sets the analog integer value in the control that is used to control the Analog Interger Color Fill animations")]
        [DefaultValue((short)50)]
        [Browsable(true)]
        [Bindable(true)]
        [GlobalizedCategory("Animation")]
        public short LevelInt {
            get { if(this.cutaway != null)return cutaway.LevelInt; return defaultValues.DefaultLevelInt; }
            set {
                if(this.cutaway == null || value == this.cutaway.LevelInt) return;
                // During initialisation the integer level is stored raw, with no clamp or repaint.
                if(this._Initializing) {
                    this.cutaway.LevelInt = value;
                    return;
                }
                if(this.cutaway.AnimationMode == AnimationModeOptions.AnalogIntegerColorFill) {
                    short oldValue = cutaway.LevelInt;
                    Rectangle ClientBounds = this.ClientRectangle;
                    // Clamped in double and then cast to short, which truncates. For example, with
                    // LevelMax 100.7 an assigned 150 is clamped to 100.7 and stored as 100.
                    short newValue = (short)NetMisc.NetClamp((double)value, cutaway.LevelMin, cutaway.LevelMax);
                    RectangleF invalidRectF = cutaway.GetInvalidRectFromLevelChange(ClientBounds, cutaway.Level, newValue);
                    // Level is set to the same value, so after this call Level and LevelInt agree.
                    cutaway.LevelInt = newValue;
                    cutaway.Level = newValue;
                    Region tempRegion = new Region(invalidRectF);
                    this.InvalidateEx(tempRegion);
                    tempRegion.Dispose();
                    cutaway.SetModifiedFlag();
                    NotifyContainerChanged("LevelInt", oldValue, cutaway.LevelInt);
                }
            }
        }

        /// <summary>
        /// Upper bound of the level range. During initialisation it is written straight to the
        /// engine.
        /// </summary>
        [Description("Read/Write property that retrieves/sets the analog value in the control that is the maximum value the level property can obtain. Values entered above LevelMax result in no change in the appearance of the control")]
        [DefaultValue(100.0)]
        [Browsable(true)]
        [Bindable(true)]
        [GlobalizedCategory("Animation")]
        public double LevelMax {
            get { if(this.cutaway != null)return cutaway.LevelMax; return defaultValues.DefaultLevelMax; }
            set {
                if(this._Initializing) {
                    this.cutaway.LevelMax = value;
                    return;
                }
                if(this.cutaway == null || cutaway.LevelMax == value) return;
                double oldValue = cutaway.LevelMax;
                cutaway.LevelMax = value;
                // A range of zero width is widened by one. For example, with LevelMin 0, setting
                // LevelMax to 0 stores 1. A maximum below the minimum is kept as is.
                if(cutaway.LevelMax == cutaway.LevelMin)
                    cutaway.LevelMax += 1;
                cutaway.SetModifiedFlag();
                // Level is not clamped again here; the whole control is repainted.
                this.InvalidateEx();
                NotifyContainerChanged("LevelMax", oldValue, cutaway.LevelMax);
            }
        }

        /// <summary>
        /// Lower bound of the level range. During initialisation it is written straight to the
        /// engine.
        /// </summary>
        [Description("Read/Write property that retrieves/sets the analog value in the control that is the minimum value the level property can obtain. Values entered below LevelMin result in no change in the appearance of the control")]
        [DefaultValue(0.0)]
        [Browsable(true)]
        [Bindable(true)]
        [GlobalizedCategory("Animation")]
        public double LevelMin {
            get { if(this.cutaway != null)return cutaway.LevelMin; return defaultValues.DefaultLevelMin; }
            set {
                if(this._Initializing) {
                    this.cutaway.LevelMin = value;
                    return;
                }
                if(cutaway.LevelMin == value) return;
                double oldValue = cutaway.LevelMin;
                // The value is stored as is, with no adjustment against LevelMax and no new clamp
                // of Level.
                cutaway.LevelMin = value;
                cutaway.SetModifiedFlag();
                this.InvalidateEx();
                NotifyContainerChanged("LevelMin", oldValue, cutaway.LevelMin);
            }
        }

        /// <summary>
        /// Turns multicolour fill on or off. RefreshProperties.All makes the property grid re-read
        /// every property after a change.
        /// </summary>
        [Description("Sets/Gets whether control supports multicolor fill")]
        [Browsable(true)]
        [GlobalizedCategory("Animation")]
        [Bindable(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Editor(typeof(MyBoolEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(MyBoolConverter))]
        [DefaultValue(false)]
        public bool MultiColorFill {
            get { if(this.cutaway != null) return (this.cutaway.MultiColorFill); return defaultValues.DefaultMultiFillColor; }
            set {
                if(this.cutaway == null) return;
                // There is no equality check, so assigning the current value still marks the
                // engine modified, repaints and notifies the designer.
                bool oldValue = this.cutaway.MultiColorFill;
                this.cutaway.MultiColorFill = value;
                this.cutaway.SetModifiedFlag();
                this.InvalidateEx();
                NotifyContainerChanged("MultiColorFill", oldValue, cutaway.MultiColorFill);
            }
        }

        /// <summary>
        /// Placing the control on a design surface or removing it changes DesignMode, so the
        /// disable-animation setting is evaluated again after base.Site is assigned, and the
        /// component path cache is filled.
        /// </summary>
        public override ISite Site { 
            get { return base.Site; }
            set
            { 
                base.Site = value;
                SetDisableDesignAnimation();
                GetComponentPath();
            }
        }

        /// <summary>
        /// Numeric set of animation modes the property page offers. It is hidden from the grid and
        /// from serialization.
        /// </summary>
        [Description("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [GlobalizedCategory("Animation")]
        public long VisibleAnimationMode {
            get {   if (this.cutaway != null) return cutaway.VisibleAnimationMode;
                    return visiableAnimationMode;
            }
            set {
                if (this.cutaway != null)
                {
                    // A change only takes effect when the config item AllowPropertyPageRuntime is
                    // exactly "1"; otherwise the write is dropped silently.
                    // SetDefaultVisibleAnimationMode writes through this setter, so the config
                    // default also needs that flag.
                    if(value != cutaway.VisibleAnimationMode) {
                        string val = config.GetItemValue("AllowPropertyPageRuntime");
                        if (val == "1") {
                            cutaway.VisibleAnimationMode = value;
                        }
                    }
                }
            }
        }
        #endregion "Animation properties"
        #region "Appearance properties"

        /// <summary>
        /// A tall, narrow default of 30 by 120 pixels for newly placed controls.
        /// </summary>
        protected override Size DefaultSize {
            get {
                return (new Size(30, 120));
            }
        }

        /// <summary>
        /// Free text stored on the engine. Because it is not drawn, a change is reported and marked
        /// modified but not repainted.
        /// </summary>
        [Description("Sets/Gets User note")]
        [Browsable(true)]
        [DefaultValue("")]
        [Bindable(true)]
        [GlobalizedCategory("Appearance")]
        public string UserNote1 {
            get { if(this.cutaway != null) return (this.cutaway.UserNote1); return defaultValues.DefaultUserNote1; }
            set {
                if(this.cutaway == null) return;
                if(value == this.cutaway.UserNote1) return;
                string oldValue = this.cutaway.UserNote1;
                this.cutaway.UserNote1 = value;
                cutaway.SetModifiedFlag();
                NotifyContainerChanged("UserNote1", oldValue, this.cutaway.UserNote1);
            }
        }

        /// <summary>
        /// Same pattern as UserNote1, for the second note.
        /// </summary>
        [Description("Sets/Gets User note")]
        [Browsable(true)]
        [DefaultValue("")]
        [Bindable(true)]
        [GlobalizedCategory("Appearance")]
        public string UserNote2 {
            get { if(this.cutaway != null) return (this.cutaway.UserNote2); return defaultValues.DefaultUserNote2; }
            set {
                if(this.cutaway == null) return;
                if(value == this.cutaway.UserNote2) return;
                string oldValue = this.cutaway.UserNote2;
                this.cutaway.UserNote2 = value;
                cutaway.SetModifiedFlag();
                NotifyContainerChanged("UserNote2", oldValue, this.cutaway.UserNote2);
            }
        }

        /// <summary>
        /// Same pattern as UserNote1, for the third note.
        /// </summary>
        [Description("Sets/Gets User note")]
        [Browsable(true)]
        [DefaultValue("")]
        [Bindable(true)]
        [GlobalizedCategory("Appearance")]
        public string UserNote3 {
            get { if(this.cutaway != null) return (this.cutaway.UserNote3); return defaultValues.DefaultUserNote3; }
            set {
                if(this.cutaway == null) return;
                if(value == this.cutaway.UserNote3) return;
                string oldValue = this.cutaway.UserNote3;
                this.cutaway.UserNote3 = value;
                cutaway.SetModifiedFlag();
                NotifyContainerChanged("UserNote3", oldValue, this.cutaway.UserNote3);
            }
        }

        /// <summary>
        /// Turns the surface band drawn at the fill level on or off; a change is reported and
        /// repaints the whole control.
        /// </summary>
        [Description("Sets/Gets Water surface")]
        [Browsable(true)]
        [Bindable(true)]
        [GlobalizedCategory("Appearance")]
        [TypeConverter(typeof(MyBoolConverter))]
        [Editor(typeof(MyBoolEditor), typeof(UITypeEditor))]
        [DefaultValue(true)]
        public bool WaterSurface {
            get { if(this.cutaway != null)return (this.cutaway.WaterSurface); return defaultValues.DefaultWaterSurface; }
            set {
                if(value == this.cutaway.WaterSurface) return;
                bool oldValue = this.cutaway.WaterSurface;
                this.cutaway.WaterSurface = value;
                cutaway.SetModifiedFlag();
                this.NotifyContainerChanged("WaterSurface", oldValue, this.cutaway.WaterSurface);
                InvalidateEx();
            }
        }
        #endregion
        #region Hide Base Properties

        /// <summary>
        /// The base properties in this region are hidden from the property grid and kept out of
        /// designer-generated code; each only forwards to the base member.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AllowDrop {
            get {
                return base.AllowDrop;
            }
            set {
                base.AllowDrop = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override AnchorStyles Anchor {
            get {
                return base.Anchor;
            }
            set {
                base.Anchor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool AutoScroll {
            get {
                return base.AutoScroll;
            }
            set {
                base.AutoScroll = value;
            }
        }

        /// <summary>
        /// Declared without override, so it hides the base member only when accessed through a
        /// CutawayControl reference; through a base-type reference the base property is used
        /// directly.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Size AutoScrollMargin {
            get {
                return base.AutoScrollMargin;
            }
            set {
                base.AutoScrollMargin = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size AutoScrollMinSize {
            get {
                return base.AutoScrollMinSize;
            }
            set {
                base.AutoScrollMinSize = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor {
            get {
                return base.BackColor;
            }
            set {
                base.BackColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Image BackgroundImage {
            get {
                return base.BackgroundImage;
            }
            set {
                base.BackgroundImage = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override ImageLayout BackgroundImageLayout {
            get {
                return base.BackgroundImageLayout;
            }
            set {
                base.BackgroundImageLayout = value;
            }
        }

        /// <summary>
        /// Declared without override, like AutoScrollMargin, so the attributes apply only to access
        /// through this type.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BorderStyle BorderStyle {
            get {
                return base.BorderStyle;
            }
            set {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// Declared without override; callers that hold a Control reference reach the base property
        /// and not this one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CausesValidation { 
            get {
                return base.CausesValidation;
            }
            set {
                base.CausesValidation = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Font Font {
            get {
                return base.Font;
            }
            set {
                base.Font = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Color ForeColor {
            get {
                return base.ForeColor;
            }
            set {
                base.ForeColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override RightToLeft RightToLeft {
            get {
                return base.RightToLeft;
            }
            set {
                base.RightToLeft = value;
            }
        }
        #endregion
        #region "Set values"

        /// <summary>
        /// Forwards to setbandbreakpoint.
        /// </summary>
        private bool SetBandBreakpoint(int index, double newValue) {
            return this.setbandbreakpoint(index, newValue);
        }

        /// <summary>
        /// Returns false for an index outside 0..BandCount-1 or an unchanged value, and true after
        /// a write. Callers use the result to decide whether to notify the designer. Debug.Assert
        /// only fires in debug builds.
        /// </summary>
        private bool setbandbreakpoint(int index, double newValue) {
            if(index < 0 || index >= cutaway.BandCount) { Debug.Assert(false, "Invalid Index", "Index for SetBandBreakpoint is out of range"); return false; }
            if(newValue == cutaway.GetBandBreakpoint(index)) return false;
            cutaway.SetBandBreakpoint(index, newValue);
            cutaway.SetModifiedFlag();
            // The whole control is repainted, because a breakpoint shift can move several band
            // boundaries.
            this.InvalidateEx();
            return true;
        }

        /// <summary>
        /// Forwards to setdiscretevalue.
        /// </summary>
        private bool SetDiscreteValue(int index, bool newValue) {
            return this.setdiscretevalue(index, newValue);
        }

        private bool setdiscretevalue(int index, bool newValue) {
            // The bound is a fixed 5 rather than the band count, matching the five DiscreteValue
            // properties.
            if(index < 0 || index >= 5) { Debug.Assert(false, "StandardControl:Invalid Index in SetDiscreteValue"); return false; }
            if(newValue == this.cutaway.GetDiscreteValue(index)) return false;
            this.cutaway.SetDiscreteValue(index, newValue);
            cutaway.SetModifiedFlag();
            this.InvalidateEx();
            return true;
        }

        /// <summary>
        /// Writes a band colour and reports it under the matching BandNColor name. For example, on
        /// index 2 with no band present the old value is reported as DefaultBand3Color.
        /// </summary>
        private bool SetBandColorAndNotify(int index, Color newValue) {
            if(index < 0 || index >= cutaway.BandCount) { Debug.Assert(false, "Invalid Index", "Index for SetBandColor is out of range"); return false; }
            // The unchanged check uses GetBandColor, while the old value for the report is read
            // from the band object, or from defaults when there is none.
            if(newValue == cutaway.GetBandColor(index)) return false;
            Color oldValue = Color.Transparent;
            CutawayBands band = cutaway.GetBand(index);
            if(band != null)
                oldValue = band.BandColor;
            cutaway.SetBandColor(index, newValue);
            // Only indexes 0 to 4 have property names. With the default seven bands, indexes 5 and
            // 6 still change colour and repaint, but nothing is reported to the designer.
            switch(index) {
                case 0:
                    if(band == null) oldValue = this.defaultValues.DefaultBand1Color;
                    NotifyContainerChanged("Band1Color", oldValue, newValue);
                    break;
                case 1:
                    if(band == null) oldValue = this.defaultValues.DefaultBand2Color;
                    NotifyContainerChanged("Band2Color", oldValue, newValue);
                    break;
                case 2:
                    if(band == null) oldValue = this.defaultValues.DefaultBand3Color;
                    NotifyContainerChanged("Band3Color", oldValue, newValue);
                    break;
                case 3:
                    if(band == null) oldValue = this.defaultValues.DefaultBand4Color;
                    NotifyContainerChanged("Band4Color", oldValue, newValue);
                    break;
                case 4:
                    if(band == null) oldValue = this.defaultValues.DefaultBand5Color;
                    NotifyContainerChanged("Band5Color", oldValue, newValue);
                    break;
            }
            cutaway.SetModifiedFlag();
            this.InvalidateEx();
            return true;
        }

        /// <summary>
        /// Same contract as setbandbreakpoint, for the integer breakpoint: false for a bad index or
        /// an unchanged value, true after a write and repaint.
        /// </summary>
        private bool SetBandIntBreakpoint(int index, int newValue) {
            if(index < 0 || index >= cutaway.BandCount) { Debug.Assert(false, "Invalid Index", "Index for SetBandIntBreakpoint is out of range"); return false; }
            if(newValue == cutaway.GetBandIntBreakpoint(index)) return false;
            cutaway.SetBandIntBreakpoint(index, newValue);
            cutaway.SetModifiedFlag();
            this.InvalidateEx();
            return true;
        }

        /// <summary>
        /// Same contract as setbandbreakpoint, for the band style stored as short.
        /// </summary>
        private bool SetBandStyle(int index, short newValue) {
            if(index < 0 || index >= cutaway.BandCount) { Debug.Assert(false, "Invalid Index", "Index for SetBandStyle is out of range"); return false; }
            if(newValue == cutaway.GetBandStyle(index)) return false;
            cutaway.SetBandStyle(index, newValue);
            cutaway.SetModifiedFlag();
            this.InvalidateEx();
            return true;
        }
        #endregion

        /// <summary>
        /// Buckets a numeric speed: 400 or less gives Fast_400, 401 to 600 gives Medium_800, and
        /// anything higher gives Slow_1200. For example, 500 maps to Medium_800 and 601 maps to
        /// Slow_1200.
        /// </summary>
        private BlinkSpeedOptions GetBlinkSpeedRange(short speed) {
            if(speed <= 400) return BlinkSpeedOptions.Fast_400;
            else if(speed > 400 && speed <= 600) return BlinkSpeedOptions.Medium_800;
            else return BlinkSpeedOptions.Slow_1200;
        }

        /// <summary>
        /// Bounds is in the parent's coordinates, so the screen is asked to repaint exactly the
        /// rectangle this control covers.
        /// </summary>
        private void InvalidateEx() {
            // A control drawn by its screen (m_ParentFm) is repainted through the screen.
            if(m_ParentFm != null) m_ParentFm.Invalidate(this.Bounds);
            else this.Invalidate();
        }

        /// <summary>
        /// The region arrives in control coordinates and is shifted by Left and Top into the
        /// screen's coordinates. This changes the caller's Region object, which the callers dispose
        /// right afterwards.
        /// </summary>
        private void InvalidateEx(Region region) {
            if(m_ParentFm != null) {
                region.Translate(this.Left, this.Top);
                m_ParentFm.Invalidate(region);
            }
            else this.Invalidate(region);
        }

        /// <summary>
        /// Callback target for engine redraw requests and band collection changes. It repaints
        /// unless both blinking and animation are off, and a static symbol is left alone.
        /// </summary>
        internal void RedrawSymbol() {
            if(BlinkMode == CutawayBlinkModeOptions.CutawayNoBlink)
                if(AnimationMode == AnimationModeOptions.None) return;
            this.InvalidateEx();
        }

        /// <summary>
        /// Draws the cutaway at this control's place on the graphics of the screen that holds it.
        /// </summary>
        public void AlphaDraw(Graphics g) {
            // Skipped during initialisation, like the Paint handler. Bounds is passed as both the
            // target and the clip, because the graphics belong to the hosting screen.
            if(this._Initializing) return;
            if(this.cutaway != null)
                this.cutaway.Draw(g, this.Bounds, this.Bounds);
        }

        #region "Copy & Rename"
        /// <summary>
        /// Same effect as CloneCutawayControl; both delegate to CopyProperties.
        /// </summary>
        internal static void CloneCutawayKnockOuts(CutawayControl source, ref CutawayControl dest) {
            CopyProperties(source, ref dest);
        }

        /// <summary>
        /// Copies source settings into an existing destination control through CopyProperties.
        /// </summary>
        internal static void CloneCutawayControl(CutawayControl source, ref CutawayControl dest) {
            CopyProperties(source, ref dest);
        }

        /// <summary>
        /// The cutaway's bands.
        /// </summary>
        internal CutawayBandCollection CutMultipletItems {
            get { return this.BandsCollection; }
        }

        /// <summary>
        /// The cutaway this control draws.
        /// </summary>
        internal Cutaway currentCutawayDefinition {
            get { return this.cutaway; }
        }

        /// <summary>
        /// Copies the scalar settings through the destination's public setters, so each one is
        /// reported and repainted on the destination. It then gives the destination a new engine
        /// filled by Cutaway.CopyProperties and a freshly built band collection, so the two
        /// controls share no band objects.
        /// </summary>
        internal static void CopyProperties(CutawayControl source, ref CutawayControl dest) {
            CutawayControl mySource = source;
            CutawayControl myDest = dest;
            // With a null argument the method asserts in debug builds and otherwise does nothing.
            if(source == null || dest == null)
                Debug.Assert(false, "Null referance for Exchange Properties");
            else {
                dest.BandCount = source.BandCount;
                dest.EmptyColor = source.EmptyColor;
                dest.FillColor = source.FillColor;
                dest.BorderType = source.BorderType;
                dest.WaterSurface = source.WaterSurface;
                dest.BlinkMode = source.BlinkMode;
                dest.BlinkColor = source.BlinkColor;
                dest.BlinkSpeed = source.BlinkSpeed;
                // LevelMax and LevelMin are copied before Level and LevelInt, so the level values
                // are clamped against the copied range rather than the destination's old one.
                dest.LevelMax = source.LevelMax;
                dest.LevelMin = source.LevelMin;
                dest.Level = source.Level;
                dest.LevelInt = source.LevelInt;
                dest.MultiColorFill = source.MultiColorFill;
                dest.UserNote1 = source.UserNote1;
                dest.UserNote2 = source.UserNote2;
                dest.UserNote3 = source.UserNote3;
                dest.componentPath = source.componentPath;
                // The engine that the setters above wrote into is replaced here; the engine-level
                // copy then brings over everything Cutaway.CopyProperties handles.
                dest.cutaway = new Cutaway();
                Cutaway cutaway = dest.cutaway;
                Cutaway.CopyProperties(source.cutaway, ref cutaway);
                if(dest.cutaway != null) {
                    CutawayBandCollection dBands = new CutawayBandCollection();
                    // One new CutawayBands per source band, copied field by field. The loop relies
                    // on GetBand returning a band for every index below the source count.
                    for(int i = 0; i < source.cutaway.BandCount; i++) {
                        CutawayBands sBands = source.cutaway.GetBand(i);
                        CutawayBands dBand = new CutawayBands();
                        dBand.BandBreakPoint = sBands.BandBreakPoint;
                        dBand.BandColor = sBands.BandColor;
                        dBand.BandIntBreakPoint = sBands.BandIntBreakPoint;
                        dBand.BandStyle = sBands.BandStyle;
                        dBand.DiscreteValue = sBands.DiscreteValue;
                        dBand.BandCaption = sBands.BandCaption;
                        dBands.Add(dBand);
                    }
                    dest.cutaway.SetBands(dBands);
                }
                // After the two writes, AllowDrop has its original value again.
                bool allowdrop = dest.AllowDrop;
                dest.AllowDrop = !allowdrop;
                dest.AllowDrop = allowdrop;
            }
        }
        #endregion

        /// <summary>
        /// Notify container, when setting value of property changed.
        /// </summary>
        private void NotifyContainerChanged(string propertyName, object oldValue, object newValue) {
            // Outside a designer there is no site, GetService returns null and the call has no
            // effect. In a designer the property descriptor is looked up by exact, case-sensitive
            // name; if none matches, a null member is passed, which still reports the component as
            // changed.
            IComponentChangeService changesvc = (IComponentChangeService)(this.GetService(typeof(IComponentChangeService)));
            PropertyDescriptorCollection propcollection = TypeDescriptor.GetProperties(this);
            PropertyDescriptor property = null;
            if(propcollection != null)
                property = propcollection.Find(propertyName, false);
            if(changesvc != null) {
                changesvc.OnComponentChanged(this, property, oldValue, newValue);
            }
        }

        /// <summary>
        /// The first call per instance reads the config from the component path plus
        /// \SymbolFactoryDotNet.Config. Later calls only make sure the shared config is not null,
        /// creating an empty SymbolConfig if needed.
        /// </summary>
        private void GetConfig() {
            try {
                if(this.isConfigDone) {
                    if(config == null)
                        config = new SymbolConfig();
                    return;
                }
                string s = GetComponentPath();
                // getComponentPath returns an empty string rather than null when it finds no
                // install path, so the StartupPath fallback only applies when GetComponentPath
                // yields null.
                if(s == null)
                    s = Application.StartupPath;
                s += @"\SymbolFactoryDotNet.Config";
                this.isConfigDone = true;
                config = SymbolConfig.ReadConfig(s);
            } catch (Exception e) {
                Debug.Assert(false, e.Message);
            }

        }

        /// <summary>
        /// Applies the visible-mode setting first and then the caption and hide settings; both need
        /// the shared config to be loaded.
        /// </summary>
        private void SetConfigValues() {
            SetDefaultVisibleAnimationMode();
            this.SetConfigAnimationValues();
        }

        /// <summary>
        /// In the designer, a numeric DisableDesignAnimation item other than 0, such as "2", turns
        /// animation off; "0", or not being in design mode, turns it back on. A missing item leaves
        /// the current state. A non-numeric value makes Convert.ToInt16 throw.
        /// </summary>
        private void SetDisableDesignAnimation() {
            string val = config.GetItemValue("DisableDesignAnimation");
            if (val == null || cutaway == null) return;
            short val1 = Convert.ToInt16(val, 10);
            if (this.DesignMode && val1 != 0)
                cutaway.DisableAnimation = true;
            else
                cutaway.DisableAnimation = false;
        }

        /// <summary>
        /// Set the default analog mode to be visible in the property page.
        /// By default all modes are visible.
        /// </summary>
        private void SetDefaultVisibleAnimationMode() {
            // A missing VisibleAnimationMode item gives 99; otherwise the item is parsed as a
            // base-10 long. Either way the value goes through the property setter, which drops it
            // unless AllowPropertyPageRuntime is "1".
            if (cutaway == null) return;
            string val = config.GetItemValue("VisibleAnimationMode");
            if (val == null) {
                this.VisibleAnimationMode = 99;
                return;
            }
            long rval = Convert.ToInt64(val, 10);
            this.VisibleAnimationMode = rval;
        }

        /// <summary>
        /// Set the Default animation mode text in the values
        /// for specific items for each animation mode
        /// </summary>
        private void SetConfigAnimationValues() {
            // Each caption is replaced only when its item is present, so missing items keep the
            // engine's own text.
            if (cutaway == null) return;
            string val = config.GetItemValue("AnimationModeCaptionText");
            if (val != null) cutaway.AnimationModeCaptionText = val;
            val = config.GetItemValue("AnalogColorFillModeText");
            if (val != null) cutaway.AnalogColorFillModeText = val;
            val = config.GetItemValue("DiscreteColorFillModeText");
            if (val != null) cutaway.DiscreteColorFillModeText = val;
            val = config.GetItemValue("AnalogIntColorFillModeText");
            if (val != null) cutaway.AnalogIntegerColorFillModeText = val;
            // Get Hide numeric values for these modes.
            // these values are read from the config file
            val = config.GetItemValue("HideBandCount");
            // Hide flags are only ever switched on here: a nonzero number sets the flag, while "0"
            // or a missing item leaves it as it was and never clears it.
            if (val != null) {
                short rval = Convert.ToInt16(val, 10);
                if (rval != 0) cutaway.HideBandCount = true;
            }
            val = config.GetItemValue("HideAnalogColorFillNotes");
            if (val != null) {
                short rval = Convert.ToInt16(val, 10);
                if (rval != 0) cutaway.HideAnalogColorFillNotes = true;
            }
            val = config.GetItemValue("HideDiscreteColorFillNotes");
            if (val != null) {
                short rval = Convert.ToInt16(val, 10);
                if (rval != 0) cutaway.HideDiscreteColorFillNotes = true;
            }
            val = config.GetItemValue("HideAnalogIntegerColorFillNotes");
            if (val != null) {
                short rval = Convert.ToInt16(val, 10);
                if (rval != 0) cutaway.HideAnalogIntegerColorFillNotes = true;
            }
        }

        /// <summary>
        /// Public entry that forwards to showpropertypage.
        /// </summary>
        public void ShowPropertyPage(string controlString) {
            this.showpropertypage(controlString);
        }

        /// <summary>
        /// Loads the config if no instance has yet. The page opens only when controlString is
        /// exactly "SwtbOnly" and AllowPropertyPageRuntime is exactly "1"; any other combination
        /// does nothing.
        /// </summary>
        private void showpropertypage(string controlString) {
            if (config == null)
                GetConfig();
            string str = config.GetItemValue("AllowPropertyPageRuntime");
            if (controlString == "SwtbOnly" && str == "1") {
                // This control is passed both as the component and as the sender, along with a
                // fixed mode string for the designer.
                PropertyDesigner pDesigner = new PropertyDesigner();
                EventArgs e = new EventArgs();
                pDesigner.ShowPropertyPage(this, this, e, "SyrozaOnly");
            }
        }

        /// <summary>
        /// Calls the lookup once, unless the cached path is null or empty, in which case it asks
        /// again.
        /// </summary>
        public string GetComponentPath() {
            if (componentPath == null || componentPath == string.Empty) {
                componentPath = getComponentPath();
            }
            return componentPath;
        }

        /// <summary>
        /// Reads StandardControl.SymbolFactoryPath. When the path is empty, a message box appears
        /// in design mode only and an empty string is returned. Otherwise every trailing backslash
        /// is removed, so a path ending in two backslashes loses both.
        /// </summary>
        private string getComponentPath() {
            string s = "";
            Assembly self = System.Reflection.Assembly.GetAssembly(typeof(CutawayControl));
            // The version string must be non-empty before the install path is looked up; otherwise
            // the empty string is returned.
            string ss = self.GetName().Version.ToString();
            if (ss != null && ss != "") {
                s = StandardControl.SymbolFactoryPath;
                if (s == null || s == "") {
                    if (this.DesignMode)
                        MessageBox.Show("Registry entry is not found, Please reinstall the product", "Symbol Factory .NET");
                    return "";
                }
                if (s != null && s.EndsWith(@"\"))
                    s = s.TrimEnd(@"\".ToCharArray());
            }
            return s;
        }

     #region "Events"

        /// <summary>
        /// Paints the engine into the client area, limited by the paint clip. It draws nothing
        /// during initialisation or after disposal.
        /// </summary>
        private void CutawayControl_Paint(object sender, PaintEventArgs e) {
            if(this._Initializing) return;
            if(this.cutaway != null) {
                this.cutaway.Draw(e.Graphics, this.ClientRectangle, e.ClipRectangle);
            }
        }

        /// <summary>
        /// The drawing geometry depends on the client size, so a resize repaints the whole control.
        /// </summary>
        private void CutawayControl_SizeChanged(object sender, EventArgs e) {
            this.Invalidate();
        }

        /// <summary>
        /// Wires the Load, SizeChanged and Paint handlers. It runs from the constructor before the
        /// engine exists.
        /// </summary>
        private void InitializeComponent() {
            this.Name = "CutawayControl";
            this.Load += new System.EventHandler(this.CutawayControl_Load);
            this.SizeChanged += new System.EventHandler(this.CutawayControl_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CutawayControl_Paint);
        }

        #endregion "Events"

        /// <summary>
        /// Create a deep copy of all data in this object
        /// </summary>
        public object Clone() {
            // The new control runs its full constructor, including config loading, and then has
            // its engine replaced by a clone of this one's engine. Size and Site are shared with
            // the original.
            CutawayControl cutawayControl1 = new CutawayControl();
            Cutaway tCutaway = (Cutaway)cutaway.Clone();
            if(tCutaway != null) {
                // The cloned engine's redraw requests go to the new control, not to this one.
                tCutaway.callbackNotifyRedraw += new Cutaway.NotifyRedrawDelegate(cutawayControl1.RedrawSymbol);
                cutawayControl1.BandsCollection.callbackBandCollectionChangeNotify += new CutawayBandCollection.NotifyBandCollectionChangeDelegate(cutawayControl1.RedrawSymbol);
                cutawayControl1.cutaway = tCutaway;
            }
            else
            {
                Debug.Assert(false, "Not able to Clone the object");
                // Returns null when the engine cannot be cloned, after a debug assertion.
                return null;
            }
            cutawayControl1.Size = this.Size;
            cutawayControl1.Site = this.Site;
            return cutawayControl1;
        }

        /// <summary>
        /// Explicit interface implementation: a using block or a call through an IDisposable
        /// reference runs this method, while a direct control.Dispose() call binds to the base
        /// class's public Dispose.
        /// </summary>
        void IDisposable.Dispose() {
            if(components != null) {
                components.Dispose();
            }

            // The engine is still present after base.Dispose, so BandsCollection can still be read
            // to unhook the callbacks.
            base.Dispose();

            if(BandsCollection != null) {
                // Each band's link to the collection's NotifyBandChange is removed, then the
                // collection's link to this control, and last the engine's redraw link, before the
                // engine is disposed.
                foreach(CutawayBands bands in BandsCollection)
                    if(bands.callbackBandChangeNotify != null)
                        bands.callbackBandChangeNotify -= new CutawayBands.NotifyBandChangeDelegate(BandsCollection.NotifyBandChange);
                if(BandsCollection.callbackBandCollectionChangeNotify != null)
                    BandsCollection.callbackBandCollectionChangeNotify -= new CutawayBandCollection.NotifyBandCollectionChangeDelegate(this.RedrawSymbol);
            }

            if(cutaway != null) {
                cutaway.callbackNotifyRedraw -= new Cutaway.NotifyRedrawDelegate(this.RedrawSymbol);
                cutaway.Dispose();
            }
            // With the engine gone, getters return defaultValues and most setters return early.
            cutaway = null;
        }

        // ISupportInitialize
        public void BeginInit() {
            // Zeroing the band count makes the designer's band assignments start from an empty
            // engine; band setters park values until EndInit.
            this._Initializing = true;
            this.cutaway.BandCount = 0;
        }

        public void EndInit() {
            // The flag is cleared before the collection is assigned, so the BandsCollection setter
            // takes its normal path of swapping subscriptions and notifying, instead of parking
            // the value again.
            this._Initializing = false;
            // The bands come back: a collection parked during initialisation, or else the default
            // bands when none were added.
            if(this._bandCollection != null)
                this.BandsCollection = this._bandCollection;
            else if(this.cutaway.BandCount == 0)
                this.cutaway.BandCount = defaultValues.DefaultBandCount;
        }
        /// <summary>
        /// Repeats config loading once the control is loaded. GetConfig returns quickly if this
        /// instance has already read the config, and SetConfigValues applies the items again.
        /// </summary>
        private void CutawayControl_Load(object sender, EventArgs e) {
            GetConfig();
            SetConfigValues();
        }
    }
}
