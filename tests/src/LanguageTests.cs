/*
 * Runs language switching, the screen saver and backlight, text entry, focus moves and Delay
 * through a shown MainForm, using the languages listed in the runtime data. Scan pumps the message
 * loop so the form's timers run. Dialogs that the calls open are answered from WinForms timers,
 * and protected mouse handlers are invoked by reflection to act as touches. Dispose switches back
 * to English and clears the static ActivePage and ActivePopup.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ControlsLib;
using GeneratedForm;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace HMIPanel.Tests
{
	/// <summary>
	/// Language, screen saver and backlight and the input helpers as a screen's
	/// script calls them through MainForm, with the languages of the runtime data file.
	/// </summary>
	public class LanguageTests : IDisposable
	{
		MainForm fm;

		public LanguageTests()
		{
			fm = new MainForm();
			fm.Show();
			Scan(250);
		}

		public void Dispose()
		{
			// English is restored so a test that ended in Deutsch does not leave GetString
			// translating for the next test.
			fm.ChangeLanguage("English");
			fm.PC.CloseCancel = false;
			fm.Close();
			fm.Dispose();
			// The next test's MainForm starts with no page of this one active.
			GlobalFunctions.ActivePage = null;
			GlobalFunctions.ActivePopup = null;
		}

		static void Scan(int ms)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (sw.ElapsedMilliseconds < ms)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Searches FormControls only and returns the first control with that Name, or null.
		/// </summary>
		static Control Named(ScreenFm screen, string name)
		{
			foreach (Control c in screen.FormControls)
			{
				if (c.Name == name)
					return c;
			}
			return null;
		}

		[Fact]
		public void ChangeLanguageSwitchesTheTextsThatHaveATranslation()
		{
			// The selector lists the languages in order, English at index 0 and Deutsch at 1, the
			// index LanguageIndex reports.
			LanguageSelector selector = new LanguageSelector();
			selector.InitialControl();
			Assert.Equal(new string[] { "English", "Deutsch" }, selector.Items.ToArray());

			fm.ChangeLanguage("Deutsch");
			Assert.Equal(1, fm.LanguageIndex.Value);
			// Texts on both Screen1 and Screen2 switch, as do GetString's entries.
			Assert.Equal("Erste", Named(fm.Screen1, "Button1").Text);
			Assert.Equal("Weiter", Named(fm.Screen2, "Button2").Text);
			Assert.Equal("Wert", GlobalFunctions.GetString("Value"));
			// No translation: the text stays as designed.
			Assert.Equal("Element", GlobalFunctions.GetString("Element"));
			Assert.Equal("Element", LanguageTool.LangFuncs.GetString("Element"));

			// An unknown language is ignored, so the index and the texts stay Deutsch.
			fm.ChangeLanguage("Klingon");
			Assert.Equal(1, fm.LanguageIndex.Value);
			Assert.Equal("Erste", Named(fm.Screen1, "Button1").Text);

			// CallSysFunc reaches the same ChangeLanguage by name, as a script does.
			GlobalFunctions.CallSysFunc(null, "ChangeLanguage", "English", null);
			Assert.Equal(0, fm.LanguageIndex.Value);
			Assert.Equal("First", Named(fm.Screen1, "Button1").Text);
			Assert.Equal("Value", GlobalFunctions.GetString("Value"));
		}

		[Fact]
		public void APageMadeAfterALanguageChangeShowsItTranslated()
		{
			// Screens created after the switch are shown in the current language, both as a page
			// and as a popup.
			fm.ChangeLanguage("Deutsch");
			Screen6 s6 = new Screen6();
			fm.GotoPage(s6);
			Assert.Equal("Erste", Named(s6, "Button1").Text);
			Screen7 s7 = new Screen7();
			fm.GotoPopup(s7);
			Assert.Equal("Letzte", Named(s7, "Button4").Text);
			fm.ClosePopup(s7);
		}

		[Fact]
		public void TheDialogsShowTheTextsOfTheLanguage()
		{
			fm.ChangeLanguage("Deutsch");
			// The login caption and the password dialog's labels come up in German after the
			// switch, and in English after switching back.
			Process.LoginDlg login = new Process.LoginDlg(fm);
			login.Show();
			Assert.Equal("Anmelden", login.Text);
			login.Close();
			Process.ChangePassword cp = new Process.ChangePassword(fm, GlobalFunctions.RunTimeDataSet.Tables["Security"]);
			cp.OldPassword = "1";
			cp.Show();
			Assert.Equal("Passwort", cp.Controls["tPassword"].Text);
			Assert.Equal("Abbrechen", cp.Controls["btCancel"].Text);
			Assert.Equal("OK", cp.Controls["btOK"].Text);	// no translation: as designed
			cp.Close();

			fm.ChangeLanguage("English");
			login = new Process.LoginDlg(fm);
			login.Show();
			Assert.Equal("Login", login.Text);
			login.Close();
		}

		[Fact]
		public void TheScreenSaverDarkensAfterItsTimeAndATouchWakesIt()
		{
			// With ScreenSaverTime still 0, the panel stays lit through 800 ms of scans.
			Scan(800);
			Assert.Equal(1, GlobalFunctions.LCDStatus);	// ScreenSaverTime 0: never dark

			// 0.01 minutes is 600 ms; each touch below comes within 300 ms, so the count restarts
			// before it runs out, while the 700 ms after the last touch passes it.
			fm.ScreenSaverTime.Value = 0.01;	// minutes: 6 scans
			MethodInfo mouseDown = typeof(ScreenFm).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
			for (int i = 0; i < 4; i++)
			{
				// A touch on the page starts the count again.
				mouseDown.Invoke(fm.Screen1, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
				Scan(300);
				Assert.Equal(1, GlobalFunctions.LCDStatus);
			}
			Scan(700);
			// Dark means both LCDStatus and the Backlight tag read 0.
			Assert.Equal(0, GlobalFunctions.LCDStatus);
			Assert.Equal(0, fm.Backlight.Value);

			// The dark panel covers the page; a touch on it only wakes the panel.
			Control cover = fm.GetChildAtPoint(new System.Drawing.Point(400, 200));
			Assert.IsType<System.Windows.Forms.Panel>(cover);
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cover,
				new object[] { new MouseEventArgs(MouseButtons.Left, 1, 400, 200, 0) });
			Assert.Equal(1, GlobalFunctions.LCDStatus);
			Scan(250);
			Assert.False(cover.Visible);
			Assert.Equal(1, fm.Backlight.Value);
			Assert.Same(fm.Screen1, GlobalFunctions.ActivePage);
		}

		[Fact]
		public void EditInputTagGotoNextControlAndDelay()
		{
			// Three answers in order: abc with OK, an empty text with OK, and x with Cancel; n
			// moves through them, one per visible dialog.
			string[] entries = { "abc", "", "x" };
			string[] buttons = { "OkBtn_Click", "OkBtn_Click", "CancelBtn_Click" };
			int n = 0;
			Timer t = new Timer();
			t.Interval = 50;
			t.Tick += (s, e) =>
			{
				// Answers only while TextDlg is showing; Result is set before the button handler
				// is invoked by reflection.
				SetTextDlg dlg = GlobalFunctions.TextDlg;
				if (dlg == null || !dlg.Visible)
					return;
				dlg.Result = entries[n];
				typeof(SetTextDlg).GetMethod(buttons[n], BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty });
				n++;
			};
			t.Start();
			// On OK the tag takes the entered text, even when it is empty; on Cancel it keeps its
			// value.
			fm.EditInputTag("start");
			Assert.Equal("abc", fm.InputTag.Value);
			fm.EditInputTag("abc");
			Assert.Equal("", fm.InputTag.Value);	// an empty entry is written
			fm.EditInputTag("");
			Assert.Equal("", fm.InputTag.Value);	// Cancel
			t.Stop();

			// Showing Screen2 focuses one of its text boxes, and GotoNextControl moves the focus
			// to a different box on that screen.
			fm.GotoNextPage();
			ControlsLib.TextBox first = GlobalFunctions.FocusedControl;
			Assert.Contains(first, fm.Screen2.FormControls);
			fm.GotoNextControl();
			Assert.NotSame(first, GlobalFunctions.FocusedControl);
			Assert.Contains(GlobalFunctions.FocusedControl, fm.Screen2.FormControls);

			Stopwatch sw = Stopwatch.StartNew();
			// Delay must block for at least its argument in milliseconds.
			fm.Delay(200);
			Assert.True(sw.ElapsedMilliseconds >= 200);
		}
	}
}
