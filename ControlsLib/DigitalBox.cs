/*
 * Displays a numeric value in large type, centred in a middle band, with four short label strings
 * in the control's corners drawn in the smaller label Font. OnResize measures the label font
 * height and places the value rectangle between the top and bottom label rows. Draw fills the
 * background, paints the labels and then the value. The value font is rebuilt only through
 * CreateFont, which also reruns OnResize so the band follows any change in label font height.
 * Setting Value repaints at once, while label changes are deferred through Invalidate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ControlsLib
{
    public class DigitalBox : AlphaControl
    {
        System.ComponentModel.IContainer components;

        string m_Attr1 = "Attr1";
        string m_Attr2 = "Attr2";
        string m_Attr3 = "Attr3";
        string m_Attr4 = "Attr4";

        /// <summary>
        /// Last value set through Value or UpdateBinding; compared for exact equality to skip
        /// repaints that would change nothing.
        /// </summary>
        double m_Value = 0;
        /// <summary>
        /// Holds the most recently formatted text and is rewritten on every DrawValue call.
        /// </summary>
        string m_ValueStr = "0";

        string m_valuefontName = "Tahoma";
        int m_valuefontSize = 20;
        /// <summary>
        /// Stays at its default, FontStyle.Regular, until ValueStyle is set.
        /// </summary>
        FontStyle m_valuefontStyle;
        /// <summary>
        /// Font used for the value; CreateValueFont replaces it and Dispose releases it.
        /// </summary>
        Font m_ValueFont = new Font("Tahoma", 20, FontStyle.Regular);

        public DigitalBox()
        {
            this.InitializeComponent();
            this.BackColor = Color.Blue;
            this.ForeColor = Color.Yellow;
        }

        Graphics m_Val_g;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (m_ValueFont != null)
                {
                    m_ValueFont.Dispose();
                    m_ValueFont = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The box is drawn before base.OnPaint, so any Paint event handlers draw on top of it.
            this.Draw(pe.Graphics);
            base.OnPaint(pe);
        }


        Point ValPt = new Point();
        Point AttrPt = new Point();
        public override void Draw(Graphics gx)
        {
            // A transparent BackColor skips the fill so whatever is already on the surface shows
            // through; a transparent ForeColor suppresses all text.
            if (BackColor != Color.Transparent)
            {
                m_BackBrush = GlobalFunctions.GetBrush(BackColor);
                gx.FillRectangle(m_BackBrush, CtrlRect);
            }
            if (ForeColor != Color.Transparent)
            {
                DrawAttributes(gx);
                DrawValue(gx);
            }
        }

        Rectangle m_ValRect;
        private void DrawValue(Graphics g)
        {
            // Decimal places, rounding and hex display are handled by
            // GlobalFunctions.GetTrendValue using the inherited Decimal, Rounding and DisplayHex
            // settings.
            m_ValueStr = GlobalFunctions.GetTrendValue(Value, Decimal, Rounding, DisplayHex);
            SizeF size = g.MeasureString(m_ValueStr, m_ValueFont);
            // Text that fits is centred horizontally. With a 100-pixel band and 40-pixel text, X =
            // Left + 50 - 20 = Left + 30. Wider text starts at the left edge and runs past the
            // right side.
            if (size.Width <= m_ValRect.Width)
            {
                ValPt.X = m_ValRect.Left + ((m_ValRect.Width / 2) - ((int)size.Width / 2));
            }
            else
            {
                ValPt.X = m_ValRect.Left;
            }

            // Vertical centring uses the same half-difference, so text taller than the band starts
            // above its top. For example, a 1-pixel band and 30-pixel text give Top - 15.
            ValPt.Y = m_ValRect.Top + ((m_ValRect.Height / 2) - ((int)size.Height / 2));
            if (BackColor != Color.Transparent)
            {
                m_BackBrush = GlobalFunctions.GetBrush(BackColor);
                g.FillRectangle(m_BackBrush, m_ValRect.Left, m_ValRect.Top, m_ValRect.Width, m_ValRect.Height);
            }
            if (ForeColor != Color.Transparent)
            {
                m_ForeBrush = GlobalFunctions.GetBrush(ForeColor);
                g.DrawString(m_ValueStr, m_ValueFont, m_ForeBrush, ValPt.X, ValPt.Y);
            }
        }
        /// <summary>
        /// Places Attribute1 top-left, Attribute2 top-right, Attribute3 bottom-left and Attribute4
        /// bottom-right inside CtrlRect. Right and bottom positions come from subtracting the
        /// measured text width or height.
        /// </summary>
        private void DrawAttributes(Graphics g)
        {
            m_ForeBrush = GlobalFunctions.GetBrush(ForeColor);

            SizeF size = g.MeasureString(Attribute1, Font);
            AttrPt.X = CtrlRect.Left;
            AttrPt.Y = CtrlRect.Top;

            g.DrawString(Attribute1, Font, m_ForeBrush, AttrPt.X, AttrPt.Y);

            size = g.MeasureString(Attribute2, Font);
            AttrPt.X = CtrlRect.Right - (int)size.Width;
            AttrPt.Y = CtrlRect.Top;
            g.DrawString(Attribute2, Font, m_ForeBrush, AttrPt.X, AttrPt.Y);

            size = g.MeasureString(Attribute3, Font);
            AttrPt.X = CtrlRect.Left;
            AttrPt.Y = CtrlRect.Bottom - (int)size.Height;
            g.DrawString(Attribute3, Font, m_ForeBrush, AttrPt.X, AttrPt.Y);

            size = g.MeasureString(Attribute4, Font);
            AttrPt.X = CtrlRect.Right - (int)size.Width;
            AttrPt.Y = CtrlRect.Bottom - (int)size.Height;
            g.DrawString(Attribute4, Font, m_ForeBrush, AttrPt.X, AttrPt.Y);
        }

        /// <summary>
        /// Each label setter only invalidates, so the repaint waits for the next paint cycle.
        /// </summary>
        public String Attribute1
        {
            get { return m_Attr1; }
            set
            {
                m_Attr1 = value;
                Invalidate();
            }
        }

        public String Attribute2
        {
            get { return m_Attr2; }
            set
            {
                m_Attr2 = value;
                Invalidate();
            }
        }
        public String Attribute3
        {
            get { return m_Attr3; }
            set
            {
                m_Attr3 = value;
                Invalidate();
            }
        }
        public String Attribute4
        {
            get { return m_Attr4; }
            set
            {
                m_Attr4 = value;
                Invalidate();
            }
        }


        public double Value
        {
            get { return this.m_Value; }
            set
            {
                // Any change, however small, triggers a synchronous Refresh; an identical value
                // does nothing.
                if (m_Value == value) return;
                this.m_Value = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Appends the four labels, in order, after whatever the base class puts in m_StringList.
        /// </summary>
        public override void InitStringList()
        {
            base.InitStringList();
            m_StringList.AddRange(new string[] {
                Attribute1,
                Attribute2,
                Attribute3,
                Attribute4
                });
        }
        /// <summary>
        /// Indexes 0 to 3 become Attribute1 to Attribute4, each invalidating the control. A list
        /// shorter than four throws ArgumentOutOfRangeException before base.UpdateStrings runs.
        /// </summary>
        public override void UpdateStrings(List<string> StrLst)
        {
            Attribute1 = StrLst[0];
            Attribute2 = StrLst[1];
            Attribute3 = StrLst[2];
            Attribute4 = StrLst[3];
            base.UpdateStrings(StrLst);
        }

        public override void UpdateBinding(object value)
        {
            // This cast is an unboxing, so value must be a boxed double: a boxed int or float
            // throws InvalidCastException, and null throws NullReferenceException.
            Value = (double)value;
        }

        bool IsNumeric(string str)
        {
            bool retval = true;
            try
            {
                Convert.ToDouble(str);
            }
            catch (System.InvalidCastException)
            {
                return false;
            }
            catch (System.FormatException)
            {
                return false;
            }
            catch (System.OverflowException)
            {
                return false;
            }
            return retval;
        }

        /// <summary>
        /// Returns a fresh MyFont describing the label Font with its size truncated to a whole
        /// number, so 8.25 becomes 8.
        /// </summary>
        public MyFont AttributeFont
        {
            get
            {
                return new MyFont(this.Font.Name, (int)this.Font.Size, this.Font.Style);
            }
            set { }
        }



        /// <summary>
        /// The base font is rebuilt first, then the value font, and OnResize runs last so the band
        /// is measured against the new label font.
        /// </summary>
        public override void CreateFont()
        {
            base.CreateFont();
            CreateValueFont();
            this.OnResize(null);
        }
        /// <summary>
        /// Changing ValueFontName, ValueFontSize or ValueStyle has no effect on drawing until
        /// CreateFont or CreateValueFont builds a new font from them.
        /// </summary>
        public string ValueFontName
        {
            get { return m_valuefontName; }
            set { m_valuefontName = value; }
        }
        public int ValueFontSize
        {
            get { return m_valuefontSize; }
            set { m_valuefontSize = value; }
        }
        public FontStyle ValueStyle
        {
            get { return m_valuefontStyle; }
            set { m_valuefontStyle = value; }
        }
        public MyFont ValueFont
        {
            get
            {
                return new MyFont(m_ValueFont.Name, (int)m_ValueFont.Size, m_ValueFont.Style);
            }
            set
            {
            }
        }
        /// <summary>
        /// Builds the value font from the three stored settings, then recalculates the band and
        /// schedules a repaint.
        /// </summary>
        private void CreateValueFont()
        {
            m_ValueFont = GlobalFunctions.CreateGlobalFont(ValueFontName, ValueFontSize, ValueStyle);
            OnResize(null);
            this.Invalidate();
        }


        protected override void OnResize(EventArgs e)
        {
            // Recalculate value rect, based on the size of the label font
            Graphics g = base.CreateGraphics();
            int YOffset;
            // The height of a sample string in the label Font is the height reserved for each
            // label row, top and bottom.
            YOffset = (int)g.MeasureString("123", Font).Height;

            // With Bounds height 60 and YOffset 15, the band starts 15 below Bounds.Y and is 30
            // high; at a height of 30 or less it collapses to 1 pixel. The band is based on
            // Bounds, the position within the parent.
            m_ValRect = new Rectangle(
                Bounds.X,
                Bounds.Y + YOffset,
                Bounds.Width,
                (Bounds.Height <= 2 * YOffset) ? 1 : Bounds.Height - 2 * YOffset);

            // The temporary Graphics is released before base.OnResize, which runs only after the
            // band is updated.
            g.Dispose();
            base.OnResize(e);
        }

        /// <summary>
        /// Sets the location, then the width, then the height, each as its own assignment.
        /// </summary>
        private void SetBounds(int X, int Y, int W, int H)
        {
            this.Location = new Point(X, Y);
            this.Width = W;
            this.Height = H;
        }


    }
}
