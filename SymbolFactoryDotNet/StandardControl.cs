namespace SymbolFactoryDotNet {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using SymbolFactoryNetEngine;
    using DesignTimeTool;

    /// <summary>
    /// Shows an ActiveSymbol: its shape recoloured by the band the value falls in, blinking as the
    /// band asks. It wraps the ActiveSymbol the way CutawayControl wraps its Cutaway.
    /// </summary>
    [Designer(typeof(PropertyDesigner))]
    [DesignerSerializer(typeof(StdControlCodeDomSerializer), typeof(CodeDomSerializer))]
    public class StandardControl : UserControl, ISupportInitialize {

        /// <summary>
        /// Version written at the head of the shape text; ActiveSymbol reads back only this one.
        /// </summary>
        public static string xamlCurrentVersion = Symbol.xamlSymbolCurrentVersion;

        internal object activeSymbol;
        internal SymbolConfig config;
        /// <summary>
        /// The screen that draws this control through AlphaDraw (set by the ControlsLib subclass);
        /// redraws then go to its area.
        /// </summary>
        protected Control m_ParentFm;
        private bool _Initializing = false;
        private string componentPath;
        private DebugClass debugData;

        public StandardControl() {
            ActiveSymbol symbol = new ActiveSymbol();
            symbol.callbackNotifyRedraw += new ActiveSymbol.NotifyRedrawDelegate(this.RedrawSymbol);
            this.activeSymbol = symbol;
            this.Name = "StandardControl";
            this.SizeChanged += new System.EventHandler(this.StandardControl_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.StandardControl_Paint);
            GetConfig();
        }

        /// <summary>
        /// Install folder of the symbol parts from the registry, or "" when it is not installed.
        /// </summary>
        public static string SymbolFactoryPath {
            get {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(CutawayControl.InstallPathKey);
                if(key == null) return "";
                object path = key.GetValue("");
                key.Close();
                return path == null ? "" : path.ToString();
            }
        }

        private ActiveSymbol ActiveSym {
            get { return (ActiveSymbol)this.activeSymbol; }
        }

        [GlobalizedCategory("Animation")]
        [DefaultValue(AnimationModeOptions.None)]
        public AnimationModeOptions AnimationMode {
            get { return ActiveSym.AnimationMode; }
            set {
                if(value == ActiveSym.AnimationMode) return;
                ActiveSym.AnimationMode = value;
                this.RedrawSymbol();
            }
        }

        [GlobalizedCategory("Animation")]
        [DefaultValue(0.0)]
        public double AnalogValue1 {
            get { return ActiveSym.GetAnalogValue(0); }
            // The symbol asks for a redraw when the value moves into another band.
            set { ActiveSym.SetAnalogValue(0, value); }
        }

        [GlobalizedCategory("Animation")]
        [DefaultValue((short)0)]
        public short AnalogIntValue1 {
            get { return ActiveSym.AnalogIntValue1; }
            set {
                if(value == ActiveSym.AnalogIntValue1) return;
                int oldBand = ActiveSym.GetBandFromValue(ActiveSym.AnalogIntValue1);
                ActiveSym.AnalogIntValue1 = value;
                if(ActiveSym.GetBandFromValue(value) != oldBand) this.RedrawSymbol();
            }
        }

        [GlobalizedCategory("Animation")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BandCollection BandsCollection {
            get { return ActiveSym.GetBands(); }
            set {
                ActiveSym.SetBands(value);
                this.RedrawSymbol();
            }
        }

        [GlobalizedCategory("Appearance")]
        [DefaultValue(true)]
        public bool Smoothing {
            get { return ActiveSym.Smoothing; }
            set {
                ActiveSym.Smoothing = value;
                this.RedrawSymbol();
            }
        }

        /// <summary>
        /// The symbol's shape as text; setting it rebuilds the symbol's shape from the text.
        /// </summary>
        [Browsable(false)]
        public DebugClass DebugData {
            get { return this.debugData; }
            set {
                this.debugData = value;
                ActiveSym.SymbolDebugData = value;
                this.RedrawSymbol();
            }
        }

        /// <summary>
        /// The symbol's elements for the designer's code, only for the code the designer passes.
        /// </summary>
        public ArrayList GetDataList(string code) {
            if(code != "SyrozaOnly" || ActiveSym.OriginalFrameworkElement == null) return null;
            return ActiveSym.OriginalFrameworkElement.ElementList;
        }

        /// <summary>
        /// Called every 400 ms by the screen: lets the symbol blink and serve band changes.
        /// </summary>
        public void TimerNotify() {
            ActiveSym.TimerNotify();
        }

        /// <summary>
        /// Draws the symbol at this control's place on the graphics of the screen that holds it.
        /// </summary>
        public void AlphaDraw(Graphics g) {
            if(this._Initializing) return;
            ActiveSym.Draw(g, this.Bounds, false);
        }

        internal void RedrawSymbol() {
            if(m_ParentFm != null)
                m_ParentFm.Invalidate(this.Bounds);
            else
                this.Invalidate();
        }

        public string GetComponentPath() {
            if(componentPath == null || componentPath == string.Empty) {
                componentPath = SymbolFactoryPath;
                if(componentPath.EndsWith(@"\"))
                    componentPath = componentPath.TrimEnd(@"\".ToCharArray());
            }
            return componentPath;
        }

        private void GetConfig() {
            try {
                string s = GetComponentPath();
                if(s == null || s == "")
                    s = Application.StartupPath;
                config = SymbolConfig.ReadConfig(s + @"\SymbolFactoryDotNet.Config");
            } catch(Exception e) {
                Debug.Assert(false, e.Message);
                config = new SymbolConfig();
            }
        }

        private void StandardControl_Paint(object sender, PaintEventArgs e) {
            if(this._Initializing) return;
            ActiveSym.Draw(e.Graphics, this.ClientRectangle, false);
        }

        private void StandardControl_SizeChanged(object sender, EventArgs e) {
            this.Invalidate();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && this.activeSymbol != null)
                ActiveSym.callbackNotifyRedraw -= new ActiveSymbol.NotifyRedrawDelegate(this.RedrawSymbol);
            base.Dispose(disposing);
        }

        // ISupportInitialize
        public void BeginInit() {
            this._Initializing = true;
        }

        public void EndInit() {
            this._Initializing = false;
        }
    }
}
