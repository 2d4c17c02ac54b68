/*
 * Pairs an image with the point it is placed at, starting at the origin.
 */
using System.Drawing;
using System.Windows.Forms;

namespace calmeno.Data
{
    /// <summary>
    /// Speicherung von Graphics
    /// </summary>
    public class EnhImage
    {
        public Image Image { get; set; }
        public Point Location { get; set; } = new Point(0, 0);
    }
}
