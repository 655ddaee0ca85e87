/*
 * A fixed modal dialog for entering a user name and a security level. It can propose a free
 * default name, and its OK handler checks the name against the Security table before closing.
 * SetUser fills the fields and records which table row is being edited, so that row's own name
 * does not count as a duplicate.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SymbolFactoryDotNet;
using DataStore;

namespace ControlsLib
{
    public class UserDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label tName;
        private System.Windows.Forms.TextBox vName;
        private System.Windows.Forms.Label tLevel;
        private System.Windows.Forms.NumericUpDown vLevel;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        /// <summary>
        /// The Security table row being edited, or -1 for a new user. No row index equals -1, so in
        /// that case NameUsed skips nothing.
        /// </summary>
        private int m_CodeIndex = -1;

        public UserDlg()
        {
            this.tName = new System.Windows.Forms.Label();
            this.vName = new System.Windows.Forms.TextBox();
            this.tLevel = new System.Windows.Forms.Label();
            this.vLevel = new System.Windows.Forms.NumericUpDown();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            // Layout is suspended while the controls are positioned and is resumed without forcing
            // a layout pass.
            this.SuspendLayout();
            this.tName.Location = new System.Drawing.Point(12, 15);
            this.tName.Size = new System.Drawing.Size(90, 20);
            this.tName.Text = "UserID";
            this.vName.Location = new System.Drawing.Point(110, 12);
            this.vName.Size = new System.Drawing.Size(150, 20);
            this.tLevel.Location = new System.Drawing.Point(12, 45);
            this.tLevel.Size = new System.Drawing.Size(90, 20);
            this.tLevel.Text = "SecurityLevel";
            this.vLevel.Location = new System.Drawing.Point(110, 42);
            this.vLevel.Size = new System.Drawing.Size(150, 20);
            // Levels run 0..9; 9 is what UserView asks for before users are edited.
            this.vLevel.Minimum = 0;
            this.vLevel.Maximum = 9;
            this.btOK.Location = new System.Drawing.Point(40, 80);
            this.btOK.Size = new System.Drawing.Size(90, 30);
            this.btOK.Text = ControlsLib.GlobalFunctions.Term_OK;
            // OK has no DialogResult of its own. Only btOK_Click sets it, and only after
            // validation, so invalid input keeps the dialog open.
            this.btOK.Click += new EventHandler(btOK_Click);
            this.btCancel.Location = new System.Drawing.Point(150, 80);
            this.btCancel.Size = new System.Drawing.Size(90, 30);
            this.btCancel.Text = ControlsLib.GlobalFunctions.Term_Cancel;
            // Cancel closes a modal dialog with DialogResult.Cancel. Setting CancelButton also
            // maps the Esc key to it.
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new System.Drawing.Size(280, 125);
            this.Controls.Add(this.tName);
            this.Controls.Add(this.vName);
            this.Controls.Add(this.tLevel);
            this.Controls.Add(this.vLevel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.CancelButton = this.btCancel;
            this.ResumeLayout(false);
        }

        public String UserName
        {
            get { return vName.Text; }
            set { vName.Text = value; }
        }

        public int UserLevel
        {
            // NumericUpDown.Value is a decimal, so it is cast to int.
            get { return (int)vLevel.Value; }
            // The value is clamped first because NumericUpDown throws for a Value outside
            // Minimum..Maximum. For example, 12 becomes 9 and -3 becomes 0.
            set { vLevel.Value = Math.Max(vLevel.Minimum, Math.Min(vLevel.Maximum, value)); }
        }

        /// <summary>
        /// CodeIndex is the Security row index of the user being edited, and btOK_Click uses it to
        /// skip that row.
        /// </summary>
        public void SetUser(String userName, int userLevel, int CodeIndex)
        {
            UserName = userName;
            UserLevel = userLevel;
            m_CodeIndex = CodeIndex;
        }

        public void SetUser(String userName, int userLevel)
        {
            // -1 marks a new user, so all rows count in the duplicate check.
            SetUser(userName, userLevel, -1);
        }

        /// <summary>
        /// "User" followed by the first number not yet used by a name in the Security table.
        /// </summary>
        public string GetNewName()
        {
            DataTable dt = null;
            if (ControlsLib.GlobalFunctions.RunTimeDataSet != null)
                dt = ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Security"];
            // Stops at the first free number. With the names User1 and User3 present, it returns
            // User2. If no dataset or table is available, it returns User1.
            for (int n = 1; ; n++)
            {
                string name = "User" + n.ToString();
                if (dt == null || !NameUsed(dt, name, -1))
                    return name;
            }
        }

        /// <summary>
        /// An exact, case-sensitive comparison of each row's Name string with the given name,
        /// skipping row skipRow.
        /// </summary>
        private static bool NameUsed(DataTable dt, string name, int skipRow)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i != skipRow && dt.Rows[i]["Name"].ToString() == name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// An empty name, or one another user (not the row being edited, CodeIndex) already has,
        /// is refused.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            DataTable dt = null;
            if (ControlsLib.GlobalFunctions.RunTimeDataSet != null)
                dt = ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Security"];
            // Trim is applied only for the emptiness check. The duplicate check compares the
            // untrimmed name, so " User1" does not match "User1".
            if (UserName.Trim() == "" || (dt != null && NameUsed(dt, UserName, m_CodeIndex)))
            {
                ControlsLib.GlobalFunctions.ShowMsg(ControlsLib.GlobalFunctions.InvalidValueMsg, "", MessageBoxButtons.OK);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
