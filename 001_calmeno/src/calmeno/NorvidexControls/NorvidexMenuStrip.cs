/*
 * Paints the menu strip's normal background, then a two-pixel band along its bottom edge that
 * fades horizontally from cc_constants.norvidexRed into BackColor.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using calmeno;
namespace calmeno.NorvidexControls
{
    public class NorvidexMenuStrip : MenuStrip
    {
        public NorvidexMenuStrip()
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            var g = e.Graphics;
            Rectangle rc = new Rectangle(Point.Empty, this.Size);

            // The band covers the last two pixel rows; for example, a 24-pixel-high strip gets
            // rc.Y = 22 and Height = 2.
            rc.Y = this.Size.Height - 2;
            rc.Height = 2;
            if (rc.Width > 0 && rc.Height > 0)
            {
                Brush brush = new LinearGradientBrush(rc, cc_constants.norvidexRed, this.BackColor, LinearGradientMode.Horizontal);
                g.FillRectangle(brush, rc);
            }
        }
    }
}
