/*
 * Shows a date and time string from its FormatData object as the label text. Once its properties
 * are set, it adds itself to the parent form's DTLs list when ParentIsFm holds. The text is
 * recomputed whenever UpdateDateTime is called and again on every Draw.
 */
using System.Drawing;
using System.Windows.Forms;
using DataStore;

namespace ControlsLib
{
	public class DateTimeLabel : Label
	{
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();

					if (m_DateTimeFormat != null)
					{
						m_DateTimeFormat.Dispose();
						m_DateTimeFormat = null;
					}
				}
			}

			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#region Member Values
		FormatData m_DateTimeFormat = new FormatData();
		#endregion

		public DateTimeLabel()
		{
			InitializeComponent();
		}

		public override void PropertiesInited()
		{
			base.PropertiesInited ();
			if(ParentIsFm())
			{
				ParentFm.DTLs.Add(this);
			}
		}


		public FormatData DateTimeFormat
		{
			get
			{
				return m_DateTimeFormat;
			}
			set
			{
				m_DateTimeFormat = value;
			}
		}

		public void UpdateDateTime()
		{
			Text = DateTimeFormat.GetDateTimeStrng();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		public override void Draw(Graphics gx)
		{
			// The text is recomputed before each draw, so the drawn value is current even if
			// UpdateDateTime was never called.
			Text = DateTimeFormat.GetDateTimeStrng();
			base.Draw (gx);
		}
	}
}
