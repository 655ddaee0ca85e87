/*
 * Runs the generated panel as a whole. Each test builds and shows a new MainForm and pumps its
 * message loop for a while so that start-up completes. It then drives the panel through the public
 * calls the screens use, and by reflection through private handlers where a control only reacts to
 * a touch or a dialog button. Modal keypads and dialogs block the calling test, so Windows Forms
 * timers on the same message loop find and answer them. Several tests write the shared Security
 * table and rely on the global tag table, which MainForm and ControlsLib.GlobalFunctions both
 * read.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ControlsLib;
using GeneratedForm;
using Microsoft.Win32;
using Xunit;

namespace HMIPanel.Tests
{
	/// <summary>
	/// The panel as MainForm.Main joins it: MainForm builds Process.Core and the screens, Load
	/// runs PC.ProjectStart, the screens call MainForm and MainForm calls PC.
	/// </summary>
	public class PanelTests : IDisposable
	{
		/// <summary>
		/// The panel under test; its tags, its screens and PC are all reached through it.
		/// </summary>
		MainForm fm;

		public PanelTests()
		{
			fm = new MainForm();
			fm.Show();
			// 250 ms of message pumping lets Load and the first periodic updates run before a test
			// looks at the screens.
			Scan(250);
		}

		public void Dispose()
		{
			// Skipped when a test has already disposed the form.
			if (!fm.IsDisposed)
			{
				// With CloseCancel set, closing is refused (see
				// ClosingRunsOnCloseAndHonoursCloseCancel), so it is cleared before Close.
				fm.PC.CloseCancel = false;
				fm.Close();
				fm.Dispose();
			}
		}

		static void Scan(int ms)
		{
			// Pumps messages for at least ms milliseconds, sleeping 10 ms between passes, so
			// timers and posted messages get handled while the test waits.
			Stopwatch sw = Stopwatch.StartNew();
			while (sw.ElapsedMilliseconds < ms)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		static BcBase BoundTo(ScreenFm screen, string tag)
		{
			// Returns the first control on the screen whose binding names the tag, or null if none
			// does; controls that are not BcBase are skipped.
			foreach (Control c in screen.FormControls)
			{
				BcBase bc = c as BcBase;
				if (bc != null && bc._TagBinding.TagBinding == tag)
					return bc;
			}
			return null;
		}

		[Fact]
		public void StartShowsScreen1WithTheTagValues()
		{
			Assert.Same(fm.Screen1, ControlsLib.GlobalFunctions.ActivePage);
			Assert.True(fm.Screen1.Visible && fm.Screen1.Active);
			// The test expects start-up to leave RunStep at 999 under the StartUp key. GetValue
			// returns the 0 passed in when the value is missing.
			Assert.Equal(999, (int)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\BC\\StartUp", "RunStep", 0));
			Assert.Equal(67, ControlsLib.GlobalFunctions.GetTagIndex("CANopen_Block32_0"));

			fm.CANopen_Block32_0.Value = 1234;
			// The bound control shows the new value only after the panel's periodic updates have
			// run, hence the wait.
			Scan(300);
			Assert.Equal("1234", BoundTo(fm.Screen1, "CANopen_Block32_0").Text);
		}

		[Fact]
		public void NavigationFollowsTheScreenOrderAndStopsAtTheEnds()
		{
			fm.Screen1Button3_Clicked();	// Prev on the first page
			Assert.Same(fm.Screen1, ControlsLib.GlobalFunctions.ActivePage);
			fm.Screen1Button2_Clicked();	// Next
			Assert.Same(fm.Screen2, ControlsLib.GlobalFunctions.ActivePage);
			// The page that was left is hidden and deactivated, and CurrentPage holds the number
			// of the page shown.
			Assert.False(fm.Screen1.Visible || fm.Screen1.Active);
			Assert.Equal(2, fm.CurrentPage.Value);
			fm.Screen2Button2_Clicked();	// Next on the last page
			Assert.Same(fm.Screen2, ControlsLib.GlobalFunctions.ActivePage);
			fm.Screen2Button1_Clicked();	// First
			Assert.Same(fm.Screen1, ControlsLib.GlobalFunctions.ActivePage);
			fm.Screen1Button4_Clicked();	// Last
			Assert.Same(fm.Screen2, ControlsLib.GlobalFunctions.ActivePage);
			fm.Screen2Button3_Clicked();	// Prev
			Assert.Same(fm.Screen1, ControlsLib.GlobalFunctions.ActivePage);

			// A fractional number lands on Screen 2. A number past the last page leaves Screen 2
			// shown and CurrentPage at 2.
			fm.GotoPageByNumber(2.9);
			Assert.Same(fm.Screen2, ControlsLib.GlobalFunctions.ActivePage);
			fm.GotoPageByNumber(7);
			Assert.Same(fm.Screen2, ControlsLib.GlobalFunctions.ActivePage);
			Assert.Equal(2, fm.CurrentPage.Value);
		}

		[Fact]
		public void PopupOpensOverThePageAndCloses()
		{
			// A popup opens over the page without replacing it: ActivePage stays Screen 1 while
			// Screen 2 is active as ActivePopup.
			fm.GotoPopup(fm.Screen2);
			Assert.Same(fm.Screen2, ControlsLib.GlobalFunctions.ActivePopup);
			Assert.Same(fm.Screen1, ControlsLib.GlobalFunctions.ActivePage);
			Assert.True(fm.Screen2.Active);
			// Closing clears ActivePopup and deactivates the popup screen.
			fm.ClosePopup(fm.Screen2);
			Assert.Null(ControlsLib.GlobalFunctions.ActivePopup);
			Assert.False(fm.Screen2.Active);
		}

		[Fact]
		public void AWriteReachesTheTagThroughOnSysFuncAndConvertEvent()
		{
			// Engineering value = raw value * 10 on read; a write divides.
			fm.PC.ConvertEvent = (i, v, isRead) => isRead ? v * 10 : v / 10;
			// A write by tag name goes through CallSysFunc to the process tag. The write direction
			// divides, so 500 is stored raw as 50.
			ControlsLib.GlobalFunctions.CallSysFunc(null, "WriteTag", "CANopen_Block33_0", 500.0);
			Assert.Equal(50, fm.CANopen_Block33_0.Value);
			// The test expects global table entry 68 to show the engineering value 500, not the
			// raw 50.
			Assert.Equal(500, ControlsLib.GlobalFunctions.Tags[68].ValueDouble);

			// A string value is written unchanged, and entry 1 of the global table shows it.
			ControlsLib.GlobalFunctions.CallSysFunc(null, "WriteTag", "CurrentUser", "Op");
			Assert.Equal("Op", fm.CurrentUser.Value);
			Assert.Equal("Op", ControlsLib.GlobalFunctions.Tags[1].ValueString);
		}

		/// <summary>
		/// Taps the text box the way a touch does and answers the keypad it opens with entry and OK.
		/// </summary>
		static void TapAndEnter(ControlsLib.TextBox box, string entry)
		{
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			t.Interval = 300;
			t.Tick += delegate
			{
				// The open forms are copied to an array first. Invoking OK closes the keypad, and
				// changing Application.OpenForms while enumerating it would throw.
				Form[] forms = new Form[Application.OpenForms.Count];
				((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0);
				foreach (Form f in forms)
				{
					NumericDlg dlg = f as NumericDlg;
					if (dlg != null && dlg.Visible)
					{
						// Stopped before answering, so a later tick cannot enter the same text
						// twice.
						t.Stop();
						dlg.Result = entry;
						typeof(NumericDlg).GetMethod("OkBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty });
					}
				}
			};
			t.Start();
			// The mouse-down handler opens the keypad and waits in it; only the timer's answer
			// lets this call return.
			typeof(ControlsLib.TextBox).GetMethod("TextBox1_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { null, null });
		}

		[Fact]
		public void Screen2KeypadEntryWritesTheTagOnlyInRange()
		{
			fm.GotoNextPage();
			ControlsLib.TextBox box = (ControlsLib.TextBox)BoundTo(fm.Screen2, "CANopen_Block34_0");
			TapAndEnter(box, "65535");
			Assert.Equal(65535, fm.CANopen_Block34_0.Value);
			Assert.Equal("65535", box.Text);
			// Above Maximum: TextBox.WriteTag writes nothing and shows the tag's value again.
			TapAndEnter(box, "70000");
			Assert.Equal(65535, fm.CANopen_Block34_0.Value);
			Assert.Equal("65535", box.Text);
			// Writing an empty text changes nothing either: the tag keeps 65535.
			box.Text = "";
			box.WriteTag();
			Assert.Equal(65535, fm.CANopen_Block34_0.Value);
		}

		[Fact]
		public void TagScriptingCalls()
		{
			// 10 + 5 - 3 leaves 12 in Block1.
			fm.SetValuetoTag(fm.CANopen_Block1_0, 10);
			fm.AddValuetoTag(fm.CANopen_Block1_0, 5);
			fm.SubtractValuefromTag(fm.CANopen_Block1_0, 3);
			Assert.Equal(12, fm.CANopen_Block1_0.Value);
			// Copying Block1 (12) into Block2 and then adding it gives 24. Subtracting brings
			// Block2 back to 12, and after Block1 is set to 1 the swap leaves Block1 at 12 and
			// Block2 at 1.
			fm.CopyTagBtoTagA(fm.CANopen_Block2_0, fm.CANopen_Block1_0);
			fm.AddTagBtoTagA(fm.CANopen_Block2_0, fm.CANopen_Block1_0);
			Assert.Equal(24, fm.CANopen_Block2_0.Value);
			fm.SubtractTagBfromTagA(fm.CANopen_Block2_0, fm.CANopen_Block1_0);
			fm.SetValuetoTag(fm.CANopen_Block1_0, 1);
			fm.SwapTagAforTagB(fm.CANopen_Block1_0, fm.CANopen_Block2_0);
			Assert.Equal(12, fm.CANopen_Block1_0.Value);
			Assert.Equal(1, fm.CANopen_Block2_0.Value);
			// The test expects global table entry 36 to show 12 as well.
			Assert.Equal(12, ControlsLib.GlobalFunctions.Tags[36].ValueDouble);

			fm.SetStringtoTag(fm.CurrentRecipeName, "R1");
			fm.CopyStringTagBToTagA(fm.InputTag, fm.CurrentRecipeName);
			Assert.Equal("R1", fm.InputTag.Value);
			// Entry 28 of the global table is expected to hold the copied string.
			Assert.Equal("R1", ControlsLib.GlobalFunctions.Tags[28].ValueString);

			// Log is the natural logarithm, the inverse of Exp; Log10 the base-10 one.
			fm.SetValuetoTag(fm.CANopen_Block1_0, 100);
			// ln 100 followed by exp gives 100 back, checked to 9 decimal places because the round
			// trip runs in floating point.
			fm.Log(fm.CANopen_Block2_0, fm.CANopen_Block1_0);
			fm.Exp(fm.CANopen_Block3_0, fm.CANopen_Block2_0);
			Assert.Equal(100, fm.CANopen_Block3_0.Value, 9);
			fm.Log10(fm.CANopen_Block2_0, fm.CANopen_Block1_0);
			// log10 of 100 is exactly 2.
			Assert.Equal(2, fm.CANopen_Block2_0.Value);
		}

		[Fact]
		public void BitCallsActOnOneBitOfAWord()
		{
			Process.AnalogTag t = fm.CANopen_Block5_0;
			fm.SetValuetoTag(t, 0);
			// Starting from 0: bit 3 on gives 8, toggling bit 0 gives 9, and turning bit 3 off
			// leaves 1.
			fm.TurnBitOn(t, 3);
			Assert.Equal(8, t.Value);
			fm.ToggleBit(t);	// bit 0
			Assert.Equal(9, t.Value);
			fm.TurnBitOff(t, 3);
			Assert.Equal(1, t.Value);
			fm.TurnBitOn(t, 31);
			// Bit 31 on top of 1 gives 2^31 + 1 = 2147483649, a positive value, so bit 31 does not
			// make the word negative.
			Assert.Equal(2147483649.0, t.Value);
			fm.TurnBitOn(t, 32);	// no such bit
			fm.TurnBitOff(t, -1);
			// Bit numbers 32 and -1 lie outside 0 to 31 and leave the word as it was.
			Assert.Equal(2147483649.0, t.Value);
		}

		[Fact]
		public void BlockCopyStopsAtTheTableEndAndKeepsOverlappingValues()
		{
			fm.SetValuetoTag(fm.CANopen_Block1_0, 1);
			fm.SetValuetoTag(fm.CANopen_Block2_0, 2);
			fm.SetValuetoTag(fm.CANopen_Block3_0, 3);
			// With 1, 2, 3 in Block1 to Block3, copying 3 tags from Block1 into Block2 gives 1, 1,
			// 2, 3 in Block1 to Block4. Each target gets the source value from before the copy; a
			// plain forward copy in place would give 1, 1, 1, 1.
			fm.CopyBlockfromTagBtoTagA(fm.CANopen_Block2_0, fm.CANopen_Block1_0, 3);
			Assert.Equal(new double[] { 1, 1, 2, 3 }, new double[] { fm.CANopen_Block1_0.Value,
				fm.CANopen_Block2_0.Value, fm.CANopen_Block3_0.Value, fm.CANopen_Block4_0.Value });

			fm.SetValuetoTag(fm.CANopen_Block63_0, 0);
			fm.SetValuetoTag(fm.CANopen_Block64_0, 0);
			// Block63 and Block64 receive the first two source values, both 1 after the copy
			// above; the rest of the count is dropped.
			fm.CopyBlockfromTagBtoTagA(fm.CANopen_Block63_0, fm.CANopen_Block1_0, 5);	// only 98, 99 exist
			Assert.Equal(1, fm.CANopen_Block63_0.Value);
			Assert.Equal(1, fm.CANopen_Block64_0.Value);

			// CurrentRecipeDataRecord (30) is a string tag and 31 is unused: the block ends there.
			fm.SetValuetoTag(fm.LanguageIndex, 0);
			// Only LanguageIndex receives the 1; the string tag after it keeps its empty value.
			fm.CopyBlockfromTagBtoTagA(fm.LanguageIndex, fm.CANopen_Block1_0, 4);
			Assert.Equal(1, fm.LanguageIndex.Value);
			Assert.Equal("", fm.CurrentRecipeDataRecord.Value);
		}

		[Fact]
		public void ClosingRunsOnCloseAndHonoursCloseCancel()
		{
			// With CloseCancel set, Shutdown leaves the form shown and ShutDownFlag clear. Once it
			// is cleared, the form closes and the flag is set.
			fm.PC.CloseCancel = true;
			fm.Shutdown();
			Assert.True(fm.Visible);
			Assert.False(ControlsLib.GlobalFunctions.ShutDownFlag);
			fm.PC.CloseCancel = false;
			fm.Shutdown();
			Assert.False(fm.Visible);
			Assert.True(ControlsLib.GlobalFunctions.ShutDownFlag);
		}

		#region Security
		/// <summary>
		/// Replaces the rows of the shared Security table with three users. Admin has level 9 and a
		/// password dated today; Old's date lies 90 WichDay days back; New has neither password nor
		/// date. The fourth column is the DaysOfValidity day number.
		/// </summary>
		DataTable Users()
		{
			DataTable dt = ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Security"];
			dt.Rows.Clear();
			int today = Process.Core.WichDay();
			dt.Rows.Add("Admin", "9", "1234", today.ToString());
			dt.Rows.Add("Old", "5", "11", (today - 90).ToString());
			dt.Rows.Add("New", "1", "", "");
			return dt;
		}

		[Fact]
		public void LoginChecksNameAndPasswordAndSetsTheUserTags()
		{
			Users();
			// A wrong password, empty input and a name that differs only in case are all refused,
			// and a refusal leaves CurrentUser empty.
			Assert.False(fm.LoginUserandPassword("Admin", "123"));
			Assert.False(fm.LoginUserandPassword("", ""));
			Assert.False(fm.LoginUserandPassword("admin", "1234"));
			Assert.Equal("", fm.CurrentUser.Value);
			Assert.True(fm.LoginUserandPassword("Admin", "1234"));
			Assert.Equal("Admin", fm.CurrentUser.Value);
			// Login sets the user and level tags from the user's row; Logout resets them to "" and
			// 0.
			Assert.Equal(9, fm.CurrentSecurityLevel.Value);
			fm.Logout();
			Assert.Equal("", fm.CurrentUser.Value);
			Assert.Equal(0, fm.CurrentSecurityLevel.Value);
		}

		[Fact]
		public void TheLoginDialogTakesAUserNameAndANumericPasswordFromTheTextKeypad()
		{
			Users();
			const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
			// Taps on the user box, the password box, OK (a wrong password), the password box, OK.
			string[] taps = { "vUser", "vPassword", "btOK", "vPassword", "btOK" };
			// Typed into the keypads in order: the user name, the wrong password "1", then the
			// right one.
			string[] entries = { "Admin", "1", "1234" };
			int tap = 0, entry = 0, refused = 0;
			// One timer answers the keypads and messages, the other taps while the dialog waits (a
			// tap on a box waits in the keypad it opens).
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
			answer.Interval = 100;
			answer.Tick += delegate
			{
				// TextDlg is the text keypad the login boxes open; each visible one gets the next
				// entry and then OK.
				SetTextDlg keypad = ControlsLib.GlobalFunctions.TextDlg;
				if (keypad != null && keypad.Visible)
				{
					keypad.Result = entries[entry++];
					typeof(SetTextDlg).GetMethod("OkBtn_Click", Private).Invoke(keypad, new object[] { null, EventArgs.Empty });
				}
				foreach (Form f in Application.OpenForms)
				{
					// A message box owned by the login dialog is the refusal of the wrong
					// password. The loop returns right after Close because closing changes
					// OpenForms during the foreach.
					if (f is Process.nMessageBox && f.Visible && f.Owner == fm.PC.loginForm)
					{
						refused++;
						f.Close();
						return;
					}
					if (f is NumericDlg && f != keypad && f.Visible)
						f.DialogResult = DialogResult.Cancel;	// a number keypad: not the one the boxes use
				}
			};
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			t.Interval = 150;
			t.Tick += delegate
			{
				Form login = fm.PC.loginForm;
				// After the last tap, a dialog that is still open is closed, so fm.Login returns
				// even if the taps did not end it.
				if (login != null && login.Visible && login.Enabled && tap == taps.Length)
					login.Close();
				else if (login != null && login.Visible && login.Enabled)
				{
					// The next target is read from the dialog's private field of that name: a text
					// box is tapped through its mouse-down handler, a button is clicked.
					object target = typeof(Process.LoginDlg).GetField(taps[tap++], Private).GetValue(login);
					if (target is ControlsLib.TextBox)
						typeof(ControlsLib.TextBox).GetMethod("TextBox1_MouseDown", Private).Invoke(target, new object[] { null, null });
					else
						((System.Windows.Forms.Button)target).PerformClick();
				}
			};
			answer.Start();
			t.Start();
			// Blocks in the modal login dialog while both timers run on its message loop.
			fm.Login();
			t.Stop();
			answer.Stop();
			// Exactly one refusal, from the first OK with the wrong password.
			Assert.Equal(1, refused);
			Assert.Equal("Admin", fm.CurrentUser.Value);
			Assert.Equal(9, fm.CurrentSecurityLevel.Value);
		}

		[Fact]
		public void AnExpiredOrNeverSetPasswordIsRefused()
		{
			DataTable dt = Users();
			// Old is refused at 90 days back, and New has never set a password. Moved to 89 days
			// back, Old logs in, so the limit lies between 89 and 90 days.
			Assert.False(fm.LoginUserandPassword("Old", "11"));
			Assert.False(fm.LoginUserandPassword("New", ""));
			dt.Rows[1]["DaysOfValidity"] = Process.Core.WichDay() - 89;
			Assert.True(fm.LoginUserandPassword("Old", "11"));
		}

		[Fact]
		public void ChangePasswordNeedsTheOldPasswordAndAMatchingConfirm()
		{
			DataTable dt = Users();
			// The dialog edits row UserIdx of the table it is given; OldPassword is what the
			// entered old password is checked against.
			Process.ChangePassword cp = new Process.ChangePassword(fm, dt);
			cp.UserIdx = 0;
			cp.OldPassword = "1234";
			cp.Show();
			// Fills the three boxes, two of them through private fields, and runs the dialog's OK
			// handler.
			Action<string, string, string> enter = (oldPw, newPw, confirm) =>
			{
				cp.vOldPassword.Text = oldPw;
				((Control)typeof(Process.ChangePassword).GetField("vNewPassword", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cp)).Text = newPw;
				((Control)typeof(Process.ChangePassword).GetField("vConfirm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cp)).Text = confirm;
				typeof(Process.ChangePassword).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cp, new object[] { null, EventArgs.Empty });
			};
			// A wrong old password, and then a confirmation that differs from the new one, each
			// leave the stored password as it was.
			enter("1111", "77", "77");
			Assert.Equal("1234", dt.Rows[0]["Password"]);
			enter("1234", "77", "78");
			Assert.Equal("1234", dt.Rows[0]["Password"]);
			enter("1234", "77", "77");
			// The table keeps a salted hash, not the password.
			string stored = dt.Rows[0]["Password"].ToString();
			Assert.DoesNotContain("77", stored);
			// The change also resets the row's validity day to today.
			Assert.Equal(Process.Core.WichDay().ToString(), dt.Rows[0]["DaysOfValidity"].ToString());
			Assert.False(fm.LoginUserandPassword("Admin", "1234"));
			Assert.True(fm.LoginUserandPassword("Admin", "77"));
			// The stored hash itself is not accepted as a password.
			Assert.False(fm.LoginUserandPassword("Admin", stored));
			// The next change checks the old password against the hash.
			cp.OldPassword = stored;
			// With OldPassword now holding the hash, "1234" is refused and "77" accepted, so the
			// entered old password is checked against the hash, not compared as plain text.
			enter("1234", "5", "5");
			Assert.Equal(stored, dt.Rows[0]["Password"]);
			enter("77", "5", "5");
			Assert.True(fm.LoginUserandPassword("Admin", "5"));
		}

		[Fact]
		public void AControlAboveTheLoggedInLevelDoesNotAct()
		{
			Users();
			ControlsLib.Button btn = new ControlsLib.Button();
			// Level 5 fails with no user logged in and passes once Admin, at level 9, is logged
			// in.
			btn.SecurityLevel = 5;
			Assert.False(ControlsLib.GlobalFunctions.CheckSecurityLevel(btn));
			fm.LoginUserandPassword("Admin", "1234");
			Assert.True(ControlsLib.GlobalFunctions.CheckSecurityLevel(btn));
		}

		[Fact]
		public void SecurityControlSendsLoginAndLogoutToMainForm()
		{
			Users();
			fm.LoginUserandPassword("Admin", "1234");
			// A Logout request sent through CallSysFunc with no sender clears the user.
			ControlsLib.GlobalFunctions.CallSysFunc(null, "Logout", null, null);
			Assert.Equal("", fm.CurrentUser.Value);
		}
		#endregion

		#region Other screens and forms
		[Fact]
		public void Screen6And7OpenThroughGotoPageAndGotoPopupAndTheirButtonsNavigate()
		{
			// New screen instances that MainForm does not hold; GotoPage and GotoPopup show them
			// as page and popup all the same.
			Screen6 s6 = new Screen6();
			fm.GotoPage(s6);
			Assert.Same(s6, ControlsLib.GlobalFunctions.ActivePage);
			Assert.True(s6.Visible && s6.Active);
			// Last leads to Screen 2, the end of the screen order.
			fm.Screen6Button4_Clicked();	// Last
			Assert.Same(fm.Screen2, ControlsLib.GlobalFunctions.ActivePage);

			Screen7 s7 = new Screen7();
			fm.GotoPopup(s7);
			Assert.Same(s7, ControlsLib.GlobalFunctions.ActivePopup);
			fm.Screen7Button1_Clicked();	// First
			Assert.Same(fm.Screen1, ControlsLib.GlobalFunctions.ActivePage);
			fm.ClosePopup(s7);
			Assert.False(s7.Active);
		}

		[Fact]
		public void FileExplorerListsTheFilesOfTheChosenFolder()
		{
			// Builds a folder under the temp directory with one subfolder and one file.
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hmipanel_fe");
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "sub"));
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "a.txt"), "text");
			Process.FileExplorer fe = new Process.FileExplorer();
			fe.Show();
			TreeView tv = null;
			ListView lv = null;
			foreach (Control c in fe.Controls)
			{
				if (c is TreeView) tv = (TreeView)c;
				if (c is ListView) lv = (ListView)c;
			}
			TreeNode node = tv.Nodes[0];
			// Walks down from the tree's first root node, expanding each level and following the
			// child named after the next path part. Splitting on '/' assumes the path uses forward
			// slashes.
			foreach (string part in dir.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				node.Expand();
				TreeNode next = null;
				foreach (TreeNode n in node.Nodes)
					if (n.Text == part) next = n;
				node = next;
			}
			// Once DoEvents has handled the selection, the list view holds the folder's files;
			// expanding the node shows the subfolder.
			tv.SelectedNode = node;
			Application.DoEvents();
			node.Expand();
			Assert.Equal("sub", node.Nodes[0].Text);
			Assert.Equal("a.txt", lv.Items[0].Text);
			fe.Close();
		}

		[Fact]
		public void OffLineTestSelectsTheSimulatorRowOfTheSelectedSetValueRow()
		{
			OffLine.OffLineTest ot = new OffLine.OffLineTest();
			DataTable set = new OffLine.DataSet1().Tables["SetValue"];
			DataTable sim = new OffLine.DataSet1().Tables["Simulator"];
			// Both tables get 40 rows, so row 25 exists in each.
			for (int i = 0; i < 40; i++)
			{
				set.Rows.Add(i);
				sim.Rows.Add("F" + i, i);
			}
			ot.SimulatorTable = sim;
			ot.SetValueTable = set;
			ot.Show();
			DataGridView offLine = null, simulator = null;
			foreach (Control c in ot.Controls)
			{
				if (c.Name == "offLineGrid") offLine = (DataGridView)c;
				if (c.Name == "simulatorGrid") simulator = (DataGridView)c;
			}
			// Moving the current cell to row 25 of the off-line grid is expected to select row 25
			// of the simulator grid.
			offLine.CurrentCell = offLine.Rows[25].Cells[0];
			Assert.True(simulator.Rows[25].Selected);
			ot.Close();
		}

		[Fact]
		public void TitleBarCloseButtonClosesItsForm()
		{
			Form f = new Form();
			Process.TitleBarCtrl bar = new Process.TitleBarCtrl();
			f.Controls.Add(bar);
			f.Show();
			// Clicking the bar's button1 is expected to close the form that hosts the bar.
			bar.button1.PerformClick();
			Assert.False(f.Visible);
		}
		#endregion
	}
}
