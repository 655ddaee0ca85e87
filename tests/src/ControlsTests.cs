/*
 * Each test installs its own four-tag table and a SystemFunc that records WriteTag calls. It
 * places controls on the screen with Place, activates the screen and sets tag values. It then runs
 * Scan_100ms ticks and checks text, band index or back-buffer pixels. Dispose puts the previous
 * global tags and system function back, because GF holds them statically for every other test.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlsLib;
using Xunit;
using GF = ControlsLib.GlobalFunctions;

namespace HMIPanel.Tests
{
	/// <summary>
	/// The screens' controls (Label, Button, Rect, TextBox) on a ScreenFm bound to tags, the way the
	/// generated screens place them, and the binding rules they rest on.
	/// </summary>
	public class ControlsTests : IDisposable
	{
		/// <summary>
		/// Captured at construction so Dispose can restore the static globals this class
		/// overwrites.
		/// </summary>
		GF.TagValue[] oldTags = GF.Tags;
		GF.SystemFuncDelegate oldSysFunc = GF.SystemFunc;
		Form host = new Form();
		ScreenFm screen = new ScreenFm();
		string written;
		object writtenValue;

		public ControlsTests()
		{
			// Tests address tags by index, so this order fixes Tags[0] as Level, Tags[1] as Pump
			// and Tags[2] as Word.
			GF.Tags = new GF.TagValue[] { Tag("Level", GF.TagTypes.Analog), Tag("Pump", GF.TagTypes.Digital),
				Tag("Word", GF.TagTypes.bcUInt), Tag("CurrentSecurityLevel", GF.TagTypes.Analog) };
			GF.UpdateTagList(GF.TagList, GF.TagTypeList);
			// Only WriteTag calls are recorded, so written stays null until a control actually
			// writes a value.
			GF.SystemFunc = (func, p1, p2) => { if (func == "WriteTag") { written = (string)p1; writtenValue = p2; } };
			host.Size = new Size(800, 480);
			screen.Size = new Size(800, 480);
			host.Controls.Add(screen);
		}

		public void Dispose()
		{
			screen.Active = false;
			host.Dispose();
			GF.Tags = oldTags;
			GF.UpdateTagList(GF.TagList, GF.TagTypeList);
			GF.SystemFunc = oldSysFunc;
		}

		static GF.TagValue Tag(string name, GF.TagTypes type)
		{
			GF.TagValue t = new GF.TagValue();
			t.Name = name;
			t.Type = type;
			return t;
		}

		static BandData Band(double value, Color fill)
		{
			BandData b = new BandData();
			b.Value = value;
			b.FillColor = fill;
			return b;
		}

		/// <summary>
		/// Binds bit 0, which for the non-bit controls here means the whole value.
		/// </summary>
		T Place<T>(T ctrl, string tag, int x) where T : BcBase
		{
			return Place(ctrl, tag, 0, x);
		}

		/// <summary>
		/// Every control is 80x30 at y=10, so x picks its slot: the label covers 10..90 and the
		/// Rect covers 100..180, which the pixel checks below sample.
		/// </summary>
		T Place<T>(T ctrl, string tag, int bit, int x) where T : BcBase
		{
			ctrl._TagBinding = new BindingClass(tag, bit);
			ctrl.TagBinding = tag;
			ctrl.Location = new Point(x, 10);
			ctrl.Size = new Size(80, 30);
			screen.AddControl(ctrl);
			return ctrl;
		}

		[Fact]
		public void ScreenControlsShowTheirTags()
		{
			ControlsLib.Label label = Place(new ControlsLib.Label(), "Level", 10);
			label.Decimal = 1;
			Rect rect = new Rect();
			rect.Bands.Add(Band(0, Color.Cyan));
			rect.Bands.Add(Band(50, Color.Red));
			// Bit 32 (no bit of a word): the Rect follows the whole value, not bit 0.
			Place(rect, "Level", 32, 100);
			ControlsLib.Button button = new ControlsLib.Button();
			button.Bands.Add(Band(0, Color.Gray));
			button.Bands.Add(Band(1, Color.Green));
			Place(button, "Pump", 200);
			ControlsLib.TextBox box = Place(new ControlsLib.TextBox(), "Word", 300);
			box.Decimal = 0;

			GF.Tags[0].ValueDouble = 42.57;
			GF.Tags[1].ValueDouble = 1;
			GF.Tags[2].ValueDouble = 65535;
			screen.Active = true;

			// With Decimal 1, the value 42.57 shows as 42.5, so the digit is cut off rather than
			// rounded.
			Assert.Equal("42.5", label.Text);
			// The page paints its controls through the shared back buffer.
			label.Back_Color = Color.Yellow;
			host.Show();
			screen.Refresh();
			Application.DoEvents();
			Assert.Equal(Color.Yellow.ToArgb(), GF.AlphaBmp.GetPixel(12, 12).ToArgb());
			Assert.Equal(0, rect.BandIdx);
			Assert.Equal(1, button.BandIdx);
			// The bcUInt value 65535 shows in full with Decimal 0.
			Assert.Equal("65535", box.Text);

			GF.Tags[0].ValueDouble = 60;
			GF.Tags[1].ValueDouble = 0;
			// Ten ticks of 100 ms stand for one second of screen scanning.
			for (int i = 0; i < 10; i++)
				screen.Scan_100ms();
			Assert.Equal("60.0", label.Text);
			Assert.Equal(1, rect.BandIdx);
			Assert.Equal(0, button.BandIdx);
			screen.Refresh();
			Application.DoEvents();
			// The value 60 is at or above band 1's start of 50, so point (120,25) inside the Rect
			// is filled red.
			Assert.Equal(Color.Red.ToArgb(), GF.AlphaBmp.GetPixel(120, 25).ToArgb());

			GF.Tags[0].ValueDouble = GF.ERROR_DATA;
			for (int i = 0; i < 10; i++)
				screen.Scan_100ms();
			Assert.True(label.IsError);
		}

		[Fact]
		public void ATextBoxWritesInRangeValuesAndWaitsForTheEcho()
		{
			ControlsLib.TextBox box = Place(new ControlsLib.TextBox(), "Level", 10);
			box.Decimal = 0;
			box.Minimum = 0;
			box.Maximum = 100;
			GF.Tags[0].ValueDouble = 5;
			screen.Active = true;

			// UserClick marks the next Text change as user input. 150 exceeds Maximum 100, so
			// nothing is written and the text falls back to the tag's 5.
			box.UserClick = true;
			box.Text = "150";
			Assert.Null(written);
			Assert.Equal("5", box.Text);

			box.UserClick = true;
			box.Text = "80";
			// The write of an accepted entry is sent by DelayUpdate.
			box.DelayUpdate();
			Assert.Equal("Level", written);
			Assert.Equal(80.0, writtenValue);
			// The tag has not echoed the write yet: the shown value stays.
			screen.Scan_100ms();
			Assert.Equal("80", box.Text);
			// Once the tag echoes 80, the box follows the tag again, so the later 7 appears.
			GF.Tags[0].ValueDouble = 80;
			screen.Scan_100ms();
			GF.Tags[0].ValueDouble = 7;
			for (int i = 0; i < 10; i++)
				screen.Scan_100ms();
			Assert.Equal("7", box.Text);
		}

		[Fact]
		public void BindingClassTakesAndSetsOneBitOfAWord()
		{
			BindingClass bit = new BindingClass("Word", 2);
			bit.IsDigital = true;
			bit.TagType = GF.TagTypes.bcUInt;
			// SetBitValue works on the last word read. Bit 2 of 13 is already set, so 13 stays 13,
			// and clearing it gives 9. Reading 11 (bit 2 clear) and setting it gives 15.
			Assert.Equal(1, bit.GetBitValue(13));	// 1101b
			Assert.Equal(13, bit.SetBitValue(true));
			Assert.Equal(9, bit.SetBitValue(false));
			Assert.Equal(0, bit.GetBitValue(11));	// 1011b
			Assert.Equal(15, bit.SetBitValue(true));

			// A digital tag is its own bit; an analog binding that is not a bit control keeps the
			// whole value.
			bit.TagType = GF.TagTypes.Digital;
			// For a Digital tag the value passes through unchanged, and setting yields 1.
			Assert.Equal(13, bit.GetBitValue(13));
			Assert.Equal(1, bit.SetBitValue(true));
			BindingClass analog = new BindingClass("Level", 0);
			analog.Ctrl = new ControlsLib.Label();
			Assert.Equal(13.7, analog.GetBitValue(13.7));
			analog.CheckRuntimeDigital();
			Assert.False(analog.IsRuntimeDigital);

			// A Button bound to an analog tag shows one bit of it.
			BindingClass btn = new BindingClass("Level", 1);
			btn.Ctrl = new ControlsLib.Button();
			btn.CheckRuntimeDigital();
			Assert.True(btn.IsRuntimeDigital);
			// 2 is 10b, so bit 1 reads 1.
			Assert.Equal(1, btn.GetBitValue(2));
		}
	}
}
