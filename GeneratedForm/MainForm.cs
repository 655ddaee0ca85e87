/*
 * Hosts a borderless 800×480 Windows Forms panel. It builds a Process.Core, registers two screens
 * with it and forwards most of its public methods to that Core. The constructor runs
 * InitializeComponent (name, title, Closing handler) and then InitScreen. InitScreen writes
 * startup progress to the registry, wires Core's scheduler, alarm and conversion callbacks and the
 * static ControlsLib.GlobalFunctions.SystemFunc dispatcher, and sets the static mainForm
 * reference. Core is started from the form's Load event and is asked on Closing whether the close
 * should be cancelled. Controls reach the form either by command name through OnSysFunc or through
 * the public page, tag, alarm, recipe, logging and sound wrappers. Those wrappers all dereference
 * PC, while the Math wrappers at the end work on AnalogTag values directly.
 */
#region Using directives

using System.Resources;
using System;
using System.IO;

using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;
using ControlsLib;
using DataStore;
using Process;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
#endregion
namespace GeneratedForm
{
    /// <summary>
    /// Windows Form.
    /// </summary>
    public class MainForm : System.Windows.Forms.Form, INotifyPropertyChanged
    {
        /// <summary>
        /// Created in InitScreen and null until then, or for good if InitScreen throws before
        /// assigning it. The wrappers below dereference it directly, so they require a successful
        /// InitScreen; only MainFormClosing tests it for null.
        /// </summary>
        public Process.Core PC;
        
