/*
 * Displays alarms from a shared alarm list that it fetches through the binding layer. AlarmBase
 * holds the list, a cached count and a change flag. UpdateAlarm loads the list on the first
 * realtime update. Then, while holding GlobalFunctions.AlmListMut, it pushes the current count and
 * the global change flag into the abstract AlarmListCount and ChangeFlg setters. AlarmBanner
 * implements those setters to pick one alarm into CurAlarm. On each paint it builds a
 * comma-separated line from that alarm, showing only the fields whose column in Columns is
 * visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using DataStore;
using NetToolKit;

namespace ControlsLib
{
    #region AlarmBase

    /// <summary>
    /// Represents <see cref="AlarmBase"/> control.
    /// </summary>
    public abstract class AlarmBase : AlphaControl
    {
        /// <summary>
        /// Only Realtime makes UpdateAlarm do anything; with Historical it returns without touching
        /// the list.
        /// </summary>
        public enum ItemTypes { Realtime = 0, Historical = 1 }

        /// <summary>
        /// Once UpdateAlarm loads this list, the same list object is handed to listView1. It is not
        /// fetched again while it is non-null.
        /// </summary>
        public List<TAlmList> AlmList;
        /// <summary>
        /// Last count seen by AlarmListCount; AlarmBanner compares it with AlmList.Count to decide
        /// whether to pick a new alarm and repaint.
        /// </summary>
        internal int AlmListCnt;
        /// <summary>
        /// Last value passed to ChangeFlg; AlarmBanner rescans the list only when a different value
        /// arrives.
        /// </summary>
        internal int m_ChangeFlg;

        internal MyListView listView1;
        private MyFont m_Font = new MyFont("Tahoma", 9, FontStyle.Regular);
        private ItemTypes m_ItemType = ItemTypes.Realtime;
        private System.ComponentModel.IContainer components;


        public AlarmBase()
            : base()
        {
            InitializeComponent();
        }

        public override bool Visible
        {
            get
            {
                return this.ControlVisible;
            }
            set
            {
                this.ControlVisible = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// When UpdateAlarm sets these two, the setters run while AlmListMut is held, so their
        /// reads of AlmList happen under that mutex.
        /// </summary>
        public abstract int AlarmListCount { get; set; }
        public abstract int ChangeFlg { get; set; }

        public List<TAlmList> AlarmList
        {
            get
            {
                return this.AlmList;
            }
            set
            {
                this.AlmList = value;
            }
        }

        public ItemTypes ItemType
        {
            get
            {
                return m_ItemType;
            }
            set
            {
                m_ItemType = value;
            }
        }

        /// <summary>
        /// Registers the names the binding layer can feed: the three alarm properties plus the
        /// control's own tag binding.
        /// </summary>
        public override void GetTagSourceLst()
        {
            TagSrcList.Add(new BindData("AlarmList"));
            TagSrcList.Add(new BindData("AlarmListCount"));
            TagSrcList.Add(new BindData("ChangeFlg"));
            TagSrcList.Add(new BindData(_TagBinding.TagBinding));
        }

        /// <summary>
        /// Tag values passed here are ignored; alarm state changes only through UpdateAlarm and the
        /// property setters.
        /// </summary>
        public override void UpdateBinding(object value)
        {
        }

        public void UpdateAlarm()
        {
            if (ItemType == ItemTypes.Realtime)
            {
                // The list is fetched once, on the first realtime update, and kept afterwards.
                if (AlmList == null)
                {
                    AlmList = (List<TAlmList>)GlobalFunctions.GetBindingValues(this, "GetAlmList");
                    if (listView1 != null)
                    {
                        listView1.AlmList = AlmList;
                    }
                }
                // Count and change flag are read together under the shared mutex, so other holders
                // of the mutex cannot change the list between the two reads. WaitOne blocks until
                // the mutex is free.
                DataStore.GlobalFunctions.AlmListMut.WaitOne();
                this.AlarmListCount = AlmList.Count;
                this.ChangeFlg = GlobalFunctions.AlmChangeFlg;
                DataStore.GlobalFunctions.AlmListMut.ReleaseMutex();
            }
        }


        public MyFont TextFont
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public override void CreateFont()
        {
            base.CreateFont();
            if (listView1 != null)
            {
                listView1.Font = this.Font;
            }
            this.Refresh();
        }

        /// <summary>
        /// Zero means no time and yields an empty string. Otherwise the Unix time is converted and
        /// formatted as the date, a space, then the time, using the shared format strings and
        /// DateTimeInfo.
        /// </summary>
        public string GetDateTimeStr(UInt64 dwTime)
        {
            if (dwTime == 0)
                return "";

            DateTime tmDate = DataStore.DataStore.UnixTimeToDateTime(dwTime);

            return tmDate.ToString(DataStore.GlobalFunctions.DateFormat, DataStore.GlobalFunctions.DateTimeInfo)
                + " "
                + tmDate.ToString(DataStore.GlobalFunctions.TimeFormat, DataStore.GlobalFunctions.DateTimeInfo);
        }

        public string GetAlarmType(TAlmList pAlarm)
        {
            return DataStore.AlarmFunctions.GetAlarmType(pAlarm);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// components is created in InitializeComponent, so after construction the font is disposed
        /// whenever disposing is true. It is set to null so that a second Dispose skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                if (m_Font != null)
                {
                    m_Font.Dispose();
                    m_Font = null;
                }
            }
            base.Dispose(disposing);
        }
    }

    #endregion

    #region AlarmBanner

    /// <summary>
    /// Represents <see cref="AlarmBanner"/> control.
    /// </summary>
    public class AlarmBanner : AlarmBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Position i in this list selects AlmStrs[i] in GetAlarmText, so the order must follow the
        /// six slots: ack, type, name, activation time, message, value. Only entries that are
        /// EventColumn count.
        /// </summary>
        private System.Collections.ArrayList m_Columns = new System.Collections.ArrayList();
        private StringFormat sf;
        private SolidBrush BkBr;
        private SolidBrush ForBr;

        private string[] AlmStrs = new string[6];
        /// <summary>
        /// A one-element array lets List.CopyTo(index, array, arrayIndex, count) copy a single
        /// entry into slot 0. It starts as a default TAlmList.
        /// </summary>
        private TAlmList[] CurAlarm = { new TAlmList() };

        public AlarmBanner()
            : base()
        {
            this.InitializeComponent();
            sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // Default banner colours. DrawText reads BackColor and ForeColor on every paint, so
            // later changes show on the next repaint.
            this.BackColor = Color.Red;
            this.ForeColor = Color.White;
        }

        public System.Collections.ArrayList Columns
        {
            get
            {
                return m_Columns;
            }
            set
            {
                m_Columns = value;
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                if (sf != null)
                {
                    sf.Dispose();
                    sf = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The text is drawn before the base handler runs, so anything the base paints lands on
            // top of it.
            DrawText(pe.Graphics);
            base.OnPaint(pe);
        }



        /// <summary>
        /// Rendering onto an external Graphics goes through the same DrawText as on-screen
        /// painting.
        /// </summary>
        public override void Draw(Graphics gx)
        {
            DrawText(gx);
        }

        private void DrawText(Graphics g)
        {
            // The whole CtrlRect is filled first so the previous text is covered. The text is then
            // drawn centred both ways by sf.
            BkBr = GlobalFunctions.GetBrush(this.BackColor);
            g.FillRectangle(BkBr, CtrlRect);

            ForBr = GlobalFunctions.GetBrush(this.ForeColor);
            g.DrawString(GetAlarmText(CurAlarm[0]), Font, ForBr, CtrlRect, sf);
        }

        /// <summary>
        /// Returns empty when the list is null or empty, or when the alarm's Status is 0. Otherwise
        /// it fills AlmStrs and joins the visible columns.
        /// </summary>
        private string GetAlarmText(TAlmList Alm)
        {
            string szText = "";

            if (AlmList != null && AlmList.Count > 0)
            {
                {
                    if (Alm.Status == 0) return szText;

                    if (Alm.m_Acked == 1)
                        AlmStrs[0] = @"Y";
                    else
                        AlmStrs[0] = @"";

                    AlmStrs[1] = GetAlarmType(Alm);
                    AlmStrs[2] = Alm.m_Name;
                    AlmStrs[3] = GetDateTimeStr(Alm.m_ActTime);
                    AlmStrs[4] = Alm.m_Msg;

                    // Slot 5 holds the value. ERROR_DATA shows a communication error, digital tags
                    // show Hi for 1 and Lo otherwise, and analog values become fixed-point text.
                    // For NULL_DATA the slot is not assigned in this call.
                    if (Alm.m_Value == GlobalFunctions.ERROR_DATA)
                    {
                        AlmStrs[5] = "Comm. Error";
                    }
                    else if (Alm.m_Value != GlobalFunctions.NULL_DATA)
                    {
                        if (GlobalFunctions.GetTagType(Alm.m_Name) == GlobalFunctions.TagTypes.Digital)
                        {
                            if (Alm.m_Value == 1)
                            {
                                AlmStrs[5] = "Hi";
                            }
                            else
                            {
                                AlmStrs[5] = "Lo";
                            }
                        }
                        else
                        {
                            // The number of decimals comes from m_Decimal. For example, a value of
                            // 7 with m_Decimal 1 gives format F1 and the text 7.0.
                            AlmStrs[5] = double.Parse(Alm.m_Value.ToString()).ToString(@"F" + Alm.m_Decimal);
                        }
                    }
                }
            }
            else
            {
                return szText;
            }

            // Each visible EventColumn adds its slot in order, separated by ", ". For example,
            // with only columns 2 and 4 visible, the text is the name, a comma and space, then the
            // message.
            for (int i = 0; i < Columns.Count; i++)
            {
                EventColumn Col = Columns[i] as EventColumn;
                if (Col != null && Col.Visible)
                {
                    if (szText != "")
                        szText += ", ";
                    szText += AlmStrs[i];
                }
            }

            return szText;
        }

        public override int AlarmListCount
        {
            get
            {
                return AlmListCnt;
            }
            set
            {
                // The assigned value is not used. The count is taken from AlmList, and nothing
                // happens unless it differs from the cached count.
                if (AlmList != null && AlmListCnt != AlmList.Count)
                {
                    AlmListCnt = AlmList.Count;
                    if (AlmListCnt > 0)
                    {
                        // On a count change the last list entry becomes the shown alarm. With an
                        // empty list CurAlarm keeps its old alarm, but GetAlarmText then returns
                        // empty.
                        AlmList.CopyTo(AlmListCnt - 1, CurAlarm, 0, 1);
                    }

                    this.Refresh();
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
                // A new flag value makes the banner rescan the list for the newest entry with a
                // positive m_Type and Status.
                if (m_ChangeFlg != value)
                {
                    m_ChangeFlg = value;

                    if (AlmList != null)
                    {
                        for (int i = 0; i < AlmList.Count; i++)
                        {
                            // index runs from Count-1 down to 0; with 3 entries it visits 2, 1, 0
                            // and stops at the first match. If nothing matches, CurAlarm is left
                            // unchanged.
                            int index = AlmList.Count - 1 - i;
                            if (AlmList[index].m_Type > 0 && AlmList[index].Status > 0)
                            {
                                AlmList.CopyTo(index, CurAlarm, 0, 1);
                                break;
                            }
                        }
                    }
                    // The banner repaints on every flag change, even when no matching entry was
                    // found.
                    this.Refresh();
                }
            }
        }
    }
    #endregion
}
