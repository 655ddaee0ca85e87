using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
	/// <summary>
	/// The frame SearchTimeDlg and SetZoomDlg share: their two rows of fields above OK and Cancel,
	/// all in Tahoma 12 bold, in a 260 x 138 dialog.
	/// </summary>
	public class OkCancelDlg : DataStore.DlgBase
	{
		protected System.Windows.Forms.Button btOK = new System.Windows.Forms.Button();
		protected System.Windows.Forms.Button btCancel = new System.Windows.Forms.Button();

		/// <summary>
		/// Adds the fields, placed by the caller, and OK and Cancel below them.
		/// </summary>
		protected void InitFrame(string name, string text, params Control[] fields)
		{
			this.SuspendLayout();
			this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btOK.Location = new Point(15, 86);
			this.btOK.Size = new Size(110, 40);
			this.btOK.Text = GlobalFunctions.Term_OK;
			this.btCancel.Location = new Point(135, 86);
			this.btCancel.Size = new Size(110, 40);
			this.btCancel.Text = GlobalFunctions.Term_Cancel;
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new Size(260, 138);
			this.Controls.AddRange(fields);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = name;
			this.Text = text;
			this.ResumeLayout(false);
			m_BtnCancel = btCancel;
		}
	}
}
