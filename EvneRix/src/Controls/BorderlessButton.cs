/*
 * After normal painting, a five-pixel pen in the background colour draws over the client edge and
 * hides the button's border.
 */
namespace EvneRix.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    internal class BorderlessButton: Button
    {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            using (var pen = new Pen(BackColor, 5F)) pevent.Graphics.DrawRectangle(pen, ClientRectangle);
        }
    }
}
