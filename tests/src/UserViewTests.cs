/*
 * Drives a live MainForm through a UserView's buttons, answers the dialogs those buttons open,
 * then restarts the form to check that the Security table kept the changes. The constructor backs
 * up RunTimeData.xml and starts the form. Dispose stops the form, restores the file and deletes a
 * Panel.cfg that was absent before. Press snapshots the open forms, arms a timer that answers the
 * first new form, then fires the button's mouse handlers; Enter builds such an answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ControlsLib;
using GeneratedForm;
using Xunit;

namespace HMIPanel.Tests
{
	/// <summary>
	/// A UserView placed on a page of the panel: its New, Edit and Delete buttons change the
	/// Security table of RunTimeData.xml, which the next start reads again.
	/// </summary>
	public class UserViewTests : IDisposable
	{
		static readonly string DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RunTimeData.xml");
		static readonly string CfgFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Panel.cfg");
		/// <summary>
		/// Backup of the data file, copied back and deleted in Dispose so every test starts from
		/// the same data.
		/// </summary>
		string saved = Path.GetTempFileName();
		/// <summary>
		/// Read at construction, so Dispose removes Panel.cfg only when this run created it.
		/// </summary>
		bool hadCfg = File.Exists(CfgFile);
		MainForm fm;

		public UserViewTests()
		{
			File.Copy(DataFile, saved, true);
			Start();
		}

		public void Dispose()
		{
			Stop();
			File.Copy(saved, DataFile, true);
			File.Delete(saved);
			if (!hadCfg)
				File.Delete(CfgFile);
		}

		void Start()
		{
			fm = new MainForm();
			fm.Show();
			Scan(250);
		}

		void Stop()
		{
			if (!fm.IsDisposed)
			{
				fm.PC.CloseCancel = false;
				fm.Close();
				fm.Dispose();
			}
		}

		/// <summary>
		/// Pumps the message loop every 10 ms until ms elapse, so timers and paints run while the
		/// test thread waits.
		/// </summary>
		static void Scan(int ms)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (sw.ElapsedMilliseconds < ms)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		static DataTable Users
		{
			get { return ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Security"]; }
		}

		/// <summary>
		/// Presses one of the view's buttons as a touch does; the first form that opens and was not
		/// open before (a UserDlg or a message box) is handed to answer.
		/// </summary>
		static void Press(UserView view, string button, Action<Form> answer)
		{
			List<Form> open = new List<Form>();
			foreach (Form f in Application.OpenForms)
				open.Add(f);
			// A WinForms timer ticks on this thread, and a modal dialog's own loop still pumps
			// messages, so Tick fires while the button handler is blocked in that dialog.
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			t.Interval = 100;
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					// Forms open before the press are skipped, and the timer stops first so answer
					// runs once.
					if (!open.Contains(f) && f.Visible)
					{
						t.Stop();
						answer(f);
						return;
					}
				}
			};
			t.Start();
			ControlsLib.Button btn = (ControlsLib.Button)typeof(UserView).GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
			// Invoked in touch order with one left-button event at (5,5).
			foreach (string name in new string[] { "OnMouseDown", "OnClick", "OnMouseUp" })
				typeof(ControlsLib.Button).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(btn, new object[] { e });
			// If the press opened no form, answer is never called, which m_Down and m_Up with null
			// rely on.
			t.Dispose();
		}

		static Action<Form> Enter(string name, int level)
		{
			return f =>
			{
				UserDlg dlg = (UserDlg)f;
				dlg.UserName = name;
				dlg.UserLevel = level;
				((System.Windows.Forms.Button)typeof(UserDlg).GetField("btOK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).PerformClick();
			};
		}

		[Fact]
		public void UserViewAddsEditsAndRemovesUsersAndTheySurviveARestart()
		{
			ScreenFm page = new ScreenFm();
			page.Size = fm.Screen1.Size;
			UserView view = new UserView();
			view.Location = new System.Drawing.Point(10, 10);
			view.Size = new System.Drawing.Size(400, 300);
			page.AddControl(view);
			fm.GotoPage(page);
			ListView list = null;
			foreach (Control c in view.Controls)
				if (c is ListView) list = (ListView)c;
			Assert.Equal(1, list.Items.Count);	// the shipped Admin

			// Gives Admin a known password and today's validity so the login below succeeds.
			Users.Rows[0]["Password"] = "1234";
			Users.Rows[0]["DaysOfValidity"] = Process.Core.WichDay().ToString();
			Assert.True(fm.LoginUserandPassword("Admin", "1234"));

			Press(view, "m_New", Enter("Op", 5));
			Press(view, "m_New", Enter("Tmp", 2));
			// Admin, Op and Tmp.
			Assert.Equal(3, Users.Rows.Count);
			Assert.Equal("Tmp", list.Items[2].Text);

			Press(view, "m_Down", null);	// row 1
			Press(view, "m_Edit", Enter("Op", 7));
			Assert.Equal("7", Users.Rows[1]["Level"].ToString());

			Press(view, "m_Down", null);	// row 2
			// Answers the confirmation with Yes; removing Tmp leaves Op at row 1.
			Press(view, "m_Del", f => f.DialogResult = DialogResult.Yes);
			Assert.Equal(2, Users.Rows.Count);
			Assert.Equal("Op", Users.Rows[1]["Name"]);

			int refused = 0;
			Press(view, "m_Up", null);
			Press(view, "m_Up", null);	// row 0
			// Deleting Admin opens one form that is only closed; the count proves a single form
			// appeared and the row count proves nothing was removed.
			Press(view, "m_Del", f => { refused++; f.Close(); });
			Assert.Equal(1, refused);
			Assert.Equal(2, Users.Rows.Count);

			// A fresh MainForm reads the data file again, so these checks see what the view saved.
			Stop();
			Start();
			Assert.Equal(2, Users.Rows.Count);
			Assert.Equal("Op", Users.Rows[1]["Name"]);
			Assert.Equal("7", Users.Rows[1]["Level"].ToString());
		}
	}
}
