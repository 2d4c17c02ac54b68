/*
 * Restyles menus in cc_constants.norvidexRed. It fills the drop-down image margin with a diagonal
 * gradient and gives top-level items on a NorvidexMenuStrip a drop shadow. ToolStripLabel items
 * become red-tinted headers, and hovered or pressed items get a red-to-black gradient. Any item
 * these overrides don't match falls back to ToolStripProfessionalRenderer.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace calmeno.NorvidexControls
{
    public class norvidexMenuStripRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// The gradient runs from fully transparent black to the red along the backward diagonal,
        /// so the transparent end sits at the top right of the margin.
        /// </summary>
        protected override void OnRenderImageMargin(ToolStripRenderEventArgs myMenu)
        {
            Rectangle rc = myMenu.AffectedBounds;
            Brush brush = new LinearGradientBrush(rc, 
                                                  Color.FromArgb(0,0,0,0), 
                                                  cc_constants.norvidexRed, 
                                                  LinearGradientMode.BackwardDiagonal);
            myMenu.Graphics.FillRectangle(brush, rc);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs myMenu)
        {
            // Types are matched by simple name, so subclasses fail the test and get base
            // rendering. Drop-down items have a different owner type, so only items directly on a
            // NorvidexMenuStrip get the shadow.
            if (myMenu.Item.GetType().Name == "ToolStripMenuItem" && myMenu.Item.Owner != null
                && myMenu.Item.Owner.GetType().Name == "NorvidexMenuStrip")
            {
                // The shadow is the same text in black, shifted one pixel right and down; the real
                // text is then drawn over it at the original spot.
                myMenu.Graphics.DrawString(myMenu.Text, 
                                           myMenu.TextFont, 
                                           new SolidBrush(Color.Black), 
                                           new Point(myMenu.TextRectangle.X + 1,
                                           myMenu.TextRectangle.Y + 1));

                myMenu.Graphics.DrawString(myMenu.Text, 
                                           myMenu.TextFont, 
                                           new SolidBrush(myMenu.TextColor), 
                                           new Point(myMenu.TextRectangle.X,
                                           myMenu.TextRectangle.Y));
            }
            else if (myMenu.Item.GetType().Name == "ToolStripLabel")
            {
                // The header band spans the owner's full width from x = 0, not just the label's
                // own bounds.
                SizeF textSize = myMenu.Graphics.MeasureString(myMenu.Text, 
                                                          myMenu.TextFont);

                Rectangle rc = new Rectangle(0, 0, 
                                             myMenu.Item.Owner.Width, 
                                             myMenu.Item.Height);

                // Runs vertically from alpha 0 at the top to alpha 100 at the bottom, so whatever
                // lies beneath still shows through.
                Brush brush = new LinearGradientBrush(rc, 
                                                      Color.FromArgb(0, 
                                                      cc_constants.norvidexRed.R,
                                                      cc_constants.norvidexRed.G, 
                                                      cc_constants.norvidexRed.B), 
                                                      Color.FromArgb(100, 
                                                      cc_constants.norvidexRed.R,
                                                      cc_constants.norvidexRed.G, 
                                                      cc_constants.norvidexRed.B), 
                                                      LinearGradientMode.Vertical);

                myMenu.Graphics.FillRectangle(brush, rc);

                myMenu.Graphics.DrawLine(new Pen(Color.FromArgb(255, 255, 0, 0)), 
                                         new Point(0, myMenu.Item.Height - 1), 
                                         new Point(myMenu.Item.Width, myMenu.Item.Height - 1));

                // A black copy at x = 2 shadows the bright red text drawn next at x = 1, one pixel
                // higher. For height 25 and text 15 px tall: 25 / 2 = 12, and 12 - 7.5 + 6 = 10.5
                // truncates to 10, so the red text lands at 9.
                myMenu.Graphics.DrawString(myMenu.Text, 
                                           myMenu.TextFont, 
                                           new SolidBrush(Color.FromArgb(255, 0, 0, 0)), 
                                           new Point(2, 
                                           (int)(myMenu.Item.Height / 2 - (textSize.Height / 2) + 6)));

                myMenu.Graphics.DrawString(myMenu.Text, 
                                           myMenu.TextFont, 
                                           new SolidBrush(Color.FromArgb(255, 255, 25, 25)), 
                                           new Point(1, 
                                           (int)(myMenu.Item.Height / 2 - (textSize.Height / 2) + 5)));
            }
            else
            {
                base.OnRenderItemText(myMenu);
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs myMenu)
        {
            // Only hovered or pressed items get custom painting here.
            if (myMenu.Item.Selected || myMenu.Item.Pressed)
            {
                Rectangle rc = new Rectangle(Point.Empty, myMenu.Item.Size);
                Brush brush = new LinearGradientBrush(rc, cc_constants.norvidexRed,
                                              Color.FromArgb(255, 0, 0, 0), 
                                              LinearGradientMode.ForwardDiagonal);
                // Disabled items skip the highlight fill, but a pressed disabled item still gets
                // the pressed overlay below.
                if (myMenu.Item.Enabled)
                {
                    myMenu.Graphics.FillRectangle(brush, rc);
                    // The outline is inset: it starts at (1,1) and is 3 px smaller, so its far
                    // edges land at Width - 2 and Height - 2.
                    myMenu.Graphics.DrawRectangle(Pens.Gray, 1, 1, rc.Width - 3, rc.Height - 3);
                }

                if (myMenu.Item.Pressed)
                {
                    // A pressed item gets norvidexRedGlow fading to transparent, drawn over the
                    // highlight, with a white outline on top of the gray one.
                    brush = new LinearGradientBrush(rc, cc_constants.norvidexRedGlow, Color.FromArgb(0, 0, 0, 0), 
                                                   LinearGradientMode.ForwardDiagonal);
                    myMenu.Graphics.FillRectangle(brush, rc);
                    myMenu.Graphics.DrawRectangle(Pens.White, 1, 1, rc.Width - 3, rc.Height - 3);
                }
            }
            else
            {
                base.OnRenderMenuItemBackground(myMenu);
            }
        }
    }
}
