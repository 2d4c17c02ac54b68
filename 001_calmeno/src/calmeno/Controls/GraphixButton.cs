/*
 * Draws a flat button entirely by hand, choosing image, text position and border from hover, focus
 * and a toggled CheckState. Mouse enter and leave events and focus events set two private flags
 * that OnPaint reads. OnClick and OnMouseClick share _clickToggled so that one mouse click flips
 * CheckState only once. With UseCheckState off the paint reacts to focus and hover; with it on the
 * paint shows only the checked state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace calmeno.Controls
{
   public class GraphixButton : Button
    {
        /// <summary>
        /// True while the mouse pointer is over the button, not a selection.
        /// </summary>
        bool IsSelected {get; set;}
        bool IsFocused { get; set; }
        public bool KeepBorder { get; set; }
        public bool KeepFocus { get; set; }
        public bool CheckState { get; set; }
        public bool UseCheckState { get; set; }
        public Color SelectionColor { get; set; }
        public Color FocusColor { get; set; }
        public Point ImageOffset { get; set; }
        public Image FocusImage { get; set; }
        public Image SelectionImage { get; set; }
        public bool DrawTextShadow { get; set; }
        public Point TextShadowOffset { get; set; }
        public Point TextOffset { get; set; }

        public GraphixButton()
        {
            // OnPaint never calls the base painter; of these settings it reads only
            // FlatAppearance.BorderColor, as the fallback border color.
            FlatAppearance.BorderSize = 0;
            FlatAppearance.CheckedBackColor = Color.Transparent;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatStyle = FlatStyle.Flat;
            Size = new Size(23, 22);
        }
        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            IsSelected = true;
        }
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            IsSelected = false;
        }

        /// <summary>
        /// Set by OnClick and cleared by OnMouseClick; a click from the keyboard reaches only
        /// OnClick, which toggles once by itself.
        /// </summary>
        bool _clickToggled;
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // A mouse click raises OnClick just before, which has already flipped CheckState.
            if (!_clickToggled)
            {
                CheckState = !CheckState;
                Refresh();
            }
            _clickToggled = false;
        }
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            // Toggles whatever UseCheckState is; that flag only changes how the state is painted.
            CheckState = !CheckState;
            _clickToggled = true;
            Refresh();
        }
        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            IsFocused = true;
        }
        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            IsFocused = false;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Text position comes from its measured size; Top alignments keep stringY at 0.
            // Example: Height 22 and text 13 high with a Middle alignment give stringY 4.5.
            SizeF stringSize = e.Graphics.MeasureString(Text, Font);
            float stringY = 0;
            switch (TextAlign)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    stringY = (Height - stringSize.Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    stringY = Height - stringSize.Height;
                    break;
            }
            // Left alignments start at -1, and RightToLeft swaps the left and right cases.
            // Example: Width 23 and text 15 wide, centered, give stringX 4.
            float stringX = -1;
            switch (TextAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    if (RightToLeft == RightToLeft.Yes)
                        stringX = Width - stringSize.Width;
                    else
                        stringX = -1;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    stringX = (Width - stringSize.Width) / 2;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    if (RightToLeft == RightToLeft.Yes)
                        stringX = -1;
                    else
                        stringX = Width - stringSize.Width;
                    break;
            }

            // The background is always white; BackColor is not used.
            e.Graphics.FillRectangle(new SolidBrush(Color.White), 0, 0, Width, Height);

            if (!UseCheckState)
            {
                // Image precedence is the focus image when focused or KeepFocus, then the hover
                // image, then Image; a null image falls through to the next one.
                if (FocusImage != null && (IsFocused||KeepFocus))
                {
                    e.Graphics.DrawImage(FocusImage, ImageOffset.X, ImageOffset.Y);
                }
                else if (SelectionImage != null && IsSelected)
                {
                    e.Graphics.DrawImage(SelectionImage, ImageOffset.X, ImageOffset.Y);
                }
                else if (Image != null)
                {
                    e.Graphics.DrawImage(Image, ImageOffset.X, ImageOffset.Y);
                }

                // The black shadow is drawn first, shifted by TextShadowOffset, so the ForeColor
                // text lands on top of it.
                if (DrawTextShadow)
                {
                    e.Graphics.DrawString(Text, Font, new SolidBrush(Color.Black),
                        stringX + TextOffset.X + TextShadowOffset.X, stringY + TextOffset.Y + TextShadowOffset.Y);
                }

                e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), stringX + TextOffset.X, stringY + TextOffset.Y);


                if (DesignMode || IsSelected || IsFocused || KeepBorder)
                {
                    Color borderColor = new Color();
                    borderColor = FlatAppearance.BorderColor;
                    // Later assignments win, so FocusColor beats SelectionColor, which beats
                    // FlatAppearance.BorderColor.
                    if (IsSelected)
                        borderColor = SelectionColor;
                    if (IsFocused)
                        borderColor = FocusColor;
                    Pen pen = new Pen(borderColor, (float)1);
                    // Width and height minus one keep the right and bottom border lines inside the
                    // control.
                    var _rect = new Rectangle(0, 0, Size.Width - 1, Size.Height - 1);
                    e.Graphics.DrawRectangle(pen, _rect);
                }
            }


            // This mode ignores hover and focus: FocusImage marks the checked state, and the
            // border is always drawn, in FocusColor when checked.
            if (UseCheckState)
            {
                if ((FocusImage != null && CheckState))
                {
                    e.Graphics.DrawImage(FocusImage, ImageOffset.X, ImageOffset.Y);
                }
                else if (Image != null)
                {
                    e.Graphics.DrawImage(Image, ImageOffset.X, ImageOffset.Y);
                }


                if (DrawTextShadow)
                {
                    e.Graphics.DrawString(Text, Font, new SolidBrush(Color.Black),
                        stringX + TextOffset.X + TextShadowOffset.X, stringY + TextOffset.Y + TextShadowOffset.Y);
                }

                e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), stringX + TextOffset.X, stringY + TextOffset.Y);

                Color borderColor = new Color();
                borderColor = FlatAppearance.BorderColor;

                if (CheckState)
                    borderColor = FocusColor;

                Pen pen = new Pen(borderColor, 1);
                var _rect = new Rectangle(0, 0, Size.Width - 1, Size.Height - 1);
                e.Graphics.DrawRectangle(pen, _rect);
            }

        }
    }
}
