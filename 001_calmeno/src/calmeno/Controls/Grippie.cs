/*
 * Paints a small resize-grip triangle into the bottom-right corner of a status strip, filled with
 * a diagonal gradient from SystemColors.Control to cc_constants.norvidexRed; OnPaint draws nothing
 * else.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace calmeno.Controls
{
    public class Grippie : StatusStrip {

        public Grippie() {
            
        }

        protected override void OnPaint(PaintEventArgs e) {
            Rectangle r = new Rectangle(Point.Empty, this.Size);

            Graphics g = e.Graphics;
            // Painting is skipped when either dimension is zero, where the corner triangle would
            // have no room.
            if (r.Width > 0 && r.Height > 0) {
                // Each leg of the triangle is ResizeRectSize pixels long; on a 200x22 strip the
                // points are (180,22), (200,22), (200,2) and back to (180,22), which closes a
                // right-angled triangle at the bottom-right corner.
                int ResizeRectSize = 20;
                // Create a Drawing2D.GraphicsPath object.
                System.Drawing.Drawing2D.GraphicsPath path2 =
                    new System.Drawing.Drawing2D.GraphicsPath();

                // Create an array of points.
                //Resize grippie bounding dimension (shadow direction goes in here)
                Point[] pts2 = {
                 new Point(r.X + r.Width - ResizeRectSize ,r.Y + r.Height),
                 new Point(r.X + r.Width, r.Y+ r.Height  ),
                 new Point(r.X + r.Width, r.Y + r.Height -ResizeRectSize  ),
                 new Point(r.X + r.Width -ResizeRectSize ,r.Y + r.Height )
                 };

                path2.AddLines(pts2);

                // Create a linear gradient brush.
                Brush aBrush1 = new System.Drawing.Drawing2D.LinearGradientBrush(
                    new Rectangle(new Point(r.X + r.Width - ResizeRectSize, r.Y + r.Height - ResizeRectSize), new Size(ResizeRectSize / 2, ResizeRectSize / 2)),
                            SystemColors.Control,
                            cc_constants.norvidexRed,
                            System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
                // The gradient rectangle is half the grip's size and starts at its top-left, so
                // the brush's default tiling wrap mode repeats the gradient across the rest of the
                // triangle.
                g.FillPath(aBrush1, path2);
            }
        }
    }
}
