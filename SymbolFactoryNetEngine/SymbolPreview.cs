/*
 * Renders one ActiveSymbol, centered and scaled, onto a preview control. The constructor captures
 * the control, its size at that moment and the symbol. DrawPreview then picks a base size, swaps
 * it for quarter-turn rotations, and scales it to the control. It writes that size back to the
 * symbol, draws into an off-screen bitmap filled with the control's back color, and blits the
 * bitmap to the control's center.
 */
namespace SymbolFactoryNetEngine
{
    using System.Drawing;
    using System.Windows.Forms;

    using NetToolKit;

    public class SymbolPreview
    {
        private ActiveSymbol symbol;
        private Control previewControl;
        private Size controlSize;

        public SymbolPreview()
        {
        }

        /// <summary>
        /// The ref parameter's current value is stored, so later reassignment of the caller's
        /// variable is not seen. controlSize is fixed here and does not follow later resizes.
        /// </summary>
        public SymbolPreview(Control control, ref ActiveSymbol symbol)
        {
            this.symbol = symbol;
            this.controlSize = control.Size;
            this.previewControl = control;
        }

        /// <summary>
        /// Draws outside the Paint cycle through CreateGraphics, so the image stays only until the
        /// control next repaints. It returns silently when either reference is unset.
        /// </summary>
        public void DrawPreview()
        {
            if (previewControl == null || symbol == null)
            {
                return;
            }

            Graphics graphics = previewControl.CreateGraphics();
            
            if (graphics == null)
            {
                return;
            }

            Size orgSize;

            // With Stretch set, the base size is the control size captured at construction.
            // Otherwise it is the symbol's original size.
            if (symbol.Stretch)
            {
                orgSize = controlSize;
            }
            else
            {
                orgSize = symbol.originalSize;
            }

            Size symSize;

            // For 90 and 270 degrees the symbol's bounding box is turned, so width and height are
            // swapped before scaling. Otherwise a tall symbol would be fitted as if it were wide.
            if (symbol.Rotation == 90 || symbol.Rotation == 270)
            {
                Size tempSize = new Size(0, 0);
                tempSize.Width = orgSize.Height;
                tempSize.Height = orgSize.Width;
                symSize = NetRectangle.NetScaleToSize(previewControl.Size, tempSize);
            }
            else
            {
                symSize = NetRectangle.NetScaleToSize(previewControl.Size, orgSize);
            }

            // Side effect: the scaled size is stored on the symbol itself.
            symbol.SymbolSize = symSize;

            Rectangle symRect = new Rectangle(new Point(0, 0), symSize);
            // Returns before building the Bitmap, whose constructor throws on a zero or negative
            // dimension.
            if (symSize.Width <= 0 || symSize.Height <= 0)
            {
                graphics.Dispose();
                return;
            }

            Bitmap memoryImage = new Bitmap(symSize.Width, symSize.Height);
            Graphics memoryGraphics = Graphics.FromImage(memoryImage);
            SolidBrush b = new SolidBrush(previewControl.BackColor);
            memoryGraphics.FillRectangle(b, symRect);
            b.Dispose();
            symbol.Draw(memoryGraphics, symRect, false);
            // The image is centered on the control's midpoint, for example (100, 60) for a 200x120
            // control.
            Point location = new Point(previewControl.Width / 2, previewControl.Height / 2);
            Rectangle symRectPos = NetRectangle.CenterRect(new Rectangle(new Point(0, 0), memoryImage.Size), location, true, true);
            graphics.DrawImageUnscaled(memoryImage, symRectPos);

            // clean up the mess
            memoryGraphics.Dispose();
            memoryImage.Dispose();
            graphics.Dispose();
        }
    }
}
