/*
 * Holds four double distances for the left, top, right and bottom edges and converts them to and
 * from semicolon-separated text. The string constructor reads either four parts in
 * Left;Top;Right;Bottom order, the order ToString writes, or one part applied to every edge.
 * Equality compares the four doubles exactly, edge by edge. The plus and minus operators build a
 * new margin edge by edge and leave both operands unchanged.
 */
using System;

namespace calmeno.Data
{
    /// <summary>
    /// Darstellung der Rechtecksumrandung (Abstand) in double
    /// </summary>
    public class DMargin
    {
        private double _top;
        private double _bottom;
        private double _left;
        private double _right;

        public DMargin()
        {
            this.All = 0;
        }
        /// <summary>
        /// Subtracts edge by edge into a new instance, so (1;2;3;4) minus (1;1;1;1) gives
        /// (0;1;2;3). Both operands must be non-null because their properties are read directly.
        /// </summary>
        public static DMargin operator -(DMargin p1, DMargin p2)
        {
            return new DMargin(p1.Left - p2.Left, p1.Top - p2.Top, p1.Right - p2.Right, p1.Bottom - p2.Bottom);
        }
        public static DMargin operator +(DMargin p1, DMargin p2)
        {
            return new DMargin(p1.Left + p2.Left, p1.Top + p2.Top, p1.Right + p2.Right, p1.Bottom + p2.Bottom);
        }
        public static bool operator !=(DMargin p1, DMargin p2)
        {
            if (ReferenceEquals(p1, p2)) return false;
            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null)) return true;
            return (p1.Left != p2.Left || p1.Top != p2.Top || p1.Right != p2.Right || p1.Bottom != p2.Bottom);
        }
        /// <summary>
        /// Two identical references, including two nulls, are equal. Exactly one null is unequal.
        /// Otherwise all four edges must match exactly.
        /// </summary>
        public static bool operator ==(DMargin p1, DMargin p2)
        {
            if (ReferenceEquals(p1, p2)) return true;
            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null)) return false;
            return (p1.Left == p2.Left && p1.Top == p2.Top && p1.Right == p2.Right && p1.Bottom == p2.Bottom);
        }
        /// <summary>
        /// Only another DMargin can be equal. Null or any other type gives false before the
        /// operator is reached.
        /// </summary>
        public override Boolean Equals(System.Object other)
        {
            return other is DMargin && (DMargin)other == this;
        }
        /// <summary>
        /// Every instance returns the same hash, which stays consistent with the field-wise
        /// equality.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        public DMargin(Double All)
        {
            this.All = All;
        }
        public DMargin(Double Left, Double Top, Double Right, Double Bottom)
        {
            this.Left = Left;
            this.Top = Top;
            this.Right = Right;
            this.Bottom = Bottom;
        }
        public Double Top
        {
            set
            {
                _top = value;
            }
            get
            {
                return _top;
            }
        }
        public Double Bottom
        {
            set
            {
                _bottom = value;
            }
            get
            {
                return _bottom;
            }
        }
        public Double Left
        {
            set
            {
                _left = value;
            }
            get
            {
                return _left;
            }
        }
        public Double Right
        {
            set
            {
                _right = value;
            }
            get
            {
                return _right;
            }
        }
        /// <summary>
        /// Write-only shortcut that sets all four edges to one value. It has no getter because the
        /// edges may differ.
        /// </summary>
        public Double All
        {
            set
            {
                _top = value;
                _bottom = value;
                _right = value;
                _left = value;
            }
        }
        /// <summary>
        /// The value must not be null, since Split is called on it directly. A part count other
        /// than four or one leaves every edge at zero. Commas become dots before invariant parsing,
        /// so "1,5;2;3;4" gives Left 1.5, Top 2, Right 3 and Bottom 4. A part that fails to parse
        /// becomes 0.
        /// </summary>
        public DMargin(string value)
        {
            string[] array = value.Split(new char[] { ';' });
            if (array.Length == 4)
            {
                double value2 = 0.0;
                double value3 = 0.0;
                double value4 = 0.0;
                double value5 = 0.0;
                double.TryParse(array[0].Replace(',', '.').Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value2);
                double.TryParse(array[1].Replace(',', '.').Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value3);
                double.TryParse(array[2].Replace(',', '.').Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value4);
                double.TryParse(array[3].Replace(',', '.').Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value5);
                this.Left = value2;
                this.Top = value3;
                this.Right = value4;
                this.Bottom = value5;
            }
            if (array.Length == 1)
            {
                double all = 0.0;
                // The single-value form is parsed the same way as the four-part form.
                double.TryParse(array[0].Replace(',', '.').Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out all);
                this.All = all;
            }
        }
        /// <summary>
        /// Uses the current culture's number format. A comma decimal separator in this output is
        /// turned back into a dot by the string constructor, so such text still reads back.
        /// </summary>
        public override string ToString()
        {
            return string.Concat(new string[] {
            this.Left.ToString(),
            ";",
            this.Top.ToString(),
            ";",
            this.Right.ToString(),
            ";",
            this.Bottom.ToString()});
        }
    }
}
