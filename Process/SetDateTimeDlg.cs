/*
 * A dialog that collects a start and end date-time, and optionally an interval choice, into public
 * fields that other code reads. The constructor seeds the pickers and decides whether the interval
 * row is shown. The Load handler centres the dialog over MainForm and applies the shared date and
 * time formats and the localized labels. Only the OK click fills StartDateTime, EndDateTime and
 * IntervalStr, so they hold picked values only after an OK result. Cancel() closes the dialog from
 * code by pressing btCancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlsLib;
using DataStore;
using System.Resources;
using Button = System.Windows.Forms.Button;
using ComboBox = System.Windows.Forms.ComboBox;
using Label = System.Windows.Forms.Label;

namespace Process
{
    public class SetDateTimeDlg : DlgBase
    {
        /// <summary>
        /// Both keep default(DateTime) until OK is clicked. Because they are rebuilt from year,
        /// month, day, hour, minute and second only, any milliseconds are dropped.
        /// </summary>
        public DateTime StartDateTime, EndDateTime;
        /// <summary>
        /// Set from the combo's Text on OK, even when the interval row is hidden.
        /// </summary>
        public string IntervalStr;
        private Form MainForm;

        private System.ComponentModel.IContainer components;




        private DateTimePicker vStartDate;
        private Label tStart;
        private DateTimePicker vStartTime;
        private DateTimePicker vEndTime;
        private Label tEnd;
        private DateTimePicker vEndDate;
        private Button btOK;
        private Label tInterval;
        private ComboBox vInterval;
        private Button btCancel;


        public SetDateTimeDlg(Form mainForm, string HaveInterval)
        {
            InitializeComponent();

            MainForm = mainForm;
            // The date pickers supply only the date and the time pickers only the time. All four
            // start at now on the panel's clock (the log's times), so the default range is empty.
            this.vStartDate.Value = this.vStartTime.Value = this.vEndDate.Value = this.vEndTime.Value = DataStore.GlobalFunctions.CurSystemTime;

            // Any non-empty HaveInterval shows the interval row; its content is not otherwise
            // used. Index 1 preselects "1 sec", the second designer item.
            if (HaveInterval != "")
            {
                this.tInterval.Visible = this.vInterval.Visible = true;
                this.vInterval.SelectedIndex = 1;
            }
            else
                this.tInterval.Visible = this.vInterval.Visible = false;
            m_BtnCancel = btCancel;
        }

        private void SetDateTimeDlg_Load(object sender, EventArgs e)
        {
            // Clears TopMost on MainForm so that it does not stay above this dialog.
            MainForm.TopMost = false;

            // The cast throws if the active popup's Parent is not a Form.
            if (ControlsLib.GlobalFunctions.ActivePopup != null)
                this.Owner = (Form)ControlsLib.GlobalFunctions.ActivePopup.Parent;
            // Centres the dialog over MainForm: with Left 0, Width 800 and a dialog 270 wide, Left
            // = 0 + (800 - 270) / 2 = 265.
            this.Left = MainForm.Left + (MainForm.Width - this.Width) / 2;
            this.Top = MainForm.Top + (MainForm.Height - this.Height) / 2;

            // Replaces the designer's fixed "dd/MM/yy" and "HH:mm:ss" with the shared formats,
            // before the dialog is first shown.
            vStartDate.CustomFormat = vEndDate.CustomFormat = DataStore.GlobalFunctions.DateFormat;
            vStartTime.CustomFormat = vEndTime.CustomFormat= DataStore.GlobalFunctions.TimeFormat;


            tStart.Text = Core.CoreLanguageStrings[13];
            tEnd.Text = Core.CoreLanguageStrings[14];
            tInterval.Text = Core.CoreLanguageStrings[15];

            btOK.Text = ControlsLib.GlobalFunctions.Term_OK;
            btCancel.Text = ControlsLib.GlobalFunctions.Term_Cancel;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Core.myCore.LCDTimeReset();

            IntervalStr = this.vInterval.Text;
            // The date comes from the date picker and the time from the time picker. For example,
            // day 5 of a month and 14:30:00 give that day at 14:30:00. Start and end are not
            // compared here.
            StartDateTime = new DateTime(vStartDate.Value.Year, vStartDate.Value.Month, vStartDate.Value.Day, vStartTime.Value.Hour, vStartTime.Value.Minute, vStartTime.Value.Second);
            EndDateTime = new DateTime(vEndDate.Value.Year, vEndDate.Value.Month, vEndDate.Value.Day, vEndTime.Value.Hour, vEndTime.Value.Minute, vEndTime.Value.Second);
        }

        private void SetDateTimeDlg_MouseDown(object sender, MouseEventArgs e)
        {
            Core.myCore.LCDTimeReset();

        }

        private void button2_Click(object sender, EventArgs e)
        {
            Core.myCore.LCDTimeReset();
        }

        /// <summary>
        /// Sends a press and then a release to btCancel, so the dialog closes through the button's
        /// Cancel DialogResult and its click handler, as with a tap.
        /// </summary>
        public void Cancel()
        {
            WinMsgAPI.PostMouseDown(btCancel);
            WinMsgAPI.PostMouseUp(btCancel);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.vStartDate = new System.Windows.Forms.DateTimePicker();
            this.tStart = new System.Windows.Forms.Label();
            this.vStartTime = new System.Windows.Forms.DateTimePicker();
            this.vEndTime = new System.Windows.Forms.DateTimePicker();
            this.tEnd = new System.Windows.Forms.Label();
            this.vEndDate = new System.Windows.Forms.DateTimePicker();
            this.btOK = new System.Windows.Forms.Button();
            this.tInterval = new System.Windows.Forms.Label();
            this.vInterval = new System.Windows.Forms.ComboBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // vStartDate
            // 
            this.vStartDate.CalendarFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.vStartDate.CustomFormat = "dd/MM/yy";
            this.vStartDate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.vStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vStartDate.Location = new System.Drawing.Point(1, 19);
            this.vStartDate.Name = "vStartDate";
            this.vStartDate.Size = new System.Drawing.Size(126, 32);
            this.vStartDate.TabIndex = 0;
            // 
            // tStart
            // 
            this.tStart.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.tStart.Location = new System.Drawing.Point(3, -1);
            this.tStart.Name = "tStart";
            this.tStart.Size = new System.Drawing.Size(106, 20);
            this.tStart.Text = "Start";
            // 
            // vStartTime
            // 
            this.vStartTime.CalendarFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.vStartTime.CustomFormat = "HH:mm:ss";
            this.vStartTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.vStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vStartTime.Location = new System.Drawing.Point(128, 19);
            this.vStartTime.Name = "vStartTime";
            this.vStartTime.ShowUpDown = true;
            this.vStartTime.Size = new System.Drawing.Size(140, 32);
            this.vStartTime.TabIndex = 3;
            this.vStartTime.Value = new System.DateTime(2011, 9, 10, 0, 0, 0, 0);
            // 
            // vEndTime
            // 
            this.vEndTime.CalendarFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.vEndTime.CustomFormat = "HH:mm:ss";
            this.vEndTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.vEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vEndTime.Location = new System.Drawing.Point(128, 70);
            this.vEndTime.Name = "vEndTime";
            this.vEndTime.ShowUpDown = true;
            this.vEndTime.Size = new System.Drawing.Size(141, 32);
            this.vEndTime.TabIndex = 6;
            this.vEndTime.Value = new System.DateTime(2011, 9, 10, 0, 0, 0, 0);
            // 
            // tEnd
            // 
            this.tEnd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.tEnd.Location = new System.Drawing.Point(2, 51);
            this.tEnd.Name = "tEnd";
            this.tEnd.Size = new System.Drawing.Size(106, 20);
            this.tEnd.Text = "End";
            // 
            // vEndDate
            // 
            this.vEndDate.CalendarFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.vEndDate.CustomFormat = "dd/MM/yy";
            this.vEndDate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.vEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vEndDate.Location = new System.Drawing.Point(2, 70);
            this.vEndDate.Name = "vEndDate";
            this.vEndDate.Size = new System.Drawing.Size(126, 32);
            this.vEndDate.TabIndex = 5;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(12, 154);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(106, 37);
            this.btOK.TabIndex = 8;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // tInterval
            // 
            this.tInterval.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.tInterval.Location = new System.Drawing.Point(3, 110);
            this.tInterval.Name = "tInterval";
            this.tInterval.Size = new System.Drawing.Size(95, 23);
            this.tInterval.Text = "Interval";
            // 
            // vInterval
            // 
            this.vInterval.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.vInterval.Items.Add("100 ms");
            this.vInterval.Items.Add("1 sec");
            this.vInterval.Items.Add("2 sec");
            this.vInterval.Items.Add("5 sec");
            this.vInterval.Items.Add("10 sec");
            this.vInterval.Items.Add("20 sec");
            this.vInterval.Items.Add("30 sec");
            this.vInterval.Items.Add("1 min");
            this.vInterval.Items.Add("5 min");
            this.vInterval.Items.Add("10 min");
            this.vInterval.Location = new System.Drawing.Point(104, 106);
            this.vInterval.Name = "vInterval";
            this.vInterval.Size = new System.Drawing.Size(163, 31);
            this.vInterval.TabIndex = 10;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(138, 154);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(106, 37);
            this.btCancel.TabIndex = 14;
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.button2_Click);
            // 
            // SetDateTimeDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(270, 213);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.vInterval);
            this.Controls.Add(this.tInterval);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.vEndTime);
            this.Controls.Add(this.vEndDate);
            this.Controls.Add(this.vStartTime);
            this.Controls.Add(this.vStartDate);
            this.Controls.Add(this.tEnd);
            this.Controls.Add(this.tStart);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDateTimeDlg";
            this.Text = "Set DateTime";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SetDateTimeDlg_MouseDown);
            this.Load += new System.EventHandler(this.SetDateTimeDlg_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
