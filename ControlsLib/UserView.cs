/*
 * Lists the users in the Security table of GlobalFunctions.RunTimeDataSet, one row per user with
 * name and level. Five image buttons act on it: Up and Down move the selection. Edit, New and
 * Delete first pass CheckSecurity, then use the shared GlobalFunctions.UserDlg or a confirmation
 * and change the DataTable directly. Every change ends in UpdateUserList, which rebuilds the view
 * in row order, so list index and table row index stay equal. After InitialControl has run, it
 * also writes the configuration files. A 1000 ms timer started on each parent change refreshes the
 * view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// 使用者管理選單 黑夜模式
    /// </summary>
    public class UserView : BcFontBase
    {
        #region Windows Form Designer generated code

        private IContainer components;
        internal ListView listView1;
        private Button m_Up;
        private Button m_Down;
        private Button m_Edit;
        private Button m_New;
        private Button m_Del;
        private Button[] m_Btns;
        /// <summary>
        /// False until InitialControl has filled the list, so the first UpdateUserList writes no
        /// files.
        /// </summary>
        bool m_Inited;

        #region dispose
        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary> 
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary> 
        /// 建構函式 
        /// </summary>
        public UserView()
        {
            // 此為 Windows.Forms Class Designer 支援所必須的
            InitializeComponent();
            this.IsAlpha = false;

            #region 顏色調整為黑夜，按鈕在Edit、New、Del三顆按鈕
            // Index order matters: OnResize stacks 0 to 2 (Up, Down, Edit) in the right column and
            // puts 3 and 4 (New, Delete) along the bottom.
            m_Btns = new Button[5];
            for (int i = 0; i < 5; i++)
            {
                m_Btns[i] = new Button();
                m_Btns[i].BackColor = Color.Silver;
                this.Controls.Add(m_Btns[i]);
                m_Btns[i].ButtonClicked += new Button.MyClickDelegate(UserView_ButtonClicked);
                m_Btns[i].Width = 60;
                m_Btns[i].Height = 60;
                m_Btns[i].ShowSelect = false;
                // Only Up and Down auto-repeat, at 200 ms, so holding them keeps moving the
                // selection.
                m_Btns[i].Timing.AutoRepeat = false;
                m_Btns[i].Timing.Interval = 200;
                m_Btns[i].IsAlpha = false;
            }
            m_Up = m_Btns[0];
            m_Up.Timing.AutoRepeat = true;
            // Button images come from bitmaps embedded in this assembly.
            m_Up.MyBitmap = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ControlsLib.Up2.bmp"));
            m_Down = m_Btns[1];
            m_Down.Timing.AutoRepeat = true;
            m_Down.MyBitmap = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ControlsLib.Down2.bmp"));
            m_Edit = m_Btns[2];
            m_Edit.MyBitmap = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ControlsLib.Edit.bmp"));
            m_New = m_Btns[3];
            m_New.MyBitmap = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ControlsLib.New.bmp"));
            m_Del = m_Btns[4];
            m_Del.MyBitmap = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ControlsLib.Delete.bmp"));

            this.listView1 = new System.Windows.Forms.ListView();
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.FullRowSelect = true;
            this.listView1.MultiSelect = false;
            // Widths come from UserIdWidth and SecurityLevelWidth, whose field defaults of 150 and
            // 70 are already set when the constructor body runs.
            this.listView1.Columns.Add("UserID", UserIdWidth, HorizontalAlignment.Center);

            this.listView1.Columns.Add("SecurityLevel", SecurityLevelWidth, HorizontalAlignment.Center);
            this.Controls.Add(this.listView1);

            listView1.SelectedIndexChanged += new EventHandler(listView1_SelectedIndexChanged);

            this.SecurityLevel = 9;
            #endregion
        }

        /// <summary>
        /// Visibility reads and writes ControlVisible instead of the base Visible.
        /// </summary>
        public override bool Visible
        {
            get
            {
                return this.ControlVisible;
            }
            set
            {
                this.ControlVisible = value;
            }
        }

        #region 語系相關

        public override void InitStringList()
        {
            base.InitStringList();
            // The two column header texts are appended after the base strings.
            this.m_StringList.AddRange(new string[] { 
                this.listView1.Columns[0].Text, 
                this.listView1.Columns[1].Text
            });
        }

        public override void UpdateStrings(List<string> StrLst)
        {
            // Takes the first two entries of StrLst for the headers, then passes the whole list to
            // the base.
            this.listView1.Columns[0].Text = (string)StrLst[0];
            this.listView1.Columns[1].Text = (string)StrLst[1];
            base.UpdateStrings(StrLst);
        }
        #endregion

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Each parent change starts the 1000 ms timer that drives Scan_1s.
            this.Set_Timer(1000);
            this.TimerEnabled = true;
        }


        #region 1秒
        /// <summary>
        /// 1秒Scan trigger
        /// </summary> 
        public override void Scan_1s()
        {
            // Refreshes only while TimerEnabled is set, then calls Disable_Timer(1000).
            if (this.TimerEnabled)
            {
                UpdateListView(listView1);
            }
            this.Disable_Timer(1000);
        }
        #endregion

        #region Initial Control
        public override void InitialControl()
        {
            // Fills the list before m_Inited is set, so this load writes no files.
            UpdateUserList(GlobalFunctions.RunTimeDataSet);
            m_Inited = true;
        }
        #endregion

        bool m_SmallButton;
        public bool SmallButton
        {
            get
            {
                return m_SmallButton;
            }
            set
            {
                m_SmallButton = value;
                // Only resizes the buttons; they are repositioned on the next OnResize.
                SetBtnSize();
            }
        }

        private void SetBtnSize()
        {
            for (int i = 0; i < m_Btns.Length; i++)
            {
                if (this.SmallButton)
                {
                    m_Btns[i].Size = new System.Drawing.Size(40, 40);
                }
                else
                {
                    m_Btns[i].Size = new System.Drawing.Size(60, 60);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Up, Down and Edit stack down the right edge from the top, New and Delete sit side by
            // side at the bottom left, and the list view fills the rest. With a 400 x 300 control
            // and 60-pixel buttons: Up (340,0), Down (340,60), Edit (340,120), New (0,240), Delete
            // (60,240), and the list view is 340 x 240.
            int x = this.Width - m_Btns[0].Width; int y = 0;
            for (int i = 0; i < m_Btns.Length; i++)
            {
                if (i < 3)
                {
                    m_Btns[i].Left = x;
                    m_Btns[i].Top = y; y += m_Btns[i].Height;
                }
                else
                {
                    y = this.Height - m_Btns[i].Height;
                    m_Btns[i].Top = y;
                    x = m_Btns[i].Width * (i - 3);
                    m_Btns[i].Left = x;
                }
            }
            this.listView1.Location = new Point(0, 0);
            this.listView1.Width = m_Up.Left;
            this.listView1.Height = m_Del.Top;
        }


        #region UserIdWidth
        int m_UserIdWidth = 150;
        [Browsable(false)]

        public int UserIdWidth
        {
            get { return m_UserIdWidth; }
            set { m_UserIdWidth = value; }
        }
        #endregion
        #region SecurityLevelWidth
        int m_SecurityLevelWidth = 70;
        [Browsable(false)]

        public int SecurityLevelWidth
        {
            get { return m_SecurityLevelWidth; }
            set { m_SecurityLevelWidth = value; }
        }
        #endregion


        int m_UserIdx;
        public int UserIdx
        {
            get 
            {
                // No selection reads as 0, so Down with nothing selected selects row 1.
                if (this.listView1.SelectedIndices.Count == 0) return 0;
                return this.listView1.SelectedIndices[0];
            }
            set 
            {
                if (value >= 0 && value < this.listView1.Items.Count)
                {
                    m_UserIdx = value;
                }
                // Values are clamped to the first or last row, so Up on row 0 stays on row 0. With
                // MultiSelect off, selecting the new row clears the old one.
                int ForceValue = value;
                if (ForceValue < 0)
                {
                    ForceValue = 0;
                }
                else if (ForceValue >= this.listView1.Items.Count)
                {
                    ForceValue = this.listView1.Items.Count - 1;
                }
                
                // An empty list selects nothing.
                if (this.listView1.Items.Count > 0)
                {
                    this.listView1.Items[ForceValue].Selected = true;
                    this.listView1.Focus();
                    this.listView1.Invalidate();
                }
            }
        }
        #region SelIdx
        public int SelIdx
        {
            get 
            {
                    // Unlike UserIdx, no selection reads as -1.
                    if (this.listView1.SelectedIndices.Count > 0) return this.listView1.SelectedIndices[0];
                    return -1;
            }
            set
            {
                    // Out-of-range values, including -1, are ignored and leave the selection as it
                    // was.
                    if (value >= 0 && value < this.listView1.Items.Count)
                    {
                        this.listView1.Items[value].Selected = true;
                    }
            }
        }
        #endregion

        /// <summary>
        /// 開啟連線後，由系統主動更新
        /// </summary>
        private void UpdateUserList(DataSet UserDataSet)
        {
            #region 檢查
            // A null data set or an empty Security table leaves the view as it is.
            if (UserDataSet == null) return;

            DataTable sDt = UserDataSet.Tables["Security"];

            if (sDt.Rows.Count == 0)
            {
                return;
            }
            #endregion

            // Columns are rebuilt with the fixed texts UserID and SecurityLevel and the current
            // widths, replacing any header text set by UpdateStrings.
            this.listView1.Columns.Clear();
            this.listView1.Columns.Add("UserID", UserIdWidth, HorizontalAlignment.Center);
            this.listView1.Columns.Add("SecurityLevel", SecurityLevelWidth, HorizontalAlignment.Center);
            string name = "";
            string level = "";
            // The selected index is kept across the rebuild. If rows were removed and it now lies
            // past the end, SelIdx ignores it and nothing is selected.
            int idx = this.SelIdx;
            this.listView1.Items.Clear(); //清空原有清單
            // Rows are added in table order, which EditUser and RemoveUser rely on when they use a
            // list index as a row index.
            for (int i = 0; i < sDt.Rows.Count; i++)
            {
                name = sDt.Rows[i]["Name"].ToString();
                level = sDt.Rows[i]["Level"].ToString();

                ListViewItem lvi = new ListViewItem(name);
                lvi.SubItems.Add(level);


                this.listView1.Items.Add(lvi);
            }
            this.SelIdx = idx;
            if (!m_Inited) return;
            // The whole data set, schema included, is written to Panel.cfg in CurDir, its changes
            // are accepted, and the Security table is saved through SaveCfgFile.
            UserDataSet.WriteXml(this.CurDir + @"\Panel.cfg", XmlWriteMode.WriteSchema);
            UserDataSet.AcceptChanges();
            this.SaveCfgFile();
        }

        void UserView_ButtonClicked(Control sender)
        {
            Button btn = sender as Button;
                // Only the three buttons that change users need CheckSecurity; Up and Down do not.
                if (btn == m_Edit || btn == m_New || btn == m_Del)
                {
                    if (!CheckSecurity()) return;
                }
            if (btn == null) return;
            if (btn == m_Up)
            {
                UserIdx--;
            }
            else if (btn == m_Down)
            {
                UserIdx++;
            }
            else if (btn == m_Edit)
            {
                if (this.listView1.SelectedIndices.Count > 0) 
                    EditUser(GlobalFunctions.RunTimeDataSet, this.listView1.SelectedIndices[0]);
            }
            else if (btn == m_New)
            {
                NewUser(GlobalFunctions.RunTimeDataSet);
            }
            else if (btn == m_Del)
            {
                if (this.listView1.SelectedIndices.Count > 0)
                    RemoveUser(GlobalFunctions.RunTimeDataSet, this.listView1.SelectedIndices[0]);
            }
        }

        private void EditUser(DataSet UserDataSet, int SelIdx)
        {
            DataTable dt = UserDataSet.Tables["Security"];

            // One dialog is shared through GlobalFunctions.UserDlg and created on first use.
            if (GlobalFunctions.UserDlg == null)
            {
                GlobalFunctions.UserDlg = new UserDlg();
            }
            UserDlg dlg = GlobalFunctions.UserDlg;
            dlg.Text = "Edit User";
            DataRow dr = dt.Rows[SelIdx];
            // The Level column must hold an integer string, as int.Parse throws otherwise.
            dlg.SetUser(dr["Name"].ToString(), int.Parse(dr["Level"].ToString()), SelIdx);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // On OK the edits go into the same row, then the view is rebuilt.
                dr["Name"] = dlg.UserName;
                dr["Level"] = dlg.UserLevel;
                UpdateUserList(UserDataSet);////此段是dataset方式寫回dt
            }
        }
        /// <summary>
        /// 創建新用戶
        /// </summary>
        /// <param name="UserDataSet"></param>
        private void NewUser(DataSet UserDataSet)
        {
            DataTable dt = UserDataSet.Tables["Security"];
            if (GlobalFunctions.UserDlg == null)
            {
                GlobalFunctions.UserDlg = new UserDlg();
            }
            UserDlg dlg = GlobalFunctions.UserDlg;
            dlg.Text = "New User";
            // A new user starts with the name from GetNewName and level 1, and is added at the end
            // of the table only on OK.
            dlg.SetUser(dlg.GetNewName(), 1);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataRow dr = dt.NewRow();
                dr["Name"] = dlg.UserName;
                dr["Level"] = dlg.UserLevel;
                dt.Rows.Add(dr);                       ////此段是dataset方式
                UpdateUserList(UserDataSet);           ////此段會讀取dt至userdataset
            }
        }
        

        /// <summary>
        /// 後台儲存panel.cfg檔
        /// </summary>
        private void SaveCfgFile()
        {
            if (GlobalFunctions.RunTimeDataSet != null)
            {
                // Saves the Security table of RunTimeDataSet, the data set that every button
                // handler passes in.
                DataStore.GlobalFunctions.SaveSecurityConfigFile((DataTable)GlobalFunctions.RunTimeDataSet.Tables["Security"]);
            }
        }

        /// <summary>
        /// 移除登入的用戶
        /// </summary>
        /// <param name="UserDataSet"></param>
        /// <param name="SelIdx"></param>
        private void RemoveUser(DataSet UserDataSet, int SelIdx)
        {
            // Row 0 is never removed; RemoveFirstUserMsg is shown instead.
            if (SelIdx == 0)
            {
                GlobalFunctions.ShowMsg(GlobalFunctions.RemoveFirstUserMsg, "");
                return;
            }
            DataTable dt = UserDataSet.Tables["Security"];
            DataRow dr = dt.Rows[SelIdx];
            // The row is removed only after Yes in the confirmation.
            if (GlobalFunctions.ShowMsg(GlobalFunctions.RemoveUserMsg, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                dt.Rows.RemoveAt(SelIdx);
                UpdateUserList(UserDataSet);
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #region TextFont
        public override MyFont TextFont
        {
            get
            {
                return m_Font;
            }
            set
            {
                m_Font = value;
            }
        }
        public override void CreateFont()
        {
            base.CreateFont();
            UpdateFont(this.Font);
        }

        private void UpdateFont(Font font)
        {
            // Returns while the list view does not exist yet.
            if (this.listView1 == null) return;
            this.listView1.Font = font;
            for (int i = 0; i < m_Btns.Length; i++)
            {
                m_Btns[i].Font = font;
            }
        }
        #endregion
        /// <summary>
        /// Draws a one-pixel border at Width - 1 and Height - 1, because a one-pixel pen covers one
        /// pixel more than the rectangle size, then lets the base paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            //color to black for Dark Mode
            pe.Graphics.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1f), new Rectangle(0, 0, Width - 1, Height - 1));
            base.OnPaint(pe);
        }
    }
}
