/*
 * Pairs a control with a Cutaway; DrawPreview paints the cutaway over the control's whole client
 * area through a temporary Graphics that it then disposes. After the parameterless constructor
 * both fields stay null, so DrawPreview does nothing.
 */
namespace SymbolFactoryDotNet
{
    using System.Drawing;
    using System.Windows.Forms;

    internal class CutawayPreview
    {
        private Cutaway cutawayPreview = null;
        private Control previewControl = null;

        public CutawayPreview()
        {
        }

        public CutawayPreview(Control control, ref Cutaway cutawayControl)
        {
            this.cutawayPreview = cutawayControl;
            this.previewControl = control;
        }

        public void DrawPreview()
        {
            if ((this.previewControl != null) && (this.cutawayPreview != null))
            {
                Graphics graphics = this.previewControl.CreateGraphics();
                this.cutawayPreview.Draw(graphics, this.previewControl.ClientRectangle, this.previewControl.ClientRectangle);
                graphics.Dispose();
            }
        }
    }
}
