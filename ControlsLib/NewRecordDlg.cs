/*
 * Dialog that asks for a record name in new or edit mode. The caller picks the mode with
 * SetNewRecord or SetEditRecord, then calls SetRecords with the combo of existing names, which
 * proposes a free default name or the current one and copies the list for the duplicate check. OK
 * refuses a name already in the list unless an edit keeps its original name; otherwise NewRecord
 * and Pos hold the result and the dialog closes with OK. The constructor hides the insert checkbox
 * and position list and shrinks the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataStore;

namespace ControlsLib
{
	/// <summary>
	/// Dialog for entering the name of a new or edited record.
	/// </summary>
	public class NewRecordDlg : DataStore.DlgBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox RecordBox;
		private System.Windows.Forms.Label LbInsert;
		private System.Windows.Forms.CheckBox InsertBox;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private TextBox NameBox;
		public bool IsNew = true;
		/// <summary>
		/// Name at the start of an edit, letting OK accept an unchanged name even though it is in
		/// the list.
		/// </summary>
		private string OldName = "";
		/// <summary>
		/// Index chosen in the position list; left at its previous value when the list is empty.
		/// </summary>
		public int Pos = 0;
		public bool Insert = false;
		public string NewRecord = "";

		public NewRecordDlg()
		{
			InitializeComponent();
			NameBox.IsAlpha = false;
			NameBox.TextAlignRight = false;
			GlobalFunctions.CenterWindow(this);
			NameBox.Focus(); 

			TopMost = true;
			UpdateLanguage();

			NameBox.PropertiesInited();
			RecordBox.Hide();
			LbInsert.Hide();
			InsertBox.Hide();
			OKBtn.Anchor = AnchorStyles.Bottom;
			CancelBtn.Anchor = AnchorStyles.Bottom;

			// Shrinks the form to the name field and buttons, since the insert controls below are
			// hidden.
			this.Height = 200;
			m_BtnCancel = CancelBtn;
		}

		public void SetNewRecord()
		{
			IsNew = true;
			UpdateLanguage();
		}
		public void SetEditRecord()
		{
			IsNew = false;
			UpdateLanguage();
		}

		public void UpdateLanguage()
		{
			if(IsNew)
			{
				this.Text = GlobalFunctions.Term_NewRecord;
			}
			else
			{
				this.Text = GlobalFunctions.Term_EditRecord;
			}
			this.label1.Text = GlobalFunctions.Term_RecordName; 
			this.InsertBox.Text = GlobalFunctions.Term_Insert;
			this.LbInsert.Text = GlobalFunctions.InsertMsg; 

			this.OKBtn.Text = GlobalFunctions.Term_OK;
			this.CancelBtn.Text = GlobalFunctions.Term_Cancel;
		}

		public void SetRecords(System.Windows.Forms.ComboBox Records)
		{
			if(IsNew)
			{
				// Finds the first unused default name; with "NewRecord" and "NewRecord1" taken it
				// tries those two and settles on "NewRecord2".
				String rcd = "NewRecord";
				int i = 1;
				while(Records.Items.Contains(rcd))
				{
					rcd="NewRecord"+i.ToString();
					++i;
				}
				NameBox.Text = rcd;
			}
			else
			{
				NameBox.Text = Records.Text; 
				OldName = NameBox.Text;
			}

			this.RecordBox.Items.Clear();
			for(int i=0;i<Records.Items.Count;++i)
			{
				RecordBox.Items.Add(Records.Items[i]);
			}
			if(RecordBox.Items.Count>0)
				RecordBox.SelectedIndex = 0;

			// Called directly so the position label, list and Insert flag match the checkbox
			// before the dialog is shown.
			InsertBox_CheckStateChanged(null,null);
			InsertBox.Enabled = RecordBox.Items.Count>0;
		}

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			// New records may never reuse a listed name; edits are checked only when the name was
			// changed.
			bool bCheck = (IsNew || (!IsNew && NameBox.Text!=OldName)) &&
				RecordBox.Items.Contains(NameBox.Text);
			if(bCheck)
			{
				GlobalFunctions.ShowMsg(GlobalFunctions.NameExistsMsg,"",MessageBoxButtons.OK);
				return;
			}
			
			NewRecord = NameBox.Text;
			if(RecordBox.Items.Count>0)
				Pos = RecordBox.SelectedIndex;
			// Setting DialogResult on a modal form closes it; the early return above leaves the
			// dialog open.
			this.DialogResult = DialogResult.OK; 
		}

		private void InsertBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			LbInsert.Enabled = InsertBox.Checked;
			RecordBox.Enabled = InsertBox.Checked;
			Insert = InsertBox.Checked;
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.label1 = new System.Windows.Forms.Label();
			this.RecordBox = new System.Windows.Forms.ComboBox();
			this.LbInsert = new System.Windows.Forms.Label();
			this.InsertBox = new System.Windows.Forms.CheckBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.NameBox = new TextBox();
			this.SuspendLayout();

			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(25, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(349, 20);
			this.label1.Text = "Record Name:";

			this.RecordBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.RecordBox.Location = new System.Drawing.Point(25, 146);
			this.RecordBox.Name = "RecordBox";
			this.RecordBox.Size = new System.Drawing.Size(349, 26);
			this.RecordBox.TabIndex = 3;

			this.LbInsert.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.LbInsert.Location = new System.Drawing.Point(25, 123);
			this.LbInsert.Name = "LbInsert";
			this.LbInsert.Size = new System.Drawing.Size(349, 20);
			this.LbInsert.Text = "Posotion to insert at:";

			this.InsertBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.InsertBox.Location = new System.Drawing.Point(25, 88);
			this.InsertBox.Name = "InsertBox";
			this.InsertBox.Size = new System.Drawing.Size(100, 20);
			this.InsertBox.TabIndex = 5;
			this.InsertBox.Text = "Insert";
			this.InsertBox.CheckStateChanged += new System.EventHandler(this.InsertBox_CheckStateChanged);

			this.OKBtn.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.OKBtn.Location = new System.Drawing.Point(155, 205);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(99, 40);
			this.OKBtn.TabIndex = 6;
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);

			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.CancelBtn.Location = new System.Drawing.Point(275, 205);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(99, 40);
			this.CancelBtn.TabIndex = 7;
			this.CancelBtn.Text = "Cancel";

			this.NameBox.TextFont = new MyFont("Tahoma", 12, FontStyle.Bold);
			this.NameBox.Location = new System.Drawing.Point(25, 38);
			this.NameBox.Name = "NameBox";
			this.NameBox.Size = new System.Drawing.Size(349, 26);
			this.NameBox.TabIndex = 8;

			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(398, 268);
			this.Controls.Add(this.NameBox);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.InsertBox);
			this.Controls.Add(this.RecordBox);
			this.Controls.Add(this.LbInsert);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewRecordDlg";
			this.Text = "New Record";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
