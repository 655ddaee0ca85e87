/*
 * Renders a vector symbol, parsed from a XAML canvas of polygons, polylines and ellipses, onto a
 * GDI+ Graphics. Two parsed copies are kept: the original tree as loaded, and a cache clone whose
 * fill colours are rewritten by the current fill mode. Every property setter that affects
 * appearance clears IsDataCacheValid. The next draw then calls CheckCacheFrameworkElement, which
 * re-clones and recolours the cache before any shape is drawn. Drawing fits the canvas into the
 * padded bounds, scales each element's points, and applies flip and rotation. DrawDoubleBuffer
 * does these on an offscreen bitmap, while DrawMetaFile uses world transforms on the target
 * Graphics.
 */
namespace SymbolFactoryNetEngine
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using DesignTimeTool;
    using System.Drawing.Drawing2D;
    using NetToolKit;
    using System.IO;
    using System.Windows.Forms;
    using System.Reflection;

    /// <summary>
    /// A serializable symbol with appearance settings (fill, background, flip, rotation, smoothing,
    /// stretch, padding) and the XAML it draws from. The parsed trees are excluded from
    /// serialization, but the raw xaml string and all settings are kept.
    /// </summary>
    [Serializable]
    public class Symbol : ICloneable, IDisposable
    {
        /// <summary>
        /// Named constants for a null handle and default values; the fields below carry their own
        /// initial values.
        /// </summary>
        private const int SymbolNull = -1;
        private static Color DefaultFillColor = Color.FromArgb(0, 0x80, 0);
        private static Color DefaultBackColor = Color.FromArgb(0xec, 0xe9, 0xd9);
        private const int DefaultFillColorMode = 0;
        private const int DefaultBackStyle = 0;
        private const int DefaultFlip = 1;
        private const int DefaultRotation = 1;
        private const bool DefaultStretch = false;
        private const int DefaultPadding = 1;
        /// <summary>
        /// A fixed handle value kept as a constant alongside the same literal used to initialise
        /// symbolHandle.
        /// </summary>
        private const long DefaultSymbolHandle = 0x19b0dbcL;
        private const string DefaultCategoryName = "1PMP.cat2";
        /// <summary>
        /// Process-wide defaults shared by all symbols. The static constructor fills them in, and
        /// ApplyOptionsToSymbol copies them onto one instance.
        /// </summary>
        public static SymbolOptions symbolOptions;
        /// <summary>
        /// Chooses the order used by ApplyGraphicsTransformToBitmap. When true the bitmap is
        /// mirrored before it is rotated, otherwise rotated first. With both a flip and a 90 or 270
        /// rotation set, the two orders give different images.
        /// </summary>
        public static bool FlipFirst = true;
        /// <summary>
        /// Raw XAML last given to the string constructor or SetData; GetData hands it back.
        /// </summary>
        private string xaml = null;
        internal static string xamlSymbolCurrentVersion = "1.0.1.7";
        public String xamlSymbolStoredVersion = String.Empty;
        public bool isXamlSymbolVersionChanged = false;

        /// <summary>
        /// Canvas size recorded when XAML is loaded; the parameterless constructor sets it to 1000
        /// by 960.
        /// </summary>
        public Size originalSize = new Size(1000, 960);

        private string description;
        private string categoryName = "2DSymbols";
        private int categoryIndex;
        private SymbolTypeOptions symbolType;
        private long symbolHandle = 0x19b0dbcL;
        private int symbolIndex;
        private Color fillColor = Color.FromArgb(0, 0x80, 0);
        private FillColorModeOptions fillColorMode;
        /// <summary>
        /// Runs after the static constructor has replaced DefaultBackColor, so new instances start
        /// with a white background, not the colour in the field declaration above.
        /// </summary>
        private Color backColor = DefaultBackColor;
        private BackStyleOptions backStyle;
        private FlipOptions flip;
        private short rotation;
        private bool smoothing = true;
        private bool stretch;
        private Size size = new Size(0, 0);
        private int padding;
        /// <summary>
        /// Read and written only through IsDemo; setting it does not invalidate the colour cache.
        /// </summary>
        private bool isDemo = true;
        private bool enableDefaultXamlFile;
        /// <summary>
        /// True while the cache tree matches the current settings. SetModifiedFlag clears it and
        /// CheckCacheFrameworkElement sets it after recolouring.
        /// </summary>
        private bool isDataCacheValid;

        /// <summary>
        /// Parsed original tree; not serialized, so it is null after deserialization until SetData
        /// or LoadDefaultXaml supplies XAML.
        /// </summary>
        [NonSerialized]
        private NetXamlParser ao;
        /// <summary>
        /// Recoloured working copy of the original tree; the draw methods read shapes and
        /// canvasSize only from this one.
        /// </summary>
        [NonSerialized]
        private NetXamlParser ap;

        private string data;
        private string thumbData;
        /// <summary>
        /// Element type codes compared against Element.type in the draw loops; an element with any
        /// other code is skipped.
        /// </summary>
        private const int PolygonType = 1;
        private const int PolylineType = 2;
        private const int EllipseType = 3;

        /// <summary>
        /// Starts with no parsed XAML and an invalid cache. Whether the first draw has something to
        /// render then depends on EnableDefaultXamlFile.
        /// </summary>
        public Symbol()
        {
            this.ThumbData = null;
            this.Data = null;
            this.IsDataCacheValid = false;

            // set default framework element size for empty
            this.SymbolSize = new Size(1000, 960);
            // Keeps originalSize equal to the 1000 by 960 default just assigned to SymbolSize.
            this.originalSize = this.SymbolSize;
        }

        /// <summary>
        /// Parses the XAML immediately and sizes the symbol from the parsed canvas. The property
        /// setters used here leave the cache flagged invalid, so the first draw still recolours the
        /// clone.
        /// </summary>
        public Symbol(string xamlData)
        {
            this.ThumbData = null;
            this.Data = null;
            this.IsDataCacheValid = false;

            xaml = xamlData;
            this.OriginalFrameworkElement = new NetXamlParser(xamlData);
            // The cache starts as a separate clone so later recolouring never alters the original
            // tree.
            this.CacheFrameworkElement = this.OriginalFrameworkElement.GetClone();
            this.SymbolSize = this.OriginalFrameworkElement.canvasSize;
            this.originalSize = this.SymbolSize;
        }

        /// <summary>
        /// Overrides the field initialiser for DefaultBackColor with white before any instance is
        /// created. It also seeds the shared options with the original fill mode, the default green
        /// fill, a horizontal flip and a rotation of 1.
        /// </summary>
        static Symbol()
        {
            Symbol.DefaultFillColor = Color.FromArgb(0, 0x80, 0);
            Symbol.DefaultBackColor = Color.White;
            symbolOptions.FillColorMode = FillColorModeOptions.Original;
            symbolOptions.FillColor = DefaultFillColor;
            symbolOptions.BackColor = DefaultBackColor;
            symbolOptions.Flip = FlipOptions.Horizontal;
            symbolOptions.Rotation = 1;
        }



        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        public string CategoryName
        {
            get
            {
                return this.categoryName;
            }
            set
            {
                this.categoryName = value;
            }
        }

        /// <summary>
        /// Like most setters below, this invalidates the colour cache so the next draw rebuilds it.
        /// </summary>
        public int CategoryIndex
        {
            get
            {
                return this.categoryIndex;
            }
            set
            {
                this.categoryIndex = value;
                this.SetModifiedFlag();
            }
        }

        public SymbolTypeOptions SymbolType
        {
            get
            {
                return this.symbolType;
            }
            set
            {
                this.symbolType = value;
                this.SetModifiedFlag();
            }
        }

        /// <summary>
        /// Negative handles are ignored silently: the old value stays and the cache is not
        /// invalidated.
        /// </summary>
        public long SymbolHandle
        {
            get
            {
                return this.symbolHandle;
            }
            set
            {
                if (value < 0L)
                {
                    return;
                }
                this.symbolHandle = value;
                this.SetModifiedFlag();
            }
        }

        /// <summary>
        /// Negative indexes are ignored silently, as with SymbolHandle.
        /// </summary>
        public int SymbolIndex
        {
            get
            {
                return this.symbolIndex;
            }
            set
            {
                if (value < 0)
                {
                    return;
                }
                this.symbolIndex = value;
                this.SetModifiedFlag();
            }
        }

        /// <summary>
        /// Assigning the current colour again is a no-op, so redundant sets do not force a cache
        /// rebuild.
        /// </summary>
        public Color FillColor
        {
            get
            {
                return this.fillColor;
            }
            set
            {
                if (this.fillColor == value)
                {
                    return;
                }
                this.fillColor = value;
                this.SetModifiedFlag();
            }
        }

        /// <summary>
        /// Selects how CheckCacheFrameworkElement rewrites each element's fill: Shaded, Solid,
        /// Hollow, or Original which leaves the XAML colours unchanged.
        /// </summary>
        public FillColorModeOptions FillColorMode
        {
            get
            {
                return this.fillColorMode;
            }
            set
            {
                if (this.fillColorMode == value)
                {
                    return;
                }
                this.fillColorMode = value;
                this.SetModifiedFlag();
            }
        }

        public Color BackColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
                if (this.backColor == value)
                {
                    return;
                }
                this.backColor = value;
                this.SetModifiedFlag();
            }
        }

        public BackStyleOptions BackStyle
        {
            get
            {
                return this.backStyle;
            }
            set
            {
                if (this.backStyle == value)
                {
                    return;
                }
                this.backStyle = value;
                this.SetModifiedFlag();
            }
        }

        public FlipOptions Flip
        {
            get
            {
                return this.flip;
            }
            set
            {
                if (this.flip == value)
                {
                    return;
                }
                this.flip = value;
                this.SetModifiedFlag();
            }
        }

        /// <summary>
        /// The draw code recognises only 90, 180 and 270. Any other value, including the default 0,
        /// draws unrotated, although aspect fitting still treats only 90 and 270 as swapping width
        /// and height.
        /// </summary>
        public short Rotation
        {
            get
            {
                return this.rotation;
            }
            set
            {
                if (this.rotation == value)
                {
                    return;
                }
                this.rotation = value;
                this.SetModifiedFlag();
            }
        }

        /// <summary>
        /// Turns on anti-aliasing for the Graphics that the shapes are drawn into.
        /// </summary>
        [Editor(typeof(MyBoolEditor), typeof(UITypeEditor)), TypeConverter(typeof(MyBoolConverter))]
        public bool Smoothing
        {
            get
            {
                return this.smoothing;
            }
            set
            {
                if (this.smoothing == value)
                {
                    return;
                }
                this.smoothing = value;
                this.SetModifiedFlag();
            }
        }

        /// <summary>
        /// When true the symbol fills the padded bounds exactly; when false GetAspectRectangle
        /// keeps the canvas proportions.
        /// </summary>
        public bool Stretch
        {
            get
            {
                return this.stretch;
            }
            set
            {
                if (this.stretch == value)
                {
                    return;
                }
                this.stretch = value;
                this.SetModifiedFlag();
            }
        }

        /// <summary>
        /// Plain storage; unlike the appearance setters it does not touch the cache flag.
        /// </summary>
        public Size SymbolSize
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }

        /// <summary>
        /// Pixels removed from each side of the draw bounds. For example, bounds (10,10,100,100)
        /// with padding 2 give a drawing area of (12,12,96,96).
        /// </summary>
        public int Padding
        {
            get
            {
                return this.padding;
            }
            set
            {
                if (this.padding == value)
                {
                    return;
                }
                this.padding = value;
                this.SetModifiedFlag();
            }
        }

        public bool IsDemo
        {
            get
            {
                return this.isDemo;
            }
            set
            {
                if (this.isDemo == value)
                {
                    return;
                }
                this.isDemo = value;
            }
        }

        public bool EnableDefaultXamlFile
        {
            get
            {
                return this.enableDefaultXamlFile;
            }
            set
            {
                this.enableDefaultXamlFile = value;
            }
        }

        public bool IsDataCacheValid
        {
            get
            {
                return this.isDataCacheValid;
            }
            set
            {
                this.isDataCacheValid = value;
            }
        }

        /// <summary>
        /// Replacing the original tree invalidates the cache, so the next draw re-clones it.
        /// </summary>
        public virtual NetXamlParser OriginalFrameworkElement
        {
            get
            {
                return this.ao;
            }
            set
            {
                this.ao = value;
                this.SetModifiedFlag();
            }
        }

        /// <summary>
        /// Setting this also clears the cache flag. CheckCacheFrameworkElement assigns it first and
        /// marks the cache valid only afterwards.
        /// </summary>
        public NetXamlParser CacheFrameworkElement
        {
            get
            {
                return this.ap;
            }
            set
            {
                this.ap = value;
                this.SetModifiedFlag();
            }
        }

        public string Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
                this.SetModifiedFlag();
            }
        }

        public string ThumbData
        {
            get
            {
                return this.thumbData;
            }
            set
            {
                this.thumbData = value;
            }
        }

        /// <summary>
        /// Fixed help text for the fill colour mode property, one option per line separated by
        /// newline characters.
        /// </summary>
        public string FillColorModeString()
        {
            return "Fill Color Mode: \n " +
       "Shaded is a gradient color with a 'Fill Color'\n" +
   "Original is from the xml file\n" +
   "Hollow is a transparent color with a 'Fill Color'.\n" +
           "Solid is a 'Fill Color'";
        }

        public string BackStyleString()
        {
            return "Back Style: \n " +
       "Opaque will draw a background behind the symbol using the 'Back Color'\n" +
     "Transparent is a transparent background color";
        }

        public string BlinkModeString()
        {
            return "Blink Mode: \n " +
       "Blink Flash On and Off\n" +
   "Normal is with no blink\n" +
          "Blink is On and Off with Speed Property";
        }

        public string BlinkSpeedString()
        {
            return "Blink Speed: \n " +
   "Speed is the amount of time the symbol is 'On or Off'";
        }

        public string FlipString()
        {
            return "Flip: \n " +
       "Flips the symbol about the horizontal or vertical axis.";
        }

        public string RotationString()
        {
            return "Rotation: \n " +
           "Rotates the symbol either 90, 180, or 270 degrees, Enter value as a number such as 180, 90.";
        }


        /// <summary>
        /// Parses the built-in default XAML into both trees. If GetDefaultXamlString yields null,
        /// both trees are left untouched.
        /// </summary>
        public void LoadDefaultXaml()
        {
            string xamlString = Symbol.GetDefaultXamlString();

            if (xamlString == null)
            {
                return;
            }

            this.OriginalFrameworkElement = new NetXamlParser(xamlString);
            this.CacheFrameworkElement = this.OriginalFrameworkElement.GetClone();

            return;
        }

        /// <summary>
        /// Returns the embedded "Symbol.xml" resource of this assembly when present. Otherwise it
        /// builds an inline 1000 by 960 canvas of polygons, polylines and small transparent
        /// ellipses. Any exception is swallowed and the result is then null.
        /// </summary>
        public static string GetDefaultXamlString()
        {
            string xamlString = null;
            Assembly Asm = Assembly.GetExecutingAssembly();
            Stream Strm = null;
            try
            {
                if (Asm != null)
                {
                    Strm = Asm.GetManifestResourceStream("Symbol.xml");
                }
                if (Strm != null)
                {
                    // Reads the whole resource in one call into a buffer sized from the stream
                    // length, then converts the bytes to a string.
                    byte[] arr = new byte[Strm.Length];
                    Strm.Read(arr, 0, (int)Strm.Length);
                    xamlString = NetString.ByteArrayToString(arr);
                    Strm.Close();
                    Strm = null;
                }
                else
                {
                    // Fallback canvas whose size matches the 1000 by 960 default used by the
                    // parameterless constructor.
                    xamlString = "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Background=\"#FFFFFF\" ";
                    xamlString += "Width=\"1000\" Height=\"960\">";
                    xamlString += "<Polygon Fill=\"LightBlue\" Stroke=\"Blue\" StrokeThickness=\"5\" ";
                    xamlString += "Points=\"640,151 178,418 178,571 640,836 909,680 909,311\"></Polygon>";
                    xamlString += "<Polygon Fill=\"LightBlue\" Stroke=\"Blue\" StrokeThickness=\"5\" Points=\"638,151 183,416 485,598 870,252\">";
                    xamlString += "</Polygon><Polyline Stroke=\"Blue\" StrokeThickness=\"5\" Points=\"182,416 182,571 483,750 483,600\">";
                    xamlString += "</Polyline><Polyline Stroke=\"Blue\" StrokeThickness=\"5\" Points=\"483,750 640,836 640,680 485,598\">";
                    xamlString += "</Polyline><Polyline Stroke=\"Blue\" StrokeThickness=\"5\" Points=\"485,598 909,680 909,311 870,252 640,682\">";
                    xamlString += "</Polyline><Polyline Stroke=\"Blue\" StrokeThickness=\"5\" Points=\"480,600 640,682 870,252\"></Polyline>";
                    xamlString += "<Ellipse Canvas.Left=\"426\" Canvas.Top=\"115\" Width=\"10\" Height=\"10\" StrokeThickness=\"0\" ";
                    xamlString += "Canvas.ZIndex=\"10\" Fill=\"Transparent\"/>";
                    xamlString += "<Ellipse Canvas.Left=\"102\" Canvas.Top=\"365\" Width=\"10\" Height=\"10\" StrokeThickness=\"0\" ";
                    xamlString += "Canvas.ZIndex=\"10\" Fill=\"Transparent\"/>";
                    xamlString += "<Ellipse Canvas.Left=\"426\" Canvas.Top=\"770\" Width=\"10\" Height=\"10\" StrokeThickness=\"0\" ";
                    xamlString += "Canvas.ZIndex=\"10\" Fill=\"Transparent\"/>";
                    xamlString += "<Ellipse Canvas.Left=\"748\" Canvas.Top=\"432\" Width=\"10\" Height=\"10\" StrokeThickness=\"0\" ";
                    xamlString += "Canvas.ZIndex=\"10\" Fill=\"Transparent\"/>";
                    xamlString += "<Ellipse Canvas.Left=\"820\" Canvas.Top=\"267\" Width=\"10\" Height=\"10\" StrokeThickness=\"0\" ";
                    xamlString += "Canvas.ZIndex=\"10\" Fill=\"Transparent\"/>";
                    xamlString += "<Ellipse Canvas.Left=\"144\" Canvas.Top=\"430\" Width=\"10\" Height=\"10\" StrokeThickness=\"0\" ";
                    xamlString += "Canvas.ZIndex=\"10\" Fill=\"Transparent\"/>";
                    xamlString += "<Ellipse Canvas.Left=\"869\" Canvas.Top=\"738\" Width=\"10\" Height=\"10\" StrokeThickness=\"0\" ";
                    xamlString += "Canvas.ZIndex=\"10\" Fill=\"Transparent\"/>";
                    xamlString += "<Ellipse Canvas.Left=\"940\" Canvas.Top=\"765\" Width=\"10\" Height=\"10\" StrokeThickness=\"0\" ";
                    xamlString += "Canvas.ZIndex=\"10\" Fill=\"Transparent\"/>";
                    xamlString += "</Canvas>";
                }
            }
            catch (Exception)
            {
            }
            return xamlString;
        }

        /// <summary>
        /// Draws at normal (non-thumbnail) size through the double-buffered path; returns 1 on
        /// success and -1 on failure.
        /// </summary>
        public virtual short Draw(Graphics g, Rectangle bounds)
        {
            return this.Draw(g, bounds, false);
        }

        public virtual short Draw(Graphics g, Rectangle bounds, bool DrawThum)
        {
            return this.DrawDoubleBuffer(g, bounds, DrawThum);
        }

        /// <summary>
        /// Renders every cached element into an offscreen bitmap sized to the unrotated fitted
        /// area. It then flips and rotates that bitmap and copies it unscaled to the fitted
        /// rectangle. Returns -1 for a null Graphics, zero-sized bounds, no usable XAML, or a
        /// fitted area under 2 pixels on a side.
        /// </summary>
        public virtual short DrawDoubleBuffer(Graphics g, Rectangle bounds, bool DrawThum)
        {
            if (g == null)
            {
                return -1;
            }
            if (bounds.Width == 0 || bounds.Height == 0)
            {
                return -1;
            }
            // Rebuilds and recolours the cache tree if any setting changed since the last draw.
            if (this.CheckCacheFrameworkElement() == false)
            {
                return -1;
            }
            SolidBrush fillBrush = new SolidBrush(this.FillColor);
            Pen redPen = new Pen(Color.Red, 1.0f);
            Rectangle origPaddingRect = new Rectangle(new Point(bounds.X + this.Padding,
                bounds.Y + this.Padding), new Size(bounds.Width - 2 * this.Padding,
                bounds.Height - 2 * this.Padding));
            // Fits the canvas into a rectangle at the origin, then shifts the result by the padded
            // origin so it lands inside the target bounds.
            Rectangle aspectRect = this.GetAspectRectangle(new Rectangle(new Point(0, 0), origPaddingRect.Size));
            aspectRect.X += origPaddingRect.X;
            aspectRect.Y += origPaddingRect.Y;

            Rectangle transposedSize;
            // Shapes are drawn unrotated and the bitmap is rotated afterwards. For 90 or 270 the
            // bitmap is therefore made with width and height swapped, so that after RotateBitmap
            // it matches aspectRect. For example, a 96 by 50 target gives a 50 by 96 bitmap.
            if (this.Rotation != 90 && this.Rotation != 270)
            {
                transposedSize = new Rectangle(0, 0, aspectRect.Width, aspectRect.Height);
            }
            else
            {
                transposedSize = new Rectangle(0, 0, aspectRect.Height, aspectRect.Width);
            }

            int destBmpWidth = transposedSize.Width;
            int destBmpHeight = transposedSize.Height;
            if (destBmpWidth < 2 || destBmpHeight < 2)
            {
                return -1;
            }
            Bitmap destBitmap = new Bitmap(destBmpWidth, destBmpHeight);
            Graphics destBitmapGraphics = Graphics.FromImage(destBitmap);
            if (this.Smoothing)
            {
                destBitmapGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            }
            // The opaque background is painted inside the bitmap, so it is flipped and rotated
            // with the shapes.
            if (this.BackStyle == BackStyleOptions.Opaque)
            {
                this.DrawBackground(destBitmapGraphics, transposedSize);
            }

            // loop through framework element
            Rectangle srcRect = new Rectangle(new Point(0, 0), this.CacheFrameworkElement.canvasSize);
            // Brush and pen are reused across elements; their colour is reset from each element
            // and the pen width is reset to 1 every pass.
            for (int i = 0; i < this.CacheFrameworkElement.ElementList.Count; i++)
            {
                Element element = (Element)this.CacheFrameworkElement.ElementList[i];
                fillBrush.Color = element.fillColor;
                redPen.Color = element.stroke;
                redPen.Width = 1;

                if (element.type == Symbol.PolygonType)
                {
                    this.DrawPolygonData(destBitmapGraphics, fillBrush, redPen, srcRect, transposedSize, element);
                }
                else if (element.type == Symbol.PolylineType)
                {
                    this.DrawPolylineData(destBitmapGraphics, fillBrush, redPen, srcRect, transposedSize, element);
                }
                else if (element.type == Symbol.EllipseType)
                {
                    this.DrawEllipseData(destBitmapGraphics, fillBrush, redPen, srcRect, transposedSize, element);
                }
            }

            // Flip and rotation happen on the finished bitmap, in the order chosen by FlipFirst.
            this.ApplyGraphicsTransformToBitmap(ref destBitmap);
            // Unscaled copy: the bitmap already has aspectRect's size once the 90 or 270 swap is
            // undone by rotation.
            g.DrawImageUnscaled(destBitmap, aspectRect);

            fillBrush.Color = Color.Red;
            destBitmapGraphics.Dispose();
            destBitmap.Dispose();
            fillBrush.Dispose();
            redPen.Dispose();

            return 1;
        }

        /// <summary>
        /// Draws the shapes straight onto the supplied graphics, with no intermediate bitmap.
        /// Because of that, the bitmap flip step is not applied here, and rotation is applied as a
        /// transform. It returns 1 or -1 under the same conditions as DrawDoubleBuffer.
        /// </summary>
        public short DrawMetaFile(Graphics bmpGraphics, Rectangle bounds, bool DrawThum)
        {
            if (bmpGraphics == null)
            {
                return -1;
            }
            if (bounds.Width == 0 || bounds.Height == 0)
            {
                return -1;
            }
            if (this.CheckCacheFrameworkElement() == false)
            {
                return -1;
            }
            SolidBrush fillBrush = new SolidBrush(this.FillColor);
            Pen redPen = new Pen(Color.Red, 1.0f);
            Rectangle origPaddingRect = new Rectangle(new Point(bounds.X + this.Padding,
                bounds.Y + this.Padding), new Size(bounds.Width - 2 * this.Padding,
                bounds.Height - 2 * this.Padding));
            Rectangle aspectRect = this.GetAspectRectangle(new Rectangle(new Point(0, 0), origPaddingRect.Size));
            aspectRect.X += origPaddingRect.X;
            aspectRect.Y += origPaddingRect.Y;

            Rectangle transposedSize;
            if (this.Rotation != 90 && this.Rotation != 270)
            {
                transposedSize = new Rectangle(0, 0, aspectRect.Width, aspectRect.Height);
            }
            else
            {
                transposedSize = new Rectangle(0, 0, aspectRect.Height, aspectRect.Width);
            }
            int destBmpWidth = transposedSize.Width;
            int destBmpHeight = transposedSize.Height;
            if (destBmpWidth < 2 || destBmpHeight < 2)
            {
                return -1;
            }
            if (this.Smoothing)
            {
                bmpGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            }
            if (this.BackStyle == BackStyleOptions.Opaque)
            {
                this.DrawBackground(bmpGraphics, bounds);
            }

            // Saves the caller's transform so the translate and rotate below affect only this
            // symbol and are undone by Restore.
            GraphicsState state = bmpGraphics.Save();
            // Moves the origin to the centre of the fitted rectangle. Rotating about that point
            // and then shifting back by half the unrotated size places the rotated drawing exactly
            // over aspectRect.
            bmpGraphics.TranslateTransform(aspectRect.X + aspectRect.Width / 2.0f, aspectRect.Y + aspectRect.Height / 2.0f);
            if (this.Rotation == 90)
            {
                // RotateTransform turns clockwise on screen, so 270 here gives the same quarter
                // turn counter-clockwise that RotateBitmap uses for a Rotation of 90.
                bmpGraphics.RotateTransform(270.0f);
            }
            else if (this.Rotation == 180)
            {
                bmpGraphics.RotateTransform(180.0f);
            }
            else if (this.Rotation == 270)
            {
                bmpGraphics.RotateTransform(90.0f);
            }
            bmpGraphics.TranslateTransform(-transposedSize.Width / 2.0f, -transposedSize.Height / 2.0f);

            // loop through framework element
            Rectangle srcRect = new Rectangle(new Point(0, 0), this.CacheFrameworkElement.canvasSize);
            for (int i = 0; i < this.CacheFrameworkElement.ElementList.Count; i++)
            {
                Element element = (Element)this.CacheFrameworkElement.ElementList[i];
                fillBrush.Color = element.fillColor;
                redPen.Color = element.stroke;
                redPen.Width = 1;

                if (element.type == Symbol.PolygonType)
                {
                    this.DrawPolygonData(bmpGraphics, fillBrush, redPen, srcRect, transposedSize, element);
                }
                else if (element.type == Symbol.PolylineType)
                {
                    this.DrawPolylineData(bmpGraphics, fillBrush, redPen, srcRect, transposedSize, element);
                }
                else if (element.type == Symbol.EllipseType)
                {
                    this.DrawEllipseData(bmpGraphics, fillBrush, redPen, srcRect, transposedSize, element);
                }
            }

            bmpGraphics.Restore(state);
            fillBrush.Color = Color.Red;
            fillBrush.Dispose();
            redPen.Dispose();

            return 1;
        }

        /// <summary>
        /// Overlays two strings in translucent red (alpha 50), one horizontal near the vertical
        /// middle of the bounds and one vertical near the horizontal middle.
        /// </summary>
        public void DrawDemo(Graphics g, Rectangle bounds)
        {
            Color myColor = Color.FromArgb(50, 0xff, 0, 0);
            SolidBrush myBrush = new SolidBrush(myColor);
            Pen myPen = new Pen(myBrush, 5.0f);
            Font myFont = new Font("Microsoft Sans Serif", 10.0f, FontStyle.Regular);
            StringFormat strFormat = new StringFormat(StringFormatFlags.NoWrap);

            g.DrawString("PRIVAVEX DEMO", myFont, myBrush, new Point(bounds.Left, (bounds.Height / 2) - 5 + bounds.Top), strFormat);
            strFormat.FormatFlags = strFormat.FormatFlags | StringFormatFlags.DirectionVertical;
            g.DrawString("PRIVAVEX DEMO", myFont, myBrush, new Point((bounds.Width / 2) - 5 + bounds.Left, bounds.Top), strFormat);
            myPen.Dispose();
            myPen = null;
            myFont.Dispose();
            myFont = null;
            strFormat.Dispose();
            strFormat = null;
        }

        /// <summary>
        /// Scales points in place by the whole-number ratio of destination to source size; a zero
        /// source width or height is treated as 1. Returns -1 for a null array and 1 otherwise.
        /// </summary>
        private int ChangePoints1(ref Point[] points, Rectangle srcSize, Rectangle destSize)
        {
            if (points == null)
            {
                return -1;
            }

            int nWidthSrc = Math.Abs(srcSize.Right - srcSize.Left);
            if (nWidthSrc == 0)
            {
                nWidthSrc = 1;
            }
            int nHeightSrc = Math.Abs(srcSize.Bottom - srcSize.Top);
            if (nHeightSrc == 0)
            {
                nHeightSrc = 1;
            }
            // Integer division, so the scale factor is truncated; a 100-wide destination over a
            // 1000-wide source gives 0.
            int deltaHeight = (destSize.Height / nHeightSrc);
            int deltaWidth = (destSize.Width / nWidthSrc);
            points[0].X = 10;
            for (int i = 0; i < points.Length; i++)
            {
                points[i].X = points[i].X * deltaWidth;
                points[i].Y = points[i].Y * deltaHeight;
            }
            return 1;
        }

        /// <summary>
        /// Returns the area to draw into. When stretching, that is the whole destination. Otherwise
        /// NetRectangle.NetBoundObjectInRect fits the cache canvas size, with width and height
        /// swapped for 90 or 270 so the fitted box has the rotated proportions.
        /// </summary>
        private Rectangle GetAspectRectangle(Rectangle destSize)
        {
            Rectangle aspectRectSize;
            if (!this.Stretch)
            {
                if (this.Rotation == 90 || this.Rotation == 270)
                {
                    aspectRectSize = NetRectangle.NetBoundObjectInRect(destSize, this.CacheFrameworkElement.canvasSize.Height, this.CacheFrameworkElement.canvasSize.Width, false);
                }
                else
                {
                    aspectRectSize = NetRectangle.NetBoundObjectInRect(destSize, this.CacheFrameworkElement.canvasSize.Width, this.CacheFrameworkElement.canvasSize.Height, false);
                }
            }
            else
            {
                aspectRectSize = new Rectangle(destSize.Left, destSize.Top, destSize.Width, destSize.Height);
            }
            return aspectRectSize;
        }

        /// <summary>
        /// Same fitting rule as the overload above, but with a caller-supplied source size instead
        /// of the cache canvas size.
        /// </summary>
        private Rectangle GetAspectRectangle(Rectangle destSize, Size srcSize)
        {
            Rectangle aspectRectSize;
            if (!this.Stretch)
            {
                if (this.Rotation == 90 || this.Rotation == 270)
                {
                    aspectRectSize = NetRectangle.NetBoundObjectInRect(destSize, srcSize.Height, srcSize.Width, false);
                }
                else
                {
                    aspectRectSize = NetRectangle.NetBoundObjectInRect(destSize, srcSize.Width, srcSize.Height, false);
                }
            }
            else
            {
                aspectRectSize = destSize;
            }
            return aspectRectSize;
        }

        /// <summary>
        /// Scales a polygon from canvas coordinates into the drawing rectangle, fills it, and
        /// outlines it with a 1-pixel pen.
        /// </summary>
        private void DrawPolygonData(Graphics bmpGraphics, SolidBrush fillBrush, Pen redPen,
            Rectangle srcSize, Rectangle destSize, Element element)
        {
            Point tmpPoint = new Point(0, 0);
            Point[] points = (Point[])element.points.ToArray(tmpPoint.GetType());
            if (points.Length <= 0)
            {
                return;
            }
            // A single point is doubled into a two-point array before scaling and drawing.
            if (points.Length == 1)
            {
                ArrayList list = new ArrayList(3);
                list.Add(points[0]);
                list.Add(points[0]);
                points = (Point[])list.ToArray(tmpPoint.GetType());
                list.Clear();
                list = null;
            }
            NetGeometry ng = new NetGeometry();
            // StretchPoints maps the points from the canvas rectangle onto the destination
            // rectangle in place.
            ng.StretchPoints(srcSize, destSize, ref points);
            if (FillColorMode != FillColorModeOptions.Hollow)
            {
                bmpGraphics.FillPolygon(fillBrush, points, FillMode.Winding);
            }
            else
            {
                // Hollow mode fills with a transparent brush. The loop sets the brush colour again
                // for the next element, so this does not carry over.
                fillBrush.Color = Color.Transparent;
                bmpGraphics.FillPolygon(fillBrush, points, FillMode.Winding);
            }
            // A stroke whose red, green and blue are all 255 is treated as no outline, whatever
            // its alpha.
            if (redPen.Color.R == 255 && redPen.Color.G == 255 && redPen.Color.B == 255)
            {
            }
            else
            {
                bmpGraphics.DrawPolygon(redPen, points);
            }
        }

        /// <summary>
        /// Draws an open chain of line segments through the scaled points; polylines are never
        /// filled, so fillBrush is not used.
        /// </summary>
        private void DrawPolylineData(Graphics bmpGraphics, SolidBrush fillBrush, Pen redPen,
            Rectangle srcSize, Rectangle destSize, Element element)
        {
            Point tmpPoint = new Point(0, 0);
            Point[] points = (Point[])element.points.ToArray(tmpPoint.GetType());
            if (points.Length <= 0)
            {
                return;
            }
            if (points.Length == 1)
            {
                ArrayList list = new ArrayList(3);
                list.Add(points[0]);
                list.Add(points[0]);
                points = (Point[])list.ToArray(tmpPoint.GetType());
                list.Clear();
                list = null;
            }

            NetGeometry ng = new NetGeometry();
            ng.StretchPoints(srcSize, destSize, ref points);
            // Type value 1 marks each point as a line point for GraphicsPath.
            byte[] types = new byte[points.Length];
            int i;
            for (i = 0; i < points.Length; i++)
            {
                types[i] = 1;
            }
            GraphicsPath p = new GraphicsPath(points, types);
            bmpGraphics.DrawPath(redPen, p);
        }

        /// <summary>
        /// The parsed ellipse stores its top-left corner as the first point and its width and
        /// height as the second. The size is first turned into an absolute bottom-right corner so
        /// both corners scale together, then subtracted back into a scaled width and height.
        /// </summary>
        private void DrawEllipseData(Graphics bmpGraphics, SolidBrush fillBrush, Pen redPen,
            Rectangle srcSize, Rectangle destSize, Element element)
        {
            Point tmpPoint = new Point(0, 0);
            Point[] points = { tmpPoint, tmpPoint };
            if (element.points.Count <= 0)
            {
                return;
            }
            points = (Point[])element.points.ToArray(tmpPoint.GetType());
            if (points.Length > 1)
            {
                // For example, Canvas.Left 426, Top 115 with a 10 by 10 size becomes corners
                // (426,115) and (436,125) before scaling.
                points[1].X += points[0].X;
                points[1].Y += points[0].Y;
            }

            NetGeometry ng = new NetGeometry();
            ng.StretchPoints(srcSize, destSize, ref points);
            Pen tmpPen = new Pen(element.stroke, 1.0f);
            fillBrush.Color = element.fillColor;
            Point point = points[0];
            Point delta = points[1];
            delta.X -= point.X;
            delta.Y -= point.Y;
            // Fill and outline are each drawn only when the element marks that colour as used, so
            // an ellipse may have neither.
            if (element.IsFillColorUsed == true)
            {
                bmpGraphics.FillEllipse(fillBrush, point.X, point.Y, delta.X, delta.Y);
            }
            if (element.IsStrokeColorUsed == true)
            {
                bmpGraphics.DrawEllipse(tmpPen, point.X, point.Y, delta.X, delta.Y);
            }
            tmpPen.Dispose();
        }

        /// <summary>
        /// Returns true at once while the cache is valid. Otherwise it re-clones the original tree,
        /// or loads the default XAML if there is no original and EnableDefaultXamlFile is set. It
        /// returns false when there is nothing to draw, and then applies FillColorMode to every
        /// element's fill.
        /// </summary>
        protected bool CheckCacheFrameworkElement()
        {
            if (this.IsDataCacheValid)
            {
                return true;
            }
            if (this.OriginalFrameworkElement == null)
            {
                if (this.EnableDefaultXamlFile)
                {
                    this.LoadDefaultXaml();
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // A fresh clone each time, so recolouring starts from the XAML colours rather than
                // compounding earlier recolours.
                this.CacheFrameworkElement = this.OriginalFrameworkElement.GetClone();
            }

            // update colors in cache framework element
            // use fill color to update elements
            if (this.CacheFrameworkElement != null)
            {
                for (int i = 0; i < this.CacheFrameworkElement.ElementList.Count; i++)
                {
                    Element element = (Element)this.CacheFrameworkElement.ElementList[i];

                    // Shaded maps the element's own colour onto a gradient of FillColor, keeping
                    // light and dark differences. Solid replaces every fill with FillColor. Hollow
                    // makes fills transparent. Original leaves the colours as parsed.
                    if (this.FillColorMode == FillColorModeOptions.Shaded)
                    {
                        Color grayScale = NetColor.GrayscaleToColorGradient(element.fillColor, this.FillColor);
                        Color dest = NetColor.GetInterpolatedColor(element.fillColor, grayScale, 1000);
                        element.fillColor = dest;
                    }
                    else if (this.FillColorMode == FillColorModeOptions.Solid)
                    {
                        Color dest = NetColor.GetInterpolatedColor(element.fillColor, this.FillColor, 1000);
                        element.fillColor = dest;
                    }
                    else if (this.FillColorMode == FillColorModeOptions.Hollow)
                    {
                        element.fillColor = Color.Transparent;
                    }
                    // Stores the adjusted element back into its list slot so the cache holds the
                    // recoloured value.
                    this.CacheFrameworkElement.ElementList[i] = element;
                }
            }
            // Marked valid only after the cache assignment above, because that setter clears the
            // flag again.
            this.SetModifiedFlag(false);
            return true;
        }

        /// <summary>
        /// Draws the symbol at the origin, scaled into a rectangle of the given size, through the
        /// double-buffered path with the thumbnail flag set.
        /// </summary>
        public void DrawThumb(Graphics g, Size size)
        {
            Rectangle destRect = new Rectangle(new Point(0, 0), size);
            this.DrawDoubleBuffer(g, destRect, true);
        }

        /// <summary>
        /// Builds a world transform that rotates the drawing about the origin and shifts it back
        /// into the bitmap. It then combines that with a mirror matrix for the flip option and
        /// installs the result on g, replacing its current transform.
        /// </summary>
        private void SetGraphicsTransformToBmp(Graphics g, Rectangle bmpSize,
            bool DrawThum)
        {
            Point[] updPts = new Point[3];
            updPts[0].X = 0;
            updPts[0].Y = 0;
            updPts[1].X = bmpSize.Width;
            updPts[1].Y = 0;
            updPts[2].X = 0;
            updPts[2].Y = bmpSize.Height;
            // Mapping the bitmap rectangle onto its own three corners gives an identity matrix to
            // build on.
            Matrix mat = new Matrix(new Rectangle(new Point(0, 0), bmpSize.Size), updPts);
            // Uses the same angle mapping as RotateBitmap (90 becomes 270 and 270 becomes 90); any
            // other non-zero rotation is applied as given.
            if (this.Rotation == 90)
            {
                mat.Rotate(270, MatrixOrder.Append);
            }
            else
            {
                if (this.Rotation == 270)
                {
                    mat.Rotate(90, MatrixOrder.Append);
                }
                else
                {
                    if (this.Rotation != 0)
                    {
                        mat.Rotate(this.Rotation, MatrixOrder.Append);
                    }
                }
            }
            // After rotating about the origin, the translation moves the result back into the
            // positive quadrant. For example, 180 needs a shift of the full width and height.
            if (this.Rotation == 90)
            {
                mat.Translate(0, bmpSize.Height, MatrixOrder.Append);
            }
            else if (this.Rotation == 180)
            {
                mat.Translate(bmpSize.Width, bmpSize.Height, MatrixOrder.Append);
            }
            else if (this.Rotation == 270)
            {
                mat.Translate(bmpSize.Width, 0, MatrixOrder.Append);
            }
            else
            {
                mat.Translate(0, 0, MatrixOrder.Append);
            }

            Matrix matFlip = new Matrix();
            // Each mirror matrix negates one or both axes and adds the width or height back, so
            // the image stays within the bitmap.
            if (this.flip == FlipOptions.Vertical)
            {
                matFlip = new Matrix(1, 0, 0, -1, 0, bmpSize.Height);
            }
            if (this.flip == FlipOptions.Horizontal)
            {
                matFlip = new Matrix(-1, 0, 0, 1, bmpSize.Width, 0);
            }
            if (this.flip == FlipOptions.Both)
            {
                matFlip = new Matrix(-1, 0, 0, -1, bmpSize.Width, bmpSize.Height);
            }
            // Multiply prepends, so the rotation matrix is applied before the flip.
            matFlip.Multiply(mat);
            g.Transform = matFlip;
        }

        private void ApplyGraphicsTransformToBitmap(ref Bitmap bitmap)
        {
            if (Symbol.FlipFirst)
            {
                this.FlipBitmap(ref bitmap);
                this.RotateBitmap(ref bitmap);
            }
            else
            {
                this.RotateBitmap(ref bitmap);
                this.FlipBitmap(ref bitmap);
            }
        }

        /// <summary>
        /// Mirrors the bitmap in place. Vertical uses Rotate180FlipX, which equals a flip about the
        /// horizontal axis, and Both uses a 180-degree turn, which mirrors both axes.
        /// </summary>
        private void FlipBitmap(ref Bitmap bitmap)
        {
            switch (this.flip)
            {
                case FlipOptions.Vertical:
                    bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                    break;

                case FlipOptions.Horizontal:
                    bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    break;

                case FlipOptions.Both:
                    bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;

                default:
                    bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                    break;
            }
        }

        /// <summary>
        /// RotateFlipType turns clockwise, so Rotation 90 is applied as a 270-degree clockwise
        /// turn, a quarter turn counter-clockwise, and 270 as 90.
        /// </summary>
        private void RotateBitmap(ref Bitmap bitmap)
        {
            switch (this.Rotation)
            {
                case 90:
                    bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;

                case 180:
                    bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;

                case 270:
                    bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;

                default:
                    bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                    break;
            }
        }

        /// <summary>
        /// Fills the given rectangle with BackColor through a short-lived brush.
        /// </summary>
        public void DrawBackground(Graphics g, Rectangle bounds)
        {
            SolidBrush brush = new SolidBrush(this.BackColor);
            g.FillRectangle(brush, bounds);
            brush.Dispose();
        }

        public void GetDataSource()
        {
        }

        public void CopyToClipboard()
        {
        }

        public void OnSymbolNotifyPropertyChanged()
        {
        }

        public void Export()
        {
        }

        /// <summary>
        /// Copies the shared static options onto one symbol through its setters. Only values that
        /// differ invalidate the symbol's cache.
        /// </summary>
        public static void ApplyOptionsToSymbol(ref Symbol symbol)
        {
            symbol.FillColorMode = symbolOptions.FillColorMode;
            symbol.FillColor = symbolOptions.FillColor;
            symbol.BackColor = symbolOptions.BackColor;
            symbol.Flip = symbolOptions.Flip;
            symbol.Rotation = symbolOptions.Rotation;
        }

        public void SetModifiedFlag()
        {
            this.SetModifiedFlag(true);
        }

        /// <summary>
        /// Passing true marks the cache stale, forcing a rebuild on the next draw; false marks it
        /// current.
        /// </summary>
        public void SetModifiedFlag(bool modified)
        {
            if (modified)
            {
                this.IsDataCacheValid = false;
            }
            else
            {
                this.IsDataCacheValid = true;
            }
        }

        /// <summary>
        /// Prefers the cache tree's canvas size and falls back to SymbolSize when no XAML has been
        /// parsed.
        /// </summary>
        public Size GetCanvasSize()
        {
            if (this.CacheFrameworkElement != null)
            {
                return this.CacheFrameworkElement.canvasSize;
            }
            return this.SymbolSize;
        }

        /// <summary>
        /// Returns the stored XAML only when the code matches Consts.CodeSymbolReturnString; any
        /// other code yields an empty string.
        /// </summary>
        public string GetData(string code)
        {
            if (code != Consts.CodeSymbolReturnString)
            {
                return string.Empty;
            }
            return xaml;
        }

        /// <summary>
        /// Replaces the symbol's XAML when the code matches Consts.CodeSymbolReturnString; null
        /// XAML or a wrong code leaves everything as it was. It re-parses both trees and resets
        /// SymbolSize and originalSize to the new canvas size. The tree setters invalidate the
        /// cache, so the next draw recolours.
        /// </summary>
        public void SetData(string xamlData, string code)
        {
            if (xamlData == null)
            {
                return;
            }
            if (code != Consts.CodeSymbolReturnString)
            {
                return;
            }

            this.OriginalFrameworkElement = new NetXamlParser(xamlData);
            if (this.OriginalFrameworkElement != null)
            {
                this.CacheFrameworkElement = this.OriginalFrameworkElement.GetClone();
                this.SymbolSize = this.CacheFrameworkElement.canvasSize;
                this.originalSize = this.CacheFrameworkElement.canvasSize;
            }
            xaml = xamlData;
        }

        /// <summary>
        /// Copies public field values and then public property values from source to dest using
        /// reflection. Members are paired by their position in each array, so the copy depends on
        /// both objects reporting members in the same order. If the counts differ, that stage ends
        /// without copying anything.
        /// </summary>
        public static void CopyProperties(Symbol source, ref Symbol dest)
        {
            if (source == null || dest == null)
            {
                return;
            }

            //copy fields, first.
            System.Reflection.FieldInfo[] srcFields = source.GetType().GetFields();
            System.Reflection.FieldInfo[] destFields = dest.GetType().GetFields();

            if (srcFields != null && destFields != null)
            {
                if (srcFields.Length != destFields.Length)
                {
                    return;
                }

                for (int i = 0; i < srcFields.Length; ++i)
                {
                    if (srcFields[i].Name == "ao" || srcFields[i].Name == "ap")
                    {
                        continue;
                    }
                    if (destFields.IsReadOnly == true)
                    {
                        continue;
                    }
                    destFields[i].SetValue(dest, srcFields[i].GetValue(source));
                }
            }

            //copy property values.
            System.Reflection.PropertyInfo[] srcProperties = source.GetType().GetProperties();
            System.Reflection.PropertyInfo[] destProperties = dest.GetType().GetProperties();
            if (srcProperties.Length != destProperties.Length)
            {
                return;
            }
            for (int j = 0; j < srcProperties.Length; ++j)
            {
                if (destProperties.IsReadOnly == true)
                {
                    continue;
                }
                // Reference-typed properties, including the two parsed trees, are assigned as the
                // same object references rather than separate copies.
                destProperties[j].SetValue(dest,
                    srcProperties[j].GetValue(source, null), null);
            }
        }


        /// <summary>
        /// Starts from a default-constructed symbol and overwrites it with this symbol's public
        /// fields and properties through CopyProperties.
        /// </summary>
        public object Clone()
        {
            Symbol sym = new Symbol();
            if (sym != null)
            {
                Symbol.CopyProperties(this, ref sym);
            }
            return sym;
        }

        public virtual void Dispose()
        {
        }
    }
}
