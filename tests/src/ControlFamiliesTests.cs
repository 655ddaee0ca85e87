using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ControlsLib;
using Xunit;
using GF = ControlsLib.GlobalFunctions;

namespace HMIPanel.Tests
{
	/// <summary>
	/// Each ControlsLib control family placed on a ScreenFm and bound to tags the way the
	/// generated screens do it, drawn through the page's back buffer and tapped through the page;
	/// then the value-to-position and band rules they share.
	/// </summary>
	public class ControlFamiliesTests : IDisposable
	{
		GF.TagValue[] oldTags = GF.Tags;
		GF.SystemFuncDelegate oldSysFunc = GF.SystemFunc;
		Form host = new Form();
		ScreenFm screen = new ScreenFm();
		string written;
		object writtenValue;

		public ControlFamiliesTests()
		{
			GF.Tags = new GF.TagValue[] { Tag("Level", GF.TagTypes.Analog), Tag("Word", GF.TagTypes.bcUInt),
				Tag("Pump", GF.TagTypes.Digital), Tag("CurrentSecurityLevel", GF.TagTypes.Analog) };
			GF.UpdateTagList(GF.TagList, GF.TagTypeList);
			GF.SystemFunc = (func, p1, p2) =>
			{
				if (func == "WriteTag")
				{
					written = (string)p1;
					writtenValue = p2;
				}
			};
			GF.LCDStatus = 1;
			host.Size = new Size(800, 480);
			screen.Size = new Size(800, 454);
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

		static BandData Band(double value, Color color)
		{
			BandData b = new BandData();
			b.Value = value;
			b.FillColor = color;
			b.BackColor = color;
			return b;
		}

		T Place<T>(T ctrl, string tag, int bit, Rectangle r) where T : BcBase
		{
			if (tag != "")
			{
				ctrl._TagBinding = new BindingClass(tag, bit);
				ctrl.TagBinding = tag;
			}
			ctrl.Location = r.Location;
			ctrl.Size = r.Size;
			screen.AddControl(ctrl);
			return ctrl;
		}

		void Show()
		{
			screen.Active = true;
			host.Show();
			Redraw();
		}

		void Scan(int n)
		{
			for (int i = 0; i < n; i++)
				screen.Scan_100ms();
		}

		void Redraw()
		{
			screen.Refresh();
			Application.DoEvents();
		}

		static int Pixel(int x, int y)
		{
			return GF.AlphaBmp.GetPixel(x, y).ToArgb();
		}

		/// <summary>
		/// A touch on the page: press, click and release, as the panel's screen receives them.
		/// </summary>
		void Tap(int x, int y)
		{
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
			Call("OnMouseDown", e);
			Call("OnClick", e);
			Call("OnMouseUp", e);
		}

		void Call(string name, EventArgs e)
		{
			MethodInfo mi = typeof(ScreenFm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null,
				new Type[] { name == "OnClick" ? typeof(EventArgs) : typeof(MouseEventArgs) }, null);
			mi.Invoke(screen, new object[] { e });
		}

		[Fact]
		public void ShapesFillWithTheirBandAndRunTheirClickScript()
		{
			Ellipse ellipse = new Ellipse();
			ellipse.Bands.Add(Band(0, Color.Cyan));
			ellipse.Bands.Add(Band(50, Color.Red));
			Place(ellipse, "Level", 32, new Rectangle(10, 10, 80, 60));
			Pie pie = new Pie();
			pie.Bands.Add(Band(0, Color.Cyan));
			pie.Bands.Add(Band(50, Color.Red));
			pie.SweepAngle = 360;
			Place(pie, "Level", 32, new Rectangle(110, 10, 80, 60));
			int clicks = 0;
			ellipse.OnClicked += () => clicks++;
			GF.Tags[0].ValueDouble = 10;
			Show();
			Assert.Equal(Color.Cyan.ToArgb(), Pixel(50, 40));
			Assert.Equal(Color.Cyan.ToArgb(), Pixel(140, 40));

			GF.Tags[0].ValueDouble = 70;
			Scan(1);
			Redraw();
			Assert.Equal(Color.Red.ToArgb(), Pixel(50, 40));
			Assert.Equal(Color.Red.ToArgb(), Pixel(140, 40));
			Tap(50, 40);
			Assert.Equal(1, clicks);

			// A shape drawn in cyan elsewhere and disposed leaves the shared cyan brush to this page.
			Rect other = new Rect();
			other.FillColor = Color.Cyan;
			other.Size = new Size(20, 20);
			using (Bitmap bmp = new Bitmap(20, 20))
			using (Graphics g = Graphics.FromImage(bmp))
				other.Draw(g);
			other.Dispose();
			GF.Tags[0].ValueDouble = 10;
			Scan(1);
			Redraw();
			Assert.Equal(Color.Cyan.ToArgb(), Pixel(50, 40));
		}

		[Fact]
		public void ALampFollowsItsBit()
		{
			BitLamp lamp = new BitLamp();
			lamp.Bands.Add(Band(0, Color.Gray));
			lamp.Bands.Add(Band(1, Color.Lime));
			Place(lamp, "Word", 2, new Rectangle(10, 10, 60, 40));
			GF.Tags[1].ValueDouble = 3;
			Show();
			Assert.Equal(Color.Gray.ToArgb(), Pixel(40, 30));

			GF.Tags[1].ValueDouble = 4;
			Scan(1);
			Redraw();
			Assert.Equal(1, lamp.BandIdx);
			Assert.Equal(Color.Lime.ToArgb(), Pixel(40, 30));
		}

		[Fact]
		public void ACheckBoxFollowsAndWritesItsBit()
		{
			ControlsLib.CheckBox box = Place(new ControlsLib.CheckBox(), "Word", 3, new Rectangle(10, 10, 80, 30));
			GF.Tags[1].ValueDouble = 8;
			Show();
			Scan(1);
			Assert.True(box.Checked);
			GF.Tags[1].ValueDouble = 3;
			Scan(1);
			Assert.False(box.Checked);

			Tap(40, 25);
			Assert.Equal("Word", written);
			Assert.Equal(11.0, writtenValue);	// bit 3 set, the other bits kept
		}

		[Fact]
		public void ABitButtonFlipsOnEachTap()
		{
			BitButton button = new BitButton();
			button.Bands.Add(Band(0, Color.Gray));
			Place(button, "", 0, new Rectangle(10, 10, 80, 40));
			int on = 0, off = 0;
			button.OnSwitchOn += () => on++;
			button.OnSwitchOff += () => off++;
			Show();

			Tap(40, 30);
			Assert.True(button.Pushed);
			Tap(40, 30);
			Assert.False(button.Pushed);
			Assert.Equal(1, on);
			Assert.Equal(1, off);
		}

		/// <summary>
		/// The centre of the pixels of one colour within an area of the page.
		/// </summary>
		static Point Centre(Rectangle area, Color color)
		{
			int n = 0, x = 0, y = 0;
			for (int i = area.Left; i < area.Right; i++)
				for (int j = area.Top; j < area.Bottom; j++)
					if (Pixel(i, j) == color.ToArgb())
					{
						n++;
						x += i;
						y += j;
					}
			return n == 0 ? Point.Empty : new Point(x / n, y / n);
		}

		[Fact]
		public void GaugesFollowTheirTag()
		{
			Meter meter = new Meter();
			meter.PointerColor = Color.Magenta;
			Place(meter, "Level", 0, new Rectangle(10, 10, 200, 200));
			DigitalLED led = Place(new DigitalLED(), "Level", 0, new Rectangle(300, 10, 200, 40));
			led.Decimal = 0;
			Thermometer thermo = Place(new Thermometer(), "Level", 0, new Rectangle(520, 10, 60, 200));
			GF.Tags[0].ValueDouble = 0;
			Show();
			// The meter's scale is reversed: its minimum lies lower left, its maximum lower right.
			Point p0 = Centre(new Rectangle(10, 10, 200, 200), Color.Magenta);
			Assert.True(p0.X < 110 && p0.Y > 110, p0.ToString());

			GF.Tags[0].ValueDouble = 100;
			Scan(1);
			Redraw();
			Point p100 = Centre(new Rectangle(10, 10, 200, 200), Color.Magenta);
			Assert.True(p100.X > 110 && p100.Y > 110, p100.ToString());
			Assert.Equal("100", led.Text);
			Assert.Equal(100m, thermo.Value);
			// Text set through Value: a number is taken up by a later Rounding change, other text is shown.
			led.Value = "--";
			Assert.Equal("--", led.Text);
			led.Value = "3.7";
			led.Rounding = true;
			Assert.Equal("4", led.Text);
		}

		[Fact]
		public void SlidersAndSwitchesWriteTheirTagOnATap()
		{
			Slider slider = new Slider();
			Place(slider, "Level", 0, new Rectangle(10, 10, 200, 100));
			Switch sw = Place(new Switch(), "Word", 1, new Rectangle(300, 200, 40, 100));
			Toggle toggle = Place(new Toggle(), "Pump", 0, new Rectangle(400, 200, 40, 100));
			toggle.ActiveLedColor = Color.Lime;
			toggle.InactiveLedColor = Color.DarkGreen;
			GF.Tags[1].ValueDouble = 4;
			Show();
			Assert.Equal(Color.DarkGreen.ToArgb(), Pixel(420, 208));

			// The slider runs from its minimum at the left to its maximum at the right.
			Tap(110, 60);
			Assert.Equal("Level", written);
			Assert.InRange((double)writtenValue, 40, 60);
			Assert.InRange(slider.Value, 40m, 60m);

			// The upper half of a vertical switch turns it on: bit 1 is set in the word, the
			// other bits stay.
			Tap(320, 220);
			Assert.Equal("Word", written);
			Assert.Equal(6.0, writtenValue);
			Tap(420, 220);
			Assert.Equal("Pump", written);
			Assert.Equal(1.0, writtenValue);
			Redraw();
			Assert.Equal(Color.Lime.ToArgb(), Pixel(420, 208));
			Tap(420, 280);
			Assert.Equal(0.0, writtenValue);
		}

		[Fact]
		public void InputControlsShowAndStepTheirTag()
		{
			ControlsLib.NumericUpDown updown = Place(new ControlsLib.NumericUpDown(), "Level", 0, new Rectangle(10, 10, 160, 40));
			updown.Decimal = 0;
			updown.Maximum = 100;
			ControlsLib.ComboBox combo = new ControlsLib.ComboBox();
			combo.Items.Add("Off");
			combo.Items.Add("Auto");
			combo.Items.Add("Hand");
			Place(combo, "Word", 0, new Rectangle(200, 10, 160, 40));
			GF.Tags[0].ValueDouble = 7;
			GF.Tags[1].ValueDouble = 2;
			Show();
			Assert.Equal("7", updown.Text);
			Assert.Equal("Hand", combo.Text);

			// The up button is the left one of the two square buttons at the right end.
			int side = updown.Height - 4;
			Tap(10 + 160 - 2 - side - side / 2, 10 + updown.Height / 2);
			Assert.Equal("Level", written);
			Assert.Equal(8.0, writtenValue);
		}

		[Fact]
		public void APictureShowsTheImageOfItsBand()
		{
			string name = "C15Test_Pic_0";
			string file = System.IO.Path.Combine(DataStore.GlobalFunctions.ResourceFolder, name + "_BmpFile");
			using (Bitmap bmp = new Bitmap(20, 20))
			{
				using (Graphics g = Graphics.FromImage(bmp))
					g.Clear(Color.Orange);
				bmp.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
			}
			try
			{
				ControlsLib.PictureBox picture = new ControlsLib.PictureBox();
				BandData band = Band(0, Color.White);
				band.BitmapFile = "pic.bmp";
				band.CeBitmapFile = name;
				band.ImageLayout = ControlsLib.PictureBox.ImageLayouts.Stretch;
				picture.Bands.Add(band);
				Place(picture, "", 0, new Rectangle(10, 10, 40, 40));
				Show();
				Assert.Equal(Color.Orange.ToArgb(), Pixel(30, 30));
			}
			finally
			{
				System.IO.File.Delete(file);
			}
		}

		[Fact]
		public void AGroupPanelFillsItsArea()
		{
			GroupPanel panel = new GroupPanel();
			panel.Back_Color = Color.Navy;
			Place(panel, "", 0, new Rectangle(10, 10, 100, 60));
			Show();
			Assert.Equal(Color.Navy.ToArgb(), Pixel(60, 40));
		}

		/// <summary>
		/// A recipe whose elements name the tags that hold the curve's points.
		/// </summary>
		static string Recipe(string name, params string[] tags)
		{
			string dir = System.IO.Path.Combine(DataStore.GlobalFunctions.ResourceFolder, "Recipe");
			System.IO.Directory.CreateDirectory(dir);
			System.Data.DataSet ds = new System.Data.DataSet("Recipe");
			System.Data.DataTable t = ds.Tables.Add("RecipeElement");
			t.Columns.Add("Tag");
			foreach (string tag in tags)
				t.Rows.Add(tag);
			string file = System.IO.Path.Combine(dir, name + ".Rcp");
			ds.WriteXml(file);
			return file;
		}

		[Fact]
		public void AnXYChartDrawsItsRecipeCurve()
		{
			string file = Recipe("C15Curve", "Level", "Word", "Pump", "CurrentSecurityLevel");
			try
			{
				XYChart chart = new XYChart();
				chart.Curves.Add(new XYData("C15Curve", Color.Red, 1));
				Place(chart, "", 0, new Rectangle(10, 10, 300, 200));
				GF.Tags[0].ValueDouble = 0;
				GF.Tags[1].ValueDouble = 0;
				GF.Tags[2].ValueDouble = 100;
				GF.Tags[3].ValueDouble = 100;
				Show();
				Point mid = Centre(new Rectangle(10, 10, 300, 200), Color.Red);
				Assert.NotEqual(Point.Empty, mid);
			}
			finally
			{
				System.IO.File.Delete(file);
			}
		}

		[Fact]
		public void AProfileDrawsItsRecipeCurve()
		{
			string file = Recipe("C15Profile", "Level", "Word", "Pump", "CurrentSecurityLevel");
			try
			{
				ProfileView view = new ProfileView();
				ProfileData data = new ProfileData();
				data.Source = "C15Profile";
				data.Color = Color.Red;
				view.Profiles.Add(data);
				Place(view, "", 0, new Rectangle(10, 10, 300, 200));
				GF.Tags[1].ValueDouble = 20;
				GF.Tags[2].ValueDouble = 60;
				GF.Tags[3].ValueDouble = 80;
				Show();
				Point mid = Centre(new Rectangle(10, 10, 300, 200), Color.Red);
				Assert.NotEqual(Point.Empty, mid);
			}
			finally
			{
				System.IO.File.Delete(file);
			}
		}

		[Fact]
		public void ATapTakesTheValueAtItsPlaceOnTheScale()
		{
			Slider slider = Place(new Slider(), "Level", 0, new Rectangle(10, 10, 200, 100));
			slider.Maximum = 200;
			Slider reversed = Place(new Slider(), "Word", 0, new Rectangle(10, 150, 200, 100));
			reversed.Maximum = 200;
			reversed.ReverseScale = true;
			Meter meter = Place(new Meter(), "Level", 0, new Rectangle(300, 10, 200, 200));
			Show();

			// Past either end of a slider's bar the value stays at that end of the range.
			Tap(11, 60);
			Assert.Equal(0m, slider.Value);
			Tap(209, 60);
			Assert.Equal(200m, slider.Value);
			Assert.Equal(200.0, writtenValue);
			Tap(209, 200);
			Assert.Equal("Word", written);
			Assert.Equal(0m, reversed.Value);
			Tap(11, 200);
			Assert.Equal(200m, reversed.Value);

			// The meter runs from 240 degrees (lower left) back round through the top to 310 (lower
			// right): straight up lies just past the middle of its range.
			Tap(400, 40);
			Assert.InRange(meter.Value, 51m, 53m);
			// A tap in the gap below the centre takes the end on its side.
			Tap(430, 170);
			Assert.Equal(100m, meter.Value);
			Tap(370, 170);
			Assert.Equal(0m, meter.Value);
			Assert.Equal("Level", written);
			Assert.Equal(0.0, writtenValue);
		}

		[Fact]
		public void TheBandIsTheHighestAtOrBelowTheValue()
		{
			WordLamp word = new WordLamp();
			word.Bands.Add(Band(0, Color.Gray));
			word.Bands.Add(Band(50, Color.Yellow));
			word.Bands.Add(Band(80, Color.Red));
			Place(word, "Level", 32, new Rectangle(10, 10, 60, 40));
			Show();

			double[] values = { -5, 50, 79.9, 80, 1000 };
			int[] bands = { 0, 1, 1, 2, 2 };
			for (int i = 0; i < values.Length; i++)
			{
				GF.Tags[0].ValueDouble = values[i];
				Scan(1);
				Assert.Equal(bands[i], word.BandIdx);
			}
			// Below its own value band 0 is still shown.
			GF.Tags[0].ValueDouble = -5;
			Scan(1);
			Redraw();
			Assert.Equal(Color.Gray.ToArgb(), Pixel(40, 30));
		}
	}
}
