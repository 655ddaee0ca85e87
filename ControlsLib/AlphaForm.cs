/*
 * A user control that passes its resize, load and paint events to an AlphaContainer built around
 * it. On mouse down it stores the child that the container finds at the pointer in the shared
 * AlphaControl.HitControl, then hides any open combo box list for that control. Background
 * painting is skipped, so everything on screen comes from the container. The public lists of
 * controls, reflected methods and trend boxes are only created here, for other code to fill.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DataStore;

namespace ControlsLib
{
    public class AlphaForm : UserControl
    {
        AlphaContainer _alphaManager;

        public ITemplate[] ICtrls;
        private System.ComponentModel.IContainer components;
        public List<Control> FormControls=new List<Control>();
        public List<MethodInfo> UpdateBindings_Methods = new List<MethodInfo>();
        public List<MethodInfo> DoBlink_Methods = new List<MethodInfo>();
        public List<MethodInfo> ResetOldValue_Methods = new List<MethodInfo>();
        public List<HistoricalTrendBox> PgHTs = new List<HistoricalTrendBox>();
        public AlphaForm()
        {
            // The container is created before InitializeComponent so that it already exists if the
            // property settings made there raise the overridden events that call into it.
            _alphaManager = new AlphaContainer(this);
            InitializeComponent();
        }

        protected override void OnResize(EventArgs e)
        {
            _alphaManager.OnResize(e);
            base.OnResize(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            _alphaManager.OnLoad(e);
            base.OnLoad(e);
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // HitControl is set before HideComboBoxList runs, so that call sees the control just
            // hit rather than the previous one.
            AlphaControl.HitControl = _alphaManager.GetHitControl(e.X, e.Y);
            GlobalFunctions.HideComboBoxList(AlphaControl.HitControl);
            base.OnMouseDown(e);
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            // needed to remove flicker - DO NOT set SetStyle(WS_CLIPCHILDREN, true); otherwise our children will not see double-buffered parent
        }

        /// <summary>
        /// base.OnPaint is not called, so handlers attached to this control's Paint event are not
        /// run and all drawing comes from the container.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            _alphaManager.OnPaint(e);
        }

        protected override void Dispose(bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                    if (_alphaManager != null)
                    {
                        _alphaManager.Dispose();
                        _alphaManager = null;
                    }
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            this.Text = "AlphaForm";
            this.AutoScroll = true;
        }
        #endregion
    }
    }
