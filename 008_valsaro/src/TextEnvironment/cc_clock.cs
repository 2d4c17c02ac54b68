/*
 * Draws a German word clock as a Windows Forms control. The current time is shown three ways: lit
 * words in a grid of letters, four corner dots for the minutes past the last five-minute step, and
 * a short segment that travels the inner frame once per minute to mark the seconds. A one-second
 * timer stores the current time, recomputes which letters and dots are on, and forces a repaint;
 * painting only reads that state. The grid comes from one of two ten-line word sets. Switching
 * between them rebuilds the grid and its on/off table, which the lighting code then fills by fixed
 * [column, row] positions.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TextEnvironment
{
    /// <summary>
    /// Every [column, row] position used in SetTextOnOff is tied to the 11-by-10 word sets below,
    /// so changing a word set means changing those positions too.
    /// </summary>
    public class cc_clock : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Time snapshot taken on each tick; SetTextOnOff and OnPaint both read this one value, so
        /// the lit words and the seconds segment agree.
        /// </summary>
        DateTime dt;
        /// <summary>
        /// Divisor applied to the smaller side of the control to get the letter height in pixels;
        /// the default 20 on a 250-pixel control gives 12.5-pixel letters.
        /// </summary>
        private float _TextScaleFactor = 20;
        /// <summary>
        /// Ten rows of eleven letters. SetTextOnOff lights words here by [column, row]; for
        /// example, row 1 columns 4–10 hold ZWANZIG and row 9 columns 8–10 hold UHR.
        /// </summary>
        private readonly string[] defaultlines = new string[] { 
				"ESKISTAFÜNF",
				"ZEHNZWANZIG",
				"DREIVIERTEL",
				"VORFUNKNACH",
				"HALBAELFÜNF",
				"EINSXAMZWEI",
				"DREIAUJVIER",
				"SECHSNLACHT",
				"SIEBENZWÖLF",
				"ZEHNEUNKUHR"};

        /// <summary>
        /// Same size as defaultlines with only rows 4, 5 and 7 replaced, so the shared words keep
        /// their positions; in party mode row 5 is lit whole and row 7 from column 1 to 10.
        /// </summary>
        private readonly string[] partymodelines = new string[] { 
				"ESKISTAFÜNF",
				"ZEHNZWANZIG",
				"DREIVIERTEL",
				"VORFUNKNACH",
				"HALCADCOMNF",
				"MITTAGSZEIT",
				"DREIAUJVIER",
				"PFEIERABEND",
				"SIEBENZWÖLF",
				"ZEHNEUNKUHR"};

        /// <summary>
        /// Backing value for PartyMode; it decides which word set sits in TextMatrix and which
        /// lighting branch SetTextOnOff takes.
        /// </summary>
        private bool _DummyPartyMode;
        /// <summary>
        /// When true, every tick sets PartyMode from the time of day, which overrides any value set
        /// from outside.
        /// </summary>
        private bool _AutoTogglePartyMode = true;
        /// <summary>
        /// Chooses how minutes 15–19 and 45–49 are phrased; see SetTextOnOff.
        /// </summary>
        private bool _EastMode = true;
        /// <summary>
        /// Letter grid indexed [column, row], built by SetTextMatrix; with the shown word sets it
        /// is 11 by 10.
        /// </summary>
        private char[,] TextMatrix;
        /// <summary>
        /// Same shape as TextMatrix; true marks a letter that OnPaint draws in the lit color. It is
        /// replaced with a new all-false array whenever the word set changes.
        /// </summary>
        private bool[,] TextOnOff;
        /// <summary>
        /// Four flags for the corner dots: flag i is set when minute % 5 is at least i + 1, and the
        /// dots are drawn clockwise from the top-left.
        /// </summary>
        private bool[] Minutes;

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // cc_clock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "cc_clock";
            this.Size = new System.Drawing.Size(250, 250);
            this.ResumeLayout(false);

        }

        #endregion
        protected override CreateParams CreateParams
        {
            get
            {
                // WS_EX_COMPOSITED makes Windows paint the window and its children
                // double-buffered, which keeps the once-per-second full repaint from flickering.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;    // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary> 
        /// The text factor 
        /// </summary>
        /// <value>The scale factor for the text size</value>
        public float TextScaleFactor
        {
            get { return _TextScaleFactor; }
            // No repaint is requested here; the new letter size appears at the next tick's
            // Refresh.
            set { _TextScaleFactor = value; }
        }
        public bool AutoTogglePartyMode
        {
            get { return _AutoTogglePartyMode;}
            // Turning this off leaves PartyMode at its last value until it is set from outside.
            set { _AutoTogglePartyMode = value; }
        }
        /// <summary>
        /// Rebuilds the grid only when the value actually changes, so the auto toggle can set the
        /// same value every tick without disturbing TextOnOff. A rebuild replaces TextOnOff with an
        /// all-false table, which stays dark until SetTextOnOff runs again.
        /// </summary>
        public bool PartyMode
        {
            get { return _DummyPartyMode; }
            set
            {
                bool change = !(_DummyPartyMode == value);
                _DummyPartyMode = value;
                if (change)
                {
                    // Picks the word set matching the new value; SetTextOnOff's party branch
                    // relies on the party set being loaded, because it lights rows 5 and 7 by
                    // their party-set positions.
                    if (_DummyPartyMode)
                        SetTextMatrix(partymodelines);
                    else
                        SetTextMatrix(defaultlines);
                }
            }
        }
        /// <summary>
        /// Only stores the flag; the displayed words change at the next tick.
        /// </summary>
        public bool EastMode
        {
            get
            {
                return _EastMode;
            }
            set
            {
                _EastMode = value;
            }
        }
        /// <summary>
        /// Builds TextMatrix with one column per character of the longest line and one row per
        /// line, padding shorter lines with '.', and allocates a matching all-false TextOnOff. An
        /// empty array gives 0-by-0 tables.
        /// </summary>
        private void SetTextMatrix(string[] lines)
        {
            // maxlength sets the column count; every line in the shown sets has 11 characters, so
            // no padding is added.
            int maxlength = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Length > maxlength)
                {
                    maxlength = lines[i].Length;
                }
            }
            // The dimensions are [columns, rows], so the first index walks along a line and the
            // second picks the line.
            TextMatrix = new char[maxlength, lines.Length];
            TextOnOff = new bool[TextMatrix.GetLength(0), TextMatrix.GetLength(1)];
            for (int j = 0; j < lines.Length; j++)
            {
                for (int m = 0; m < maxlength; m++)
                {
                    if (lines[j].Length > m)
                        TextMatrix[m, j] = lines[j][m];
                    else
                        TextMatrix[m, j] = '.';
                    TextOnOff[m, j] = false;
                }
            }

        }
        /// <summary>
        /// Order matters: SetTextMatrix must run before PartyMode is touched, and Minutes must
        /// exist before SetTextOnOff, which reads both tables and dt.
        /// </summary>
        public cc_clock()
        {
            InitializeComponent();
            // ResizeRedraw repaints the whole control on every resize, because every position in
            // OnPaint is derived from the current size.
            this.ResizeRedraw = true;
            this.BackColor = cc_constants.norvidexRed;
            dt = DateTime.Now;
            // A Windows Forms timer raises Tick on the UI thread, so t_Tick can change the tables
            // and call Refresh directly.
            Timer t = new Timer();
            t.Interval = 1000;
            t.Start();
            t.Tick += new EventHandler(t_Tick);
            SetTextMatrix(defaultlines);
            // The field already holds false, so this assignment does not rebuild the grid.
            PartyMode = false;
            Minutes = new bool[4];
            dt = System.DateTime.Now;
            // Lights the words once so the first paint shows the time without waiting a second for
            // the timer.
            SetTextOnOff();
        }

        /// <summary>
        /// Draws the two frames, the seconds segment, all letters and the corner dots, each scaled
        /// from the current size. For 250 by 250, part is 25, the inner frame sits at (25,25) with
        /// size 199 by 199, each letter cell is about 18.1 by 19.9 pixels, and the dots are 12
        /// pixels wide.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Color textcolor = Color.FromArgb(255, 255, 255);
            Color secondarytextcolor = Color.FromArgb(100, 0, 0);
            Brush activeBrush = new System.Drawing.SolidBrush(textcolor);
            // Unlit letters and both frame rectangles share this dark color, so inactive letters
            // stay visible but dim against the background.
            Brush inActiveBrush = new System.Drawing.SolidBrush(secondarytextcolor);
            Rectangle outer_border = new Rectangle(0, 0, this.Width, this.Height);
            Rectangle border = outer_border;
            // Width and height shrink by one so that DrawRectangle's right and bottom edges fall
            // inside the control.
            border.Width -= 1;
            border.Height -= 1;
            // The margin between the outer and inner frame is a tenth of the width; it is used for
            // the height inset as well, and it sets the corner dot size.
            int part = outer_border.Width / 10;
            Rectangle inner_border = border;
            inner_border.X += part;
            inner_border.Y += part;
            inner_border.Width -= 2 * part;
            inner_border.Height -= 2 * part;
            e.Graphics.FillRectangle(new System.Drawing.SolidBrush(BackColor), outer_border);
            e.Graphics.DrawRectangle(
                new Pen(secondarytextcolor, 1),
                border);
            e.Graphics.DrawRectangle(new Pen(secondarytextcolor, 1),
                inner_border);

            // All 60 perimeter segments are rebuilt on every paint, and only the one for the
            // current second is drawn; the null check covers slots the builder left empty.
            GraphicsPath[] secpath = getSecondPaths(inner_border);
            if (secpath[dt.Second] != null)
                e.Graphics.DrawPath(
                    Pens.AliceBlue,
                    secpath[dt.Second]);

            // The smaller side drives the font size, so the letters still fit when the control is
            // not square.
            int maxinnercirclesize = outer_border.Width;
            if (outer_border.Height < outer_border.Width)
                maxinnercirclesize = outer_border.Height;


            Font currentFont = new Font(this.Font.FontFamily, (maxinnercirclesize / _TextScaleFactor), FontStyle.Bold, GraphicsUnit.Pixel);

            // One cell per letter: the inner frame's width is split among the columns and its
            // height among the rows.
            SizeF buchstabenSize = new SizeF(
                (float)inner_border.Width / (float)TextMatrix.GetLength(0),
                (float)inner_border.Height / (float)TextMatrix.GetLength(1));
            // Starts at the center of the first cell; with the centered StringFormat, each letter
            // is drawn centered in its own cell.
            PointF currentpos = new PointF(
                inner_border.X + buchstabenSize.Width / 2,
                inner_border.Y + buchstabenSize.Height / 2);
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;

            int i, j;
            // i walks columns and j walks rows, matching the [column, row] indexing of both
            // tables.
            for (i = 0; i < TextMatrix.GetLength(0); i++)
            {
                for (j = 0; j < TextMatrix.GetLength(1); j++)
                {
                    PointF tmpPos = currentpos;
                    tmpPos.X += buchstabenSize.Width * i;
                    tmpPos.Y += buchstabenSize.Height * j;
                    // Every letter is drawn on each paint and only the brush differs, so unlit
                    // letters remain readable in the dim color.
                    if (TextOnOff[i, j] == true)
                        e.Graphics.DrawString(TextMatrix[i, j].ToString(),
                            currentFont, activeBrush, tmpPos, sf);
                    else
                        e.Graphics.DrawString(TextMatrix[i, j].ToString(),
                            currentFont, inActiveBrush, tmpPos, sf);
                }
            }

            // Each dot is half the margin wide and centered in the margin square of its corner:
            // with part 25, the size is 12 and the offset is 12 - 6 = 6.
            int circleBorderSize = part / 2;
            Point circleBorderPos = new Point(part / 2 - circleBorderSize / 2, part / 2 - circleBorderSize / 2);
            
            // This is the top-left dot. The blocks that follow draw the top-right, bottom-right
            // and bottom-left dots, so the dots fill clockwise as the minutes pass.
            if (Minutes[0] == true)
            {
                Rectangle activatedArea = new Rectangle(circleBorderPos, new Size(circleBorderSize, circleBorderSize));
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(activatedArea);
                    using (PathGradientBrush pthGrBrush = new PathGradientBrush(path))
                    {
                        // The gradient runs from the lit text color at the center to BackColor at
                        // the ellipse edge; FocusScales of zero keeps the bright spot to a single
                        // point.
                        pthGrBrush.CenterPoint = new PointF(activatedArea.X + activatedArea.Width / 2f, activatedArea.Y + activatedArea.Height / 2f);
                        pthGrBrush.CenterColor = textcolor;
                        pthGrBrush.SurroundColors = new Color[] { BackColor };
                        pthGrBrush.FocusScales = new PointF(0, 0);
                        e.Graphics.FillRectangle(pthGrBrush, activatedArea);
                    }
                }
            }

            if (Minutes[1] == true)
            {
                // Mirrors the top-left position across the width.
                Rectangle activatedArea = new Rectangle(new Point(outer_border.Width - circleBorderPos.X - circleBorderSize, circleBorderPos.Y), new Size(circleBorderSize, circleBorderSize));
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(activatedArea);
                    using (PathGradientBrush pthGrBrush = new PathGradientBrush(path))
                    {
                        pthGrBrush.CenterPoint = new PointF(activatedArea.X + activatedArea.Width / 2f, activatedArea.Y + activatedArea.Height / 2f);
                        pthGrBrush.CenterColor = textcolor;
                        pthGrBrush.SurroundColors = new Color[] { BackColor };
                        pthGrBrush.FocusScales = new PointF(0, 0);
                        e.Graphics.FillRectangle(pthGrBrush, activatedArea);
                    }
                }
            }
            if (Minutes[2] == true)
            {
               // Mirrors the top-left position across both width and height.
               Rectangle activatedArea =    new Rectangle(
                                 new Point(outer_border.Width - circleBorderPos.X - circleBorderSize,
                                 outer_border.Height - circleBorderPos.Y - circleBorderSize),
                                 new Size(circleBorderSize, circleBorderSize));

                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(activatedArea);
                    using (PathGradientBrush pthGrBrush = new PathGradientBrush(path))
                    {
                        pthGrBrush.CenterPoint = new PointF(activatedArea.X + activatedArea.Width / 2f, activatedArea.Y + activatedArea.Height / 2f);
                        pthGrBrush.CenterColor = textcolor;
                        pthGrBrush.SurroundColors = new Color[] { BackColor };
                        pthGrBrush.FocusScales = new PointF(0, 0);
                        e.Graphics.FillRectangle(pthGrBrush, activatedArea);
                    }
                }
            }
            if (Minutes[3] == true)
            {
                // Mirrors the top-left position across the height only.
                Rectangle activatedArea = new Rectangle(
                                  new Point(circleBorderPos.X,
                                 outer_border.Height - circleBorderPos.Y - circleBorderSize),
                                  new Size(circleBorderSize, circleBorderSize));

                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(activatedArea);
                    using (PathGradientBrush pthGrBrush = new PathGradientBrush(path))
                    {
                        pthGrBrush.CenterPoint = new PointF(activatedArea.X + activatedArea.Width / 2f, activatedArea.Y + activatedArea.Height / 2f);
                        pthGrBrush.CenterColor = textcolor;
                        pthGrBrush.SurroundColors = new Color[] { BackColor };
                        pthGrBrush.FocusScales = new PointF(0, 0);
                        e.Graphics.FillRectangle(pthGrBrush, activatedArea);
                    }
                }
            }
        }

        /// <summary>
        /// Splits the inner frame's perimeter into 60 equal lengths and returns one path per
        /// second, walking clockwise from the top-left corner: the top edge, the right edge
        /// downwards, the bottom edge leftwards, then the left edge upwards. A segment that crosses
        /// a corner gets two lines, and remainder carries the length already used on the next edge.
        /// For a 100-by-50 frame, the perimeter is 300 and part is 5, so seconds 0–19 lie on the
        /// top, 20–29 on the right, 30–49 on the bottom and 50–59 on the left.
        /// </summary>
        GraphicsPath[] getSecondPaths(Rectangle inner_border)
        {
            GraphicsPath[] paths = new GraphicsPath[60];
            float circ = 2 * inner_border.Width + 2 * inner_border.Height;
            float part = circ / 60;
            float remainder = 0;
            int startcounter = 0;
            for (int i = 0; i < 60; i++)
            {
                // A segment that ends before the top-right corner stays entirely on the top edge.
                if ((i + 1) * part < (inner_border.Width))
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddLine(new PointF(inner_border.X + part * i, inner_border.Y),
                        new PointF(inner_border.X + part * (i + 1), inner_border.Y));
                    paths[i] = path;
                }
                else
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddLine(new PointF(inner_border.X + part * i, inner_border.Y),
                       new PointF((inner_border.X + inner_border.Width), inner_border.Y));
                    // Length of this segment that spills past the corner onto the right edge; it
                    // is zero when the segment ends exactly at the corner.
                    remainder = ((i + 1) * part - inner_border.Width);
                    path.AddLine(new PointF((inner_border.X + inner_border.Width), inner_border.Y),
                        new PointF((inner_border.X + inner_border.Width), inner_border.Y + remainder));
                    // After the increment, startcounter is the index of the first segment that
                    // starts on the next edge.
                    startcounter = i;
                    paths[startcounter] = path;
                    startcounter++;
                    break;
                }
            }
            for (int i = 0; i < 60; i++) // right side
            {
                // Positions on this edge are offset by the remainder already drawn from the
                // corner.
                if ((remainder + (i + 1) * part) < (inner_border.Height))
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddLine(new PointF((inner_border.X + inner_border.Width), remainder + inner_border.Y + part * i),
                        new PointF((inner_border.X + inner_border.Width), remainder + inner_border.Y + part * (i + 1)));
                    // Indices past 59 are dropped rather than written; any slot that no loop fills
                    // stays null, which OnPaint checks for.
                    if (i + startcounter < paths.Length)
                    {
                        paths[i + startcounter] = path;
                    }
                }
                else
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddLine(new PointF((inner_border.X + inner_border.Width), inner_border.Y + remainder + part * i),
                        new PointF((inner_border.X + inner_border.Width), ((inner_border.Y + inner_border.Height))));
                    // remainder now holds the part of this segment that continues along the bottom
                    // edge.
                    remainder = remainder + (i + 1) * part - inner_border.Height;
                    path.AddLine(new PointF((inner_border.X + inner_border.Width), (inner_border.Y + inner_border.Height)),
                        new PointF(inner_border.X + inner_border.Width - remainder, (inner_border.Y + inner_border.Height)));
                    // i whole segments of this edge precede the corner segment, so its index is
                    // startcounter + i.
                    startcounter += i;
                    if (startcounter < paths.Length)
                    {
                        paths[startcounter] = path;
                    }
                    startcounter++;
                    break;
                }
            }
            for (int i = 0; i < 60; i++)  // from bottom right to bottom left
            {
                // Positions count leftwards from the right end, offset by the remainder carried
                // around the corner.
                if ((remainder + (i + 1) * part) < (inner_border.Width))
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddLine(new PointF((inner_border.X + inner_border.Width - remainder - i * part), (inner_border.Y + inner_border.Height)),
                        new PointF((inner_border.X + inner_border.Width - remainder - (i + 1) * part), (inner_border.Y + inner_border.Height)));
                    if (i + startcounter < paths.Length)
                    {
                        paths[i + startcounter] = path;
                    }
                }
                else
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddLine(new PointF((inner_border.X + inner_border.Width - remainder - i * part), (inner_border.Y + inner_border.Height)),
                       new PointF((inner_border.X), (inner_border.Y + inner_border.Height)));
                    // Carries the spill-over up the left edge for the next loop.
                    remainder = remainder + (i + 1) * part - inner_border.Width;
                    path.AddLine(new PointF((inner_border.X), (inner_border.Y + inner_border.Height)),
                        new PointF((inner_border.X), (inner_border.Y + inner_border.Height - remainder)));
                    startcounter += i;
                    if (startcounter < paths.Length)
                    {
                        paths[startcounter] = path;
                    }
                    startcounter++;
                    break;
                }
            }
            for (int i = 0; i < 60; i++) // from bottom left to top left
            {
                // Positions count upwards from the bottom, offset by the remainder carried around
                // the bottom-left corner.
                if ((remainder + (i + 1) * part) < (inner_border.Height))
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddLine(new PointF((inner_border.X), (inner_border.Y + inner_border.Height - remainder - i * part)),
                        new PointF((inner_border.X), (inner_border.Y + inner_border.Height - remainder - (i + 1) * part)));
                    if (i + startcounter < paths.Length)
                    {
                        paths[i + startcounter] = path;
                    }
                }
                else
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddLine(new PointF((inner_border.X), (inner_border.Y + inner_border.Height - remainder - i * part)),
                       new PointF((inner_border.X), (inner_border.Y)));
                    // The final spill-over is drawn onto the top edge but not carried further,
                    // because the top edge's segments were built first.
                    remainder = remainder + (i + 1) * part - inner_border.Height;
                    path.AddLine(new PointF((inner_border.X), (inner_border.Y)),
                        new PointF((inner_border.X + remainder), (inner_border.Y)));
                    startcounter += i;
                    if (startcounter < paths.Length)
                    {
                        paths[startcounter] = path;
                    }
                    startcounter++;
                    break;
                }
            }
            // The array is always 60 long; any slot that was not written is null.
            return paths;

        }

        /// <summary>
        /// Per-second update: takes a fresh time, recomputes the lit letters and corner dots, then
        /// repaints immediately with Refresh.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            dt = System.DateTime.Now;
            SetTextOnOff();
            this.Refresh();
        }
        /// <summary>
        /// Recomputes TextOnOff and Minutes from dt. It first clears every letter, sets the corner
        /// dots and lets the auto toggle pick the word set. It then lights words by fixed [column,
        /// row] positions in one of two branches: the regular five-minute German phrasing or the
        /// party phrasing.
        /// </summary>
        private void SetTextOnOff()
        {
            // Clearing first keeps words from the previous minute from staying lit.
            for (int i = 0; i < TextOnOff.GetLength(0); i++)
            {
                for (int j = 0; j < TextOnOff.GetLength(1); j++)
                    TextOnOff[i, j] = false;
            }

            // For example, minute 13 gives 3, which turns on the first three corner dots; a minute
            // on a multiple of five turns all four off.
            int minuteRest = dt.Minute % 5;

            for (int i = 0; i < Minutes.Length; i++)
            {
                if (minuteRest >= (i + 1))
                    Minutes[i] = true;
                else
                    Minutes[i] = false;
            }

            // The windows are 11:50 through 12:59 and 17:20 through 17:50 inclusive. Setting
            // PartyMode here can swap TextMatrix and TextOnOff, so everything below writes into
            // the table that matches the chosen word set.
            if (AutoTogglePartyMode)
            {
                if (((dt.Hour == 11 && dt.Minute >= 50) || dt.Hour == 12) || (dt.Hour == 17 && dt.Minute >= 20 && dt.Minute <= 50))
                    PartyMode = true;
                else
                    PartyMode = false;
            }

            if (!PartyMode)
            {
                // The flag names follow grid rows, not the words they light, so go by the minute
                // ranges; this one is true for minutes 5–9 and 35–39.
                bool ESKISTAFÜNF  = (dt.Minute >= 5 && dt.Minute < 10) || (dt.Minute >= 35 && dt.Minute < 40);
                // && binds tighter than ||, so this is minute 55 or later, or minutes 25–29.
                bool VORFUNFNACH  = (dt.Minute >= 55 || dt.Minute >= 25 && dt.Minute < 30);
                bool ZEHN         = (dt.Minute >= 10 && dt.Minute < 15);
                bool HALBAELF     = (dt.Minute >= 50 && dt.Minute < 55);
                bool ZWANZIG      = (dt.Minute >= 15 && dt.Minute < 20);
                bool DREIVIERTEL  = (dt.Minute >= 45 && dt.Minute < 50);
                bool VIERTELZWEI  = (dt.Minute >= 20 && dt.Minute < 25);
                bool DREIAUJVIER  = (dt.Minute >= 40 && dt.Minute < 45);
                bool HALBSECHSNLA = (dt.Minute >= 25 && dt.Minute < 40);

                // From minute 25 on, and from minute 15 in EastMode, the phrase names the coming
                // hour. For example, 14:40 gives 15, whose value modulo 12 lights DREI, reading
                // ZWANZIG VOR DREI.
                int elvenindex = dt.Hour;
                if (VORFUNFNACH || HALBSECHSNLA || ((ZWANZIG && EastMode) || DREIAUJVIER || HALBAELF || DREIVIERTEL))
                    elvenindex++;
                // These ternaries act as plain ORs. FÜNF in row 0 is lit at 5–9, 25–29, 35–39 and
                // 55–59, ZEHN in row 1 at 10–14 and 50–54, and ZWANZIG in row 1 at 20–24 and
                // 40–44.
                bool FÜNF        = ESKISTAFÜNF ? true : VORFUNFNACH;
                bool ZEHNR       = ZEHN ? true : HALBAELF;
                bool VIERTEL     = VIERTELZWEI ? true : DREIAUJVIER;
                // VOR is lit at minutes 25–29, 40–44 and 50–59.
                bool ZWARVFÜNF   = VORFUNFNACH || HALBAELF ? true : DREIAUJVIER;
                // NACH is lit at 5–14, 20–24 and 35–39, plus 15–19 outside EastMode. For example,
                // 10:35 reads FÜNF NACH HALB ELF.
                bool NACH        = ESKISTAFÜNF || ZEHN || VIERTELZWEI || (ZWANZIG && !EastMode);
                // Outside EastMode, minutes 45–49 show VIERTEL VOR instead of DREIVIERTEL;
                // elvenindex was already raised above, so the hour shown is the coming one.
                if (!EastMode)
                {
                    if (DREIVIERTEL)
                    {
                        ZWANZIG = true;
                        ZWARVFÜNF = true;
                        DREIVIERTEL = false;
                    }
                }
                // UHR gates the ES IST prefix and is true only when neither NACH nor VOR is lit,
                // for example at minutes 0–4 and 30–34.
                bool UHR         = !NACH && !ZWARVFÜNF;

                // Index 0 maps to ZWÖLF, so hour 0, hour 12 and hour 23 advanced to 24 all show
                // ZWÖLF.
                bool EINS       = elvenindex % 12 == 1;
                bool ZWEI       = elvenindex % 12 == 2;
                bool DREI       = elvenindex % 12 == 3;
                bool VIER       = elvenindex % 12 == 4;
                bool FÜNFR      = elvenindex % 12 == 5;
                bool SECHS      = elvenindex % 12 == 6;
                bool SIEBEN     = elvenindex % 12 == 7;
                bool ACHT       = elvenindex % 12 == 8;
                bool NEUN       = elvenindex % 12 == 9;
                bool ZEHNI      = elvenindex % 12 == 10;
                bool ELF        = elvenindex % 12 == 11;
                bool ZWÖLF      = elvenindex % 12 == 0;

                if (UHR)
                {
                    TextOnOff[0, 0] = true;   // ESKISTAFÜNF
                    TextOnOff[1, 0] = true;
                    TextOnOff[3, 0] = true;
                    TextOnOff[4, 0] = true;
                    TextOnOff[5, 0] = true;
                    // The UHR word itself appears only at minutes 0–4, since every other ES IST
                    // case names VIERTEL, HALB or DREIVIERTEL.
                    if (!ZWANZIG && !HALBSECHSNLA &&!DREIVIERTEL)
                    {
                        TextOnOff[8, 9] = true; //UHR
                        TextOnOff[9, 9] = true;
                        TextOnOff[10, 9] = true;
                    }
                }
                // The ZWANZIG flag (minutes 15–19) lights VIERTEL in row 2; DREIVIERTEL adds DREI
                // in front of it.
                if (ZWANZIG || DREIVIERTEL)
                {
                    TextOnOff[4, 2] = true;   // VIERTEL
                    TextOnOff[5, 2] = true;
                    TextOnOff[6, 2] = true;
                    TextOnOff[7, 2] = true;
                    TextOnOff[8, 2] = true;
                    TextOnOff[9, 2] = true;
                    TextOnOff[10, 2] = true;
                    if (DREIVIERTEL)
                    {
                        TextOnOff[0, 2] = true;   // DREIVIERTEL
                        TextOnOff[1, 2] = true;			
                        TextOnOff[2, 2] = true;
                        TextOnOff[3, 2] = true;
                    }
                }
                if (HALBSECHSNLA)
                {
                    // HALB
                    TextOnOff[0, 4] = true;
                    TextOnOff[1, 4] = true;
                    TextOnOff[2, 4] = true;
                    TextOnOff[3, 4] = true;
                }

                if (FÜNF)
                {
                    TextOnOff[7, 0] = true;   // FÜNF
                    TextOnOff[8, 0] = true;
                    TextOnOff[9, 0] = true;
                    TextOnOff[10, 0] = true;
                }
                if (ZEHNR)
                {
                    TextOnOff[0, 1] = true;   // ZEHN
                    TextOnOff[1, 1] = true;
                    TextOnOff[2, 1] = true;
                    TextOnOff[3, 1] = true;
                }
                // The VIERTEL flag (minutes 20–24 and 40–44) lights the row-1 word ZWANZIG, as the
                // trailing note says.
                if (VIERTEL)
                {
                    TextOnOff[4, 1] = true;   // ZWANZIG
                    TextOnOff[5, 1] = true;
                    TextOnOff[6, 1] = true;
                    TextOnOff[7, 1] = true;
                    TextOnOff[8, 1] = true;
                    TextOnOff[9, 1] = true;
                    TextOnOff[10, 1] = true;
                }
                if (ZWARVFÜNF)
                {
                    TextOnOff[0, 3] = true;   // VOR
                    TextOnOff[1, 3] = true;
                    TextOnOff[2, 3] = true;
                }
                if (NACH)
                {
                    TextOnOff[7, 3] = true;   // NACH
                    TextOnOff[8, 3] = true;
                    TextOnOff[9, 3] = true;
                    TextOnOff[10, 3] = true;
                }
                // Row 5 columns 0–2 spell EIN; the S is added only when VOR or NACH is lit or UHR
                // is false, so 1:00 reads EIN UHR and 0:55 reads FÜNF VOR EINS.
                if (EINS)
                {
                    TextOnOff[0, 5] = true;   // EINS
                    TextOnOff[1, 5] = true;
                    TextOnOff[2, 5] = true;
                    if (ZWARVFÜNF || NACH || !UHR)
                    {
                        TextOnOff[3, 5] = true;
                    }
                }
                if (ZWEI)
                {
                    TextOnOff[7, 5] = true;  // ZWEI
                    TextOnOff[8, 5] = true;
                    TextOnOff[9, 5] = true;
                    TextOnOff[10, 5] = true;
                }
                if (DREI)
                {
                    TextOnOff[0, 6] = true;  // DREI
                    TextOnOff[1, 6] = true;
                    TextOnOff[2, 6] = true;
                    TextOnOff[3, 6] = true;
                }
                if (VIER)
                {
                    TextOnOff[7, 6] = true;   // VIER
                    TextOnOff[8, 6] = true;
                    TextOnOff[9, 6] = true;
                    TextOnOff[10, 6] = true;
                }
                // The hour FÜNF sits in row 4, separate from the minute FÜNF in row 0, and shares
                // column 7 with ELF.
                if (FÜNFR)
                {
                    TextOnOff[7, 4] = true; // FÜNF
                    TextOnOff[8, 4] = true;
                    TextOnOff[9, 4] = true;
                    TextOnOff[10, 4] = true;
                }
                if (SECHS)
                {
                    TextOnOff[0, 7] = true;   // SECHS
                    TextOnOff[1, 7] = true;
                    TextOnOff[2, 7] = true;
                    TextOnOff[3, 7] = true;
                    TextOnOff[4, 7] = true;
                }
                if (SIEBEN)
                {
                    TextOnOff[0, 8] = true;	// SIEBEN
                    TextOnOff[1, 8] = true;
                    TextOnOff[2, 8] = true;
                    TextOnOff[3, 8] = true;
                    TextOnOff[4, 8] = true;
                    TextOnOff[5, 8] = true;
                }
                if (ACHT)
                {
                    TextOnOff[7, 7] = true; // ACHT
                    TextOnOff[8, 7] = true;
                    TextOnOff[9, 7] = true;
                    TextOnOff[10, 7] = true;
                }
                if (NEUN)
                {
                    // NEUN starts at column 3, sharing its N with the ZEHN in front of it.
                    TextOnOff[3, 9] = true;  // NEUN
                    TextOnOff[4, 9] = true;
                    TextOnOff[5, 9] = true;
                    TextOnOff[6, 9] = true;
                }
                if (ZEHNI)
                {
                    TextOnOff[0, 9] = true;	// ZEHN
                    TextOnOff[1, 9] = true;
                    TextOnOff[2, 9] = true;
                    TextOnOff[3, 9] = true;
                }
                if (ELF)
                {
                    TextOnOff[5, 4] = true;	// ELF
                    TextOnOff[6, 4] = true;
                    TextOnOff[7, 4] = true;
                }
                if (ZWÖLF)
                {
                    TextOnOff[6, 8] = true;	// ZWÖLF
                    TextOnOff[7, 8] = true;
                    TextOnOff[8, 8] = true;
                    TextOnOff[9, 8] = true;
                    TextOnOff[10, 8] = true;
                }
            }
            else
            {
                // partymode
                bool FÜNF = (dt.Minute >= 5 && dt.Minute < 10) || (dt.Minute >= 35 && dt.Minute < 40);
                // The party flags mirror the regular ones, except that minutes 50–59 count as VOR
                // only in hour 11, where they lead into the noon phrase.
                bool VORSTUNFS = (dt.Hour == 11 && dt.Minute >= 55 || (dt.Minute >= 25 && dt.Minute < 30));
                bool ZEHN = (dt.Minute >= 10 && dt.Minute < 15);
                bool HALBAELF = (dt.Hour == 11 && dt.Minute >= 50 && dt.Minute < 55);
                bool ZWANZIG = (dt.Minute >= 15 && dt.Minute < 20);
                bool DREIVIERTEL = (dt.Minute >= 45 && dt.Minute < 50);
                bool VIERTELZWEI = (dt.Minute >= 20 && dt.Minute < 25);
                bool DREIAUJVIER = (dt.Minute >= 40 && dt.Minute < 45);
                bool HALBSECHSNLA = (dt.Minute >= 25 && dt.Minute < 40);

                bool FÜNFR = FÜNF ? true : VORSTUNFS;
                bool ZEHNR = ZEHN ? true : HALBAELF;
                bool VIERTEL = VIERTELZWEI ? true : DREIAUJVIER;
                bool NACH = FÜNF || ZEHN || VIERTELZWEI ? true : ZWANZIG;
                bool ZWARVFÜNF = VORSTUNFS || HALBAELF ? true : DREIAUJVIER;

                // ES IST is lit by default only when no minute word is; both windows below force
                // it on.
                bool UHR = !FÜNF && !VORSTUNFS && !ZEHN && !HALBAELF && !ZWANZIG && !DREIVIERTEL && !VIERTELZWEI && !DREIAUJVIER;
                bool QUATSCHUHR = false;
                // Of the hour words, only MITTAGSZEIT and the row-7 word are set in this branch,
                // and both are taken from the hour as read here.
                int elvenindex = dt.Hour;

                bool EINS = false;
                bool ZWEI = false;
                bool DREI = false;
                bool VIER = false;
                bool PFEIERABEND = elvenindex == 17;
                bool FÜNFI = false;
                bool SECHS = false;
                bool SIEBEN = false;
                bool ACHT = false;
                bool NEUN = false;
                bool ZEHNI = false;
                bool ELF = false;
                bool MITTAGSZEIT = elvenindex == 12;
                bool ZWÖLF = false;

                if (VORSTUNFS || HALBSECHSNLA || DREIVIERTEL || HALBAELF || DREIAUJVIER)
                    elvenindex++;

                // Noon window: 11:50–11:54 lights ES IST ZEHN VOR MITTAGSZEIT, 11:55–11:59 lights
                // ES IST FÜNF VOR MITTAGSZEIT, and the whole of hour 12 lights ES IST MITTAGSZEIT.
                if (dt.Hour == 11 && dt.Minute >= 50 || dt.Hour == 12)
                {
                    UHR = true;
                    QUATSCHUHR = false;
                    MITTAGSZEIT = true;
                    FÜNF = false;
                    VORSTUNFS = dt.Hour == 11 && !(dt.Minute < 55);
                    ZEHN = false;
                    HALBAELF = dt.Hour == 11 && dt.Minute >= 50 && dt.Minute < 55;
                    ZWANZIG = false;
                    DREIVIERTEL = false;
                    VIERTELZWEI = false;
                    DREIAUJVIER = false;
                    HALBSECHSNLA = false;
                }
                // Evening window, minutes 20–50 of hour 17: the flags are reassigned so the phrase
                // counts to and from minute 30. For example, 17:20 reads ZEHN VOR, 17:25 FÜNF VOR,
                // 17:35 FÜNF NACH and 17:45 VIERTEL NACH, each followed by the row-7 word, which
                // stands alone at 17:30 and 17:50.
                if (dt.Hour == 17 && dt.Minute >= 20 && dt.Minute <= 50)
                {
                    UHR = true;
                    // Blinks columns 3–8 of row 4, which are lit during even seconds only.
                    QUATSCHUHR = dt.Second % 2 == 0;
                    MITTAGSZEIT = false;
                    PFEIERABEND = true;

                    FÜNF = dt.Minute >= 35 && dt.Minute < 40;
                    VORSTUNFS = dt.Minute >= 25 && dt.Minute < 30;
                    ZEHN = dt.Minute >= 40 && dt.Minute < 45;
                    HALBAELF = dt.Minute >= 20 && dt.Minute < 25;
                    ZWANZIG = dt.Minute >= 45 && dt.Minute < 50;
                    DREIVIERTEL = false;
                    VIERTELZWEI = false;
                    DREIAUJVIER = false;
                    HALBSECHSNLA = false;
                }
                // Recomputed because the windows above changed the base flags; the ORs are the
                // same as before.
                FÜNFR = FÜNF ? true : VORSTUNFS;
                ZEHNR = ZEHN ? true : HALBAELF;
                VIERTEL = VIERTELZWEI ? true : DREIAUJVIER;
                NACH = FÜNF || ZEHN || VIERTELZWEI ? true : ZWANZIG;
                ZWARVFÜNF = VORSTUNFS || HALBAELF ? true : DREIAUJVIER;

                if (QUATSCHUHR)
                {
                    TextOnOff[3, 4] = true;
                    TextOnOff[4, 4] = true;
                    TextOnOff[5, 4] = true;
                    TextOnOff[6, 4] = true;
                    TextOnOff[7, 4] = true;
                    TextOnOff[8, 4] = true;
                }
                // Only ES IST is lit here; this branch never lights the UHR word in row 9.
                if (UHR)
                {
                    TextOnOff[0, 0] = true;   // ESKISTAFÜNF
                    TextOnOff[1, 0] = true;
                    TextOnOff[3, 0] = true;
                    TextOnOff[4, 0] = true;
                    TextOnOff[5, 0] = true;
                }
                if (ZWANZIG || DREIVIERTEL)
                {
                    TextOnOff[4, 2] = true;   // VIERTEL
                    TextOnOff[5, 2] = true;
                    TextOnOff[6, 2] = true;
                    TextOnOff[7, 2] = true;
                    TextOnOff[8, 2] = true;
                    TextOnOff[9, 2] = true;
                    TextOnOff[10, 2] = true;
                    if (DREIVIERTEL)
                    {
                        TextOnOff[0, 2] = true;   // DREIVIERTEL
                        TextOnOff[1, 2] = true;
                        TextOnOff[2, 2] = true;
                        TextOnOff[3, 2] = true;
                    }
                }
                if (HALBSECHSNLA)
                {
                    TextOnOff[0, 4] = true;
                    TextOnOff[1, 4] = true;
                    TextOnOff[2, 4] = true;
                    TextOnOff[3, 4] = true;
                }
                if (FÜNFR)
                {
                    TextOnOff[7, 0] = true;   // FÜNF
                    TextOnOff[8, 0] = true;
                    TextOnOff[9, 0] = true;
                    TextOnOff[10, 0] = true;
                }
                if (ZEHNR)
                {
                    TextOnOff[0, 1] = true;   // ZEHN
                    TextOnOff[1, 1] = true;
                    TextOnOff[2, 1] = true;
                    TextOnOff[3, 1] = true;
                }
                if (VIERTEL)
                {
                    TextOnOff[4, 1] = true;   // ZWANZIG
                    TextOnOff[5, 1] = true;
                    TextOnOff[6, 1] = true;
                    TextOnOff[7, 1] = true;
                    TextOnOff[8, 1] = true;
                    TextOnOff[9, 1] = true;
                    TextOnOff[10, 1] = true;
                }
                if (ZWARVFÜNF)
                {
                    TextOnOff[0, 3] = true;   // VOR
                    TextOnOff[1, 3] = true;
                    TextOnOff[2, 3] = true;
                }
                if (NACH)
                {
                    TextOnOff[7, 3] = true;   // NACH
                    TextOnOff[8, 3] = true;
                    TextOnOff[9, 3] = true;
                    TextOnOff[10, 3] = true;
                }
                if (EINS)
                {
                    TextOnOff[0, 5] = true;   // EINS
                    TextOnOff[1, 5] = true;
                    TextOnOff[2, 5] = true;
                    if (ZWARVFÜNF || NACH || !UHR)
                    {
                        TextOnOff[3, 5] = true;
                    }
                }
                if (ZWEI)
                {
                    TextOnOff[7, 5] = true;  // ZWEI
                    TextOnOff[8, 5] = true;
                    TextOnOff[9, 5] = true;
                    TextOnOff[10, 5] = true;
                }
                if (DREI)
                {
                    TextOnOff[0, 6] = true;  // DREI
                    TextOnOff[1, 6] = true;
                    TextOnOff[2, 6] = true;
                    TextOnOff[3, 6] = true;
                }
                if (VIER)
                {
                    TextOnOff[7, 6] = true;   // VIER
                    TextOnOff[8, 6] = true;
                    TextOnOff[9, 6] = true;
                    TextOnOff[10, 6] = true;
                }
                // Lights columns 1–10 of row 7 and leaves its first letter dark.
                if (PFEIERABEND)
                {
                    TextOnOff[1, 7] = true;   // FEIERABEND
                    TextOnOff[2, 7] = true;
                    TextOnOff[3, 7] = true;
                    TextOnOff[4, 7] = true;
                    TextOnOff[5, 7] = true;
                    TextOnOff[6, 7] = true;
                    TextOnOff[7, 7] = true;
                    TextOnOff[8, 7] = true;
                    TextOnOff[9, 7] = true;
                    TextOnOff[10, 7] = true;
                }
                if (FÜNFI)
                {
                    TextOnOff[7, 4] = true;
                    TextOnOff[8, 4] = true;
                    TextOnOff[9, 4] = true;
                    TextOnOff[10, 4] = true;
                }
                if (SECHS)
                {
                    TextOnOff[0, 7] = true;   // SECHS
                    TextOnOff[1, 7] = true;
                    TextOnOff[2, 7] = true;
                    TextOnOff[3, 7] = true;
                    TextOnOff[4, 7] = true;
                }
                if (SIEBEN)
                {
                    TextOnOff[0, 8] = true;	// SIEBEN
                    TextOnOff[1, 8] = true;
                    TextOnOff[2, 8] = true;
                    TextOnOff[3, 8] = true;
                    TextOnOff[4, 8] = true;
                    TextOnOff[5, 8] = true;
                }
                if (ACHT)
                {
                    TextOnOff[7, 7] = true; // ACHT
                    TextOnOff[8, 7] = true;
                    TextOnOff[9, 7] = true;
                    TextOnOff[10, 7] = true;
                }
                if (NEUN)
                {
                    TextOnOff[3, 9] = true;  // NEUN
                    TextOnOff[4, 9] = true;
                    TextOnOff[5, 9] = true;
                    TextOnOff[6, 9] = true;
                }
                if (ZEHNI)
                {
                    TextOnOff[0, 9] = true;	// ZEHN
                    TextOnOff[1, 9] = true;
                    TextOnOff[2, 9] = true;
                    TextOnOff[3, 9] = true;
                }
                if (ELF)
                {
                    TextOnOff[5, 4] = true;
                    TextOnOff[6, 4] = true;
                    TextOnOff[7, 4] = true;
                }
                // Fills all eleven letters of row 5 in the party word set.
                if (MITTAGSZEIT)
                {
                    TextOnOff[0, 5] = true;   // MITTAGSZEIT
                    TextOnOff[1, 5] = true;
                    TextOnOff[2, 5] = true;
                    TextOnOff[3, 5] = true;
                    TextOnOff[4, 5] = true;
                    TextOnOff[5, 5] = true;
                    TextOnOff[6, 5] = true;
                    TextOnOff[7, 5] = true;
                    TextOnOff[8, 5] = true;
                    TextOnOff[9, 5] = true;
                    TextOnOff[10, 5] = true;
                }
                if (ZWÖLF)
                {
                    TextOnOff[6, 8] = true;	// ZWÖLF
                    TextOnOff[7, 8] = true;
                    TextOnOff[8, 8] = true;
                    TextOnOff[9, 8] = true;
                    TextOnOff[10, 8] = true;
                }
            }
        }
    }
}
