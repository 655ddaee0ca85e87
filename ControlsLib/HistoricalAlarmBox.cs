/*
 * Shows alarm history read from a binary file under DataStorePath\Alarm\Alarm.lst rather than live
 * alarms. It reads only the records for the page the list view asks to draw. The file starts with
 * a HeaderLen-byte header marshalled into TAlmHead, whose AlmListSize gives the fixed record
 * length. LoadEventList(0, 0, 0) loads no records but refreshes AlarmListCount, the total record
 * count that paging uses. That call runs at startup, on a data location change, on parent screen
 * activation, and once from a 200 ms timer after the screen first becomes active.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace ControlsLib
{
    public class HistoricalAlarmBox : RealtimeAlarmBox
    {
        private IContainer components;

        #region Dispose
        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">
        /// 若為 true (正確)，表示應處置 Managed 資源；否則為 false
        /// (錯誤)。
        /// </param>
        protected override void Dispose( bool disposing )
        {
            // Unhooks the page and timer handlers before the timer is disposed.
            if( disposing && (components != null) )
            {
                components.Dispose();
                if (listView1 != null)
                {
                    listView1.OnDrawPage -= new MyListView.DrawPageDelegate(listView1_OnDrawPage);
                }
                if (UpdateTimer != null)
                {
                    UpdateTimer.Tick -= new EventHandler(UpdateTimer_Tick);
                    UpdateTimer.Dispose(); UpdateTimer = null;
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// 此為設計工具支援所 必要的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        private System.Windows.Forms.Timer UpdateTimer;
        private GlobalFunctions.DataLocations m_DataLocation;
        public HistoricalAlarmBox()
        {
            InitializeComponent();
            this.ItemType = AlarmBase.ItemTypes.Historical;

            listView1.OnDrawPage += new MyListView.DrawPageDelegate(listView1_OnDrawPage);

        }

        void listView1_OnDrawPage(DrawPageEvent e)
        {
            // With the newest alarm on top, the page is taken as ending at e.StartIndex.
            // StartIndex 29 and ItemCount 10 give records 20 to 29, which LoadEventList then adds
            // in reverse so that 29 comes first.
            int _StartIndex = e.StartIndex;
            if (LatestAlarm == ItemPos.Top)
            {
                _StartIndex = e.StartIndex - e.ItemCount + 1;
            }
            LoadEventList(_StartIndex, e.ItemCount, 0);
        }


        /// <summary>
        /// Byte length of the file header that precedes the records.
        /// </summary>
        int HeaderLen = 20;
        DataStore.TAlmHead AlmHead;
        /// <summary>
        /// Scratch space reused for the header read and, in SaveEventList, for each record written.
        /// </summary>
        byte[] Buffer = new byte[256];
        public List<DataStore.TAlmList> EventLst;
        public override void InitialControl()
        {
            base.InitialControl();
            // Must exist before loading, because LoadEventList returns at once while EventLst is
            // null.
            EventLst = new List<DataStore.TAlmList>();
           
            LoadEventList(0, 0, 0);
            
            this.UpdateTimer = new System.Windows.Forms.Timer();
            UpdateTimer.Interval = 200;
            UpdateTimer.Tick += new EventHandler(UpdateTimer_Tick);
            UpdateTimer.Enabled = true;
        }

        void UpdateTimer_Tick(object sender, EventArgs e)
        {
            ScreenFm fm = (this.Parent as ScreenFm);
            // Active means the parent ScreenFm is the active page, or is a popup that is visible.
            bool IsActive = ( fm != null && (fm == GlobalFunctions.ActivePage || 
                fm.Type == ScreenFm.ScreenTypes.Popup && fm.Visible));
            if (IsActive)
            {
                // Stops the timer first so this reload happens a single time; later reloads come
                // from fm_OnActivated.
                UpdateTimer.Enabled = false;
                UpdateHistorical();
            }
        }

        public GlobalFunctions.DataLocations DataLocation
        {
            get
            {
                return m_DataLocation;
            }
            set
            {
                // Assigning the current value again does nothing; a new value refreshes the count.
                if (m_DataLocation != value)
                {
                    m_DataLocation = value;
                    LoadEventList(0, 0, 0);
                }
            }
        }






        internal void LoadEventList(int StIdx, int Count, int DestIdx)
        {
            if (EventLst == null)
            {
                return;
            }
            // Negative arguments leave the list and the count untouched.
            if (StIdx < 0 || Count < 0)
            {
                return;
            }
            EventLst.Clear();
            // After this, AlmList and EventLst are the same list, so the records added below land
            // in EventLst.
            this.AlmList = EventLst;
            //清空清單
            string AlmFile = DataStore.GlobalFunctions.DataStorePath + @"\Alarm\Alarm.lst";
            if (!File.Exists(AlmFile))
            {
                AlarmListCount = 0;
                return;
            }

            // Opened with FileShare.ReadWrite so it can be read while another handle has it open
            // for writing.
            FileStream fs = File.Open(AlmFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);

            BinaryReader reader = new BinaryReader(fs);
            fs.Read(Buffer, 0, HeaderLen);
            GCHandle gch = GCHandle.Alloc(Buffer, GCHandleType.Pinned);
            AlmHead = (DataStore.TAlmHead)Marshal.PtrToStructure(gch.AddrOfPinnedObject(), typeof(DataStore.TAlmHead));
            gch.Free();

            // Counts whole records after the header: a 240020-byte file with 200-byte records
            // gives (240020 - 20) / 200 = 1200.
            int PageCount = (int)((fs.Length - HeaderLen) / AlmHead.AlmListSize);
            int LoadCount = Count;
            // Offset of record StIdx: with 200-byte records, StIdx 20 starts at 20 + 4000 = 4020.
            uint Pos = (uint)(HeaderLen + AlmHead.AlmListSize * StIdx);
            fs.Seek((long)Pos, SeekOrigin.Begin);
            // ReadBytes returns fewer bytes near the end of the file; LoadCount is cut to the
            // whole records actually read before converting from the pinned buffer.
            byte[] Buf = reader.ReadBytes(LoadCount * (int)AlmHead.AlmListSize);
            LoadCount = Math.Min(LoadCount, Buf.Length / (int)AlmHead.AlmListSize);
            GCHandle gch1 = GCHandle.Alloc(Buf, GCHandleType.Pinned);
            IntPtr iptr = gch1.AddrOfPinnedObject();
            int ArrayIdx = 0;
            DataStore.TAlmList[] AlmArray = new DataStore.TAlmList[LoadCount];
            for (int i = 0; i < LoadCount; i++)
            {
                AlmArray[ArrayIdx] = (DataStore.TAlmList)Marshal.PtrToStructure(iptr,
                    typeof(DataStore.TAlmList));
                iptr = iptr + (int)AlmHead.AlmListSize;
                // Every loaded record has its Status reset to 0.
                AlmArray[ArrayIdx].Status = 0;
                ArrayIdx++;
            }

            gch1.Free();
            for (int i = 0; i < LoadCount; i++)
            {
                // With the newest alarm on top, the loaded records are listed in reverse file
                // order.
                if (LatestAlarm == ItemPos.Top)
                {
                    AlmList.Add(AlmArray[LoadCount - 1 - i]);
                }
                else
                {
                    AlmList.Add(AlmArray[i]);
                }
            }
            AlarmListCount = PageCount;

            reader.Close();
            fs.Close();

        }

        /// <summary>
        /// Builds a default file only when it holds no more than a header. It writes a 20-byte
        /// header, then 1200 records of 200 bytes, 240020 bytes in all. Each record has type 1 and
        /// is named Tag1 to Tag1200. A longer file is left alone.
        /// </summary>
        private void SaveEventList()
        {
            string AlmFile = @"\Alarm.lst";
            FileStream fs = File.Open(AlmFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            if (fs.Length > HeaderLen)
            {
                fs.Close();
                return;
            }
            AlmHead.Hash = 0;
            AlmHead.Ver = 0;
            AlmHead.AlmListSize = 200;
            AlmHead.NewAlmListCount = 1200;
            AlmHead.AlmStartIdx = 0;
            AlmHead.AlmListLimit = 0;

            // The header is pinned, and its first HeaderLen bytes are copied into Buffer for
            // writing.
            GCHandle gch = GCHandle.Alloc(AlmHead, GCHandleType.Pinned);
            Marshal.Copy(gch.AddrOfPinnedObject(), Buffer, 0, HeaderLen);
            gch.Free();
            fs.Write(Buffer, 0, HeaderLen);

            fs.Flush();
            DataStore.TAlmList[] AlarmList = new DataStore.TAlmList[AlmHead.NewAlmListCount];
            for (int i = 0; i < AlarmList.Length; i++)
            {
                AlarmList[i] = new DataStore.TAlmList();
                AlarmList[i].m_Type = 1;
                AlarmList[i].m_Name = "Tag" + (i + 1).ToString();

                // Each record is marshalled into AlmListSize bytes of unmanaged memory and copied
                // back into Buffer to get its bytes on disk.
                IntPtr buff = Marshal.AllocHGlobal((int)AlmHead.AlmListSize);
                Marshal.StructureToPtr(AlarmList[i], buff, false);
                Marshal.Copy(buff, Buffer, 0, (int)AlmHead.AlmListSize);
                Marshal.FreeHGlobal(buff);

                fs.Write(Buffer, 0, (int)AlmHead.AlmListSize);
            }
            fs.Flush();
            fs.Close();



        }

        public override void PropertiesInited()
        {
            base.PropertiesInited();
            ScreenFm fm = (this.Parent as ScreenFm);
            if (fm != null)
            {
                // Each activation of the parent screen reloads the count.
                fm.OnActivated += new ScreenFm.ActivateDelegate(fm_OnActivated);
            }
        }

        void fm_OnActivated()
        {
            UpdateHistorical();
        }

        public void UpdateHistorical()
        {
            // Sets Reload, then refreshes the record count with an empty load.
            Reload = true;
            LoadEventList(0, 0, 0);
        }

    }
}
