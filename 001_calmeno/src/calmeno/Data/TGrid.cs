/*
 * Defines small value types for grid counts, integer and double sizes, 2D and 3D points, and cut
 * planes. Each has a constructor that parses the text its ToString writes. Parts are separated by
 * semicolons, except in the cut plane, whose text puts the markers X, Y, Zl and Zh after its
 * numbers. Parsing never throws on bad numbers: every field starts at zero, a part that fails to
 * parse becomes zero, and a wrong part count leaves all fields zero. Equality compares fields
 * exactly, and every GetHashCode returns one constant, so equal values always share a hash.
 */
using System;
using System.Globalization;
using System.Linq;

namespace calmeno.Data
{
    /// <summary>
    /// Größenbeschreibung in Integer
    /// </summary>
    public struct TGrid
    {
        public int rows;
        public int columns;

        public TGrid(int rows, int columns)
        {
            this.rows = rows;
            this.columns = columns;
        }
        /// <summary>
        /// Reads "rows;columns", so "3; 4" gives 3 rows and 4 columns after trimming. Null, empty
        /// text or any part count other than two leaves both at 0. Parsing uses the current
        /// culture.
        /// </summary>
        public TGrid(String grid)
        {
            rows = 0;
            columns = 0;

            if (grid != null)
            {
                if (grid != "")
                {
                    string[] sGrid = grid.Split(new char[] { ';' });
                    if (sGrid.Length == 2)
                    {
                        int.TryParse(sGrid[0].Trim(), out rows);
                        int.TryParse(sGrid[1].Trim(), out columns);
                    }
                }
            }
        }
        public override String ToString()
        {
            return rows.ToString() + ";" + columns.ToString();
        }
        public static bool operator !=(TGrid g1, TGrid g2)
        {
            return (g1.rows != g2.rows || g1.columns != g2.columns);
        }
        public static bool operator ==(TGrid g1, TGrid g2)
        {
            return (g1.rows == g2.rows && g1.columns == g2.columns);
        }
        public override Boolean Equals(System.Object other)
        {
            return other is TGrid && (TGrid)other == this;
        }
        public override int GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// Speicherung von Größen in double
    /// </summary>
    public struct TSizeD
    {
        public double width;
        public double height;

