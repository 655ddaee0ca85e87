/*
 * Drives the controls library's property-grid support the way a PropertyGrid does: through
 * TypeDescriptor, converters and UITypeEditors, with DropDownService standing in for the grid's
 * editor service and its type-descriptor context. The constructor adds German entries to the
 * shared LangFuncs.Strings table, so translated names can be told apart from untranslated ones.
 * Dispose removes those entries, resets LangFuncs.SavingXml and restores the global tag table,
 * because all three are static state that other tests share. A test that opens a modal editor
 * answers it from a Windows Forms timer running on the same message loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ControlsLib;
using DesignTimeTool;
using LanguageTool;
using Xunit;
using GF = ControlsLib.GlobalFunctions;

namespace HMIPanel.Tests
{
	/// <summary>
	/// Property-grid support: translated names, drop-down and modal editors and the
	/// converters, driven through TypeDescriptor the way a PropertyGrid drives them.
	/// </summary>
	public class DesignTimeTests : IDisposable
	{
		// The grid's drop-down service: picks an entry of the list the editor drops down.
		class DropDownService : IWindowsFormsEditorService, IServiceProvider, ITypeDescriptorContext
		{
			/// <summary>
			/// Index of the list entry to select when the editor drops its list down. With -1 the
			/// selection is left alone, and the tests then expect the edited value to stay as it
			/// was.
			/// </summary>
			public int Pick = -1;
			/// <summary>
			/// Text of each list entry, captured on every drop-down, so a test can check what was
			/// offered and in which order.
			/// </summary>
			public string[] Shown;
			public object Instance { get; set; }
			public PropertyDescriptor PropertyDescriptor { get; set; }
			public IContainer Container { get { return null; } }

			/// <summary>
			/// Returns at once after capturing the entries and selecting one, so the editor reads
			/// the selection as soon as this call comes back. The cast assumes the editor drops
			/// down a ListBox.
			/// </summary>
			public void DropDownControl(Control control)
			{
				System.Windows.Forms.ListBox lb = (System.Windows.Forms.ListBox)control;
				Shown = lb.Items.Cast<object>().Select(o => o.ToString()).ToArray();
				if (Pick >= 0)
					lb.SelectedIndex = Pick;
			}
			public void CloseDropDown() { }
			/// <summary>
			/// Shows a real modal dialog, so the caller blocks until it closes. A test that reaches
			/// this path needs something on the message loop to close the dialog.
			/// </summary>
			public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }
			/// <summary>
			/// Hands out itself only as the editor service; any other service request gets null.
			/// </summary>
			public object GetService(Type serviceType)
			{
				return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
			}
			/// <summary>
			/// Returning true lets the editor go on with the change.
			/// </summary>
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
		}

		GF.TagValue[] oldTags = GF.Tags;

		/// <summary>
		/// Each row pairs a LangFuncs key with the German text the tests expect to see in its
		/// place.
		/// </summary>
		static readonly string[,] German = { { "Hour", "Stunde" }, { "HourTag", "Stunden-Tag" },
			{ "HourMinute", "Std:Min" }, { "FixedSingle", "Einfach" }, { "True", "Ja" }, { "Disable", "Aus" }, { "Behavior", "Verhalten" } };

		public DesignTimeTests()
		{
			// Entries added here stay in the static table until Dispose removes the same keys.
			for (int i = 0; i < German.GetLength(0); i++)
				LangFuncs.Strings[German[i, 0]] = German[i, 1];
		}

		public void Dispose()
		{
			for (int i = 0; i < German.GetLength(0); i++)
				LangFuncs.Strings.Remove(German[i, 0]);
			// Some tests switch to the untranslated names used for saving; this puts the flag back
			// for later tests.
			LangFuncs.SavingXml = false;
			GF.Tags = oldTags;
			// Rebuilds the derived tag lists from the restored table, just as the tag-editor test
			// rebuilds them from its own table.
			GF.UpdateTagList(GF.TagList, GF.TagTypeList);
		}

		[Fact]
		public void TimeSegmentShowsTranslatedNamesAndOnlyThePartsOfItsFormat()
		{
			// Format HourMinute, with a value and a tag name for each part of the segment; only
			// the hour and minute parts belong to this format.
			TimeSegment ts = new TimeSegment(TimeSegment.Formats.HourMinute, 0, "", 2, "H", 15, "M", 0, "");
			TypeConverter conv = TypeDescriptor.GetConverter(ts);
			Assert.IsType<TimeSegmentConverter>(conv);
			// True tells the grid that the segment expands into child properties.
			Assert.True(conv.GetPropertiesSupported(null));

			// Only the parts of the current format come back. The value and second parts set in
			// the constructor stay hidden.
			PropertyDescriptorCollection props = conv.GetProperties(null, ts, new Attribute[] { BrowsableAttribute.Yes });
			Assert.Equal(new[] { "Format", "Hour", "HourTag", "Min", "MinTag" },
				props.Cast<PropertyDescriptor>().Select(p => p.Name).ToArray());
			// GlobalizedObject names and categories through LanguageTool.LangFuncs.
			Assert.Equal("Stunde", props["Hour"].DisplayName);
			Assert.Equal("Stunden-Tag", props["HourTag"].DisplayName);
			// The tag property is grouped under the translated name of its part, so the hour value
			// and the hour tag sit together.
			Assert.Equal("Stunde", props["HourTag"].Category);

			ts.Format = TimeSegment.Formats.Value;
			// After the switch, the same call returns only the value and its tag: the set follows
			// the format at the time of the call.
			props = conv.GetProperties(null, ts, new Attribute[] { BrowsableAttribute.Yes });
			Assert.Equal(new[] { "Format", "Value", "Tag" },
				props.Cast<PropertyDescriptor>().Select(p => p.Name).ToArray());
		}

		[Fact]
		public void PropertyGridShowsAButtonsCategoryTranslated()
		{
			using (SecurityControl sc = new SecurityControl())
			using (PropertyGrid grid = new PropertyGrid())
			{
				grid.SelectedObject = sc;
				// SelectedGridItem lies somewhere inside the tree. Walking Parent up until it is
				// null reaches the root, whose children are the categories.
				GridItem root = grid.SelectedGridItem;
				while (root.Parent != null)
					root = root.Parent;
				// The category is looked up by its translated label, so this step fails if
				// Behavior is shown untranslated.
				GridItem cat = root.GridItems.Cast<GridItem>().First(g => g.Label == "Verhalten");
				// Function has no German entry, so its label keeps the property name.
				Assert.Contains(cat.GridItems.Cast<GridItem>(), g => g.Label == "Function");
			}
		}

		[Fact]
		public void TimeSegmentTurnsToTextAndBack()
		{
			TimeSegment ts = new TimeSegment(TimeSegment.Formats.HourMinute, 1.5, "T", 2, "H", 15, "M", 0, "");
			TypeConverter conv = TypeDescriptor.GetConverter(ts);
			// In normal use the text begins with the translated format name and a semicolon, and
			// it reads back to an equal segment.
			string text = conv.ConvertToString(ts);
			Assert.StartsWith("Std:Min;", text);
			Assert.Equal(ts, conv.ConvertFromString(text));

			LangFuncs.SavingXml = true;
			text = conv.ConvertToString(ts);
			// With SavingXml set, the format is written under its enum name, and that form reads
			// back too.
			Assert.StartsWith("HourMinute;", text);
			Assert.Equal(ts, conv.ConvertFromString(text));
		}

		[Fact]
		public void EditingOneShownPartKeepsTheHiddenOnes()
		{
			// The grid rebuilds the segment from the values of the properties it shows.
			TimeSegment ts = new TimeSegment(TimeSegment.Formats.HourMinute, 7, "T", 2, "H", 15, "M", 30, "S");
			TypeConverter conv = TypeDescriptor.GetConverter(ts);
			// The context's Instance is an object array holding the segment, and its descriptor
			// reads slot 0 of that array.
			DropDownService ctx = new DropDownService();
			ctx.Instance = new object[] { ts };
			ctx.PropertyDescriptor = new ArrayItem();
			Dictionary<string, object> values = new Dictionary<string, object>();
			// Only the browsable parts of HourMinute end up in the dictionary, so the value,
			// second and their tags are missing from it.
			foreach (PropertyDescriptor pd in conv.GetProperties(ctx, ts, new Attribute[] { BrowsableAttribute.Yes }))
				values[pd.Name] = pd.GetValue(ts);
			values["Hour"] = 3;
			// The expected result keeps 7 and "T" and 30 and "S", which the dictionary lacks.
			// CreateInstance must therefore take them from the segment it reaches through the
			// context.
			TimeSegment made = (TimeSegment)conv.CreateInstance(ctx, new System.Collections.Hashtable(values));
			Assert.Equal(new TimeSegment(TimeSegment.Formats.HourMinute, 7, "T", 3, "H", 15, "M", 30, "S"), made);
		}

		// The grid's descriptor of the property that holds the segment.
		class ArrayItem : PropertyDescriptor
		{
			public ArrayItem() : base("Seg", null) { }
			/// <summary>
			/// Reads and writes slot 0 of the object array passed as the component.
			/// </summary>
			public override object GetValue(object component) { return ((object[])component)[0]; }
			public override void SetValue(object component, object value) { ((object[])component)[0] = value; }
			public override bool CanResetValue(object component) { return false; }
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) { return true; }
			public override Type ComponentType { get { return typeof(object[]); } }
			public override bool IsReadOnly { get { return false; } }
			public override Type PropertyType { get { return typeof(TimeSegment); } }
		}

		[Fact]
		public void TagSourceEditorDropsDownTheTagNames()
		{
			GF.TagValue a = new GF.TagValue();
			a.Name = "Level";
			GF.TagValue b = new GF.TagValue();
			b.Name = "Pump";
			GF.Tags = new GF.TagValue[] { a, b };
			// Rebuilds the name lists from the new table; the editor's list is expected to show
			// exactly these names, in table order.
			GF.UpdateTagList(GF.TagList, GF.TagTypeList);

			ValueSegment vs = new ValueSegment(1, "Level");
			PropertyDescriptor tag = TypeDescriptor.GetProperties(vs)["Tag"];
			UITypeEditor ed = (UITypeEditor)tag.GetEditor(typeof(UITypeEditor));
			Assert.IsType<TagSourceEditor>(ed);
			DropDownService svc = new DropDownService();
			svc.Instance = vs;
			svc.PropertyDescriptor = tag;
			// The Tag property of a ValueSegment is edited through a drop-down list, not a modal
			// dialog.
			Assert.Equal(UITypeEditorEditStyle.DropDown, ed.GetEditStyle(svc));

			svc.Pick = 1;
			// Picking entry 1 returns that entry's name in place of the value passed in.
			Assert.Equal("Pump", ed.EditValue(svc, svc, "Level"));
			Assert.Equal(new[] { "Level", "Pump" }, svc.Shown);
			// Closed without a pick: the value stays.
			svc.Pick = -1;
			Assert.Equal("Level", ed.EditValue(svc, svc, "Level"));
		}

		[Fact]
		public void LampBorderStyleIsPickedFromTranslatedNames()
		{
			using (BitLamp lamp = new BitLamp())
			{
				PropertyDescriptor pd = TypeDescriptor.GetProperties(lamp)["BorderStyle"];
				UITypeEditor ed = (UITypeEditor)pd.GetEditor(typeof(UITypeEditor));
				Assert.IsType<BorderStyleEditor>(ed);
				DropDownService svc = new DropDownService();
				svc.Instance = lamp;
				svc.PropertyDescriptor = pd;
				// Entry 2 of the list is Fixed3D. The value comes back as a BorderStyle, which
				// SetValue stores on the lamp.
				svc.Pick = 2;
				pd.SetValue(lamp, ed.EditValue(svc, svc, BorderStyle.None));
				Assert.Equal(BorderStyle.Fixed3D, lamp.BorderStyle);
				// Only FixedSingle has a German entry, so the other two names are shown as they
				// are.
				Assert.Equal(new[] { "None", "Einfach", "Fixed3D" }, svc.Shown);
			}
		}

		[Fact]
		public void BandEditorAddsABandInItsListDialog()
		{
			using (BitLamp lamp = new BitLamp())
			{
				PropertyDescriptor pd = TypeDescriptor.GetProperties(lamp)["Bands"];
				UITypeEditor ed = (UITypeEditor)pd.GetEditor(typeof(UITypeEditor));
				Assert.IsType<BandEditor>(ed);
				DropDownService svc = new DropDownService();
				svc.Instance = lamp;
				svc.PropertyDescriptor = pd;
				// Unlike the drop-downs, the band list is edited in a modal dialog shown through
				// the service's ShowDialog.
				Assert.Equal(UITypeEditorEditStyle.Modal, ed.GetEditStyle(svc));

				List<BandData> before = lamp.Bands;
				int n = before.Count;
				// The user presses Add, then OK.
				Timer t = new Timer();
				t.Interval = 100;
				// Polls every 100 ms on the UI thread while EditValue blocks in the dialog.
				// Stopping the timer first makes sure Add and OK are pressed only once.
				t.Tick += delegate
				{
					MyListEditor dlg = Application.OpenForms.OfType<MyListEditor>().FirstOrDefault();
					if (dlg == null)
						return;
					t.Stop();
					((System.Windows.Forms.Button)dlg.Controls["AddBtn"]).PerformClick();
					((System.Windows.Forms.Button)dlg.Controls["OKBtn"]).PerformClick();
				};
				t.Start();
				// Returns after OK closes the dialog.
				List<BandData> after = (List<BandData>)ed.EditValue(svc, svc, before);
				t.Dispose();
				// One band has been added, and the existing bands come back as the same objects,
				// not as copies.
				Assert.Equal(n + 1, after.Count);
				for (int i = 0; i < n; i++)
					Assert.Same(before[i], after[i]);
			}
		}

		[Fact]
		public void ConvertersTurnValuesToTextAndBack()
		{
			MyBoolConverter b = new MyBoolConverter();
			Assert.Equal("Ja", b.ConvertToString(true));
			Assert.Equal(true, b.ConvertFromString("Ja"));
			// False has no German entry, so the standard values mix a translated name with an
			// untranslated one.
			Assert.Equal(new[] { "Ja", "False" }, b.GetStandardValues().Cast<string>().ToArray());

			MyIntConverter i = new MyIntConverter();
			Assert.Equal("5", i.ConvertToString(5));
			// The test expects 32 to be shown as the translated text of Disable rather than as a
			// number.
			Assert.Equal("Aus", i.ConvertToString(32));
			Assert.Equal(5, i.ConvertFrom("5"));

			BorderStyleConverter bs = new BorderStyleConverter(true);
			// Built with true, the converter offers only None and FixedSingle. It shows the
			// translated name but still parses the enum name.
			Assert.Equal(new[] { "None", "Einfach" }, bs.GetStandardValues().Cast<string>().ToArray());
			Assert.Equal("Einfach", bs.ConvertToString(BorderStyle.FixedSingle));
			Assert.Equal(BorderStyle.FixedSingle, bs.ConvertFrom("FixedSingle"));

			// Saved files hold the untranslated names, which read back.
			LangFuncs.SavingXml = true;
			// With SavingXml set, both converters write the enum and bool names, and "True" reads
			// back.
			Assert.Equal("FixedSingle", bs.ConvertToString(BorderStyle.FixedSingle));
			Assert.Equal("True", b.ConvertToString(true));
			Assert.Equal(true, b.ConvertFrom("True"));

			// A band's text and bitmap file may hold the field separator.
			BandDataConverter bd = new BandDataConverter();
			BandData band = new BandData();
			band.Text = "A;B 50%";
			band.BitmapFile = @"\Storage Card\x;1.bmp";
			band.Rotate = 90;
			// Round trip through the converter's text: a text and a file name that hold semicolons
			// come back whole, along with the rotation.
			BandData back = (BandData)bd.ConvertFrom(bd.ConvertToString(band));
			Assert.Equal(new object[] { band.Text, band.BitmapFile, 90 }, new object[] { back.Text, back.BitmapFile, back.Rotate });

			// A trend pen is saved the way a designer saves a list of them: serialized.
			MyPen pen = new MyPen();
			pen.Color = System.Drawing.Color.Red;
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				// BinaryFormatter only handles serializable types, so this also checks that MyPen
				// can be saved this way; the colour survives the round trip.
				f.Serialize(ms, pen);
				ms.Position = 0;
				Assert.Equal(System.Drawing.Color.Red, ((MyPen)f.Deserialize(ms)).Color);
			}
		}
	}
}
