/*
 * Shows one of a list of bands, chosen by a bound tag value, and moves, sizes and fills itself
 * through an Animation object. UpdateBinding stores each new value and marks it changed, then
 * calls DoAnimation. DoAnimation picks the band index, pauses the old band and applies the new
 * one. Both OnPaint and the page-drawn Draw render the current band's bitmap and then the
 * animation fill. Page activation sets the first-time flags again so the band is applied anew, and
 * deactivation passes the state to each band's bitmap control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime;
using System.Xml.Serialization;

namespace ControlsLib
{
    public class AnimateBase : BcTransparent
    {
		private List<BandData> m_Bands = new List<BandData>();
		private Animation m_Animation = new Animation();

		public int BandIdx = 0;

		/// <summary>
		/// Last value UpdateAnimation acted on. It is kept apart from OldTagValue, which decides in
		/// UpdateBinding whether the value changed.
		/// </summary>
		private double OldValue = 0;
		/// <summary>
		/// FirstTime makes a band be applied even when the chosen index is unchanged. DoFirstTime
		/// makes DoAnimation run even without a change or a binding.
		/// </summary>
		private bool FirstTime = true;
		public bool DoFirstTime = true;
		private DateTime OldSystemTime = DateTime.Now;
		private bool m_Animated = false;
		private bool BandFound = false;
		private bool TagValueChanged = true;
		/// <summary>
		/// This control as a BcDrawingBase, or null if it is not one. Draw uses it to check the
		/// fill colour.
		/// </summary>
		private BcDrawingBase dr = null;
		private bool m_Pushed = false;
		private Graphics BtnG = null;
		private double TagValue = 0;
		private double OldTagValue = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components is created by InitializeComponent in the constructor, so Bands are disposed
        /// whenever disposing is true. Bands ends as null, which the page handlers check for.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
				if (Bands != null)
				{
					for (int i = 0; i < Bands.Count; i++)
					{
						if (Bands[i] != null)
						{
							Bands[i].Dispose();
							Bands[i] = null;
						}
					}

					Bands = null;
				}
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#region Component Designer generated code
		#endregion

		public AnimateBase()
		{
			InitializeComponent();

			dr = this as BcDrawingBase;
		}

		/// <summary>
		/// The i_ properties read and write band 0 only. With an empty Bands list, the List indexer
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public Color i_BackColor
		{
			get { return Bands[0].BackColor; }
			set { Bands[0].BackColor = value; }
		}

		public Color i_ForeColor
		{
			get { return Bands[0].ForeColor; }
			set { Bands[0].ForeColor = value; }
		}

		public Color i_FillColor
		{
			get { return Bands[0].FillColor; }
			set { Bands[0].FillColor = value; }
		}

		public string i_Text
		{
			get { return Bands[0].Text; }
			set { Bands[0].Text = value; }
		}

		public override void UpdateAnimation()
		{
			if(_TagBinding.TagBinding == "")
				return;

			// After the first run, an unchanged value does nothing. For example, 12 followed by 12
			// moves nothing; 12 then 13 moves and sizes again.
			if (m_Animated && (TagValue == OldValue))
				return;

			OldValue = TagValue;

			Animation.UpdateMovement(this, TagValue);
			Animation.UpdateSize(this, TagValue);

			// Movement and size take effect through the control's bounds. A fill needs an explicit
			// redraw.
			if(Animation.EnableFill)
				Refresh();

			m_Animated = true;
		}


		public override void DoAnimation()
		{
			// After the first run, an unbound control or an unchanged value returns at once.
			if (!DoFirstTime)
			{
				if (!TagValueChanged || _TagBinding.TagBinding == "")
					return;
			}

			DoFirstTime = false;

			if (Bands.Count == 0)
				return;

			BandFound = false;
			int Idx = 0;

			// Digital: band 0 is chosen for a value of 0 and band 1 for any other value. If there
			// is only one band and the value is nonzero, no band matches and band 0 is used.
			if (_TagBinding.IsRuntimeDigital)
			{
				Idx = 0;
				while (Idx < Bands.Count)
				{
					if (((Idx == 0) && (TagValue == 0))
						|| ((Idx == 1) && (TagValue != 0)))
					{
						BandFound = true;
						break;
					}
					Idx++;
				}

				if (!BandFound)
					Idx = 0;
			}
			else
			{
				// Analog: the search runs from the last band down to band 1 and takes the first
				// whose Value is not above TagValue. With band values 10 and 20 at indexes 1 and
				// 2, a TagValue of 15 picks band 1, 25 picks band 2 and 5 falls back to band 0.
				Idx = Bands.Count - 1;
				while (Idx >= 1)
				{
					if (TagValue >= Bands[Idx].Value)
					{
						BandFound = true;
						break;
					}
					Idx--;
				}

				if (!BandFound)
				{
					Idx = 0;
					BandFound = true;
				}
			}

			if (BandIdx != Idx || FirstTime)
			{
				FirstTime = false;
				// The old band is paused through the previous BandIdx before the index is
				// replaced.
				Bands[BandIdx].Pause();
				BandIdx = Idx;
				Bands[Idx].UpdateBand(this);
			}

			TagValueChanged = false;
		}

		/// <summary>
		/// Blinks only the current band, and only if that band has Blink set.
		/// </summary>
		public void DoBlink()
		{
			if(Bands.Count > 0 && Bands[BandIdx].Blink)
				Bands[BandIdx].DoBlink(this);
		}

		/// <summary>
		/// Unbound controls never get a value through UpdateBinding, so band 0 is applied here.
		/// </summary>
		public override void FirstTimeUpdateBand()
		{
			if (Bands.Count > 0 && _TagBinding.TagBinding == "")
				Bands[0].UpdateBand(this);
		}

		public override void PropertiesInited()
		{
			// At run time, a transparent background on band 0 makes the control itself
			// transparent.
			if (!IsDesignMode && Bands.Count > 0 && Bands[0].BackColor == Color.Transparent)
				BackColor = Color.Transparent;
			
			base.PropertiesInited();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (Bands.Count > BandIdx)
				Bands[BandIdx].DrawBmp(pe.Graphics);

			Animation.UpdateFill(this, pe.Graphics, TagValue);

			base.OnPaint(pe);
		}

		public override void Draw(Graphics gx)
		{
			if (Bands.Count > BandIdx)
				Bands[BandIdx].DrawBmp(gx);

			// Unlike OnPaint, the page-drawn path fills only for a BcDrawingBase with a
			// non-transparent FillColor.
			if (Bands.Count > 0 && dr != null && dr.FillColor != Color.Transparent)
				Animation.UpdateFill(this, gx, TagValue);

			base.Draw(gx);
		}

		/// <summary>
		/// A page-drawn control redraws through the page. A windowed one redraws only its frame on
		/// its own surface.
		/// </summary>
		public bool Pushed
		{
			get { return m_Pushed; }
			set
			{
				m_Pushed = value;
				if (IsAlpha)
				{
					Refresh();
					return;
				}

				Graphics gx = CreateGraphics();

				DrawButtonFrame(gx);
				gx.Dispose();
			}
		}

		public override void UpdateBinding(object value)
		{
			// value must be a boxed double, or the unboxing casts throw InvalidCastException.
			IsError = ((double)value == GlobalFunctions.ERROR_DATA);

			// The raw value is compared and stored before any bit is extracted, so OldTagValue
			// always holds the raw value.
			if (OldTagValue != (double)value)
			{
				TagValue = (double)value;
				OldTagValue = TagValue;
				TagValueChanged = true;

                if (_TagBinding.IsRuntimeDigital)
                {
                    TagValue = _TagBinding.GetBitValue(TagValue);
                }
			}

			// Called even for an unchanged value. DoAnimation then returns at once unless
			// DoFirstTime is set.
			DoAnimation();
		}

        [Category("Animation Properties"), EditorAttribute(typeof(BandEditor), typeof(System.Drawing.Design.UITypeEditor)), DescriptionAttribute("Select Bands.")]
        [XmlIgnore()]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        public List<BandData> Bands
		{
			get { return m_Bands; }
			set { m_Bands = value; }
		}

		/// <summary>
		/// Each band's bitmap control is initialised with this control before the page handlers
		/// below use BmpCtrl.
		/// </summary>
		public override void SetBandsCtrl()
		{
			for (int i = 0; i < Bands.Count; i++)
			{
				Bands[i].InitBmpCtrl(this);
			}

            if (ParentIsFm())
            {
                ParentFm.OnActivated += new ScreenFm.ActivateDelegate(fm_OnActivated);
                ParentFm.OnDeactivated += new ScreenFm.DeActivateDelegate(fm_OnDeactivated);
            }
		}

		private void fm_OnActivated()
		{
			if (Bands == null)
				return;
			for (int i = 0; i < Bands.Count; i++)
			{
				Bands[i].BmpCtrl.PageActive();
			}

			// Both flags are set so the current band is applied again on activation, even if its
			// index has not changed. For unbound controls, FirstTime is left as it is.
			DoFirstTime = true;
			if (_TagBinding.TagBinding != "")
				FirstTime = true;

			DoAnimation();
		}

		private void fm_OnDeactivated()
		{
			if (Bands == null)
				return;
			for (int i = 0; i < Bands.Count; i++)
			{
				Bands[i].BmpCtrl.PageDeactive();
			}
		}

		[Category("Animate Properties"), EditorAttribute(typeof(AnimationEditor), typeof(System.Drawing.Design.UITypeEditor)), DescriptionAttribute("Click to open Animation dialog.")]
        [XmlIgnore()]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Animation Animation
		{
			get { return m_Animation; }
			set { m_Animation = value; }
		}

		/// <summary>
		/// The animation's own resize handling runs after the base has updated position and
		/// drawing.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Animation.OnResize(this);
		}
	}
}