        /// <summary>
        /// Each tag is built from a number and an initial value; CurrentPage starts at 1 and the
        /// other analog tags at 0, while string tags start empty. The first arguments of all tag
        /// fields in this class are distinct.
        /// </summary>
        public Process.AnalogTag CurrentPage = new Process.AnalogTag(0, 1);
        public Process.StringTag CurrentUser = new Process.StringTag(1, "");
        public Process.AnalogTag CurrentSecurityLevel = new Process.AnalogTag(2, 0);
        public Process.AnalogTag TriggerPer100ms = new Process.AnalogTag(3, 0);
        public Process.AnalogTag TriggerPer1sec = new Process.AnalogTag(4, 0);
        public Process.AnalogTag MemoryFull = new Process.AnalogTag(5, 0);
        public Process.AnalogTag MemoryUesdPresent = new Process.AnalogTag(6, 0);
        public Process.AnalogTag NumberofRealtimeAlarm = new Process.AnalogTag(7, 0);
        public Process.AnalogTag NumberofHistoricalAlarm = new Process.AnalogTag(8, 0);
        public Process.AnalogTag ScreenSaverTime = new Process.AnalogTag(9, 0);
        public Process.AnalogTag BeeperEnable = new Process.AnalogTag(10, 0);
        public Process.AnalogTag Backlight = new Process.AnalogTag(12, 0);
        public Process.AnalogTag RTC_Day = new Process.AnalogTag(13, 0);
        public Process.AnalogTag RTC_Month = new Process.AnalogTag(14, 0);
        public Process.AnalogTag RTC_Year = new Process.AnalogTag(15, 0);
        public Process.AnalogTag RTC_Hour = new Process.AnalogTag(16, 0);
        public Process.AnalogTag RTC_Min = new Process.AnalogTag(17, 0);
        public Process.AnalogTag RTC_Sec = new Process.AnalogTag(18, 0);
        public Process.AnalogTag RTC_DayofWeek = new Process.AnalogTag(19, 0);
        public Process.AnalogTag IsDataLoging = new Process.AnalogTag(20, 0);
        public Process.AnalogTag SystemDI_1 = new Process.AnalogTag(21, 0);
        public Process.AnalogTag SystemDI_2 = new Process.AnalogTag(22, 0);
        public Process.AnalogTag SystemDI_3 = new Process.AnalogTag(23, 0);
        public Process.AnalogTag SystemDO_1 = new Process.AnalogTag(24, 0);
        public Process.AnalogTag SystemDO_2 = new Process.AnalogTag(25, 0);
        public Process.AnalogTag SystemDO_3 = new Process.AnalogTag(26, 0);
        public Process.AnalogTag LanguageIndex = new Process.AnalogTag(27, 0);
        public Process.StringTag InputTag = new Process.StringTag(28, "");
        public Process.StringTag CurrentRecipeName = new Process.StringTag(29, "");
        public Process.StringTag CurrentRecipeDataRecord = new Process.StringTag(30, "");
        /// <summary>
        /// The 64 CANopen_Block tags follow one pattern: block n is created with first argument n +
        /// 35. For example, Block1_0 gets 36, Block10_0 gets 45 and Block64_0 gets 99.
        /// </summary>
        public Process.AnalogTag CANopen_Block1_0 = new Process.AnalogTag(36, 0);
        public Process.AnalogTag CANopen_Block2_0 = new Process.AnalogTag(37, 0);
        public Process.AnalogTag CANopen_Block3_0 = new Process.AnalogTag(38, 0);
        public Process.AnalogTag CANopen_Block4_0 = new Process.AnalogTag(39, 0);
        public Process.AnalogTag CANopen_Block5_0 = new Process.AnalogTag(40, 0);
        public Process.AnalogTag CANopen_Block6_0 = new Process.AnalogTag(41, 0);
        public Process.AnalogTag CANopen_Block7_0 = new Process.AnalogTag(42, 0);
        public Process.AnalogTag CANopen_Block8_0 = new Process.AnalogTag(43, 0);
        public Process.AnalogTag CANopen_Block9_0 = new Process.AnalogTag(44, 0);
        public Process.AnalogTag CANopen_Block10_0 = new Process.AnalogTag(45, 0);
        public Process.AnalogTag CANopen_Block11_0 = new Process.AnalogTag(46, 0);
        public Process.AnalogTag CANopen_Block12_0 = new Process.AnalogTag(47, 0);
        public Process.AnalogTag CANopen_Block13_0 = new Process.AnalogTag(48, 0);
        public Process.AnalogTag CANopen_Block14_0 = new Process.AnalogTag(49, 0);
        public Process.AnalogTag CANopen_Block15_0 = new Process.AnalogTag(50, 0);
        public Process.AnalogTag CANopen_Block16_0 = new Process.AnalogTag(51, 0);
        public Process.AnalogTag CANopen_Block17_0 = new Process.AnalogTag(52, 0);
        public Process.AnalogTag CANopen_Block18_0 = new Process.AnalogTag(53, 0);
        public Process.AnalogTag CANopen_Block19_0 = new Process.AnalogTag(54, 0);
        public Process.AnalogTag CANopen_Block20_0 = new Process.AnalogTag(55, 0);
        public Process.AnalogTag CANopen_Block21_0 = new Process.AnalogTag(56, 0);
        public Process.AnalogTag CANopen_Block22_0 = new Process.AnalogTag(57, 0);
        public Process.AnalogTag CANopen_Block23_0 = new Process.AnalogTag(58, 0);
        public Process.AnalogTag CANopen_Block24_0 = new Process.AnalogTag(59, 0);
        public Process.AnalogTag CANopen_Block25_0 = new Process.AnalogTag(60, 0);
        public Process.AnalogTag CANopen_Block26_0 = new Process.AnalogTag(61, 0);
        public Process.AnalogTag CANopen_Block27_0 = new Process.AnalogTag(62, 0);
        public Process.AnalogTag CANopen_Block28_0 = new Process.AnalogTag(63, 0);
        public Process.AnalogTag CANopen_Block29_0 = new Process.AnalogTag(64, 0);
        public Process.AnalogTag CANopen_Block30_0 = new Process.AnalogTag(65, 0);
        public Process.AnalogTag CANopen_Block31_0 = new Process.AnalogTag(66, 0);
        public Process.AnalogTag CANopen_Block32_0 = new Process.AnalogTag(67, 0);
        public Process.AnalogTag CANopen_Block33_0 = new Process.AnalogTag(68, 0);
        public Process.AnalogTag CANopen_Block34_0 = new Process.AnalogTag(69, 0);
        public Process.AnalogTag CANopen_Block35_0 = new Process.AnalogTag(70, 0);
        public Process.AnalogTag CANopen_Block36_0 = new Process.AnalogTag(71, 0);
        public Process.AnalogTag CANopen_Block37_0 = new Process.AnalogTag(72, 0);
        public Process.AnalogTag CANopen_Block38_0 = new Process.AnalogTag(73, 0);
        public Process.AnalogTag CANopen_Block39_0 = new Process.AnalogTag(74, 0);
        public Process.AnalogTag CANopen_Block40_0 = new Process.AnalogTag(75, 0);
        public Process.AnalogTag CANopen_Block41_0 = new Process.AnalogTag(76, 0);
        public Process.AnalogTag CANopen_Block42_0 = new Process.AnalogTag(77, 0);
        public Process.AnalogTag CANopen_Block43_0 = new Process.AnalogTag(78, 0);
        public Process.AnalogTag CANopen_Block44_0 = new Process.AnalogTag(79, 0);
        public Process.AnalogTag CANopen_Block45_0 = new Process.AnalogTag(80, 0);
        public Process.AnalogTag CANopen_Block46_0 = new Process.AnalogTag(81, 0);
        public Process.AnalogTag CANopen_Block47_0 = new Process.AnalogTag(82, 0);
        public Process.AnalogTag CANopen_Block48_0 = new Process.AnalogTag(83, 0);
        public Process.AnalogTag CANopen_Block49_0 = new Process.AnalogTag(84, 0);
        public Process.AnalogTag CANopen_Block50_0 = new Process.AnalogTag(85, 0);
        public Process.AnalogTag CANopen_Block51_0 = new Process.AnalogTag(86, 0);
        public Process.AnalogTag CANopen_Block52_0 = new Process.AnalogTag(87, 0);
        public Process.AnalogTag CANopen_Block53_0 = new Process.AnalogTag(88, 0);
        public Process.AnalogTag CANopen_Block54_0 = new Process.AnalogTag(89, 0);
        public Process.AnalogTag CANopen_Block55_0 = new Process.AnalogTag(90, 0);
        public Process.AnalogTag CANopen_Block56_0 = new Process.AnalogTag(91, 0);
        public Process.AnalogTag CANopen_Block57_0 = new Process.AnalogTag(92, 0);
        public Process.AnalogTag CANopen_Block58_0 = new Process.AnalogTag(93, 0);
        public Process.AnalogTag CANopen_Block59_0 = new Process.AnalogTag(94, 0);
        public Process.AnalogTag CANopen_Block60_0 = new Process.AnalogTag(95, 0);
        public Process.AnalogTag CANopen_Block61_0 = new Process.AnalogTag(96, 0);
        public Process.AnalogTag CANopen_Block62_0 = new Process.AnalogTag(97, 0);
        public Process.AnalogTag CANopen_Block63_0 = new Process.AnalogTag(98, 0);
        public Process.AnalogTag CANopen_Block64_0 = new Process.AnalogTag(99, 0);

        //---------------------------------------------
        // define screen
        public Screen1 Screen1;
        /// <summary>
        /// Both screen fields are assigned in InitScreen only after Core has been constructed, and
        /// they stay null if InitScreen throws before reaching them.
        /// </summary>
        public Screen2 Screen2;
        /// <summary>
        /// Directory that holds the executing assembly's first module file. Field initializers run
        /// before the constructor body, so the value exists by the time InitScreen copies it into
        /// the form's Tag.
        /// </summary>
        private string DataPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

