/*
 * Writes a small recipe, TestRecipe, to RecipeView.RecipeFile before each test's MainForm is built
 * and deletes it in Dispose, so every test starts from the same two records. The tests move
 * records between the file and the tags CANopen_Block33_0 and InputTag through MainForm, by name,
 * by number and through CallSysFunc. Speed reads the file back to show what was saved. RecipeView
 * and NewRecordDlg are driven by WinForms timers that fill in and close the dialogs the calls
 * show, and private fields and handlers are reached by reflection.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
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
	/// Recipes as a screen's script calls them through MainForm, and the RecipeView with
	/// NewRecordDlg. The tests' recipe "TestRecipe" is written beside the program for each test.
	/// </summary>
	public class RecipeTests : IDisposable
	{
		/// <summary>
		/// Element Speed maps to CANopen_Block33_0 and Mode to InputTag; each RecipeData row holds
		/// one record's values under the element names.
		/// </summary>
		const string Recipe = @"<?xml version=""1.0"" standalone=""yes""?>
<TestRecipe>
  <RecipeElement><Name>Speed</Name><Tag>CANopen_Block33_0</Tag></RecipeElement>
  <RecipeElement><Name>Mode</Name><Tag>InputTag</Tag></RecipeElement>
  <RecipeData><Name>Record1</Name><Speed>100</Speed><Mode>slow</Mode></RecipeData>
  <RecipeData><Name>Record2</Name><Speed>2.5</Speed><Mode>fast</Mode></RecipeData>
</TestRecipe>";
		MainForm fm;
		/// <summary>
		/// Resolved once per instance; the constructor writes the recipe there before creating the
		/// form.
		/// </summary>
		string file = RecipeView.RecipeFile("TestRecipe");

		public RecipeTests()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, Recipe);
			fm = new MainForm();
			fm.Show();
			Scan(250);
		}

		public void Dispose()
		{
			fm.PC.CloseCancel = false;
			fm.Close();
			fm.Dispose();
			// The next test's MainForm starts with no page of this one active.
			GlobalFunctions.ActivePage = null;
			GlobalFunctions.ActivePopup = null;
			File.Delete(file);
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
		/// Reads the file afresh and returns a record's Speed text, or null when no record has that
		/// name, so the asserts see what was saved.
		/// </summary>
		static string Speed(string record)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(RecipeView.RecipeFile("TestRecipe"));
			foreach (DataRow dr in ds.Tables["RecipeData"].Rows)
			{
				if (dr["Name"].ToString() == record)
					return dr["Speed"].ToString();
			}
			return null;
		}

		[Fact]
		public void ARecordGoesToTheTagsAndTheTagsBackIntoARecord()
		{
			// With this conversion Record1's Speed of 100 reaches the tag as 10, and Record2's
			// saved 7.5 later comes back as 0.75.
			fm.PC.ConvertEvent = (i, v, isRead) => isRead ? v * 10 : v / 10;
			fm.WriteRecipetoTag("TestRecipe", "Record1");
			Assert.Equal(10, fm.CANopen_Block33_0.Value);
			Assert.Equal("slow", fm.InputTag.Value);
			Assert.Equal("TestRecipe", fm.CurrentRecipeName.Value);
			Assert.Equal("Record1", fm.CurrentRecipeDataRecord.Value);

			fm.SetValuetoTag(fm.CANopen_Block33_0, 7.5);
			fm.SetStringtoTag(fm.InputTag, "medium");
			// Reading the tags into Record2 changes only that record; Record1 keeps 100.
			GlobalFunctions.CallSysFunc(null, "ReadRecipefromTag", "TestRecipe", "Record2");
			Assert.Equal("7.5", Speed("Record2"));
			Assert.Equal("100", Speed("Record1"));

			fm.WriteRecipetoTag("TestRecipe", "Record1");
			GlobalFunctions.CallSysFunc(null, "WriteRecipetoTag", "TestRecipe", "Record2");
			Assert.Equal(0.75, fm.CANopen_Block33_0.Value);
			Assert.Equal("medium", fm.InputTag.Value);
			Assert.Equal("Record2", fm.CurrentRecipeDataRecord.Value);
			// An XYChart curve of the recipe draws the values the tags now hold.
			Assert.Equal(new double[] { 7.5, 0 }, new XYData("TestRecipe", System.Drawing.Color.Red, 1).GetProfileData(new XYChart()));

			// An unknown record or recipe changes nothing.
			fm.WriteRecipetoTag("TestRecipe", "Record9");
			fm.WriteRecipetoTag("NoRecipe", "Record1");
			fm.ReadRecipefromTag("TestRecipe", "Record9");
			Assert.Equal(0.75, fm.CANopen_Block33_0.Value);
			Assert.Null(Speed("Record9"));
		}

		[Fact]
		public void ByNumberTakesRecordsFromZeroAndIgnoresOthers()
		{
			// The number n picks the record at zero-based index n: 0 gives Record1 (100) and 1
			// gives Record2 (2.5), 1.9 acts as 1, and 2 or -1 are out of range and leave the
			// previous value.
			Process.AnalogTag no = fm.CANopen_Block40_0;
			double[] numbers = { 1, 0, 2, -1, 1.9 };
			double[] speeds = { 2.5, 100, 100, 100, 2.5 };
			for (int i = 0; i < numbers.Length; i++)
			{
				fm.SetValuetoTag(no, numbers[i]);
				fm.WriteRecipetoTagByNumber("TestRecipe", no);
				Assert.Equal(speeds[i], fm.CANopen_Block33_0.Value);
			}
		}

		[Fact]
		public void AnEmptyValueIsLeftOutAndTheRestOfTheRecordWritten()
		{
			// Record2's Speed is emptied in the file; writing the record leaves the tag at 5 but
			// still sets Mode and the current record.
			File.WriteAllText(file, Recipe.Replace("<Speed>2.5</Speed>", "<Speed></Speed>"));
			fm.SetValuetoTag(fm.CANopen_Block33_0, 5);
			fm.WriteRecipetoTag("TestRecipe", "Record2");
			Assert.Equal(5, fm.CANopen_Block33_0.Value);
			Assert.Equal("fast", fm.InputTag.Value);
			Assert.Equal("Record2", fm.CurrentRecipeDataRecord.Value);
		}

		/// <summary>
		/// Runs act from a timer while a modal dialog of type T is open.
		/// </summary>
		static Timer WhenOpen<T>(Action<T> act) where T : Form
		{
			// Polls every 50 ms; the timer is stopped while act runs so its ticks cannot re-enter
			// act, then restarted to handle the next opening, until the caller stops it.
			Timer t = new Timer();
			t.Interval = 50;
			t.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f is T && f.Visible)
					{
						t.Stop();
						act((T)f);
						t.Start();
						return;
					}
				}
			};
			t.Start();
			return t;
		}

		/// <summary>
		/// Reads a non-public instance field declared on the object's runtime type.
		/// </summary>
		static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		[Fact]
		public void RecipeViewAddsRefusesADuplicateNameAndDeletes()
		{
			RecipeView rv = new RecipeView();
			rv.RecipeName = "TestRecipe";
			// The view number that SetRecipeView targets below.
			rv.No = 1;
			fm.Screen2.AddControl(rv);
			fm.GotoNextPage();
			// RecordBox lists the records, and the first row of listView1 shows Record1's Speed,
			// 100, in its second column.
			System.Windows.Forms.ComboBox records = (System.Windows.Forms.ComboBox)Field(rv, "RecordBox");
			Assert.Equal(2, records.Items.Count);
			Assert.Equal("100", ((ListView)Field(rv, "listView1")).Items[0].SubItems[1].Text);

			// 42 in the tag is the Speed the new record saves.
			fm.SetValuetoTag(fm.CANopen_Block33_0, 42);
			// The first name repeats an existing record and must be refused with a message; the
			// second name is new.
			string[] names = { "Record1", "Record3" };
			int tries = 0, refused = 0;
			Timer msgCloser = new Timer();
			msgCloser.Interval = 50;
			// Closes any other visible form, which is the refusal message, and counts it.
			msgCloser.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
				{
					if (!(f is NewRecordDlg) && f != fm && f.Visible)
					{
						refused++;
						f.Close();
						return;
					}
				}
			};
			msgCloser.Start();
			Timer t = WhenOpen<NewRecordDlg>(dlg =>
			{
				if (tries >= names.Length)
					return;
				((Control)Field(dlg, "NameBox")).Text = names[tries++];
				typeof(NewRecordDlg).GetMethod("OKBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty });
			});
			// NewRecord opens the dialog; the timers enter Record1 and then Record3, and the call
			// returns with Record3 added, saved and selected.
			fm.SetRecipeView("NewRecord", 1);
			t.Stop();
			msgCloser.Stop();
			Assert.Equal(2, tries);
			Assert.Equal(1, refused);
			Assert.Equal(new object[] { "Record1", "Record2", "Record3" }, new object[] { records.Items[0], records.Items[1], records.Items[2] });
			Assert.Equal("42", Speed("Record3"));
			Assert.Equal("Record3", records.Text);

			// DeleteRecord removes the selected record, Record3, from both the file and the list.
			fm.SetRecipeView("DeleteRecord", 1);
			Assert.Null(Speed("Record3"));
			Assert.Equal(2, records.Items.Count);
		}

		[Fact]
		public void AnEditMayKeepItsNameButNotTakeAnother()
		{
			System.Windows.Forms.ComboBox records = new System.Windows.Forms.ComboBox();
			records.Items.AddRange(new object[] { "Record1", "Record2" });
			// Record1 is selected as the record being edited.
			records.SelectedIndex = 0;
			NewRecordDlg dlg = new NewRecordDlg();
			MethodInfo ok = typeof(NewRecordDlg).GetMethod("OKBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance);
			Control name = (Control)Field(dlg, "NameBox");
			int refused = 0;
			Timer closer = new Timer();
			closer.Interval = 50;
			closer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f != dlg && f != fm && f.Visible)
					{
						refused++;
						f.Close();
						return;
					}
				}
			};
			closer.Start();
			// In edit mode, a name held by another record is refused with a message and leaves
			// DialogResult at None; keeping the edited record's own name is accepted with OK.
			dlg.SetEditRecord();
			dlg.SetRecords(records);
			name.Text = "Record2";
			ok.Invoke(dlg, new object[] { null, EventArgs.Empty });
			Assert.Equal(DialogResult.None, dlg.DialogResult);
			name.Text = "Record1";
			ok.Invoke(dlg, new object[] { null, EventArgs.Empty });
			closer.Stop();
			Assert.Equal(1, refused);
			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			Assert.Equal("Record1", dlg.NewRecord);
			dlg.Dispose();
		}
	}
}
