/*
 * Draws a progress bar itself instead of using the native one. Each appearance property stores its
 * value and calls Refresh, so the bar repaints at once. OnPaint reads those fields to draw a
 * filled bar with gradient edges, evenly spaced tick marks and an optional percentage label. The
 * constructor's styles send all painting through OnPaint with double buffering. The fill width and
 * the label both come from one fraction: where Value sits between Minimum and Maximum.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace calmeno.NorvidexControls
{
    public class NorvidexProgressBar : ProgressBar
    {
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
        public ContentAlignment TextAlign
        {
            get
            {
                return this.textAlign;
            }
            set
            {
                this.textAlign = value;
                this.Refresh();
            }
        }
        private bool _ShowValueAsText = true;
        public bool ShowValueAsText
        {
            get
            {
                return this._ShowValueAsText;
            }
            set
            {
                this._ShowValueAsText = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Overridden so that a font change repaints at once, because OnPaint measures the label
        /// with this font.
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// The border and centre colours are blended by both the fill gradients and the tick marks.
        /// </summary>
        private Color _ProgressBarColorBorder = SystemColors.Control;
        public Color ProgressBarColorBorder
        {
            get
            {
                return this._ProgressBarColorBorder;
            }
            set
            {
                this._ProgressBarColorBorder = value;
                this.Refresh();
            }
        }
        private Color _ProgressBarColorCenter = cc_constants.norvidexRed;
        public Color ProgressBarColorCenter
        {
            get
            {
                return this._ProgressBarColorCenter;
            }
            set
            {
                this._ProgressBarColorCenter = value;
                this.Refresh();
            }
        }
        private Color _ProgressBarTextColor = Color.Black;
        public Color ProgressBarTextColor
        {
            get
            {
                return this._ProgressBarTextColor;
            }
            set
            {
                this._ProgressBarTextColor = value;
                this.Refresh();
            }
        }
        public NorvidexProgressBar()
        {
            // UserPaint makes WinForms call OnPaint instead of drawing the native bar.
            // AllPaintingInWmPaint and OptimizedDoubleBuffer paint off-screen in one pass.
            this.SetStyle(
                ControlStyles.UserPaint | 
                ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.OptimizedDoubleBuffer, true);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            bool andAndAnimate = true;
            // Margins are 1 px on the left and top, 4 on the right and 6 at the bottom, so a
            // 100x23 bar gets a 95x16 track at (1,1).
            Padding border = default(Padding);
            border.All = 1;
            border.Right = 4;
            border.Bottom = 6;
            Rectangle InnerRectangle = new Rectangle(new Point(border.Left, border.Top), new Size(this.Width - (border.Left + border.Right), this.Height - (border.Top + border.Bottom)));
            Rectangle BaseRectangle = InnerRectangle;
            // The fraction of the range covered; for example, Minimum 0, Maximum 200 and Value 50
            // give 0.25.
            double ProgressPercentage = ((double)this.Value - (double)this.Minimum) / ((double)this.Maximum - (double)this.Minimum);
            if (BaseRectangle.Width > 0 && BaseRectangle.Height > 0)
            {
                // The width is truncated to whole pixels: 95 * 0.25 = 23.75 becomes 23. A value at
                // Minimum gives width 0, which skips the fill.
                InnerRectangle.Width = (int)(InnerRectangle.Width * ProgressPercentage);
                if (InnerRectangle.Width > 0)
                {
                    // Each gradient band is a third of the height, not a half: for 16 px, that is
                    // 5 rows at the top and 5 at the bottom, and the middle stays solid.
                    int HalfHeight = InnerRectangle.Height / 3;
                    Rectangle TopRectangle = InnerRectangle;
                    TopRectangle.Height = HalfHeight;
                    Rectangle BottomRectangle = InnerRectangle;
                    BottomRectangle.Y = InnerRectangle.Bottom - HalfHeight;
                    BottomRectangle.Height = HalfHeight;
                    // At angle 90 the gradient runs downward, so the top band fades from the
                    // border colour at the edge into the centre colour, and the bottom band does
                    // the reverse.
                    var TopGradient = new LinearGradientBrush(TopRectangle, this._ProgressBarColorBorder, this._ProgressBarColorCenter, 90);
                    TopGradient.WrapMode = WrapMode.TileFlipX;
                    var BottomGradient = new LinearGradientBrush(BottomRectangle, this._ProgressBarColorCenter, this._ProgressBarColorBorder, 90);
                    BottomGradient.WrapMode = WrapMode.TileFlipX;
                    Brush CenterBrush = new SolidBrush(this._ProgressBarColorCenter);
                    // The solid fill goes down first and the two bands are painted over it.
                    e.Graphics.FillRectangle(CenterBrush, InnerRectangle);
                    e.Graphics.FillRectangle(TopGradient, TopRectangle);
                    e.Graphics.FillRectangle(BottomGradient, BottomRectangle);
                }
                // Ticks span the whole track, filled or not, because BaseRectangle kept the
                // unscaled width.
                if (andAndAnimate)
                {
                    float Divisions = 10;
                    // Eleven ticks (i = 0 to 10) cut the track into ten parts. For width 95, amt =
                    // i * 94 / 10, giving 0, 9.4 and so on up to 94, truncated to pixels.
                    for (float i = 0; i <= Divisions; i++)
                    {
                        float amt = i * (BaseRectangle.Width - 1) / Divisions;
                        // Each tick is two short vertical segments, one in the top quarter and one
                        // in the bottom quarter of the track, leaving the middle clear.
                        Point[] Top = {
                        new Point(BaseRectangle.X + (int)amt, BaseRectangle.Y), 
                        new Point(BaseRectangle.X + (int)amt, BaseRectangle.Y + BaseRectangle.Height / 4)};
                        Point[] Bottom = {
                        new Point(BaseRectangle.X + (int)amt, BaseRectangle.Y + BaseRectangle.Height - BaseRectangle.Height / 4), 
                        new Point(BaseRectangle.X + (int)amt, BaseRectangle.Y + BaseRectangle.Height)};
                        // Ticks are skipped when a quarter of the height rounds down to 0 (a track
                        // under 4 px tall), where each segment's start and end points would
                        // coincide.
                        if (Top[0].Y < Top[1].Y)
                        {
                            var TopGradient = new LinearGradientBrush(Top[0], Top[1], this._ProgressBarColorCenter, this._ProgressBarColorBorder);
                            TopGradient.WrapMode = WrapMode.TileFlipX;
                            var BottomGradient = new LinearGradientBrush(Bottom[0], Bottom[1], this._ProgressBarColorBorder, this._ProgressBarColorCenter);
                            BottomGradient.WrapMode = WrapMode.TileFlipX;
                            e.Graphics.DrawLine(new Pen(TopGradient), Top[0], Top[1]);
                            e.Graphics.DrawLine(new Pen(BottomGradient), Bottom[0], Bottom[1]);
                        }
                    }
                }
                if (this._ShowValueAsText)
                {
                    using (SolidBrush TextBrush = new SolidBrush(this.ProgressBarTextColor))
                    {
                        // The percentage is truncated, so 0.257 shows as 25%.
                        string TextToDisplay = (int)(100 * ProgressPercentage) + "%";
                        var TextSize = e.Graphics.MeasureString(TextToDisplay, this.Font);
                        float LocationV = 0;
                        // Top alignments match no case here and keep LocationV at 0.
                        switch (this.textAlign)
                        {
                            case ContentAlignment.BottomCenter:
                            case ContentAlignment.BottomLeft:
                            case ContentAlignment.BottomRight:
                                LocationV = this.Height - TextSize.Height;
                                break;
                            case ContentAlignment.MiddleCenter:
                            case ContentAlignment.MiddleLeft:
                            case ContentAlignment.MiddleRight:
                                // Centred, then raised one pixel; for example, height 23 and text
                                // 15 px tall give (23 - 15) / 2 - 1 = 3.
                                LocationV = (this.Height - TextSize.Height) / 2 - 1;
                                break;
                        }
                        float LocationH = -1;
                        switch (this.textAlign)
                        {
                            case ContentAlignment.BottomCenter:
                            case ContentAlignment.MiddleCenter:
                            case ContentAlignment.TopCenter:
                                LocationH = (this.Width - TextSize.Width) / 2 - 1;
                                break;
                            case ContentAlignment.BottomLeft:
                            case ContentAlignment.MiddleLeft:
                            case ContentAlignment.TopLeft:
                                // Under right-to-left layout, Left and Right alignments swap
                                // sides.
                                if (this.RightToLeft == RightToLeft.Yes)
                                {
                                    LocationH = this.Width - TextSize.Width;
                                }
                                else
                                {
                                    LocationH = -1;
                                }

                                break;
                            case ContentAlignment.BottomRight:
                            case ContentAlignment.MiddleRight:
                            case ContentAlignment.TopRight:
                                if (this.RightToLeft == RightToLeft.Yes)
                                {
                                    LocationH = -1;
                                }
                                else
                                {
                                    LocationH = this.Width - TextSize.Width;
                                }

                                break;
                        }

                        e.Graphics.DrawString(TextToDisplay, this.Font, TextBrush, LocationH, LocationV);
                    }
                }
            }
        }
    }
}