        /// <summary>
        /// Static handle to the form; each MainForm whose InitScreen starts overwrites it, so the
        /// most recently constructed instance wins.
        /// </summary>
        public static MainForm mainForm = null;
        //------------------------------------------------------
        private void InitScreen()
        {
            // Set first, so the static reference is available even when a later InitScreen step
            // throws.
            mainForm  = this;
            // Startup progress is written as DWORD values under this HKEY_LOCAL_MACHINE key.
            // Registry.SetValue creates the key when it is missing, but it throws without write
            // access. That exception ends InitScreen, and the constructor's catch shows its
            // message.
            string strPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\BC\\StartUp";
            // Passed by reference to the Core constructor, which may advance it before the first
            // RunStep write.
            int	step= 1;
            // TotalStep is always written as 6, whatever values RunStep later takes.
            Registry.SetValue(strPath, "TotalStep", 6, RegistryValueKind.DWord);
        
            // main form config
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            // The handler is subscribed here, so Core is only started on Load if InitScreen got
            // past this line. Load fires when Application.Run first shows the form, after the
            // constructor has returned.
            this.Load += new System.EventHandler(this.MainForm_Load);
            // Fixed size together with the borderless style; nothing in this class changes it
            // afterwards.
            this.Height = 480;
            this.Width = 800;

	        // A single static delegate: controls that call GlobalFunctions.SystemFunc end up in
	        // this instance's OnSysFunc, and a later MainForm would replace the target.
	        ControlsLib.GlobalFunctions.SystemFunc = new ControlsLib.GlobalFunctions.SystemFuncDelegate(OnSysFunc);
	        
	        // load control
            this.Tag = DataPath;
            // The list is still empty when Core's constructor receives it; the screens are added
            // only afterwards, so nothing inside that constructor can see them in this list.
            List<ScreenFm> screenLst = new List<ScreenFm>();             
            //---------------------------------------------
            // init PC and TagData per screen, please make sure one PC for each screen only
            //--------------------------------------------
            PC = new Process.Core(this, screenLst, ref step, false);
         

            // These three handlers are assigned after Core's constructor returns, so none of them
            // can be invoked from inside it.
            PC.SchedulerEvent = new Process.Core.SchedulerEventHandler(OnSchedulerTable);
            PC.AlarmEvent = new Process.Core.AlarmEventHandler(OnEventAlarm);
            PC.ConvertEvent = new Process.Core.ConvertEventHandler(OnConversion);
            // Post-increment writes the current counter and then advances it. If Core left step at
            // 1, RunStep becomes 1 here and 2 after Screen1, then 999.
            Registry.SetValue(strPath, "RunStep", step++, RegistryValueKind.DWord);
            // init Windows Page
        	//-----------------------------------------------
        	this.Screen1 = new  Screen1();
        	// Screens are appended in creation order, Screen1 first, so Screen1 sits at index 0
        	// and Screen2 at index 1 of the list Core was given.
        	screenLst.Add(this.Screen1);
            Registry.SetValue(strPath, "RunStep", step++, RegistryValueKind.DWord);
        	//-----------------------------------------------
        	this.Screen2 = new  Screen2();
        	screenLst.Add(this.Screen2);
            // A fixed 999 marks that InitScreen reached its end, regardless of the counter. A
            // reader who sees a smaller RunStep knows which step was the last one written.
            Registry.SetValue(strPath, "RunStep", 999, RegistryValueKind.DWord);
        }
      
		///--------------------------------------------------------------
		public void StartupExpression()
		{
		}
      
		public void ShutdownExpression()
		{
		}

        /// <summary>
        /// Registered as Core's SchedulerEvent; the body is empty, so scheduler notifications have
        /// no effect in this form.
        /// </summary>
        private void OnSchedulerTable(int i)
        {
        }

        /// <summary>
        /// Registered as Core's AlarmEvent; the body is empty, so alarm notifications have no
        /// effect here.
        /// </summary>
        private void OnEventAlarm(int i)
        {
        }
	
		/// <summary>
		/// Registered as Core's ConvertEvent and called with a number, a value and a read/write
		/// flag; the returned double is used in place of Value.
		/// </summary>
		private double OnConversion(int i, double Value, bool IsRead)
		{
			double	returnvalue = Value;
			// No case labels exist, so every index takes the default branch. For both reads and
			// writes the value is returned unchanged; for example, i = 5 and Value = 12.5 gives
			// 12.5.
			switch(i)
			{		      
				default:
					break;
			}
			return returnvalue;
		}

/// -------------------------------------------------------------
		#region ProgramP1
		public void Screen1Button4_Clicked()
		{
			// Every ScreenNButtonM_Clicked handler in these regions follows one mapping: Button1
			// goes to the first page, Button2 to the next, Button3 to the previous and Button4 to
			// the last. The same mapping holds for Screen1, Screen2, Screen6 and Screen7.
			GotoLastPage();
		}
		#endregion
		
		#region ProgramP2
		public void Screen1Button3_Clicked()
		{
			GotoPreviousPage();
		}
		#endregion
		
		#region ProgramP3
		public void Screen1Button2_Clicked()
		{
			GotoNextPage();
		}
		#endregion
		
		#region ProgramP4
		public void Screen1Button1_Clicked()
		{
			GotoFirstPage();
		}
		#endregion
		
		#region ProgramP5
		public void Screen2Button4_Clicked()
		{
			GotoLastPage();
		}
		#endregion
		
		#region ProgramP6
		public void Screen2Button3_Clicked()
		{
			GotoPreviousPage();
		}
		#endregion
		
		#region ProgramP7
		public void Screen2Button2_Clicked()
		{
			GotoNextPage();
		}
		#endregion
		
		#region ProgramP8
		public void Screen2Button1_Clicked()
		{
			GotoFirstPage();
		}
		#endregion
		
