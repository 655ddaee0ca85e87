/*
 * Draws a push button on its own surface or, when IsAlpha is set, on the parent form at CtrlPos,
 * and turns a held mouse press into repeated events. ButtonPaint layers the background, an
 * optional arrow, the focus selection, the frame and centred text, while the Pushed setter redraws
 * only the frame at once. OnMouseDown records the screen position, marks the button pushed and
 * starts a 100 ms timer. Each tick may raise Click for auto-fire, passes the mouse movement since
 * the last tick to OnDrag subscribers, and ends the press once no mouse button is down. OnMouseUp
 * or a real click stops the timer and releases the button, and ControlButtonBase adds only a
 * Target string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ControlsLib
{
    // MyButton
    // 1. Build button according to the text.
    public class MyButton : BcGeneral
    {
        // Declare Delegate
        public delegate void DragDelegate(int x, int y);

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // sf and timer1 are released only inside this check, which holds once
            // InitializeComponent has created components during construction.
            if (disposing && (components != null))
            {
                components.Dispose();
                if (null != sf)
                {
                    sf.Dispose();
                    sf = null;
                }
                if (null != timer1)
                {
                    timer1.Dispose();
                    timer1 = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Subscribers receive the pointer's screen-space movement in pixels since the previous
        /// timer tick, not an absolute position.
        /// </summary>
        public event DragDelegate OnDrag
        {
            add { af += value; }
            remove { af -= value; }
        }

        private DragDelegate af;				// Invoked with the mouse movement while the button is held

        /// <summary>
        /// Runs only between a mouse press and its release, and drives auto-fire, drag reports and
        /// release detection.
        /// </summary>
        private Timer timer1;
        private StringFormat sf;
        /// <summary>
        /// When true, a mouse press moves keyboard focus to the button.
        /// </summary>
        private bool m_hasFocus;
        /// <summary>
        /// When true and the button is clickable, every timer tick while the button is held raises
        /// Click.
        /// </summary>
        private bool m_AutoFire;
        /// <summary>
        /// Read by DrawButtonFrame and DrawText; set it through Pushed so the frame is redrawn.
        /// </summary>
        private bool m_Pushed;
        /// <summary>
        /// With IsUpBtn set the arrow points up, with only IsDnBtn set it points down, and with
        /// neither no arrow is drawn.
        /// </summary>
        public bool IsUpBtn;
        public bool IsDnBtn;
        public Point[] ArrowPoints;
        private SolidBrush br;
        public int FrameType;   //0:frame button is sunken or raised,  1: frame button isn't sunken or raised

        /// <summary>
        /// Focus selection area, recalculated only in OnResize.
        /// </summary>
        Rectangle rcSelect;
        Bitmap bmp;
        /// <summary>
        /// Screen coordinates of the pointer at the press, moved forward after each drag report so
        /// that each report is a delta.
        /// </summary>
        int MouseDownX;
        int MouseDownY;
        /// <summary>
        /// When false the button never shows the pushed frame and auto-fire is suppressed, though
        /// OnDrag still fires while the timer runs.
        /// </summary>
        private bool m_Clickable = true;

        public MyButton()
        {
            // The default button takes focus on press, is clickable and does not auto-fire.
            InitialClass(true, true, false);
        }

        /// <summary>
        /// Shared by both constructors: sets the background, the centred string format, the
        /// behaviour flags and a stopped timer.
        /// </summary>
        private void InitialClass(bool hasFocus, bool clickable, bool AutoFire)
        {
            // This call is required by the designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            this.BackColor = SystemColors.Control;
            // sf
            sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            m_Clickable = clickable;
            m_hasFocus = hasFocus;
            m_AutoFire = AutoFire;

            timer1 = new Timer();
            // Ten ticks per second set both the auto-fire rate and how often drag movement is
            // reported.
            timer1.Interval = 100;
            timer1.Tick += new System.EventHandler(timer1_Tick);
            timer1.Enabled = false;
        }

        public MyButton(bool hasFocus, bool clickable, bool AutoFire)
        {
            InitialClass(hasFocus, clickable, AutoFire);
        }

        public override void InitStringList()
        {
            // The base entries come first, then the button text is appended.
            base.InitStringList();
            m_StringList.Add(Text);
        }

        public override void UpdateStrings(List<string> StrLst)
        {
            // The list must hold at least one entry; its first entry becomes the text before the
            // base handles the list.
            Text = StrLst[0];
            base.UpdateStrings(StrLst);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // A button that is not authorized stops repeating at once, so no click, drag or
            // release handling runs on this tick.
            if (!Authorized)
            {
                timer1.Enabled = false;
                return;
            }
            // Passing null keeps OnClick from calling OnMouseUp, so the button stays pushed and
            // the timer keeps running between auto-fire clicks.
            if (m_Clickable && m_AutoFire) OnClick(null);
            if (null != af)
            {
                // Invoke deligate, update the position of slider
                af(Control.MousePosition.X - MouseDownX, Control.MousePosition.Y - MouseDownY);
                // Moving the reference to the current position makes the next report hold only the
                // movement since this tick; for example, a press at (100,50) and a pointer at
                // (106,47) give (6,-3), and then the reference becomes (106,47).
                MouseDownX = Control.MousePosition.X;
                MouseDownY = Control.MousePosition.Y;
            }
            // Control.MouseButtons reads the live button state, so a press whose MouseUp never
            // reached this control still ends here.
            if (Control.MouseButtons == MouseButtons.None) OnMouseUp(null);
        }

        public bool Pushed
        {
            get { return m_Pushed; }
            set
            {
                m_Pushed = value;
                Graphics gx = null;
                // Alpha buttons paint onto the parent form's surface, so the graphics come from
                // ParentFm and DrawButtonFrame offsets its coordinates by CtrlPos.
                if (IsAlpha) gx = ParentFm.CreateGraphics();
                else gx = CreateGraphics();
                // Only the frame is redrawn here, not the background or the text.
                DrawButtonFrame(gx);
                gx.Dispose();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            ButtonPaint(pe.Graphics);
            base.OnPaint(pe);
        }

        /// <summary>
        /// Same drawing as OnPaint, onto the supplied surface and without the base call.
        /// </summary>
        public override void Draw(Graphics gx)
        {
            ButtonPaint(gx);
        }

        /// <summary>
        /// Layers are drawn in the order background, arrow, selection, frame, text, so the text is
        /// never covered.
        /// </summary>
        public void ButtonPaint(Graphics g)
        {
            int xPos = 0;
            int yPos = 0;
            if (IsAlpha)
            {
                xPos = CtrlPos.X;
                yPos = CtrlPos.Y;
            }
            m_BackBrush = GlobalFunctions.GetBrush(BackColor);
            g.FillRectangle(m_BackBrush, new Rectangle(xPos, yPos, CtrlRect.Width, CtrlRect.Height));
            // DrawArrow takes IsUpBtn as its direction, so with both flags set the arrow points
            // up.
            if (IsUpBtn || IsDnBtn) DrawArrow(g, IsUpBtn, new Rectangle(xPos, yPos, CtrlRect.Width, CtrlRect.Height));
            // rcSelect is not offset here because it already holds the CtrlPos offset from the
            // last OnResize.
            GlobalFunctions.DrawSelection(g, rcSelect, BackColor, Focused);

            // Draw frame
            DrawButtonFrame(g);

            DrawText(g);
        }

        /// <summary>
        /// Uses the full Width and Height from origin 0,0: for 40 by 30 the up arrow has its tip at
        /// (20,10) and its base from (10,20) to (30,20), and the down arrow mirrors it.
        /// </summary>
        public void DrawTriangle(Graphics g)
        {
            int xPos = 0;
            int yPos = 0;
            // Draw Arrow
            Point[] ArrowPointsUp = new Point[] { new Point(xPos + Width / 2, yPos + Height / 3), new Point(xPos + Width / 4, yPos + Height * 2 / 3), new Point(xPos + Width * 3 / 4, yPos + Height * 2 / 3) };
            Point[] ArrowPointsDown = new Point[] { new Point(xPos + Width / 2, yPos + Height * 2 / 3), new Point(xPos + Width / 4, yPos + Height / 3), new Point(xPos + Width * 3 / 4, yPos + Height / 3) };

            br = GlobalFunctions.GetBrush(Color.Black);
            if (IsUpBtn) g.FillPolygon(br, ArrowPointsUp);
            else if (IsDnBtn) g.FillPolygon(br, ArrowPointsDown);
        }

        /// <summary>
        /// The pushed offset in xPos and yPos is computed, but the text is drawn centred in
        /// ClientRectangle (offset by CtrlPos for alpha buttons) through sf.
        /// </summary>
        private void DrawText(Graphics g)
        {
            SizeF sz = g.MeasureString(Text, Font);
            int xPos, yPos;
            xPos = ClientRectangle.Left + (Width - (int)sz.Width) / 2;
            yPos = ClientRectangle.Top + (Height - (int)sz.Height) / 2;
            // Display down control size
            if (m_Pushed)
            {
                xPos++;
                yPos++;
            }
            m_ForeBrush = GlobalFunctions.GetBrush(ForeColor);
            Rectangle rcText = ClientRectangle;
            // Alpha buttons draw on the parent surface, so the layout rectangle moves by CtrlPos
            // to match the background.
            if (IsAlpha) rcText.Offset(CtrlPos.X, CtrlPos.Y);
            g.DrawString(Text, Font, m_ForeBrush, rcText, sf);
        }

        // Called when the button frame is drawing
        private void DrawButtonFrame(Graphics g)
        {
            int xPos = 0;
            int yPos = 0;
            if (IsAlpha)
            {
                xPos = CtrlPos.X;
                yPos = CtrlPos.Y;
            }
            // A button that is not clickable falls through to the unpushed frame even if Pushed is
            // true.
            if ((m_Pushed) && (m_Clickable))
            {
                // Pushed look: a double black border, then white over the outer right and bottom
                // edges and ControlLight just inside them.
                g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1.0f), new Rectangle(xPos, yPos, Width - 1, Height - 1));
                g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1.0f), new Rectangle(xPos + 1, yPos + 1, Width - 2, Height - 2));

                g.DrawLines(GlobalFunctions.GetPen(Color.White, 1.0f), new Point[3]{new Point (xPos + ClientRectangle.Right - 1, yPos + ClientRectangle.Top),
															new Point (xPos + ClientRectangle.Right - 1, yPos + ClientRectangle.Bottom - 1),
															new Point (xPos + ClientRectangle.Left, yPos + ClientRectangle.Bottom - 1)});
                g.DrawLines(GlobalFunctions.GetPen(SystemColors.ControlLight, 1.0f), new Point[3]{new Point (xPos + ClientRectangle.Right - 2, yPos + ClientRectangle.Top + 1),
															new Point (xPos + ClientRectangle.Right - 2, yPos + ClientRectangle.Bottom - 2),
															new Point (xPos + ClientRectangle.Right + 1, yPos + ClientRectangle.Bottom - 2)});
            }
            else
            {
                // FrameType 0 draws a black outer rectangle, a ControlLight inner one, and last a
                // gray one a pixel short on the right and bottom, so the black edge shows only
                // there.
                if (FrameType == 0)
                {
                    g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1.0f), new Rectangle(xPos + ClientRectangle.Left, yPos + ClientRectangle.Top, Width - 1, Height - 1));
                    g.DrawRectangle(GlobalFunctions.GetPen(SystemColors.ControlLight, 1.0f), new Rectangle(xPos + ClientRectangle.Left + 1, yPos + ClientRectangle.Top + 1, Width - 3, Height - 3));
                    g.DrawRectangle(GlobalFunctions.GetPen(Color.Gray, 1.0f), new Rectangle(xPos + ClientRectangle.Left, yPos + ClientRectangle.Top, Width - 2, Height - 2));

                }
                else
                {
                    // Any other FrameType draws a raised bevel, light along the top and left and
                    // dark along the right and bottom, each edge two pixels deep.
                    g.DrawLine(GlobalFunctions.GetPen(Color.LightGray, 1.0f), xPos, yPos, xPos + Width, yPos);  //Draw white horizontal line
                    g.DrawLine(GlobalFunctions.GetPen(Color.LightGray, 1.0f), xPos, yPos, xPos, yPos + Height);    //Draw white vertical line
                    g.DrawLine(GlobalFunctions.GetPen(Color.White, 1.0f), xPos + 1, yPos + 1, xPos + Width - 3, yPos + 1);  //Draw gray horizontal line in button
                    g.DrawLine(GlobalFunctions.GetPen(Color.White, 1.0f), xPos + 1, yPos + 1, xPos + 1, yPos + Height - 3);   //Draw gray vertical line in button
                    g.DrawLine(GlobalFunctions.GetPen(SystemColors.ControlDarkDark, 1.0f), xPos + Width - 1, yPos, xPos + Width - 1, yPos + Height - 1);   //Draw black vertical line
                    g.DrawLine(GlobalFunctions.GetPen(SystemColors.ControlDarkDark, 1.0f), xPos, yPos + Height - 1, xPos + Width - 1, yPos + Height - 1);  //Draw black horizontal line
                    g.DrawLine(GlobalFunctions.GetPen(SystemColors.ControlDark, 1.0f), xPos + Width - 2, yPos + 1, xPos + Width - 2, yPos + Height - 2);  //Draw black horizontal line in button
                    g.DrawLine(GlobalFunctions.GetPen(SystemColors.ControlDark, 1.0f), xPos + 1, yPos + Height - 2, xPos + Width - 2, yPos + Height - 2);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            int xPos = 0;
            int yPos = 0;
            if (IsAlpha)
            {
                xPos = CtrlPos.X;
                yPos = CtrlPos.Y;
            }
            // Insets the selection four pixels from each side; for example, an 80 by 30 button
            // gets (4,4,71,21), plus the CtrlPos offset for alpha buttons.
            rcSelect = new Rectangle(xPos + 4, yPos + 4, Width - 9, Height - 9);
            base.OnResize(e);
        }

        /// <summary>
        /// Clears rect to the background, then fills a triangle inset by a quarter of the size on
        /// each side: for rect (0,0,40,20) the sides fall at x 10 and 30 and y 5 and 15, and the
        /// tip is at x 20, at the top for up and at the bottom for down.
        /// </summary>
        private void DrawArrow(Graphics g, bool IsUp, Rectangle rect)
        {
            m_BackBrush = GlobalFunctions.GetBrush(BackColor);
            g.FillRectangle(m_BackBrush, rect);
            int p_Width = rect.Width;
            int p_Height = rect.Height;
            int xl = rect.Left + p_Width / 4;
            int xr = rect.Right - p_Width / 4;
            int yt = rect.Top + p_Height / 4;
            int yb = rect.Bottom - p_Height / 4;
            Point[] ArrowPointsDown = new Point[] { new Point(xl, yt), new Point(xr, yt), new Point(rect.Left + p_Width / 2, yb) };
            Point[] ArrowPointsUp = new Point[] { new Point(xl, yb), new Point(xr, yb), new Point(rect.Left + p_Width / 2, yt) };

            // This local hides the public ArrowPoints field, which is left unchanged.
            Point[] ArrowPoints;
            if (!IsUp) ArrowPoints = ArrowPointsDown;
            else ArrowPoints = ArrowPointsUp;
            br = GlobalFunctions.GetBrush(Color.Black);
            g.FillPolygon(br, ArrowPoints);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            timer1.Enabled = true;
            // Screen coordinates, the same space that Control.MousePosition reports on each tick.
            MouseDownX = Control.MousePosition.X;
            MouseDownY = Control.MousePosition.Y;
            // Setting Pushed redraws the frame immediately, and buttons that are not clickable
            // stay unpushed.
            Pushed = m_Clickable;
            if (m_hasFocus) Focus();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Stopping the timer ends auto-fire and drag reporting; this is also called with null
            // from the tick and from OnClick.
            timer1.Enabled = false;
            Pushed = false;

            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // A click from the framework, with a non-null e, releases the button first, while
            // auto-fire passes null and leaves it pressed.
            if (null != e) OnMouseUp(null);
            base.OnClick(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Repainting the button's area in the parent refreshes the selection drawing, which
            // depends on Focused.
            Parent.Invalidate(Bounds);
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Parent.Invalidate(Bounds);
            base.OnLostFocus(e);
        }

    }

    /// <summary>
    /// For Alpha UI control button
    /// </summary>
    public class ControlButtonBase : MyButton
    {
        private System.ComponentModel.IContainer components = null;
        string m_Target = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// The MyButton default constructor runs first, so this button takes focus, is clickable
        /// and does not auto-fire.
        /// </summary>
        public ControlButtonBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A free string, empty by default, stored and returned without checks.
        /// </summary>
        public string Target
        {
            get { return m_Target; }
            set { m_Target = value; }
        }

        /// <summary>
        /// Adds nothing to MyButton's painting.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