        public TSizeD(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Commas become dots before invariant parsing, so "2,5;3" gives width 2.5 and height 3
        /// whichever decimal separator wrote the text.
        /// </summary>
        public TSizeD(String size)
        {
            width = 0.0;
            height = 0.0;
            if (size != null)
            {
                if (size != "")
                {
                    string[] sSize = size.Split(new char[] { ';' });
                    if (sSize.Length == 2)
                    {
                        double.TryParse(sSize[0].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out width);
                        double.TryParse(sSize[1].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out height);
                    }
                }
            }
        }
        public override String ToString()
        {
            // Uses the current culture, so a comma-decimal culture writes "2,5;3", which the
            // string constructor still reads back.
            return width.ToString() + ";" + height.ToString();
        }
        public static bool operator !=(TSizeD p1, TSizeD p2)
        {
            return (p1.width != p2.width || p1.height != p2.height);
        }
        public static bool operator ==(TSizeD p1, TSizeD p2)
        {
            return (p1.width == p2.width && p1.height == p2.height);
        }
        public override Boolean Equals(System.Object other)
        {
            return other is TSizeD && (TSizeD)other == this;
        }
        public override int GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// Speicherung von Größen in Integer
    /// </summary>
    public struct TSizeI
    {
        public int width;
        public int height;

        public TSizeI(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
        /// <summary>
        /// Unlike the double variant, commas are not replaced. NumberStyles.Any with the invariant
        /// culture reads them as group separators, so "1,000;2" gives width 1000 and height 2.
        /// </summary>
        public TSizeI(String size)
        {
            width = 0;
            height = 0;
            if (size != null)
            {
                if (size != "")
                {
                    string[] sSize = size.Split(new char[] { ';' });
                    if (sSize.Length == 2)
                    {
                        int.TryParse(sSize[0].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out width);
                        int.TryParse(sSize[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out height);
                    }
                }
            }
        }
        public override String ToString()
        {
            return width.ToString() + ";" + height.ToString();
        }
        public static bool operator !=(TSizeI p1, TSizeI p2)
        {
            return (p1.width != p2.width || p1.height != p2.height);
        }
        public static bool operator ==(TSizeI p1, TSizeI p2)
        {
            return (p1.width == p2.width && p1.height == p2.height);
        }
        public override Boolean Equals(System.Object other)
        {
            return other is TSizeI && (TSizeI)other == this;
        }
        public override int GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// Koordinate im 3D-Raum
    /// </summary>
    public struct TPoint3D
    {
        public double X;
        public double Y;
        public double Z;
        public TPoint3D(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        /// <summary>
        /// Accepts three parts as X;Y;Z, or a single part copied to all axes, so "1,5" gives (1.5,
        /// 1.5, 1.5). Two parts, or more than three, leave the point at the origin.
        /// </summary>
        public TPoint3D(String point)
        {
            X = 0.0;
            Y = 0.0;
            Z = 0.0;
            if (point != null)
            {
                if (point != "")
                {
                    string[] sPoint = point.Split(new char[] { ';' });
                    if (sPoint.Length == 3)
                    {
                        double.TryParse(sPoint[0].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out X);
                        double.TryParse(sPoint[1].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out Y);
                        double.TryParse(sPoint[2].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out Z);
                    }
                    if (sPoint.Length == 1)
                    {
                        double.TryParse(sPoint[0].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out X);
                        this.Y = this.X;
                        this.Z = this.X;
                    }
                }
            }
        }
        public override String ToString()
        {
            return X.ToString() + ";" + Y.ToString() + ";" + Z.ToString();
        }
        public static bool operator !=(TPoint3D p1, TPoint3D p2)
        {
            return (p1.X != p2.X || p1.Y != p2.Y || p1.Z != p2.Z);
        }
        public static bool operator ==(TPoint3D p1, TPoint3D p2)
        {
            return (p1.X == p2.X && p1.Y == p2.Y && p1.Z == p2.Z);
        }
        public override Boolean Equals(System.Object other)
        {
            return other is TPoint3D && (TPoint3D)other == this;
        }
        public override int GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// Koordinate im 2D-Raum
    /// </summary>
    public struct TPoint2D
    {
        public double X;
        public double Y;
        public TPoint2D(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Needs exactly two parts, so "4;-2" gives X 4 and Y -2. Any other count leaves the
        /// origin.
        /// </summary>
        public TPoint2D(String point)
        {
            X = 0.0;
            Y = 0.0;
            if (point != null)
            {
                if (point != "")
                {
                    string[] sPoint = point.Split(new char[] { ';' });
                    if (sPoint.Length == 2)
                    {
                        double.TryParse(sPoint[0].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out X);
                        double.TryParse(sPoint[1].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out Y);
                    }
                }
            }
        }
        public override String ToString()
        {
            return X.ToString() + ";" + Y.ToString();
        }
        public static bool operator !=(TPoint2D p1, TPoint2D p2)
        {
            return (p1.X != p2.X || p1.Y != p2.Y);
        }
        public static bool operator ==(TPoint2D p1, TPoint2D p2)
        {
            return (p1.X == p2.X && p1.Y == p2.Y);
        }
        public override Boolean Equals(System.Object other)
        {
            return other is TPoint2D && (TPoint2D)other == this;
        }
        public override int GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// Speicherung von Schnittebenen
    /// </summary>
    public struct TCutPlane
    {
        public TPoint2D p1;
        public TPoint2D p2;
        /// <summary>
        /// Not a point: X holds the lower z bound read before the Zl marker, and Y the upper bound
        /// read before Zh.
        /// </summary>
        public TPoint2D z_Range;

        /// <summary>
        /// Parses the ToString form, so "1X2Y3X4Y5Zl6Zh" gives p1 (1,2), p2 (3,4) and z_Range
        /// (5,6). Text that does not match the wildcard leaves all fields zero. Non-empty text of
        /// that kind also shows a modal error box before the constructor returns.
        /// </summary>
        public TCutPlane(string input)
        {
            // A struct constructor has to assign every field before it returns, so all three start
            // at the origin.
            p1 = new TPoint2D();
            p2 = new TPoint2D();
            z_Range = new TPoint2D();

            double p1x = 0.0;
            double p1y = 0.0;
            double p2x = 0.0;
            double p2y = 0.0;
            double l1z = 0.0;
            double h1z = 0.0;

            cc_tools.Wildcard w1 = new cc_tools.Wildcard("*X*Y*X*Y*Zl*Zh");
            if (w1.IsMatch(input))
            {
                // Text before the first X is p1's X, and text between that X and the next Y is
                // p1's Y. In the example these are "1" and "2".
                string s = input.Split(new char[] { 'X' })[0];
                string s2 = input.Split(new char[] { 'X' })[1].Split(new char[] { 'Y' })[0];
                // TryParse without a format provider uses the current culture, the same one
                // ToString uses.
                double.TryParse(s, out p1x);
                double.TryParse(s2, out p1y);
                p1.X = p1x;
                p1.Y = p1y;

                // The third Y-separated part starts with the lower z value. Splitting it on the
                // single characters Z and l leaves "5" from "5Zl6Zh".
                string s3 = input.Split(new char[] { 'Y' })[2].Split("Zl".ToCharArray())[0];
                // The upper z value lies between the Zl and Zh markers, which is "6" in the
                // example.
                string s4 = input.Split(new string[] { "Zl" }, StringSplitOptions.None)[1].Split(new string[] { "Zh" }, StringSplitOptions.None)[0];
                p1x = 0.0;
                p1y = 0.0;
                l1z = 0.0;
                h1z = 0.0;
                double.TryParse(s3, out l1z);
                double.TryParse(s4, out h1z);
                z_Range.X = l1z;
                z_Range.Y = h1z;

                p1x = 0.0;
                p1y = 0.0;
                p2x = 0.0;
                p2y = 0.0;
                // The second Y-separated part holds p2 as "3X4". The text before its X is p2's X,
                // and the text after it is p2's Y.
                s = input.Split(new char[] { 'Y' })[1].Split(new char[] { 'X' })[0];
                string s5 = input.Split(new char[] { 'Y' })[1].Split(new char[] { 'X' })[1].Split(new char[] { 'Y' })[0];
                double.TryParse(s, out p2x);
                double.TryParse(s5, out p2y);
                p2.X = p2x;
                p2.Y = p2y;
            }
            else
            {
                if (input != "")
                {
                    System.Windows.Forms.MessageBox.Show("Definition der Schnittebene falsch.\n" +
                        "CutPlane=" + input + "\n\n" +
                        "Da das Programm diese selbst erstellt, hat wohl jemand an der ini rumgepfuscht.",
                        "Falsche Schnittebenendefinition", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Writes p1, then p2, then the z range, each number followed by the marker the constructor
        /// splits on. Numbers use the current culture.
        /// </summary>
        public override String ToString()
        {
            return p1.X.ToString() + "X" + p1.Y.ToString() + "Y" + p2.X.ToString() + "X" + p2.Y.ToString() + "Y" + z_Range.X.ToString() + "Zl" + z_Range.Y.ToString() + "Zh" ;
        }
    }
}