		#region ProgramP9
		/// <summary>
		/// Same four-button mapping as above for Screen6; the handlers only call the shared Goto
		/// wrappers and do not refer to any screen object.
		/// </summary>
		public void Screen6Button4_Clicked()
		{
			GotoLastPage();
		}
		#endregion
		
		#region ProgramP10
		public void Screen6Button3_Clicked()
		{
			GotoPreviousPage();
		}
		#endregion
		
		#region ProgramP11
		public void Screen6Button2_Clicked()
		{
			GotoNextPage();
		}
		#endregion
		
		#region ProgramP12
		public void Screen6Button1_Clicked()
		{
			GotoFirstPage();
		}
		#endregion
		
		#region ProgramP13
		/// <summary>
		/// Same four-button mapping for Screen7.
		/// </summary>
		public void Screen7Button4_Clicked()
		{
			GotoLastPage();
		}
		#endregion
		
		#region ProgramP14
		public void Screen7Button3_Clicked()
		{
			GotoPreviousPage();
		}
		#endregion
		
		#region ProgramP15
		public void Screen7Button2_Clicked()
		{
			GotoNextPage();
		}
		#endregion
		
		#region ProgramP16
		public void Screen7Button1_Clicked()
		{
			GotoFirstPage();
		}
		#endregion

        /// <summary>
        /// It is called when the form is loading.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameter for Load Event.</param>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
	        // Core is started here rather than in InitScreen, so the form is constructed and being
	        // shown before ProjectStart runs; this requires InitScreen to have assigned PC.
	        PC.ProjectStart();
        }

        private void OnMainNotify(string objName)
        {
            // Forwards the name to Notify, which raises PropertyChanged for it.
            Notify(objName);
        }

		/// <summary>
		/// Raised only through Notify; handlers receive this form as sender and the property name
		/// passed in.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnSysFunc(string CallFunc, object parm1, object parm2)
		{
			// The string match is exact and case-sensitive. A name with no case falls through and
			// does nothing, and no exception is thrown for an unknown command.
			switch (CallFunc)
			{
				case "ChangeLanguage":
					// The parameters are cast, not converted: a parm1 of another type throws
					// InvalidCastException, while a null parm1 passes through as a null string.
					ChangeLanguage((string)parm1);
					break;
				case "WriteTag":
					// parm2 is passed on as an object without a cast, so any value type reaches
					// WriteTag.
					WriteTag((string)parm1, parm2 );
					break;
				case "WriteRecipetoTag":
					WriteRecipetoTag((string)parm1, (string)parm2);
					break;
				case "ReadRecipefromTag":
					ReadRecipefromTag((string)parm1, (string)parm2);
					break;
				case "MouseDown":
					// Unboxing to int only succeeds when parm1 is a boxed int; for example, a
					// boxed double or long throws InvalidCastException, and null throws
					// NullReferenceException.
					PC.TouchMousedown(((int)parm1));
					break;
				case "RefreshControl":
					// Both casts apply: parm1 must be a string (or null) and parm2 a boxed int.
					PC.RefreshControl((string)parm1, (int)parm2);
					break;
				case "ShowLoginDialog":
					// Goes through Login(), which shows Core's login dialog rather than checking
					// credentials directly.
					Login();
					break;
				case "Logout":
					Logout();
					break;
				case "StartScheduler":
					// Goes through StartScheduler, which enables the scheduler with flag 1;
					// StopScheduler below passes 0.
					StartScheduler((int)parm1);
					break;
				case "StopScheduler":
					StopScheduler((int)parm1);
					break;
			}
		}

		protected object OnGetTagValue(int idx)
		{
			// Returns whatever Core reports for that number, typed as object, so callers must cast
			// or unbox the result themselves.
			return PC.GetTagValue(idx);
		}
		
		protected void Notify(string propertyName)
		{
			// The null check covers the case with no subscribers, where invoking the event would
			// throw.
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}


		#region ClosingEvent
		/// <summary>
		/// <para>This file is used to create MainForm class includes initial screens.</para>
		/// <para>For build-in ProMaster forms, those code can not be changed.</para>
		/// </summary>
      
		private static string ApplicationAame = "HMIPanel";
		public MainForm()
		{
			// InitializeComponent attaches the Closing handler before InitScreen runs. Closing
			// only calls PC when InitScreen has created it.
			InitializeComponent();
			// If InitScreen throws, the form is still constructed and shown. PC and the screens
			// may then be null, and later wrappers would dereference the null PC.
			try
			{
				InitScreen();
			}
			catch ( System.Exception e)
			{
				// Only the message is shown; the stack trace is discarded and the remaining
				// InitScreen steps are skipped.
				MessageBox.Show(e.Message); 
			}
		}

