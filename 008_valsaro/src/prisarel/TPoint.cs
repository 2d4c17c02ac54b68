/*
 * Defines small value types for sizes, 2D and 3D points, a cut plane, and 3D and 2D rectangles.
 * Most of them compare field by field through ==, != and Equals, and GetHashCode is fixed at 0.
 * The simple types write semicolon-separated numbers in ToString and parse them back in a string
 * constructor, reading invariant culture after mapping commas to dots. TCutPlane and TRectangle3D
 * instead put letter markers between numbers, check the shape with cc_tools.Wildcard, and show an
 * error message box for a non-empty string that fails the check. The rectangles compare through
 * the point operators of their corners.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization;

namespace prisarel
{
    public struct TSizeD
    {
        public double width;
        public double height;
        public TSizeD(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        public TSizeD(string size)
        {
            // The fields start at 0 because a struct constructor must assign them on every path.
            // Null, empty, or a string without exactly two parts gives 0;0. For example, "2,5; 4"
            // becomes 2.5 by 4, and a part that does not parse becomes 0.
            this.width = 0;
            this.height = 0;
            if (size != null && size != "")
            {
                string[] parts = size.Split(';');
                if (parts.Length == 2)
                {
                    double.TryParse(parts[0].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out this.width);
                    double.TryParse(parts[1].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out this.height);
                }
            }
        }
        public override string ToString()
        {
            // Written with the current culture, so the decimal separator may be a comma; the
            // string constructor reads either separator.
            return width.ToString() + ";" + height.ToString();
        }


        /// <summary>
        /// Comparison is exact on doubles, so a width computed as 0.1 + 0.2 differs from 0.3. A NaN
        /// field makes a size unequal to itself.
        /// </summary>
        public static bool operator !=(TSizeD p1, TSizeD p2)
        {
            return ((p1.width != p2.width) ||
                (p1.height != p2.height));
        }


        public static bool operator ==(TSizeD p1, TSizeD p2)
        {
            return ((p1.width == p2.width) &&
                (p1.height == p2.height));

        }

        public override bool Equals(object other)
        {
            return (((other is TSizeD)) && ((((TSizeD)other) == this)));
        }

        public override int GetHashCode()
        {
            // Every size hashes to 0, keeping hashes equal for values that == treats as equal.
            return 0;
        }
    }
    public struct TSizeI
    {
        public int width;
        public int height;
        public TSizeI(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public TSizeI(string size)
        {
            // Unlike TSizeD, commas are not mapped to dots. With NumberStyles.Any and the
            // invariant culture, a comma is read as a thousands separator, so "1,000;2" gives 1000
            // by 2. "12.0" reads as 12, while "12.5" fails to parse as an int and becomes 0.
            this.width = 0;
            this.height = 0;
            if (size != null && size != "")
            {
                string[] parts = size.Split(';');
                if (parts.Length == 2)
                {
                    int.TryParse(parts[0].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out this.width);
                    int.TryParse(parts[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out this.height);
                }
            }
        }
        public override string ToString()
        {
            return width.ToString() + ";" + height.ToString();
        }


        public static bool operator !=(TSizeI p1, TSizeI p2)
        {
            return ((p1.width != p2.width) ||
                (p1.height != p2.height));
        }


        public static bool operator ==(TSizeI p1, TSizeI p2)
        {
            return ((p1.width == p2.width) &&
                (p1.height == p2.height));

        }

        public override bool Equals(object other)
        {
            return (((other is TSizeI)) && ((((TSizeI)other) == this)));
        }

        public override int GetHashCode()
        {
            return 0;
        }
    }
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
        /// Accepts "x;y;z" or a single number that fills all three axes, so "2" gives 2;2;2. Null,
        /// empty, or any other part count leaves the point at the origin.
        /// </summary>
        public TPoint3D(string point)
        {
            this.X = 0;
            this.Y = 0;
            this.Z = 0;
            if (point != null && point != "")
            {
                string[] parts = point.Split(';');
                if (parts.Length == 3)
                {
                    double.TryParse(parts[0].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out this.X);
                    double.TryParse(parts[1].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out this.Y);
                    double.TryParse(parts[2].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out this.Z);
                }
                // Split returns at least one element, so one part means the string held no
                // semicolon.
                if (parts.Length == 1)
                {
                    double.TryParse(parts[0].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out this.X);
                    this.Y = this.X;
                    this.Z = this.X;
                }
            }
        }
        public override string ToString()
        {
            // Always writes three parts, so a point built from the one-value form is written back
            // as "2;2;2".
            return X.ToString() + ";" + Y.ToString() + ";" + Z.ToString();
        }


        public static bool operator !=(TPoint3D p1, TPoint3D p2)
        {
            return ((p1.X != p2.X) ||
                (p1.Y != p2.Y) ||
                (p1.Z != p2.Z));
        }


        public static bool operator ==(TPoint3D p1, TPoint3D p2)
        {
            // Exact double comparison on all three axes; a NaN coordinate never compares equal.
            return ((p1.X == p2.X) &&
                (p1.Y == p2.Y) &&
                (p1.Z == p2.Z));

        }

        public override bool Equals(object other)
        {
            return (((other is TPoint3D)) && ((((TPoint3D)other) == this)));
        }

        public override int GetHashCode()
        {
            return 0;
        }
    }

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
        /// Follows the same rules as TSizeD: exactly two parts are needed, commas are read as
        /// decimal points, and anything else leaves 0;0.
        /// </summary>
        public TPoint2D(string point)
        {
            this.X = 0;
            this.Y = 0;
            if (point != null && point != "")
            {
                string[] parts = point.Split(';');
                if (parts.Length == 2)
                {
                    double.TryParse(parts[0].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out this.X);
                    double.TryParse(parts[1].Replace(',', '.').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out this.Y);
                }
            }
        }
        public override string ToString()
        {
            return X.ToString() + ";" + Y.ToString();
        }


        public static bool operator !=(TPoint2D p1, TPoint2D p2)
        {
            return ((p1.X != p2.X) ||
                (p1.Y != p2.Y));
        }


        public static bool operator ==(TPoint2D p1, TPoint2D p2)
        {
            // Exact comparison of both coordinates; TRectangle2D equality is built on this
            // operator.
            return ((p1.X == p2.X) &&
                (p1.Y == p2.Y));

        }

        public override bool Equals(object other)
        {
            return (((other is TPoint2D)) && ((((TPoint2D)other) == this)));
        }

        public override int GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// Holds two points in the plane and a z range. z_Range.X is the number read before the Zl
    /// marker and z_Range.Y the number read before Zh. It has no equality operators.
    /// </summary>
    public struct TCutPlane
    {
        public TPoint2D p1;
        public TPoint2D p2;
        public TPoint2D z_Range;


        /// <summary>
        /// Format is "x1Xy1Yx2Xy2YzlowZlzhighZh", the inverse of ToString, for example
        /// "10X20Y30X40Y0Zl5Zh" gives p1 10;20, p2 30;40 and z range 0..5. The wildcard is
        /// case-sensitive like the Split calls below, so lowercase markers get the error box.
        /// </summary>
        public TCutPlane(string input)
        {
            // The fields are set first, so the error path and the empty-string path both leave
            // everything at zero.
            p1 = new TPoint2D();
            p2 = new TPoint2D();
            z_Range = new TPoint2D();

            double x = 0;
            double y = 0;

            // Only input that this pattern accepts is split below; any other input keeps the
            // zeros.
            cc_tools.Wildcard wc = new cc_tools.Wildcard("*X*Y*X*Y*Zl*Zh");

            if (wc.IsMatch(input))
            {
                // The text before the first X is x1, and the text between that X and the next Y is
                // y1. These numbers parse with the current culture, matching what ToString writes.
                string Parameter1 = input.Split('X')[0];
                string Parameter2 = input.Split('X')[1].Split('Y')[0];
                double.TryParse(Parameter1, out x);
                double.TryParse(Parameter2, out y);
                this.p1.X = x;
                this.p1.Y = y;

                // Tracing "10X20Y30X40Y0Zl5Zh": the third Y-segment is "0Zl5Zh". Splitting it on
                // the separate characters Z and l, not on the string "Zl", gives "0" first, the
                // value before Zl.
                string Parameter3 = input.Split('Y')[2].Split("Zl".ToCharArray())[0];
                // The value before Zh is the text between Zl and Zh. Case-insensitive regex splits
                // find it: "5Zh" first, then "5".
                string Parameter4 = Regex.Split(Regex.Split(input, "Zl", RegexOptions.IgnoreCase)[1], "Zh", RegexOptions.IgnoreCase)[0];
                x = 0; y = 0;
                double.TryParse(Parameter3, out x);
                double.TryParse(Parameter4, out y);
                this.z_Range.X = x;
                this.z_Range.Y = y;

                x = 0; y = 0;
                // The second Y-segment, "30X40" in the trace, holds p2. Its text before X is x2
                // and its text after X is y2; the trailing Split('Y') finds nothing to cut there.
                Parameter1 = input.Split('Y')[1].Split('X')[0];
                Parameter2 = input.Split('Y')[1].Split('X')[1].Split('Y')[0];
                double.TryParse(Parameter1, out x);
                double.TryParse(Parameter2, out y);
                this.p2.X = x;
                this.p2.Y = y;
            }
            else
            {
                // An empty string counts as no plane and stays silent at zeros. Any other mismatch
                // shows the error box and also leaves zeros.
                if (input != "")
                {
                    MessageBox.Show("Definition der Schnittebene falsch.\nCutPlane=" + input + "\n\nDa das Programm diese selbst erstellt, hat wohl jemand an der ini rumgepfuscht.", "Falsche Schnittebenendefinition", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        public override string ToString()
        {
            // Writes numbers in the current culture with the markers in the order the constructor
            // splits on.
            return
                                    this.p1.X.ToString() + "X" +
                                    this.p1.Y.ToString() + "Y" +
                                    this.p2.X.ToString() + "X" +
                                    this.p2.Y.ToString() + "Y" +
                                    this.z_Range.X.ToString() + "Zl" +
                                    this.z_Range.Y.ToString() + "Zh";
        }
    }

    public struct TRectangle3D
    {
        public TPoint3D p1;
        public TPoint3D p2;
        public TPoint3D p3;
        public TPoint3D p4;


        /// <summary>
        /// Reads four corners, each written as "xXyYzZ" in a row, the form ToString produces, for
        /// example "1X2Y3Z4X5Y6Z7X8Y9Z10X11Y12Z". Input that fails the pattern check keeps every
        /// corner at the origin.
        /// </summary>
        public TRectangle3D(string input)
        {
            p1 = new TPoint3D();
            p2 = new TPoint3D();
            p3 = new TPoint3D();
            p4 = new TPoint3D();

            double x = 0;
            double y = 0;
            double z = 0;

            cc_tools.Wildcard wc = new cc_tools.Wildcard("*X*Y*Z*X*Y*Z*X*Y*Z*X*Y*Z");

            if (wc.IsMatch(input))
            {
                // For p1, the text before the first X is x, the text between X and Y is y, and the
                // text between Y and the first Z is z, giving 1, 2 and 3 in the example.
                string x1 = input.Split('X')[0];
                string y1 = input.Split('X')[1].Split('Y')[0];
                string z1 = input.Split('X')[1].Split('Y')[1].Split('Z')[0];
                double.TryParse(x1, out x);
                double.TryParse(y1, out y);
                double.TryParse(z1, out z);

                p1.X = x;
                p1.Y = y;
                p1.Z = z;



                x = 0; y = 0; z = 0;
                 // After Split('Z'), segment i holds corner i + 1 without its Z marker; segment 1
                 // here is "4X5Y6". The final Split('Z') finds no Z in that text and returns the
                 // whole z value.
                 x1 = input.Split('Z')[1].Split('X')[0];
                 y1 = input.Split('Z')[1].Split('X')[1].Split('Y')[0];
                 z1 = input.Split('Z')[1].Split('X')[1].Split('Y')[1].Split('Z')[0];
                double.TryParse(x1, out x);
                double.TryParse(y1, out y);
                double.TryParse(z1, out z);

                this.p2.X = x;
                this.p2.Y = y;
                this.p2.Z = z;

                x = 0; y = 0; z = 0;
                // Segment 2, "7X8Y9" in the example, gives p3 by the same steps.
                x1 = input.Split('Z')[2].Split('X')[0];
                y1 = input.Split('Z')[2].Split('X')[1].Split('Y')[0];
                z1 = input.Split('Z')[2].Split('X')[1].Split('Y')[1].Split('Z')[0];
                double.TryParse(x1, out x);
                double.TryParse(y1, out y);
                double.TryParse(z1, out z);

                this.p3.X = x;
                this.p3.Y = y;
                this.p3.Z = z;

                x = 0; y = 0; z = 0;
                // Segment 3, "10X11Y12", gives p4. The empty segment after the last Z is never
                // read.
                x1 = input.Split('Z')[3].Split('X')[0];
                y1 = input.Split('Z')[3].Split('X')[1].Split('Y')[0];
                z1 = input.Split('Z')[3].Split('X')[1].Split('Y')[1].Split('Z')[0];
                double.TryParse(x1, out x);
                double.TryParse(y1, out y);
                double.TryParse(z1, out z);

                this.p4.X = x;
                this.p4.Y = y;
                this.p4.Z = z;
            }
            else
            {
                // Follows the same rule and shows the same message box as TCutPlane; empty input
                // leaves all four corners at the origin silently.
                if (input != "")
                {
                    MessageBox.Show("Definition der Schnittebene falsch.\nCutPlane=" + input + "\n\nDa das Programm diese selbst erstellt, hat wohl jemand an der ini rumgepfuscht.", "Falsche Schnittebenendefinition", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        public override string ToString()
        {
            // Each coordinate is followed by its marker, so the string ends with Z, and the last
            // split segment the constructor sees is empty.
            return
                                    this.p1.X.ToString() + "X" +
                                    this.p1.Y.ToString() + "Y" +
                                    this.p1.Z.ToString() + "Z" +

                                    this.p2.X.ToString() + "X" +
                                    this.p2.Y.ToString() + "Y" +
                                    this.p2.Z.ToString() + "Z" +

                                    this.p3.X.ToString() + "X" +
                                    this.p3.Y.ToString() + "Y" +
                                    this.p3.Z.ToString() + "Z" +

                                    this.p4.X.ToString() + "X" +
                                    this.p4.Y.ToString() + "Y" +
                                    this.p4.Z.ToString() + "Z";
        }



        public static bool operator !=(TRectangle3D r1, TRectangle3D r2)
        {
            // Compares corner by corner through the TPoint3D operators, so corner order matters:
            // the same four points listed in another order are not equal.
            return ((r1.p1 != r2.p1) ||
               (r1.p2 != r2.p2) ||
               (r1.p3 != r2.p3) ||
               (r1.p4 != r2.p4));
        }


        public static bool operator ==(TRectangle3D r1, TRectangle3D r2)
        {

            return ((r1.p1 == r2.p1) &&
                (r1.p2 == r2.p2) &&
                (r1.p3 == r2.p3) &&
                (r1.p4 == r2.p4));
        }

        public override bool Equals(object other)
        {
            return (((other is TRectangle3D)) && ((((TRectangle3D)other) == this)));
        }

        public override int GetHashCode()
        {
            // Every rectangle hashes to 0, consistent with == for any corners.
            return 0;
        }
    }
    /// <summary>
    /// Stored as two corners with no string form. Width and Height read an absolute distance, but
    /// their setters place bottomright at topleft plus the value.
    /// </summary>
    public struct TRectangle2D
    {
        public TPoint2D topleft;
        public TPoint2D bottomright;

        public TRectangle2D(TPoint2D TopLeft, TPoint2D BottomRight)
        {
            topleft = TopLeft;
            bottomright = BottomRight;
        }

        public TRectangle2D(double x1,double y1,double x2,double y2)
        {
            topleft = new TPoint2D(x1, y1);
            bottomright = new TPoint2D(x2, y2);
        }

        public double Width
        {
            get
            {
                return Math.Abs(topleft.X - bottomright.X);
            }
            // Setting Width moves only bottomright.X. For example, topleft.X 10 and bottomright.X
            // 4 give a Width of 6; setting Width to 6 puts bottomright.X at 16, so a corner that
            // lay left of topleft moves to the right.
            set
            {
                bottomright.X = topleft.X + value;
            }
        }
        public double Height
        {
            get
            {
                return Math.Abs(topleft.Y - bottomright.Y);
            }
            // Works like Width on the Y axis: only bottomright.Y moves, to topleft.Y plus value.
            set
            {
                bottomright.Y = topleft.Y + value;
            }
        }
        public double X
        {
            get
            {
                return topleft.X;
            }
            // Shifts both corners by the same amount, so the width is kept. With topleft.X 10 and
            // bottomright.X 30, setting 15 gives bottomright.X = 30 - (10 - 15) = 35. The old
            // topleft.X must be read before it is overwritten.
            set
            {
                double x;
                x = topleft.X;
                bottomright.X -= (x - value);
                topleft.X = value;
            }
        }
        public double Y
        {
            get
            {
                return topleft.Y;
            }
            // Applies the same shift on the Y axis: bottomright.Y moves by the same distance as
            // topleft.Y.
            set
            {
                double y;
                y = topleft.Y;
                bottomright.Y -= (y - value);
                topleft.Y = value;
            }
        }


        public static bool operator !=(TRectangle2D r1, TRectangle2D r2)
        {
            // Rectangles are equal only when both corners match exactly, through the TPoint2D
            // operators.
            return ((r1.topleft != r2.topleft) ||
               (r1.bottomright != r2.bottomright));
        }


        public static bool operator ==(TRectangle2D r1, TRectangle2D r2)
        {

            return ((r1.topleft == r2.topleft) &&
                (r1.bottomright == r2.bottomright));
        }

        public override bool Equals(object other)
        {
            return (((other is TRectangle2D)) && ((((TRectangle2D)other) == this)));
        }

        public override int GetHashCode()
        {
            return 0;
        }

    }
}
