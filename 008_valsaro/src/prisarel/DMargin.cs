/*
 * Holds four double margins (left, top, right, bottom) with side-by-side + and -, value equality,
 * and a semicolon text form. ToString writes that form and the string constructor reads it back.
 * The parser accepts either four values or one value for all sides. It maps commas to dots and
 * reads invariant-culture numbers, so text written under a culture with a decimal comma still
 * round-trips.
 */
using System;
using System.Linq;
using System.Globalization;

namespace prisarel
{
    public class DMargin
    {
        double _top;
        double _bottom;
        double _left;
        double _right;

        public DMargin()
        {
            All = 0;
        }

        public static DMargin operator -(DMargin p1, DMargin p2)
        {
            // Subtracts side by side, so (5;5;5;5) - (1;2;3;4) gives (4;3;2;1). A null operand
            // throws when its properties are read.
            return new DMargin((p1.Left - p2.Left), (p1.Top - p2.Top), (p1.Right - p2.Right), (p1.Bottom - p2.Bottom));
        }

        public static DMargin operator +(DMargin p1, DMargin p2)
        {
            return new DMargin((p1.Left + p2.Left), (p1.Top + p2.Top), (p1.Right + p2.Right), (p1.Bottom + p2.Bottom));
        }

        public static bool operator !=(DMargin p1, DMargin p2)
        {
            // The reference check comes first, so x != x and null != null are both false before
            // any property is read.
            if (ReferenceEquals(p1, p2)) return false;
            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null)) return true;
            return ((p1.Left != p2.Left) ||
                (p1.Top != p2.Top) ||
                (p1.Right != p2.Right) ||
                (p1.Bottom != p2.Bottom));
        }


        public static bool operator ==(DMargin p1, DMargin p2)
        {
            // ReferenceEquals is used instead of == so the null checks do not call back into this
            // operator.
            if (ReferenceEquals(p1, p2)) return true;
            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null)) return false;
            return ((p1.Left == p2.Left) &&
                (p1.Top == p2.Top) &&
                (p1.Right == p2.Right) &&
                (p1.Bottom == p2.Bottom));
        }

        public override bool Equals(object other)
        {
            // Runs a type test and then delegates to ==, so a null or non-DMargin argument gives
            // false.
            return (((other is DMargin)) && ((((DMargin)other) == this)));
        }

        public override int GetHashCode()
        {
            // Every instance hashes to 0, which keeps equal margins hashing alike whatever their
            // sides hold.
            return 0;
        }


        public DMargin(double All)
        {
            this.All = All;
        }
        public DMargin(double Left, double Top, double Right, double Bottom)
        {
            this.Left = Left;
            this.Top = Top;
            this.Right = Right;
            this.Bottom = Bottom;
        }

        public double Top
        {
            get { return _top; }
            set { _top = value; }
        }
        public double Bottom
        {
            get { return _bottom; }
            set { _bottom = value; }
        }
        public double Left
        {
            get { return _left; }
            set { _left = value; }
        }
        public double Right
        {
            get { return _right; }
            set { _right = value; }
        }
        /// <summary>
        /// Write-only; it sets all four sides to one value.
        /// </summary>
        public double All
        {
            set
            {
                _top = value;
                _bottom = value;
                _right = value;
                _left = value;
            }
        }

        public DMargin(string value)
        {
            // value must not be null, because Split is called on it directly. Any part count other
            // than 1 or 4 leaves every side at its default 0.
            string[] parts = value.Split(';');
            if (parts.Length == 4)
            {
                double left = 0;
                double top = 0;
                double right = 0;
                double bottom = 0;
                // A part that fails to parse leaves its side at 0, because TryParse writes 0 on
                // failure. For example, "1,5; x ;2;3" gives Left 1.5, Top 0, Right 2 and Bottom 3.
                double.TryParse(parts[0].Replace(',', '.').Trim(),NumberStyles.Any, CultureInfo.InvariantCulture, out left);
                double.TryParse(parts[1].Replace(',', '.').Trim(),NumberStyles.Any, CultureInfo.InvariantCulture, out top);
                double.TryParse(parts[2].Replace(',', '.').Trim(),NumberStyles.Any, CultureInfo.InvariantCulture, out right);
                double.TryParse(parts[3].Replace(',', '.').Trim(),NumberStyles.Any, CultureInfo.InvariantCulture, out bottom);

                this.Left = left;
                this.Top = top;
                this.Right = right;
                this.Bottom = bottom;
            }

            if (parts.Length == 1)
            {
                double all = 0;
                // Parsed the same way as the four-part form.
                double.TryParse(parts[0].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out all);
                this.All = all;
            }
        }

        public override string ToString()
        {
            // Writes Left;Top;Right;Bottom with the current culture, the same order the string
            // constructor reads. Left 1.5 under a decimal-comma culture is written as 1,5, which
            // the parser reads back as 1.5.
            return Left.ToString() + ";" + Top.ToString() + ";" + Right.ToString() + ";" + Bottom.ToString();
        }
    }




}
