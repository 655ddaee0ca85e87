/*
 * Shows alarm records from AlmList in a virtual MyListView, filling each row on demand in the draw
 * callback and coloring it by alarm status. The same class serves HistoricalAlarmBox: the runtime
 * type picks the column set (seven columns, or eight with Ack) in the constructor and the text
 * routine when drawing. UpdateColumns shows the visible EventColumn entries and records in
 * ColmIdxes which logical column each displayed position holds, so header texts, draw code and
 * settings stay aligned. InitialControl must build the columns before AlarmListCount updates have
 * any effect.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NetToolKit;
using DataStore;

namespace ControlsLib
{
    public class RealtimeAlarmBox : AlarmBase
    {
        /// <summary>
        /// Logical column order for real-time boxes; ColumnType is the same without Ack, so every
        /// column after ActiveTime sits one index lower there.
        /// </summary>
        private enum RTColumnType
        {
            No=0,
            ActiveTime,
            Ack,
            Type,
            Name,
            Value,
            Message,
            Group
        }
        private enum ColumnType
        {
            No = 0,
            ActiveTime,
            Type,
            Name,
            Value,
            Message,
            Group
        }
        private System.ComponentModel.IContainer components;
        #region Define and Declare
        public enum ItemPos
        {
            Top = 0,
            Bottom = 1
        }
        private ItemPos m_LatestAlarm = ItemPos.Bottom;

        /// <summary>
        /// Row-to-record indexes that GetAlmLstCnt rebuilds for historical boxes.
        /// </summary>
        List<int> AlarmIdxes = new List<int>();
        internal bool Reload = false;
        int TmpCnt = 0;
        private bool NewAlm = false;
        private ArrayList m_Columns = new ArrayList();
        private EventColumn[] m_DeftList;
        /// <summary>
        /// Maps each displayed column position to its logical column index; it is sized to the full
        /// column count so that every column can be visible.
        /// </summary>
        private int[] ColmIdxes;
        public String[] m_HeaderTexts;
        
        #endregion
        #region Constructor
        public RealtimeAlarmBox()
        {
            InitializeComponent();
            IsAlpha = false;
            listView1 = new MyListView();
            listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            listView1.OnDrawItem += new MyListView.DrawItemDelegate(listView1_OnDrawItem);
            listView1.MouseDown += new MouseEventHandler(listView1_MouseDown);
            this.Controls.Add(listView1);
            ItemType = ItemTypes.Realtime;
            // The runtime type is already the derived one during this base constructor, so a
            // HistoricalAlarmBox gets the seven-column defaults here.
            if (this is HistoricalAlarmBox)
            {
                m_DeftList = new EventColumn[]
                {
                    new EventColumn(30),
                    new EventColumn(160),
                    new EventColumn(60),
                    new EventColumn(70),
                    new EventColumn(60),
                    new EventColumn(60),
                    new EventColumn(60),
                };
                m_HeaderTexts = new String[]
            {
                "No.",
                "ActiveTime",
                "Type",
                "Name",
                "Value",
                "Message",
                "Group",
            };
                ColmIdxes = new int[7];
            }
            else
            {
                m_DeftList = new EventColumn[]
                {
                    new EventColumn(30),
                    new EventColumn(160),
                    new EventColumn(60),
                    new EventColumn(70),
                    new EventColumn(160),
                    new EventColumn(60),
                    new EventColumn(60),
                    new EventColumn(60),
                };
                m_HeaderTexts = new String[]
            {
                "No.",
                "ActiveTime",
                "Acked",
                "Type",
                "Name",
                "Value",
                "Message",
                "Group",
            };
                ColmIdxes = new int[8];
            }
        }
        #endregion
        #region Destructor
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                // Cleanup runs only on a disposing call, and InitializeComponent always creates
                // the container. Unsubscribing with new delegate instances works because delegates
                // compare equal by target and method.
                if (AlarmIdxes != null)
                {
                    AlarmIdxes.Clear();
                    AlarmIdxes = null;
                }
                if (listView1 != null)
                {
                    listView1.OnDrawItem -= new MyListView.DrawItemDelegate(listView1_OnDrawItem);
                    listView1.MouseDown -= new MouseEventHandler(listView1_MouseDown);
                }
                if (m_DeftList != null)
                {
                    for (int i = 0; i < m_DeftList.Length; i++)
                    {
                        m_DeftList[i] = null;
                    }
                    m_DeftList = null;
                }
                if (m_Columns != null)
                {
                    m_Columns.Clear();
                    m_Columns = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #region Functions
        public override int AlarmListCount
        {
            get
            {
                return AlmListCnt;
            }
            set
            {
                // Until columns exist the count is ignored and not stored, so the next set after
                // UpdateColumns applies it.
                if (listView1.Columns.Count == 0)
                {
                    return;
                }
                // Reload forces one pass even when the count is unchanged, and it is cleared here.
                if (AlmListCnt != value || Reload)
                {
                    Reload = false;
                    // Only growth scrolls: going from 10 to 12 alarms with LatestAlarm Bottom
                    // jumps to the last page, while a drop to 8 only shrinks VirtualListSize.
                    NewAlm = AlmListCnt < value;
                    AlmListCnt = value;
                    listView1.VirtualListSize = AlmListCnt;
                    if (NewAlm)
                    {
                        NewAlm = false;
                        if (LatestAlarm == ItemPos.Bottom)
                        {
                            LastPage();
                        }
                        else
                        {
                            FirstPage();
                        }
                    }
                }
            }
        }
        public override int ChangeFlg
        {
            get
            {
                return m_ChangeFlg;
            }
            set
            {
                // Any change of the flag, whatever its new value, makes the list view redraw its
                // items.
                if (m_ChangeFlg != value)
                {
                    m_ChangeFlg = value;
                    listView1.UpdateItems();
                }
            }
        }
        public ItemPos LatestAlarm
        {
            get
            {
                return m_LatestAlarm;
            }
            set
            {
                m_LatestAlarm = value;
                listView1.LatestOnBtm = (m_LatestAlarm == ItemPos.Bottom);
            }
        }
        #endregion
        private int GetAlmLstCnt(int AlmLstCnt)
        {
            // For historical boxes with a list, the result counts the records with both m_Type and
            // Status above zero, and AlarmIdxes is rebuilt with their positions. For example,
            // statuses 0,1,2 with positive types give count 2 and indexes [1,2]. Otherwise the
            // given count is returned unchanged.
            if (ItemType == ItemTypes.Historical && AlmList != null)
            {
                AlarmIdxes.Clear();
                AlmLstCnt = 0;
                for (int i = 0; i < AlmList.Count; i++)
                {
                    if (AlmList[i].m_Type > 0 && AlmList[i].Status > 0)
                    {
                        AlarmIdxes.Add(i);
                        AlmLstCnt++;
                    }
                }
            }
            return AlmLstCnt;
        }
        override public void InitStringList()
        {
            base.InitStringList();
            // Header texts follow the base strings, in logical column order.
            m_StringList.AddRange(m_HeaderTexts);
        }
        override public void UpdateStrings(List<string> StrLst)
        {
            // Each incoming string overwrites the header at the same logical index, so StrLst may
            // hold at most as many entries as m_HeaderTexts. Columns are rebuilt before the base
            // call so the new headers show.
            for (int i = 0; i < StrLst.Count; i++)
            {
                m_HeaderTexts[i] = StrLst[i];
            }
            UpdateColumns();
            base.UpdateStrings(StrLst);
        }
        private void listView1_OnDrawItem(DrawItemEvent e)
        {
            ListViewItem LVitem = e.ListItem;
            int ItemIdx = GetIdx(e);
            // The number column uses the virtual item index when it is the first displayed column;
            // otherwise the first column, like the others, reads the record at GetIdx.
            if (ColmIdxes[0] == 0)
            {
                LVitem.Text = GetString(e.ItemIndex, ColmIdxes[0]);
            }
            else
            {
                LVitem.Text = GetString(ItemIdx, ColmIdxes[0]);
            }
            for (int i = 1; i < listView1.Columns.Count; i++)
            {
                // Positions beyond the mapping or beyond the item's sub-items are left unfilled.
                if (i < ColmIdxes.Length && i < LVitem.SubItems.Count)
                {
                    LVitem.SubItems[i].Text = GetString(ItemIdx, ColmIdxes[i]);
                }
            }
            LVitem.BackColor = GetColor(ItemIdx);
        }
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks on the list view are raised as the box's own MouseDown.
            OnMouseDown(e);
        }
        #region Column settup
        public ArrayList Columns
        {
            set
            {
                m_Columns = value;
                UpdateColumns();
            }
            get
            {
                return m_Columns;
            }
        }
        private void LoadDefaultColumns()
        {
            // Defaults are added only to an empty list, and as the same EventColumn objects held
            // in m_DeftList, so editing a column also changes the default entry.
            if (m_Columns.Count == 0)
            {
                for (int i = 0; i < m_DeftList.Length; i++)
                {
                    m_Columns.Add(m_DeftList[i]);
                }
            }
        }
        public void UpdateColumns()
        {
            listView1.Columns.Clear();
            listView1.TmpCol = false;
            int k = 0;
            // Example: eight real-time columns with Ack hidden show seven columns whose ColmIdxes
            // are 0,1,3,4,5,6,7. Entries past the visible count keep earlier values; the draw loop
            // stops at the column count, so they are not read.
            for (int i = 0; i < m_Columns.Count; i++)
            {
                EventColumn Colm = (EventColumn)m_Columns.ToArray()[i];
                if (Colm.Visible)
                {
                    // m_HeaderTexts is indexed by the logical position i, so m_Columns may not
                    // hold more entries than there are headers.
                    listView1.Columns.Add(m_HeaderTexts[i], Colm.Width, HorizontalAlignment.Center);
                    listView1.Columns[k].Width = ((EventColumn)m_Columns.ToArray()[i]).Width;
                    ColmIdxes[k] = i;
                    k++;
                }
            }
        }
        #endregion
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Each re-parenting calls Set_Timer(1000) and sets TimerEnabled, so the next Scan_1s
            // re-shows the list view.
            Set_Timer(1000);
            TimerEnabled = true;
        }
        public override void Scan_1s()
        {
            if (TimerEnabled)
            {
                // Hiding and then showing the list view re-shows it; Disable_Timer(1000) follows
                // on every call, whether TimerEnabled was set or not.
                listView1.Hide();
                listView1.Show();
            }
            Disable_Timer(1000);
        }
        public override void InitialControl()
        {
            // Fills in the defaults only if no columns were set, then builds the list view columns
            // that AlarmListCount needs.
            LoadDefaultColumns();
            UpdateColumns();
        }
        private int GetIdx(DrawItemEvent e)
        {
            int Idx = e.ItemIndex;
            // Historical rows read the record at the item's Index; real-time rows use the virtual
            // item index.
            if (ItemType == ItemTypes.Historical)
            {
                Idx = e.ListItem.Index;
            }
            return Idx;
        }
        private string GetString(int Idx, int SubIdx)
        {
         
            // The text routine is chosen by runtime type, while GetIdx and GetAlmLstCnt look at
            // ItemType.
            if (this is HistoricalAlarmBox)
            {
                return GetString_Hist(Idx, SubIdx);
            }
            return GetString_RT(Idx, SubIdx);
        }
        private string GetString_Hist(int Idx, int SubIdx)
        {
            string val = "";
            int no = Idx + 1;
            switch (SubIdx)
            {
                case (int)ColumnType.No:
                    val = no.ToString();
                    break;
                case (int)ColumnType.Type:
                    val = GetAlarmType(AlmList[Idx]);
                    break;
                case (int)ColumnType.Name:
                    val = AlmList[Idx].m_Name;
                    break;
                case (int)ColumnType.ActiveTime:
                    val = GetDateTimeStr(AlmList[Idx].m_ActTime);
                    break;
                case (int)ColumnType.Message:
                    val = AlmList[Idx].m_Msg;
                    break;
                case (int)ColumnType.Value:
                    // ERROR_DATA shows Comm. Error and NULL_DATA an empty cell. A digital tag
                    // shows Hi for 1 and Lo for any other value, and an analog one is formatted
                    // with m_Decimal places; for example, 3.14159 with 2 gives 3.14.
                    if (AlmList[Idx].m_Value == GlobalFunctions.ERROR_DATA)
                    {
                        val = "Comm. Error";
                    }
                    else if (AlmList[Idx].m_Value != GlobalFunctions.NULL_DATA)
                    {
                        if (GlobalFunctions.GetTagType(AlmList[Idx].m_Name) == GlobalFunctions.TagTypes.Digital)
                        {
                            if (AlmList[Idx].m_Value == 1)
                            {
                                val = "Hi";
                            }
                            else
                            {
                                val = "Lo";
                            }
                        }
                        else
                        {
                            val = double.Parse(AlmList[Idx].m_Value.ToString()).ToString("F" + AlmList[Idx].m_Decimal.ToString());
                        }
                    }
                    break;
                case (int)ColumnType.Group:
                    // A group of 0 or below leaves the cell empty.
                    if (AlmList[Idx].m_Group > 0)
                    {
                        val = AlmList[Idx].m_Group.ToString();
                    }
                    break;
            }
            return val;
        }
        private string GetString_RT(int Idx, int SubIdx)
        {
            string val = "";
            int no = Idx + 1;
            switch (SubIdx)
            {
                case (int)RTColumnType.No:
                    val = no.ToString();
                    break;
                case (int)RTColumnType.Ack:
                    // Only an m_Acked of 1 shows Y; any other value leaves the cell empty.
                    if (AlmList[Idx].m_Acked == 1)
                    {
                        val = "Y";
                    }
                    break;
                case (int)RTColumnType.Type:
                    val = GetAlarmType(AlmList[Idx]);
                    break;
                case (int)RTColumnType.Name:
                    val = AlmList[Idx].m_Name;
                    break;
                case (int)RTColumnType.ActiveTime:
                    val = GetDateTimeStr(AlmList[Idx].m_ActTime);
                    break;
                case (int)RTColumnType.Message:
                    val = AlmList[Idx].m_Msg;
                    break;
                case (int)RTColumnType.Value:
                    // Same value rules as the historical text routine.
                    if (AlmList[Idx].m_Value == GlobalFunctions.ERROR_DATA)
                    {
                        val = "Comm. Error";
                    }
                    else if (AlmList[Idx].m_Value != GlobalFunctions.NULL_DATA)
                    {
                        if (GlobalFunctions.GetTagType(AlmList[Idx].m_Name) == GlobalFunctions.TagTypes.Digital)
                        {
                            if (AlmList[Idx].m_Value == 1)
                            {
                                val = "Hi";
                            }
                            else
                            {
                                val = "Lo";
                            }
                        }
                        else
                        {
                            val = double.Parse(AlmList[Idx].m_Value.ToString()).ToString("F" + AlmList[Idx].m_Decimal.ToString());
                        }
                    }
                    break;
                case (int)RTColumnType.Group:
                    if (AlmList[Idx].m_Group > 0)
                    {
                        val = AlmList[Idx].m_Group.ToString();
                    }
                    break;
            }
            return val;
        }
        private System.Drawing.Color GetColor(int AlmIdx)
        {

            TAlmList td = AlmList[AlmIdx];
            // Status 0 is gray, 1 is green, and any other value, negative included, is red.
            if (td.Status == 0)
            {
                return Color.Gray;
            }
            else if (td.Status == 1)
            {
                return Color.Green;
            }
            else
            {
                return Color.Red;
            }
        }
        public void FirstPage()
        {
            // Paging is skipped while the list view holds no items.
            if (listView1.ItemCount == 0)
                return;
            listView1.FirstPage();
        }
        public void LastPage()
        {
            if (listView1.ItemCount == 0)
                return;
            listView1.LastPage();

        }
        public void PageDown()
        {
            if (listView1.ItemCount == 0)
                return;
            listView1.PageDown();
        }
        public void PageUp()
        {
            if (listView1.ItemCount == 0)
                return;
            listView1.PageUp();
        }
        #region Drawing
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        #endregion
    }
}