		/// <summary>
		/// SuspendLayout and ResumeLayout(false) bracket the property changes; passing false
		/// resumes layout without forcing an immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Closing += new System.ComponentModel.CancelEventHandler(MainFormClosing);
			this.Name = ApplicationAame; 
			this.Text = this.Name.ToString();
			this.ResumeLayout(false);
		}


		// The main entry point for the application.

		public static void Main(string[] args)
		{
			// Must run before the form is constructed, because InitializeComponent reads this
			// static name for Name and Text. For example, args of ["Line2"] gives a title of
			// "Line2", and no arguments keeps "HMIPanel". Extra arguments are ignored.
			if( args.Length > 0) ApplicationAame = args[0];
			// Application.Run blocks until the form closes.
			Application.Run(new MainForm());
		}
      
		private void MainFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		    // With no Core (InitScreen failed early) the handler returns without touching e, so
		    // the close proceeds.
		    if (PC == null) return;
		    // OnClose runs before CloseCancel is read, so Core can decide during OnClose whether
		    // the window may close.
		    PC.OnClose();			
			// When CloseCancel is true the form stays open; this also applies to closes started by
			// Shutdown.
			e.Cancel = PC.CloseCancel;
		}
       #endregion
        public DataStore.DataStore TagDataStore
        {
            get { 
                // Returns Core's store directly; reading it before PC exists throws
                // NullReferenceException.
                return PC.TagDataStore; 
            }
        }

        /// ----------------------------------------------------------------------------
        /// Real-tiem Alarm data: AlarmList[0].Index; AlarmList[0].Type ; AlarmList[0].DateTime
        /// ----------------------------------------------------------------------------
        public List<TAlmList> GetAlmList
        {
            get
            {
                // Returns Core's alarm list itself, so changes Core makes later are seen by
                // callers holding the list.
                return PC.AlmList;
            }
        }


        /// ----------------------------------------------------------------------------
        /// <summary> Goto First Page </summary>
        /// ----------------------------------------------------------------------------
        public void GotoFirstPage()
        {
	        // The four page wrappers map one-to-one onto Core's Activate methods; this form keeps
	        // no page state of its own.
	        PC.ActivateFirstPage();
        }

        /// ----------------------------------------------------------------------------
        /// <summary> Goto Previous Page </summary>
        /// ----------------------------------------------------------------------------
        public void GotoPreviousPage()
        {
	        PC.ActivatePreviousPage();
        }

        /// ----------------------------------------------------------------------------
        /// <summary> Goto Next Page </summary>
        /// ----------------------------------------------------------------------------
        public void GotoNextPage()
        {
	        PC.ActivateNextPage();
        }


        /// ----------------------------------------------------------------------------
        /// <summary> Goto Last Page </summary>
        /// ----------------------------------------------------------------------------
        public void GotoLastPage()
        {
	        PC.ActivateLastPage();
        }


        /// ----------------------------------------------------------------------------
        /// <summary> Goto Special Page </summary>
        /// ----------------------------------------------------------------------------
        public void GotoPage(ScreenFm fm)
        {
	        // Navigation by screen object rather than by position; fm is passed to Core as given.
	        PC.GotoPage(fm);
        }

		/// ----------------------------------------------------------------------------
	    /// <summary> Goto Special Popup page </summary>
		/// ----------------------------------------------------------------------------
        public void GotoPopup(ScreenFm fm)
        {
            // The popup is opened by Core; ClosePopup below takes the same ScreenFm to close it.
            PC.GotoPopup(fm);
        }

		public void ClosePopup(ScreenFm fm)
        {
            PC.ClosePopup(fm);
        }

        /// ----------------------------------------------------------------------------
        /// <summary> Goto Screen By Screen No </summary>
        /// ----------------------------------------------------------------------------
        public void GotoPageByNumber(double PageNo)
        {
	        // The cast truncates toward zero: 2.9 selects page 2, and -0.5 becomes 0. This lets a
	        // page number held in an analog tag be passed directly.
	        PC.ActivatePageByNumber((int)PageNo);
        }


        /// ----------------------------------------------------------------------------
        ///  Write value to TagName.
        /// ----------------------------------------------------------------------------  
        public void WriteTag(string TagName, object Val)
        {
	        // The tag is chosen by name, and the value stays an object, so type handling is left
	        // to Core.
	        PC.WriteTag(TagName, Val);
        }

        /// ----------------------------------------------------------------------------
        ///  Use numeric keyboard to input value for TagName.
        /// ----------------------------------------------------------------------------   
        public void EditValuetoTag(AnalogTag TagName)
        {
	        // Core handles the numeric-keyboard input for the given tag.
	        PC.EditValuetoTag(TagName);
        }




        /// ----------------------------------------------------------------------------
        ///  Set value to TagName.
        /// ---------------------------------------------------------------------------- 
        public void SetValuetoTag(AnalogTag TagName, double Val)
        {
	        // The four arithmetic helpers pass the tag and value to Core unchanged; the form does
	        // not compute anything itself.
	        PC.SetValuetoTag(TagName, Val);
        }


        /// ----------------------------------------------------------------------------
        ///  Add value to TagName.
        /// ----------------------------------------------------------------------------   
        public void AddValuetoTag(AnalogTag TagName, double Val)
        {
	        PC.AddValuetoTag(TagName, Val);
        }


        /// ----------------------------------------------------------------------------
        ///  Subtract value from TagName.
        /// ----------------------------------------------------------------------------   
        public void SubtractValuefromTag(AnalogTag TagName, double Val)
        {
	        PC.SubtractValuefromTag(TagName, Val);
        }


        /// ----------------------------------------------------------------------------
        ///  Copy TagB to TagA.
        /// ----------------------------------------------------------------------------   
        public void CopyTagBtoTagA(AnalogTag TagA, AnalogTag TagB)
        {
	        // The argument order follows the names: TagA is the destination and TagB the source.
	        PC.CopyTagBtoTagA(TagA, TagB);
        }


        /// ----------------------------------------------------------------------------
        ///   Add TagB to TagA.
        /// ----------------------------------------------------------------------------   
        public void AddTagBtoTagA(AnalogTag TagA, AnalogTag TagB)
        {
	        PC.AddTagBtoTagA(TagA, TagB);
        }


        /// ----------------------------------------------------------------------------
        ///   Subtract TagB from TagA.
        /// ----------------------------------------------------------------------------   
        public void SubtractTagBfromTagA(AnalogTag TagA, AnalogTag TagB)
        {
	        PC.SubtractTagBfromTagA(TagA, TagB);
        }


        /// ----------------------------------------------------------------------------
        ///   Swap TagA and TagB value.
        /// ----------------------------------------------------------------------------   
        public void SwapTagAforTagB(AnalogTag TagA, AnalogTag TagB)
        {
            // Forwards to Core's SwapTagAandTagB; only this wrapper's name differs from the Core
            // method.
            PC.SwapTagAandTagB(TagA, TagB);
        }
        /// ----------------------------------------------------------------------------
        ///  Copy TagB to TagA.
        /// ----------------------------------------------------------------------------   
        public void CopyStringTagBToTagA(StringTag TagA, StringTag TagB)
        {
	        // The string variant has the same order: TagB is copied into TagA.
	        PC.CopyStringTagBToTagA(TagA, TagB);
        }


        /// ----------------------------------------------------------------------------
        ///  Set String to TagName.
        /// ---------------------------------------------------------------------------- 
	    public void SetStringtoTag(StringTag TagA, string str)
	    {
		    PC.SetStringtoTag(TagA, str);
	    }


        /// ----------------------------------------------------------------------------
        ///  Copy TagB to TagA.
        /// ----------------------------------------------------------------------------   
        public void CopyBlockfromTagBtoTagA(AnalogTag TagA, AnalogTag TagB, int Count)
        {
	        // Count is passed through unchanged; any range check on the block is up to Core.
	        PC.CopyBlockfromTagBtoTagA(TagA, TagB, Count);
        }

        /// ----------------------------------------------------------------------------
        /// Set "Bitwise" to TagName.
        /// ----------------------------------------------------------------------------   
        public void TurnBitOn(AnalogTag TagName, int Bitwise)
        {
	        // Bitwise is forwarded as given; the single-argument overloads below always use bit 0.
	        PC.TurnBitOn(TagName, Bitwise);
        }

        /// ----------------------------------------------------------------------------
        /// Reset "Bitwise" to TagName.
        /// ----------------------------------------------------------------------------   
        public void TurnBitOff(AnalogTag TagName, int Bitwise)
        {
	        PC.TurnBitOff(TagName, Bitwise);
        }

        /// ----------------------------------------------------------------------------
        /// Toggle "Bitwise" to TagName.
        /// ----------------------------------------------------------------------------   
        public void ToggleBit(AnalogTag TagName, int Bitwise)
        {
            PC.ToggleBit(TagName, Bitwise);
        }

        public void TurnBitOn(AnalogTag TagName)
        {
            // Shorthand for bit 0, so TurnBitOn(tag) is equivalent to TurnBitOn(tag, 0).
            PC.TurnBitOn(TagName, 0);
        }

        public void TurnBitOff(AnalogTag TagName)
        {
            // Bit 0 shorthand for TurnBitOff.
            PC.TurnBitOff(TagName, 0);
        }

        public void ToggleBit(AnalogTag TagName)
        {
            // Bit 0 shorthand for ToggleBit.
            PC.ToggleBit(TagName, 0);
        }
        /// ----------------------------------------------------------------------------
        ///  Start Scheduler control data logging.
        /// ----------------------------------------------------------------------------   
        public void StartScheduler(int SchedulerIdx)
        {
	        // Enabling passes 1 to EnableScheduler; this is the same call OnSysFunc makes for
	        // "StartScheduler".
	        PC.EnableScheduler(SchedulerIdx, 1);
        }


        public void StopScheduler(int SchedulerIdx)
        {
	        // Disabling passes 0 for the same index.
	        PC.EnableScheduler(SchedulerIdx, 0);
        }

        public void ClearData()
        {
	        // ClearData and DumpData act on Core's logged data; ClearAlarmandData and
	        // DumpAlarmandData below cover alarms and data together.
	        PC.ClearData();
        }

        /// ----------------------------------------------------------------------------
        ///  Dump data.
        /// ----------------------------------------------------------------------------   
        public void DumpData()
        {
	        PC.DumpData();
        }


        /// ----------------------------------------------------------------------------
        ///  Start Data Log.
        /// ----------------------------------------------------------------------------   
        public void StartDataLog()
        {
	        PC.StartDataLog();
        }
        /// ----------------------------------------------------------------------------
        ///  End Data Log.
        /// ----------------------------------------------------------------------------   
        public void StopDataLog()
        {
	        PC.StopDataLog();
        }


        /// ----------------------------------------------------------------------------
        ///  Acknowledge Alarm.
        /// ----------------------------------------------------------------------------   
        public void AcknowledgeAlarm(int Group)
        {
	        // The alarm group number is forwarded to Core unchanged.
	        PC.AcknowledgeAlarm(Group);
        }


        /// ----------------------------------------------------------------------------
        ///  Clear Alarm.
        /// ----------------------------------------------------------------------------   
        public void ClearAlarm()
        {
	        PC.ClearAlarm();
        }


        /// ----------------------------------------------------------------------------
        ///  Dump  Alarm.
        /// ----------------------------------------------------------------------------   
        public void DumpAlarm()
        {
	        PC.DumpAlarm();
        }


        /// ----------------------------------------------------------------------------
        ///  Clear Historical Alarm and Data Log.
        /// ----------------------------------------------------------------------------   
        public void ClearAlarmandData()
        {
	        PC.ClearAlarmandData();
        }


        /// ----------------------------------------------------------------------------
        ///  Dump Histotical alarm and Data.
        /// ----------------------------------------------------------------------------   
        public void DumpAlarmandData()
        {
	        PC.DumpAlarmandData();
        }


        /// ----------------------------------------------------------------------------
        ///  Close the application.
        /// ----------------------------------------------------------------------------   
        public void Shutdown()
        {
	        // Close raises Closing, so MainFormClosing and Core's CloseCancel can still keep the
	        // form open.
	        this.Close();
        }


        /// ----------------------------------------------------------------------------
        ///  Change Language.
        /// ---------------------------------------------------------------------------- 
        public void ChangeLanguage(string LanguageName)
        {
	        // The language is selected by name; OnSysFunc's "ChangeLanguage" command arrives here
	        // as well.
	        PC.ChangeLanguage(LanguageName);
        }


        /// ----------------------------------------------------------------------------
        ///  Login System.
        /// ----------------------------------------------------------------------------   
        public void Login()
        {
	        // Shows Core's dialog; LoginUserandPassword below checks credentials without a dialog.
	        PC.ShowLoginDialog();
        }


        /// ----------------------------------------------------------------------------
        ///  Logout System.
        /// ----------------------------------------------------------------------------   
        public void Logout()
        {
	        PC.Logout();
        }


        /// ----------------------------------------------------------------------------
        ///  Login User and Password.
        /// ----------------------------------------------------------------------------   
        public bool LoginUserandPassword(string UserName, string UserPassword)
	    {
		    // Returns Core's result unchanged, so the caller learns whether the login succeeded.
		    return PC.Login(UserName, UserPassword);
	    }


        /// ----------------------------------------------------------------------------
        ///  Log Event in the system.
        /// ----------------------------------------------------------------------------   
        public void LogEvent(string Mode, string Define, string Message)
	    {
		    // All three strings are forwarded as given.
		    PC.LogEvent(Mode, Define, Message);
	    }


        /// ----------------------------------------------------------------------------
        ///  Write to Data(DataName) by Recipe(RecipeName)
        /// ----------------------------------------------------------------------------   
        public void WriteRecipetoTag(string RecipeName, string DataName)
        {
	        // The recipe and the data record are both chosen by name; OnSysFunc's
	        // "WriteRecipetoTag" command lands here.
	        PC.WriteRecipetoTag(RecipeName, DataName);
        }


        /// ----------------------------------------------------------------------------
        ///  Write to Data by Recipe Index, starting from 0
        /// ----------------------------------------------------------------------------   
        public void WriteRecipetoTagByNumber(string RecipeName, AnalogTag RecordTag)
        {
	        // Here the record is chosen by the value of an analog tag instead of a name; the
	        // summary above states that numbering starts at 0.
	        PC.WriteRecipetoTagByNumber(RecipeName, RecordTag);
        }


        /// ----------------------------------------------------------------------------
        ///  Read from Data(DataName) by Recipe(RecipeName)
        /// ----------------------------------------------------------------------------   
        public void ReadRecipefromTag(string RecipeName, string DataName)
        {
	        // Reverse direction of WriteRecipetoTag, with the same name-based selection.
	        PC.ReadRecipefromTag(RecipeName, DataName);
        }


        /// ----------------------------------------------------------------------------
        ///  Play Sound file.
        /// ----------------------------------------------------------------------------   
        public void PlaySound(string FileName, string Loop)
        {
	        // Loop is a string and is forwarded as given.
	        PC.PlaySound(FileName, Loop);
        }


        /// ----------------------------------------------------------------------------
        ///  Stop Playing Sound.
        /// ----------------------------------------------------------------------------   
        public void StopSound()
        {
	        PC.StopSound();
        }


        /// ---------------------------------------------------------------------
        ///  Start recording sound and store as a .WAV filename.
        /// ---------------------------------------------------------------------   
        public bool StartRecording(string SaveFilename)
        {
	        // Returns Core's result, so the caller can tell whether recording began.
	        return PC.StartRecording(SaveFilename);
        }

        /// ---------------------------------------------------------------------
        ///  Stop recording sound and store as a .WAV filename.
        /// ---------------------------------------------------------------------   
        public void StopRecording()
	    {
		     PC.StopRecording();
	    }


        /// ---------------------------------------------------------------------
        ///  Set the system date/time.
        /// ---------------------------------------------------------------------   
        public void SetSystemDateTime(string SelectItem, object TagValue)
	    {
		    // SelectItem names which part of the date or time to set; the value stays an object
		    // for Core to interpret.
		    PC.SetSystemDateTime( SelectItem,  TagValue);
	    }


        /// ---------------------------------------------------------------------
        ///  Set Realtime Trend Box.
        /// ---------------------------------------------------------------------   
        public void SetRealtimeTrendBox(string FunctionName, int No)
        {
	        // The four trend, alarm and recipe box setters share one shape: a function name plus a
	        // number, forwarded to Core.
	        PC.SetRealtimeTrendBox(FunctionName, No);
        }


        /// ---------------------------------------------------------------------
        ///  Set Historical Trend Box.
        /// ---------------------------------------------------------------------   
        public void SetHistoricalTrendBox(string FunctionName, int No)
        {
	        PC.SetHistoricalTrendBox(FunctionName, No);
        }


        /// ---------------------------------------------------------------------
        ///  Set Realtime Alarm Box.
        /// ---------------------------------------------------------------------   
        public void SetRealtimeAlarmBox(string FunctionName, int No)
        {
	        PC.SetRealtimeAlarmBox(FunctionName, No);
        }


        /// ---------------------------------------------------------------------
        ///  Set Historical Alarm Box.
        /// ---------------------------------------------------------------------   
        public void SetHistoricalAlarmBox(string FunctionName, int No)
        {
	        PC.SetHistoricalAlarmBox(FunctionName, No);
        }


        /// ---------------------------------------------------------------------
        ///  Set Recipe View.
        /// ---------------------------------------------------------------------   
        public void SetRecipeView(string FunctionName, int No)
        {
	        PC.SetRecipeView(FunctionName, No);
        }


        /// ---------------------------------------------------------------------
        ///  Goto Next Control.
        /// ---------------------------------------------------------------------   
        public void GotoNextControl()
        {
	        PC.GotoNextControl();
        }


        /// ---------------------------------------------------------------------
        ///  Edit InputTag.
        /// ---------------------------------------------------------------------   
        public void EditInputTag(string Data)
        {
	        // The string is forwarded to Core, which handles the edit of InputTag.
	        PC.EditInputTag( Data);	
        }


        /// ---------------------------------------------------------------------
        ///  Delay System.
        /// ---------------------------------------------------------------------   
        public void Delay(int Data)
        {
	        // The delay is performed by Core; this wrapper returns when Core's call returns.
	        PC.Delay( Data);
        }


        /// ---------------------------------------------------------------------
        ///  Print Screen.
        /// ---------------------------------------------------------------------   
        public void PrintScreen()
        {
	        PC.PrintScreen();
        }


        /// ---------------------------------------------------------------------
        ///  Print History Alarm.
        /// ---------------------------------------------------------------------   
        public void PrintHistoricalAlarm(string FunctionName, double Num)
        {
	        // Num arrives as a double and is passed to Core without conversion.
	        PC.PrintHistoricalAlarm(FunctionName, Num);
        }


        /// ---------------------------------------------------------------------
        ///  Print History Data.
        /// ---------------------------------------------------------------------   
        public void PrintHistoricalData( string FunctionName, double Num, string Interval)
        {
	        // Interval is a string; the same three arguments are used for SaveHistoricaltoFile.
	        PC.PrintHistoricalData( FunctionName, Num, Interval);
        }


        /// ---------------------------------------------------------------------
        ///  Save Histotical to File.
        /// ---------------------------------------------------------------------   
        public void SaveHistoricaltoFile( string FunctionName, double Num, string Interval)
        {
	        PC.SaveHistoricaltoFile( FunctionName, Num, Interval);
        }


        /// ---------------------------------------------------------------------
        ///  Save Screen to File.
        /// ---------------------------------------------------------------------   
        public void SavetScreentoFile()
        {
	        // Forwarded under Core's own method name, SavetScreentoFile.
	        PC.SavetScreentoFile();
        }

        public void StartBeep()
	    {
		    // StartBeep and StopBeep are plain forwards with no state kept in the form.
		    PC.StartBeep();
	    }

	    public void StopBeep()
    	{
		    PC.StopBeep();
	    }
	    
        public void Abs(AnalogTag Result, AnalogTag Tag1)
        {
        	// The right-hand side is evaluated before the setter runs, so Result and Tag1 may be
        	// the same tag. For example, Abs(t, t) turns -3 into 3 in place; the same holds for
        	// every Math wrapper below.
        	Result.Value	= Math.Abs(Tag1.Value);
        }

        public void Acos(AnalogTag Result, AnalogTag Tag1)
        {
        	// The result is in radians, from 0 to π. Inputs outside [-1, 1] give NaN; for example,
        	// 1.5 gives NaN.
        	Result.Value	= Math.Acos(Tag1.Value);
        }

        public void Asin(AnalogTag Result, AnalogTag Tag1)
        {
        	// Radians in [-π/2, π/2], and NaN outside [-1, 1].
        	Result.Value	= Math.Asin(Tag1.Value);
        }

        public void Atan(AnalogTag Result, AnalogTag Tag1)
        {
        	// Accepts any input, including infinities, and returns radians strictly between -π/2
        	// and π/2 for finite values.
        	Result.Value	= Math.Atan(Tag1.Value);
        }     
        public void Cos(AnalogTag Result, AnalogTag Tag1)
        {
        	// The input is in radians, not degrees: Cos(3.14159…) is about -1, and Cos(180) is
        	// about -0.598.
        	Result.Value	= Math.Cos(Tag1.Value);
        }

        public void Exp(AnalogTag Result, AnalogTag Tag1)
        {
        	// Grows quickly: Exp(1) is about 2.718, and inputs above about 709.78 overflow to
        	// positive infinity.
        	Result.Value	= Math.Exp(Tag1.Value);
        }

        public void Log(AnalogTag Result, AnalogTag Tag1)
        {
        	// The natural logarithm, the inverse of Exp. Zero gives negative infinity and a
        	// negative input gives NaN.
        	Result.Value	= Math.Log(Tag1.Value);
        }

        public void Log10(AnalogTag Result, AnalogTag Tag1)
        {
        	// Log10(1000) is 3; 0 gives negative infinity and negative inputs give NaN.
        	Result.Value	= Math.Log10(Tag1.Value);
        }

        public void Max(AnalogTag Result, AnalogTag Tag1, AnalogTag Tag2)
        {
        	// If either input is NaN, the result is NaN.
        	Result.Value	= Math.Max(Tag1.Value, Tag2.Value);
        }        

        public void Min(AnalogTag Result, AnalogTag Tag1, AnalogTag Tag2)
        {
        	// NaN propagates here as well.
        	Result.Value	= Math.Min(Tag1.Value, Tag2.Value);
        }        
        public void Pow(AnalogTag Result, AnalogTag Tag1, AnalogTag Tag2)
        {
        	// Pow(2, 10) is 1024. A negative base with a non-integer exponent gives NaN; for
        	// example, Pow(-8, 1/3.0) is NaN rather than -2.
        	Result.Value	= Math.Pow(Tag1.Value, Tag2.Value);
        }        
        public void Round(AnalogTag Result, AnalogTag Tag1)
        {
        	// The default rounding sends midpoints to the even neighbour: 2.5 becomes 2, 3.5
        	// becomes 4, and -2.5 becomes -2.
        	Result.Value	= Math.Round(Tag1.Value);
        }        
        public void Sin(AnalogTag Result, AnalogTag Tag1)
        {
        	// The input is in radians, so Sin of about 1.5708 is about 1.
        	Result.Value	= Math.Sin(Tag1.Value);
        }        
        public void Sqrt(AnalogTag Result, AnalogTag Tag1)
        {
        	// Negative inputs give NaN; for example, Sqrt(-4) is NaN, not an error.
        	Result.Value	= Math.Sqrt(Tag1.Value);
        }        
        public void Tan(AnalogTag Result, AnalogTag Tag1)
        {
        	// The input is in radians. Near odd multiples of π/2 the result is very large but
        	// finite, because π/2 is not exactly representable as a double.
        	Result.Value	= Math.Tan(Tag1.Value);
        }
	}
}
