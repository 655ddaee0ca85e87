/*
 * xUnit tests for the symbol engine. They parse canvas XAML into Element lists, choose animation
 * bands from analog, integer and discrete values, render controls and symbols into bitmaps and
 * check single pixels, drive property pages from a timer, and write and read category files. Draw
 * renders into a new bitmap that the caller disposes. WriteCategory builds a one-symbol category
 * file that later reads check. WhenOpen must be armed before ShowPropertyPage, because that call
 * blocks until the page closes. Tests that touch files use a fresh temporary folder and delete it
 * in finally.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using NetToolKit;
using SymbolFactoryNetEngine;
using SymbolFactoryDotNet;
using Xunit;

namespace HMIPanel.Tests
{
	/// <summary>
	/// The shared static fields are read-only, so each fact builds its own controls, symbols and
	/// folders and depends on no other fact.
	/// </summary>
	public class SymbolTests
	{
		// The built-in symbol on a 200x192 control: canvas (800,500), inside the first polygon
		// (LightBlue) and clear of every line, lands on pixel (160,100).
		static readonly Point ShapePixel = new Point(160, 100);
		/// <summary>
		/// LightBlue is the fill of the built-in symbol's first polygon, which is what its
		/// undisturbed pixel shows.
		/// </summary>
		static readonly Color LightBlue = Color.FromArgb(173, 216, 230);

		/// <summary>
		/// Drops alpha so that colours compare on R, G and B only. Color equality also compares
		/// known-colour identity, so Color.Red would not equal FromArgb(255, 0, 0).
		/// </summary>
		static Color Rgb(Color c)
		{
			return Color.FromArgb(c.R, c.G, c.B);
		}

		/// <summary>
		/// The bitmap takes the control's own size, and the Graphics is disposed before the bitmap
		/// is returned, so the drawing is complete when pixels are read.
		/// </summary>
		static Bitmap Draw(StandardControl control)
		{
			Bitmap bmp = new Bitmap(control.Width, control.Height);
			using (Graphics g = Graphics.FromImage(bmp))
				control.AlphaDraw(g);
			return bmp;
		}

		static Bitmap Draw(ActiveSymbol symbol)
		{
			// 200x192 is the 1000x960 built-in canvas scaled by 0.2 on both axes, so canvas
			// (800,500) maps to (160,100), the pixel ShapePixel samples.
			Bitmap bmp = new Bitmap(200, 192);
			using (Graphics g = Graphics.FromImage(bmp))
				symbol.Draw(g, new Rectangle(0, 0, 200, 192), false);
			return bmp;
		}

		[Fact]
		public void XamlParserReadsTheBuiltInSymbolAndClonesItDeeply()
		{
			// The built-in symbol parses to a 1000x960 canvas with 14 elements.
			NetXamlParser parser = new NetXamlParser(Symbol.GetDefaultXamlString());
			Assert.Equal(new Size(1000, 960), parser.canvasSize);
			Assert.Equal(14, parser.ElementList.Count);

			Element polygon = (Element)parser.ElementList[0];
			// The element types asserted here are 1 for the polygon, 2 for the polyline and 3 for
			// the ellipse.
			Assert.Equal(1, polygon.type);
			Assert.Equal(LightBlue, Rgb(polygon.fillColor));
			Assert.Equal(Color.FromArgb(0, 0, 255), Rgb(polygon.stroke));
			Assert.Equal(5, polygon.strokeThickness);
			Assert.Equal(6, polygon.points.Count);
			Assert.Equal(new Point(640, 151), (Point)polygon.points[0]);

			Element polyline = (Element)parser.ElementList[2];
			Assert.Equal(2, polyline.type);
			Assert.False(polyline.IsFillColorUsed);
			Assert.True(polyline.IsStrokeColorUsed);

			// An ellipse keeps its corner and its size; it names a fill but no stroke.
			Element ellipse = (Element)parser.ElementList[6];
			Assert.Equal(3, ellipse.type);
			Assert.Equal(new Point(426, 115), (Point)ellipse.points[0]);
			Assert.Equal(new Point(10, 10), (Point)ellipse.points[1]);
			Assert.True(ellipse.IsFillColorUsed);
			Assert.False(ellipse.IsStrokeColorUsed);
			// The ellipse's named fill parses with alpha 0, fully transparent.
			Assert.Equal(0, ellipse.fillColor.A);

			// An eight-digit colour carries alpha first (80 hex is 128). A six-digit one gets
			// alpha 255.
			NetXamlParser hex = new NetXamlParser("<Canvas Width=\"10\" Height=\"20\"><Polygon Fill=\"#80FF0000\" Stroke=\"#00FF00\" Points=\"1,2 3,4\"/></Canvas>");
			Assert.Equal(Color.FromArgb(128, 255, 0, 0), ((Element)hex.ElementList[0]).fillColor);
			Assert.Equal(Color.FromArgb(255, 0, 255, 0), ((Element)hex.ElementList[0]).stroke);

			// Recolouring the copy must leave the parsed shapes as they were.
			NetXamlParser clone = parser.GetClone();
			((Element)clone.ElementList[0]).fillColor = Color.Red;
			((Element)clone.ElementList[0]).points[0] = new Point(0, 0);
			// The original still holds its colour and first point, so GetClone copies each Element
			// and its points list, not only the outer list.
			Assert.Equal(LightBlue, Rgb(polygon.fillColor));
			Assert.Equal(new Point(640, 151), (Point)polygon.points[0]);
		}

		[Fact]
		public void StandardControlTakesItsShapeFromTheShapeText()
		{
			NetXamlParser parser = new NetXamlParser(
				"<Canvas Width=\"100\" Height=\"50\"><Polygon Fill=\"Red\" Stroke=\"Blue\" StrokeThickness=\"2\" Points=\"0,0 100,0 50,50\"/></Canvas>");
			// The parsed elements are serialised with the control's current version. The text is
			// then handed to the control through DebugData, the input its shape is read from.
			string text = SymbolDebug.ConvertElementToString(parser.ElementList, parser.canvasSize, StandardControl.xamlCurrentVersion);

			StandardControl control = new StandardControl();
			control.DebugData = new DebugClass(text);

			// Only the "SyrozaOnly" key yields the list. Any other key gives null, as checked
			// below.
			ArrayList list = control.GetDataList("SyrozaOnly");
			Assert.Single(list);
			Element e = (Element)list[0];
			Assert.Equal(1, e.type);
			// Compared through ToArgb because Color.Red is a known colour and would not equal a
			// parsed FromArgb value.
			Assert.Equal(Color.Red.ToArgb(), e.fillColor.ToArgb());
			Assert.True(e.IsStrokeColorUsed);
			Assert.Equal(new Point(50, 50), (Point)e.points[2]);
			Assert.Null(control.GetDataList("other"));
		}

		[Fact]
		public void BandRulesPickTheFirstBreakpointAtOrBelowTheValue()
		{
			ActiveSymbol symbol = new ActiveSymbol();
			symbol.AnimationMode = AnimationModeOptions.AnalogColorFill;
			// Default breakpoints 90, 80, 70, 50, 30, 20, 10: the last band takes everything below.
			Assert.Equal(0, symbol.GetBandFromValue(95));
			Assert.Equal(3, symbol.GetBandFromValue(55));
			Assert.Equal(6, symbol.GetBandFromValue(-5));

			// Integer mode uses its own breakpoints: once band 0's is set to 40, 45 already falls
			// in band 0.
			symbol.AnimationMode = AnimationModeOptions.AnalogIntegerColorFill;
			symbol.SetBandIntBreakpoint(0, 40);
			Assert.Equal(0, symbol.GetBandFromValue(45));

			symbol.AnimationMode = AnimationModeOptions.DiscreteColorFill;
			// With no discrete value set, no band applies and -1 comes back.
			Assert.Equal(-1, symbol.GetBandFromDiscreteValues());
			symbol.SetDiscreteValue(4, true);
			symbol.SetDiscreteValue(2, true);
			// Index 4 was set before index 2, yet 2 is returned, so the lower set index wins.
			Assert.Equal(2, symbol.GetBandFromDiscreteValues());
		}

		[Fact]
		public void StandardControlRecoloursWhenItsValueCrossesABand()
		{
			StandardControl control = new StandardControl();
			control.Size = new Size(200, 192);
			control.AnimationMode = AnimationModeOptions.AnalogColorFill;

			// The band comments count from 1 while GetBandFromValue counts from 0: 55 gives index
			// 3 and 25 gives index 5.
			control.AnalogValue1 = 55;   // band 4: Original
			using (Bitmap bmp = Draw(control))
				Assert.Equal(LightBlue, Rgb(bmp.GetPixel(ShapePixel.X, ShapePixel.Y)));

			control.AnalogValue1 = 25;   // band 6: Solid yellow
			using (Bitmap bmp = Draw(control))
				Assert.Equal(Color.FromArgb(255, 255, 0), Rgb(bmp.GetPixel(ShapePixel.X, ShapePixel.Y)));

			// Integer mode reads AnalogIntValue1 and ignores the analog 25 still held, so 55 shows
			// the original colour again.
			control.AnimationMode = AnimationModeOptions.AnalogIntegerColorFill;
			control.AnalogIntValue1 = 55;
			using (Bitmap bmp = Draw(control))
				Assert.Equal(LightBlue, Rgb(bmp.GetPixel(ShapePixel.X, ShapePixel.Y)));
		}

		[Fact]
		public void ScreenSymbolsRecolourBlinkAndShowTheirLevelFromTheirBinding()
		{
			// Placed and bound the way a generated screen does it: the value comes through
			// BindingValue and the screen draws the control through DrawInternal.
			ControlsLib.StandardControl symbol = new ControlsLib.StandardControl();
			symbol.Size = new Size(200, 192);
			symbol.AnimationMode = AnimationModeOptions.AnalogColorFill;
			// The bound 25.0 picks the solid yellow band, as AnalogValue1 did above.
			symbol.BindingValue = 25.0;
			Bitmap bmp = new Bitmap(200, 192);
			using (Graphics g = Graphics.FromImage(bmp))
				symbol.DrawInternal(g);
			Assert.Equal(Color.FromArgb(255, 255, 0), Rgb(bmp.GetPixel(ShapePixel.X, ShapePixel.Y)));

			ControlsLib.CutawayControl tank = new ControlsLib.CutawayControl();
			// The cutaway starts with seven bands.
			Assert.Equal(7, tank.BandCount);
			tank.Size = new Size(30, 120);
			tank.BindingValue = 25.0;
			Bitmap level = new Bitmap(30, 120);
			using (Graphics g = Graphics.FromImage(level))
				tank.DrawInternal(g);
			// At 25% the liquid top is at 118 - 29 = 89. Row 100 lies below it and shows the blue
			// liquid, while row 40 lies above it and shows the empty grey.
			Assert.Equal(Color.FromArgb(0, 0, 255), Rgb(level.GetPixel(15, 100)));
			Assert.Equal(Color.FromArgb(50, 50, 50), Rgb(level.GetPixel(15, 40)));
		}

		[Fact]
		public void BlinkingBandsShowTheirColourOnlyInTheOnPhase()
		{
			ActiveSymbol symbol = new ActiveSymbol();
			int redraws = 0;
			// Counts every redraw request the symbol raises.
			symbol.callbackNotifyRedraw += delegate { redraws++; };
			symbol.AnimationMode = AnimationModeOptions.AnalogColorFill;
			// 75 is below 90 and 80 but at or above 70, giving index 2, which SetBandStyle(2, ...)
			// below also addresses.
			symbol.SetAnalogValue(0, 75);   // band 3: BlinkSolid green

			symbol.BlinkStateOn = true;
			using (Bitmap bmp = Draw(symbol))
				Assert.Equal(Color.FromArgb(0, 128, 0), Rgb(bmp.GetPixel(ShapePixel.X, ShapePixel.Y)));
			symbol.BlinkStateOn = false;
			using (Bitmap bmp = Draw(symbol))
				Assert.Equal(LightBlue, Rgb(bmp.GetPixel(ShapePixel.X, ShapePixel.Y)));

			// Leaving the blinking band while off: the next tick shows the symbol again.
			symbol.SetAnalogValue(0, 55);
			// Rendered once after the value change and before the tick. The tick then turns
			// BlinkStateOn back on and raises exactly one redraw.
			using (Draw(symbol)) { }
			int before = redraws;
			symbol.TimerNotify();
			Assert.True(symbol.BlinkStateOn);
			Assert.Equal(before + 1, redraws);

			// An invisible blink draws nothing in its off phase.
			symbol.SetAnalogValue(0, 75);
			// Index 2 is the band 75 falls in, so only its style changes.
			symbol.SetBandStyle(2, (short)BandStyleOptions.BlinkInvisible);
			using (Draw(symbol)) { }
			symbol.BlinkStateOn = false;
			using (Bitmap bmp = Draw(symbol))
				Assert.Equal(0, bmp.GetPixel(ShapePixel.X, ShapePixel.Y).A);
		}

		[Fact]
		public void CutawayShowsItsLevelAndKeepsItsBandsThroughInitialisation()
		{
			// BeginInit and EndInit are called as designer code would, and the seven bands must
			// survive the pair.
			CutawayControl cutaway = new CutawayControl();
			((ISupportInitialize)cutaway).BeginInit();
			((ISupportInitialize)cutaway).EndInit();
			Assert.Equal(7, cutaway.BandCount);

			cutaway.Size = new Size(30, 120);
			cutaway.Level = 25;
			Bitmap bmp = new Bitmap(30, 120);
			using (Graphics g = Graphics.FromImage(bmp))
				cutaway.AlphaDraw(g);
			// Inset 2..118: the liquid top is at 118 - 116 * 25%.
			Assert.Equal(Color.FromArgb(0, 0, 255), Rgb(bmp.GetPixel(15, 100)));
			// Row 40 sits above the liquid top at 89, so it shows the empty colour.
			Assert.Equal(Color.FromArgb(50, 50, 50), Rgb(bmp.GetPixel(15, 40)));

			cutaway.Level = 150;
			// Level is capped at 100.
			Assert.Equal(100.0, cutaway.Level);

			// Band 2 (80..90) changes the fill to yellow.
			cutaway.AnimationMode = AnimationModeOptions.AnalogColorFill;
			// 85 is below 90 and at or above 80, giving index 1, the comment's band 2. The same
			// bitmap is drawn over again.
			cutaway.Level = 85;
			using (Graphics g = Graphics.FromImage(bmp))
				cutaway.AlphaDraw(g);
			Assert.Equal(Color.FromArgb(255, 255, 0), Rgb(bmp.GetPixel(15, 100)));
			bmp.Dispose();
		}

		/// <summary>
		/// A 100x50 canvas with one red triangle and no stroke, small enough to round-trip through
		/// category files.
		/// </summary>
		const string Triangle = "<Canvas Width=\"100\" Height=\"50\"><Polygon Fill=\"Red\" Points=\"0,0 100,0 50,50\"/></Canvas>";

		/// <summary>
		/// A category file with one symbol, written the way Category writes them.
		/// </summary>
		static Category WriteCategory(string dir, string name, string xaml)
		{
			Category cat = new Category();
			cat.Path = dir;
			cat.FileName = name + ".cat";
			cat.Description = name;
			// Returns 1 for a new file. A second call on an existing file returns -1, as checked
			// later.
			Assert.Equal(1, cat.CreateEmptyCategoryFile());
			CategorySymbol entry = new CategorySymbol();
			entry.SymbolType = (byte)SymbolTypeOptions.Xaml;
			entry.SymbolIndex = 0;
			entry.SymbolHandle = 1234;
			entry.Description = Category.EncryptData(NetString.StringToByteArray("Tank"));
			// Description and Data are stored through EncryptData, while DataSize is the plain
			// string's length. Reads later give back the plain text and the handle 1234.
			entry.Data = Category.EncryptData(NetString.StringToByteArray(xaml));
			entry.DataSize = xaml.Length;
			cat.AppendSymbol(entry);
			return cat;
		}

		/// <summary>
		/// A depth-first search through nested controls. It returns the first match in Controls
		/// order, or null when none matches.
		/// </summary>
		static Control Find(Control parent, string name)
		{
			foreach (Control c in parent.Controls)
			{
				if (c.Name == name)
					return c;
				Control inner = Find(c, name);
				if (inner != null)
					return inner;
			}
			return null;
		}

		/// <summary>
		/// Runs act on the property page of that type once the next call has opened it.
		/// </summary>
		static void WhenOpen(string pageType, Action<Form> act)
		{
			// This is the Windows Forms timer, so Tick runs on the UI thread once a message loop
			// pumps, here the open page's loop. The timer stops first so act runs at most once. If
			// no page of that type is open when it fires, nothing happens.
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				timer.Stop();
				foreach (Form page in Application.OpenForms)
				{
					if (page.GetType().Name == pageType)
					{
						act(page);
						break;
					}
				}
			};
			timer.Start();
		}

		[Fact]
		public void ChoosingASymbolOnThePropertyPageSetsTheControlsSymbol()
		{
			// The Guid in "N" format gives each run its own folder.
			string dir = Path.Combine(Path.GetTempPath(), "sympage" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				WriteCategory(dir, "Tanks", Triangle);
				StandardControl control = new StandardControl();
				// As a CatPath item in SymbolFactoryDotNet.Config would: the page lists that folder.
				object config = typeof(StandardControl).GetField("config", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
				Hashtable items = (Hashtable)config.GetType().GetField("items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(config);
				items["CatPath"] = dir;
				// Assigned inside the callback while the page is open and checked once
				// ShowPropertyPage returns.
				string listed = null;
				WhenOpen("OptionsPropertyPage", page =>
				{
					listed = (string)((ListBox)Find(page, "CategoryListBox")).Items[0];
					// A click on the first thumbnail chooses it.
					Control view = Find(page, "SymbolViewPanel");
					// OnMouseDown is protected, so it is invoked by reflection with a left click
					// at (10,10).
					typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
					// Setting DialogResult closes the page, which lets ShowPropertyPage return.
					page.DialogResult = DialogResult.OK;
				});
				// Blocks until the page closes. The timer armed above does the clicking meanwhile.
				new PropertyDesigner().ShowPropertyPage(control, null, null, "SyrozaOnly");
				Assert.Equal("Tanks", listed);
				// After OK the control holds the chosen triangle as its single element.
				Assert.Single(control.GetDataList("SyrozaOnly"));
				Assert.NotNull(control.DebugData);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ABreakpointTypedLastOnTheBandPageIsKeptOnOK()
		{
			CutawayControl cutaway = new CutawayControl();
			WhenOpen("CutawayPropertyPage", page =>
			{
				// The band editor is a private field declared on the page's base type, and its
				// value boxes sit in a private list. boxes[1] is the second band, which maps to
				// Band2Breakpoint.
				object bands = page.GetType().BaseType.GetField("bandAnimation", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
				ArrayList boxes = (ArrayList)bands.GetType().GetField("BandValueTextList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bands);
				((TextBox)boxes[1]).Text = "85";
				((Button)Find(page, "buttonOK")).PerformClick();
			});
			new PropertyDesigner().ShowPropertyPage(cutaway, null, null, "SyrozaOnly");
			Assert.Equal(85.0, cutaway.Band2Breakpoint);

			// The page's blink speed list (fast, medium, slow) and its values map both ways.
			Type misc = typeof(CutawayControl).Assembly.GetType("SymbolFactoryDotNet.MiscFunctions");
			for (int i = 0; i < 3; i++)
				Assert.Equal(i, misc.GetMethod("GetBlinkIndex").Invoke(null, new object[] { misc.GetMethod("GetBlinkValue").Invoke(null, new object[] { i }) }));
		}

		[Fact]
		public void CategoryFileRoundTripAndABadFileIsRefused()
		{
			string dir = Path.Combine(Path.GetTempPath(), "symcat" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				string xaml = Triangle;
				Category cat = WriteCategory(dir, "Tanks", xaml);
				// The file already exists, so a second create is refused.
				Assert.Equal(-1, cat.CreateEmptyCategoryFile());

				// Read back the way the symbol page browses it.
				ListBox list = new ListBox();
				CategoryTree tree = new CategoryTree(list, dir);
				// The folder holds one category, listed as "Tanks".
				Assert.Equal(1, tree.FillTree());
				Assert.Equal("Tanks", list.Items[0]);
				Category read = new Category();
				read.Path = dir;
				read.FileName = "Tanks.cat";
				Assert.Equal(1, read.ReadCategoryHeader());
				Assert.Equal(1, read.SymbolCount);
				Symbol symbol = new Symbol();
				Assert.Equal(1, read.ReadSymbolFromFile(0, ref symbol, 0xFFFFFFFFL));
				// The data comes back as the plain XAML, so reading reverses EncryptData.
				Assert.Equal(xaml, symbol.Data);
				Assert.Equal(1234L, symbol.SymbolHandle);
				// Once the data is set, the canvas size is taken from the XAML's Width and Height,
				// 100 by 50.
				symbol.SetData(symbol.Data, Consts.CodeSymbolReturnString);
				Assert.Equal(new Size(100, 50), symbol.GetCanvasSize());

				// A symbol appended once the file was read leaves the read ones readable.
				CategorySymbol second = new CategorySymbol();
				second.SymbolIndex = 1;
				second.SymbolHandle = 5678;
				second.Data = Category.EncryptData(NetString.StringToByteArray(xaml));
				second.DataSize = xaml.Length;
				read.AppendSymbol(second);
				Category again = new Category();
				// The full path is split on set and rebuilt unchanged on get.
				Assert.True(again.SetcompleteFilename(Path.Combine(dir, "Tanks.cat")));
				Assert.Equal(Path.Combine(dir, "Tanks.cat"), again.GetCompleteFileName());
				again.ReadCategoryHeader();
				// A fresh reader sees both the first symbol and the one appended after the earlier
				// read.
				Assert.Equal(1, again.ReadSymbolFromFile(0, ref symbol, 0xFFFFFFFFL));
				Assert.Equal(xaml, symbol.Data);
				Assert.Equal(1, again.ReadSymbolFromFile(1, ref symbol, 0xFFFFFFFFL));
				Assert.Equal(5678L, symbol.SymbolHandle);

				// A name without the extension is given it, for the file and for later opens.
				Category pumps = new Category();
				pumps.Path = dir;
				pumps.FileName = "Pumps";
				pumps.Description = "Pumps";
				Assert.Equal(1, pumps.CreateEmptyCategoryFile());
				Assert.Equal(1, pumps.ReadCategoryHeader());

				// A header that is not the Hashtable the readers expect.
				Catheader header = new Catheader();
				header.ID = "CAT".ToCharArray();
				header.Description = "Old".ToCharArray();
				header.Count = 1;
				// A Catheader object stored under the CategoryHeader key, in place of the
				// Hashtable the readers expect.
				using (ResXResourceWriter writer = new ResXResourceWriter(Path.Combine(dir, "Old.cat")))
					writer.AddResource("CategoryHeader", header);
				Category bad = new Category();
				bad.Path = dir;
				bad.FileName = "Old.cat";
				bad.ReadCategoryHeader();
				Symbol none = new Symbol();
				// The result of ReadCategoryHeader is not checked; reading any symbol from this
				// file must fail with -1.
				Assert.Equal(-1, bad.ReadSymbolFromFile(0, ref none, 0xFFFFFFFFL));
			}
			finally
			{
				// The recursive delete removes the category files, and it runs even when an
				// assertion fails.
				Directory.Delete(dir, true);
			}
		}
	}
}
