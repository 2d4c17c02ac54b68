/*
 * Static helpers for a WinForms program. They build GDI+ outlines for rectangles with selectively
 * rounded corners, match wildcards through regular expressions, and pick and write-test a settings
 * file path. They also parse and format points, colours and fonts, change colour brightness
 * through HSL, apply gamma correction to bitmaps and load images and icons from embedded
 * resources. The colour helpers share the private ColorRGB struct and convert RGB to HSL and back.
 * GetINIPath reads the CC_DEF entry from the variable manager and writes each decision to the log
 * manager. The class has no fields, so nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using calmeno;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using System.Media;
using System.Text.RegularExpressions;

public class cc_tools
{

    /// <summary>
    /// A static factory for closed GraphicsPath outlines. Every overload ends in the six-argument
    /// Create, with all corners rounded and a radius of 5 as defaults.
    /// </summary>
    public abstract class RoundedRectangle
    {
        /// <summary>
        /// Defines which of the four corners of the rectangle should be made round
        /// </summary>
        public enum RectangleCorners
        {
            /// <summary>
            /// The values are distinct bits, so corners can be combined (TopLeft | BottomRight = 9)
            /// and tested one by one with &amp; in Create.
            /// </summary>
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
            All = TopLeft | TopRight | BottomLeft | BottomRight,
        }


        /// <summary>
        /// Create a path for a rounded rectangle
        /// </summary>
        /// <param name="x">x-coordinate of upper left corner</param>
        /// <param name="y">y-coordinate of upper left corner</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="radius">Radius of corners</param>
        /// <returns></returns>
        public static GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners)
        {
            int xw = x + width;
            int yh = y + height;
            int xwr = xw - radius;
            int yhr = yh - radius;
            int xr = x + radius;
            int yr = y + radius;
            int r2 = radius * 2;
            // The right and bottom arcs start one pixel further in, so an arc of diameter r2 ends
            // at xw-1 or yh-1. For example, with x=0, width=100 and radius=5: xw=100, xwr=95,
            // r2=10 and xwr2=89, so the top-right arc spans 89 to 99.
            int xwr2 = xw - r2 - 1;
            int yhr2 = yh - r2 - 1;

            // The outline is traced clockwise from the top-left. Each corner is either an arc or
            // two straight lines meeting at the exact corner point, and straight edges join one
            // corner to the next.
            GraphicsPath p = new GraphicsPath();
            p.StartFigure();

            //Top Left Corner
            if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
                p.AddArc(x, y, r2, r2, 180, 90);
            else
            {
                p.AddLine(x, yr, x, y);
                p.AddLine(x, y, xr, y);
            }

            //Top Right Corner
            p.AddLine(xr, y, xwr, y);
            if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
                p.AddArc(xwr2, y, r2, r2, 270, 90);
            else
            {
                p.AddLine(xwr, y, xw, y);
                p.AddLine(xw, y, xw, yr);
            }

            //Bottom Right Corner
            p.AddLine(xw, yr, xw, yhr);
            if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
                p.AddArc(xwr2, yhr2, r2, r2, 0, 90);
            else
            {
                p.AddLine(xw, yhr, xw, yh);
                p.AddLine(xw, yh, xwr, yh);
            }

            //Bottom Left Corner
            p.AddLine(xwr, yh, xr, yh);
            if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
                p.AddArc(x, yhr2, r2, r2, 90, 90);
            else
            {
                p.AddLine(xr, yh, x, yh);
                p.AddLine(x, yh, x, yhr);
            }
            // Draws the left edge back up to the start, and CloseFigure then joins the last point
            // to the first.
            p.AddLine(x, yhr, x, yr);

            p.CloseFigure();
            return p;
        }


        /// <summary>
        /// Create a path for a rounded rectangle
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners c)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius, c);
        }


        /// <summary>
        /// Create a path for a rounded rectangle
        /// </summary>
        /// <param name="x">x-coordinate of upper left corner</param>
        /// <param name="y">y-coordinate of upper left corner</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="radius">Radius of corners</param>
        /// <returns></returns>
        public static GraphicsPath Create(int x, int y, int width, int height, int radius)
        {
            return Create(x, y, width, height, radius, RectangleCorners.All);
        }


        /// <summary>
        /// Create a path for a rounded rectangle
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath Create(Rectangle rect, int radius)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius);
        }


        /// <summary>
        /// Create a path for a rounded rectangle
        /// </summary>
        /// <param name="x">x-coordinate of upper left corner</param>
        /// <param name="y">y-coordinate of upper left corner</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <returns></returns>
        public static GraphicsPath Create(int x, int y, int width, int height)
        {
            return Create(x, y, width, height, 5);
        }


        /// <summary>
        /// Create a path for a rounded rectangle
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static GraphicsPath Create(Rectangle rect)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height);
        }

    }

    /// <summary>
    /// A Regex built from a file-style wildcard, in which '*' matches any run of characters and '?'
    /// matches exactly one. The pattern is anchored to the whole input.
    /// </summary>
    public class Wildcard : Regex
    {
        public Wildcard(string pattern) : base(WildcardToRegex(pattern)) { }
        public Wildcard(string pattern, RegexOptions options) : base(WildcardToRegex(pattern), options) { }

        /// <summary>
        /// Escapes the pattern first so that all other regex characters match literally, then turns
        /// the escaped \* and \? back into .* and a dot. For example, "*.txt" escapes to "\*\.txt"
        /// and ends as "^.*\.txt$".
        /// </summary>
        public static string WildcardToRegex(string pattern)
        {
            return "^" + Regex.Escape(pattern).
            Replace(@"\*", ".*").
            Replace(@"\?", ".") + "$";
        }
    }




    public static string GetINIPath(string ProgramName, string ProgramPath)
    {
        return GetINIPath(ProgramName, ProgramPath, ".ini");
    }

    /// <summary>
    /// Picks the settings file path and logs each step. A ProgramName that already contains a
    /// folder is treated as a full path and used only if that file exists. Otherwise, if CC_DEF
    /// names an existing folder, the file goes in CC_DEF\ProgramName when that subfolder exists, or
    /// else directly in CC_DEF, whether or not the file is there yet. Without CC_DEF, the program
    /// folder is used if the file exists there, and the temp folder if not. The chosen path is then
    /// write-tested.
    /// </summary>
    public static string GetINIPath(string ProgramName, string ProgramPath, string SettingsFileExtension)
    {
        string ret = "";
        string filename = ProgramName + SettingsFileExtension;
        // Path.GetDirectoryName returns "" for a bare name such as "Tool.ini", so this branch
        // handles names without a folder part.
        if (Path.GetDirectoryName(filename) == "")
        {

            //bereits im Programm gesetzter Pfad überschreibt alles andere
            //INI im Programmpfad
            //INI in Env Var CC_DEF Programmname
            //INI in Env Var CC_DEF
            //INI im Programmpfad suchen, wenn nicht gefunden, dann unter c:\users\%benutzername%\appdata\local\Temp


            if (cc_tools.IsStringSet(calmeno.Utilities.VariableManager.GetVariable("CC_DEF").name))
            {
                //Env Var CC_DEF ist gesetzt
                string text = "CC_DEF Variable gefunden: " + calmeno.Utilities.VariableManager.GetVariable("CC_DEF").name + " = " + calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed;
                cc_LogManager.AddLogText(false, text);
                
                if (Directory.Exists(calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed))
                {
                    //CC_DEF Pfad vorhanden
                    //Suche nach INI im Unterordner mit Programname
                    //z.B. CC_DEF = c:\config, Programmname = MeinProgramm, gesucht wird "c:\config\MeinProgramm\MeinProgramm.ini"
                    string programfolderpath = Path.Combine(calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed, ProgramName);
                    string programfolderfilepath = Path.Combine(programfolderpath, filename);
                    cc_LogManager.AddLogText(false, "Suche Konfigurationsdatei: " + programfolderfilepath);


                    if (Directory.Exists(programfolderpath))
                    {
                        //Unterordner vorhanden
                        if (File.Exists(programfolderfilepath))
                        {
                            //INI unter Unterordner CC_DEF\Programmname gefunden. Diese wird benutzt
                            cc_LogManager.AddLogText(false, "\tKonfigurationsdatei gefunden.");
                            ret = programfolderfilepath;
                        }
                        else
                        {
                            //INI unter Unterordner CC_DEF\Programmname nicht gefunden. Eine leere Datei wird erstellt werden.
                            cc_LogManager.AddLogText(false, "\tKeine Konfigurationsdatei gefunden.");
                            cc_LogManager.AddLogText(false, "Neue Konfigurationsdatei wird angelegt: " + programfolderfilepath);
                            // The path is returned even though the file does not exist yet, and
                            // the write test below checks that it can be created.
                            ret = programfolderfilepath;
                        }
                    }
                    else
                    {
                        //Unterordner nicht vorhanden
                        cc_LogManager.AddLogText(false, "\tOrdner " + programfolderpath + "\\ nicht vorhanden.");
                        //Suche nach Konfigurationsdatei in Ordner CC_DEF
                        string ccdefpath = Path.Combine(calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed, filename);
                        cc_LogManager.AddLogText(false, "Suche Konfigurationsdatei: " + ccdefpath);
                        if (File.Exists(ccdefpath))
                        {
                            //Datei vorhanden
                            cc_LogManager.AddLogText(false, "\tKonfigurationsdatei gefunden.");
                        }
                        else
                        {
                            //Datei nicht vorhanden
                            cc_LogManager.AddLogText(false, "\tKeine Konfigurationsdatei gefunden.");
                            cc_LogManager.AddLogText(false, "Neue Konfigurationsdatei wird angelegt: " + ccdefpath);
                        }
                        //Die Konfigurationsdatei wird im Ordner CC_DEF verwendet, ob sie bereits existiert oder nicht.
                        ret = ccdefpath;
                    }
                    
                }
                else
                {
                    // ret stays empty in this case. The write test below fails on the empty path,
                    // and the temp folder is used instead.
                    cc_LogManager.AddLogText(false, "\tCC_DEF Ordner existiert nicht!");
                }
            }
            else
            {
                //CC_DEF ist nicht gesetzt
                cc_LogManager.AddLogText(false, "CC_DEF nicht gesetzt!");
                cc_LogManager.AddLogText(false, "Suche Konfigurationsdatei (" + ProgramName + SettingsFileExtension + "): " + ProgramPath + "\\" + filename);
                //z.B. ProgramPath = c:\Programme\MeinProgramm, gesucht wird: "c:\Programme\MeinProgramm\MeinProgramm.ini"
                if (File.Exists(ProgramPath + "\\" + filename) == true)
                {
                    //INI im Programmpfad gefunden. Diese wird benutzt.
                    cc_LogManager.AddLogText(false, "Konfigurationsdatei gefunden.");
                    ret = ProgramPath + "\\" + filename;
                }
                else
                {
                    //INI im Programmpfad nicht gefunden. Eine leere Datei wird unter %TEMP% erstellt.
                    cc_LogManager.AddLogText(false, "Konfigurationsdatei nicht im Programmpfad " + ProgramPath + " gefunden. TEMP Ordner " + Path.GetTempPath() + " wird verwendet.");
                    // For example, with ProgramName "Tool" the result is the temp folder joined
                    // with "Tool.ini".
                    ret = Path.Combine(Path.GetTempPath(), filename);
                }
            }

        }
        else
        {
            //Konfigurationsdatei bereits als Pfad+Dateiname im Programm gesetzt
            cc_LogManager.AddLogText(false, "Suche Konfigurationsdatei (" + ProgramName + ".ini): " + filename);
            // When the full path does not exist, ret stays empty, so the write test below falls
            // back to the temp folder.
            if (File.Exists(filename))
                {
                    cc_LogManager.AddLogText(false, "Konfigurationsdatei gefunden.");
                    ret = filename;
                }

        }

        //Teste auf Schreibrechte
        try
        {
            // Only a path with no existing file is tested, which keeps FileMode.Create from
            // overwriting a real file. The test creates a one-byte file and deletes it again. Any
            // exception switches to the temp folder, including the one an empty ret causes.
            if (!File.Exists(ret))
            {
                cc_LogManager.AddLogText(false, "Prüfe Schreibrechte für neue Konfigurationsdatei: " + ret);
                
                FileStream fs = new FileStream(ret, FileMode.Create, FileAccess.Write);
                fs.WriteByte(255);
                fs.Close();
                if (File.Exists(ret))
                {
                    File.Delete(ret);
                }
                cc_LogManager.AddLogText(false, "Schreibrechte OK.");
            }
        }
        catch (Exception)
        {
            //Kann nicht schreiben, benutze stattdessen TEMP
            cc_LogManager.AddLogText(false, "Schreibrechte für neue Konfigurationsdatei nicht vorhanden!");
            // Path.GetFileName strips any folder part, so a full-path ProgramName also ends up
            // directly in the temp folder.
            ret = Path.Combine(Path.GetTempPath(), Path.GetFileName(filename));
            cc_LogManager.AddLogText(false, "Konfigurationsdatei wird erstellt in TEMP Ordner.");


        }

        return (ret);
    }



    /// <summary>
    /// Turns the executing assembly's CodeBase URI into a local folder path. UriBuilder.Path keeps
    /// escapes such as %20, UnescapeDataString decodes them, and GetDirectoryName drops the file
    /// name. The result always ends in a backslash.
    /// </summary>
    public static string Get_DLL_Location()
    {
        UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
        string path = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
        if (!path.EndsWith("\\"))
        {
            path = path + "\\";
        }
        return (path);

    }


    /// <summary>
    /// Counts maximal runs of non-whitespace characters, so "a  b\tc" gives 3. An empty or
    /// all-whitespace string gives 0.
    /// </summary>
    public static int CountWords(string s)
    {
        if (s == null)
            return 0;

        MatchCollection collection = Regex.Matches(s, @"[\S]+");
        return collection.Count;
    }



    /// <summary>
    /// For example, π/2 gives 90.
    /// </summary>
    public static double Rad2Deg(double rad)
    {
        return rad * 180.0 / System.Math.PI;
    }

    public static double Deg2Rad(double deg)
    {
        return deg * System.Math.PI / 180.0;
    }

    /// <summary>
    /// Returns the first open form whose runtime type equals FormType exactly, so forms of derived
    /// types do not match. null means no such form is open.
    /// </summary>
    public static Form IsFormAlreadyOpen(Type FormType)
    {
        foreach (Form OpenForm in Application.OpenForms)
        {
            if (OpenForm.GetType() == FormType)
                return OpenForm;
        }

        return null;
    }

    /// <summary>
    /// Only null and "" count as unset; a string of spaces counts as set.
    /// </summary>
    public static bool IsStringSet(string s)
    {
        return !(s == null || s == "");
    }




    /// <summary>
    /// Splits a call-like string into its name and arguments. Only the first '(' and the first ')'
    /// bound the argument text, and a separator inside double quotes does not split. For example,
    /// with "F(a,b)": istart=1, the ')' at index 5 gives a length of 5-1-1=3, the argument text is
    /// "a,b", and the result is ["F", "a", "b"]. With no '(' or nothing between the brackets, as in
    /// "F()", the whole string is the only element.
    /// </summary>
    public static string[] GetParameters(string s, char parameterSeperatorSymbol)
    {
        // I.e. MYPROC(PARAMETER1, "PARAMTER,NUMBER2"
        //      Funktion return string array
        //          MYPROC
        //          PARAMETER1
        //          "PARAMETER,NUMBER2"

        var List = new List<string>();

        int istart = s.IndexOf('(');
        int iend = s.IndexOf(')') - istart - 1;
        if (istart >= 0 && iend > 0)
        {
            List.Add(s.Substring(0, istart));
            string ParameterString = s.Substring(istart + 1, iend);
            string nextparameter = GetStringToSymbol(ParameterString, parameterSeperatorSymbol);
            while (ParameterString != "")
            {
                List.Add(nextparameter);
                // Stops after the last argument, when the chunk plus its separator would run past
                // the remaining text. For example, when "b" is left, 1+1 > 1 ends the loop.
                if (nextparameter.Length + 1 > ParameterString.Length)
                    break;

                ParameterString = ParameterString.Substring(nextparameter.Length + 1);
                nextparameter = GetStringToSymbol(ParameterString, parameterSeperatorSymbol);

            }
        }
        else
            List.Add(s);

        return (List.ToArray());
    }

    /// <summary>
    /// Returns the text up to the first symbol outside double quotes, or the whole string if there
    /// is none. Whether a position is inside quotes is tracked by the parity of the quotes seen so
    /// far. For example, for the text "x,y",z with ',', the result is "x,y" with its quotes.
    /// </summary>
    public static string GetStringToSymbol(string s, char symbol)
    {
        int n = 0;
        int ChunkLength = s.Length;
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '\"')
                n++;

            if (s[i] == symbol && (n % 2) == 0)
            {
                ChunkLength = i;
                break;
            }

        }
        return (s.Substring(0, ChunkLength));
    }

    /// <summary>
    /// Enum.IsDefined matches member names case-sensitively, so only exact names such as "Bold"
    /// pass. Combined styles like "Bold, Italic" are not defined names and fail. On failure, fs is
    /// Regular.
    /// </summary>
    public static bool String2FontStyleTryParse(string input, out FontStyle fs)
    {
        fs = FontStyle.Regular;
        if (Enum.IsDefined(typeof(FontStyle), input))
        {
            fs = (FontStyle)Enum.Parse(typeof(FontStyle), input, true);
            return (true);
        }
        return (false);
    }

    /// <summary>
    /// Compares against the installed font families by exact, case-sensitive name. On failure, ff
    /// is the generic serif family.
    /// </summary>
    public static bool String2FontFamilyTryParse(string input, out FontFamily ff)
    {
        ff = FontFamily.GenericSerif;
        FontFamily[] myFontFamilies =
            FontFamily.Families;
        foreach (var myFontFamily in myFontFamilies)
        {
            if (myFontFamily.Name == input)
            {
                ff = myFontFamily;
                return (true);
            }
        }
        return (false);
    }

    //eg input should be "Xnnn,Ynnn"
    public static bool String2PointTryParse(string input, out Point point)
    {
        string[] result;
        point = new Point(0, 0);
        // Upper-casing lets "x10,y20" parse like "X10,Y20", giving (10,20). Every X or Y letter in
        // a part is removed before int.TryParse, which accepts surrounding spaces and a sign. When
        // parsing fails, the method returns false, but point can already hold the parsed X with Y
        // left at 0.
        result = input.ToUpper().Split(',');
        if (result.Length == 2)
        {
            string sX = result[0].Replace("X", "");
            string sY = result[1].Replace("Y", "");
            int X = 0;
            int Y = 0;
            bool b = int.TryParse(sX, out X) && int.TryParse(sY, out Y);
            point.X = X;
            point.Y = Y;
            if (b == true)
                return (true);

        }
        return (false);
    }

    /// <summary>
    /// Produces the "X..,Y.." form that String2PointTryParse reads back.
    /// </summary>
    public static string Point2StringParse(Point point)
    {
        return ("X" + point.X.ToString() + ",Y" + point.Y.ToString());
    }


    //eg input should be "Rnnn,Gnnn,Bnnn"
    public static bool String2ColorTryParse(string input, out Color color)
    {
        string[] result;
        color = Color.Black;
        // Expects three comma-separated parts, each a value from 0 to 255 once its R, G or B
        // letter is removed, for example "r255,g128,b0". A value out of range fails byte.TryParse.
        // color is still built from the parts read so far and is fully opaque.
        result = input.ToUpper().Split(',');
        if (result.Length == 3)
        {
            string sR = result[0].Replace("R", "");
            string sG = result[1].Replace("G", "");
            string sB = result[2].Replace("B", "");
            byte R = 0;
            byte G = 0;
            byte B = 0;
            bool b = byte.TryParse(sR, out R) && byte.TryParse(sG, out G) && byte.TryParse(sB, out B);
            color = Color.FromArgb(R, G, B);
            if (b == true)
                return (true);

        }
        return (false);
    }

    /// <summary>
    /// Converts a Color into a string
    /// </summary>
    /// <param name="color">Color, to convert into string representation</param>
    /// <returns>Color converted to a string</returns>
    public static string Color2StringParse(Color color)
    {
        // Alpha is not written, so a round trip through String2ColorTryParse gives an opaque
        // colour.
        return ("R" + color.R.ToString() + ",G" + color.G.ToString() + ",B" + color.B.ToString());

    }

    /* 
    / ColorRGB structure                                                              /
    / ==================                                                              /
    /                                                                                /
    / Holds color information in RGB format.                                         /
    / Since structures are allocated on the stack, this should provide a             /
    / speed advantage when compared with allocating classes on the heap.             */
    private struct ColorRGB
    {
        /// <summary>
        /// Only red, green and blue are kept, so converting back to Color gives alpha 255.
        /// </summary>
        public byte R, G, B;

        public ColorRGB(Color value)
        {
            this.R = value.R;
            this.G = value.G;
            this.B = value.B;
        }
        public static implicit operator Color(ColorRGB rgb)
        {
            return Color.FromArgb(rgb.R, rgb.G, rgb.B);
        }
        public static explicit operator ColorRGB(Color c)
        {
            return new ColorRGB(c);
        }
    }

    /// <summary>
    /// Changes the Brightness of Color
    /// </summary>
    /// <param name="color">Color, which brightness should be changed</param>
    /// <param name="Brightnessfactor">Brightness factor eg 0.8 for 80% //400% //30%</param>
    /// <returns>Color with changed brightness</returns>
    public static Color Color_ChangeBrightness(Color color, double Brightnessfactor)
    {
        double H, S, L;
        RGB2HSL(new ColorRGB(color), out H, out S, out L);

        // Lightness is scaled and clamped to 0..1 while hue and saturation stay the same. For
        // example, L 0.5 with factor 0.8 becomes 0.4, and factor 3 on L 0.5 clips to 1, which is
        // white. The input's alpha is lost.
        L = (L * Brightnessfactor);
        if (L >= 1) L = 1.0;
        if (L <= 0) L = 0.0;
        return ((Color)HSL2RGB(H, S, L));
    }

    /* Converting between color representations                                         /
    / ========================================                                        /
    /                                                                                /
    / These two functions convert a color from one representation to the             /
    / other (from RGB to HSL or HSL to RGB). For a description of the colors see     /
    / http://support.microsoft.com/support/kb/articles/Q29/2/40.ASP                  */

    private static ColorRGB HSL2RGB(double h, double sl, double l)
    {
        double v;
        double r, g, b;

        r = l;   // default to gray
        g = l;
        b = l;
        // v becomes the largest output component and m, computed below, the smallest. With zero
        // saturation, v and m both equal l, so all three components come out as l. With l = 0, v
        // is 0, the branch is skipped and the result is black.
        v = (l <= 0.5) ? (l * (1.0 + sl)) : (l + sl - l * sl);
        if (v > 0)
        {
            double m;
            double sv;
            int sextant;
            double fract, vsf, mid1, mid2;

            m = l + l - v;
            sv = (v - m) / v;
            // h is expected in 0..1 but below 1, as RGB2HSL returns it, and is spread over six
            // sextants. The sextant decides which component sits at v, which at m, and which ramps
            // between them by fract. For example, with h=0, s=1 and l=0.5: v=1, m=0, sextant 0 and
            // fract 0 give r=1, g=0, b=0, which is pure red.
            h *= 6.0;
            sextant = (int)h;
            fract = h - sextant;
            vsf = v * sv * fract;
            mid1 = m + vsf;
            mid2 = v - vsf;

            switch (sextant)
            {
                case 0:
                    r = v;
                    g = mid1;
                    b = m;
                    break;
                case 1:
                    r = mid2;
                    g = v;
                    b = m;
                    break;
                case 2:
                    r = m;
                    g = v;
                    b = mid1;
                    break;
                case 3:
                    r = m;
                    g = mid2;
                    b = v;
                    break;
                case 4:
                    r = mid1;
                    g = m;
                    b = v;
                    break;
                case 5:
                    r = v;
                    g = m;
                    b = mid2;
                    break;
            }
        }
        // Every component lies in 0..1, so scaling by 255 stays within a byte, and Convert.ToByte
        // rounds to the nearest integer.
        return new ColorRGB(Color.FromArgb(Convert.ToByte(r * 255.0f),
                                           Convert.ToByte(g * 255.0f),
                                           Convert.ToByte(b * 255.0f)));
    }

    /// <summary>
    /// Returns h, s and l, each in 0..1. For example, for pure red (255,0,0): v=1, m=0, l=0.5 and
    /// s=1/(1+0)=1. r is the maximum and g the minimum, so h = 5 + b2 = 6, and dividing by 6 gives
    /// 1, which wraps to 0.
    /// </summary>
    private static void RGB2HSL(ColorRGB rgb, out double h, out double s, out double l)
    {
        double r = rgb.R / 255.0;
        double g = rgb.G / 255.0;
        double b = rgb.B / 255.0;

        h = 0.0f;
        s = 0.0f;
        l = 0.0f;

        double v = Math.Max(r, g);
        v = Math.Max(v, b);

        double m = Math.Min(r, g);
        m = Math.Min(m, b);

        l = (m + v) / 2.0f;
        // Black, and below it grays (vm = 0), return with s and h still 0, before the hue step
        // divides by vm.
        if (l <= 0.0) return; //for black

        double vm = v - m;
        s = vm;

        if (s > 0.0)
            s /= (l <= 0.5f) ? (v + m) : 2.0 - (v + m);
        else
            return;  //for gray

        double r2 = (v - r) / vm;
        double g2 = (v - g) / vm;
        double b2 = (v - b) / vm;

        // The maximum channel picks the colour region and the minimum channel picks its side,
        // which gives h in 0..6 before it is scaled to 0..1.
        if (r == v)
            h = (g == m ? 5.0 + b2 : 1.0 - g2);
        else if (g == v)
            h = (b == m ? 1.0 + r2 : 3.0 - b2);
        else
            h = (r == m ? 3.0 + g2 : 5.0 - r2);

        h /= 6.0f;
        if (h >= 1.0) h -= 1.0;
    }


    /// <summary>
    /// Takes a bitmap and applies a gamma function modifying brightness
    /// </summary>
    /// <param name="original">Bitmap to change</param>
    /// <param name="gamma">Gammavalue. Recommeneded is 1.5 to 2.2</param>
    /// <returns>New bitmap with changed brightness</returns>
    public static Bitmap ApplyGamma(Bitmap original, double gamma)
    {
        //image processor instance
        Bitmap processedImage = original.Clone(new Rectangle(0, 0, original.Width, original.Height), PixelFormat.Undefined);


        //loop through each pixel and apply new value
        int x, y, a, r, g, b;
        Color pixel;
        byte[] n = new byte[256], p = new byte[256], u = new byte[256];


        // Each channel value i maps to 255*(i/255)^(1/gamma), rounded. A gamma above 1 brightens
        // mid-tones while 0 and 255 stay fixed. For example, with gamma 2, i=64 gives 127.75,
        // which rounds to 128. The three tables are filled identically.
        for (int i = 0; i < 256; ++i)
        {
            n[i] = (byte)(Math.Min(255, (int)((255.0 * Math.Pow(i / 255.0, 1.0 / gamma)) + 0.5)));
            p[i] = (byte)(Math.Min(255, (int)((255.0 * Math.Pow(i / 255.0, 1.0 / gamma)) + 0.5)));
            u[i] = (byte)(Math.Min(255, (int)((255.0 * Math.Pow(i / 255.0, 1.0 / gamma)) + 0.5)));
        }

        for (y = 0; y < processedImage.Height; y++)
        {
            for (x = 0; x < processedImage.Width; x++)
            {
                // Pixels are read and written one at a time on the clone, so the original bitmap
                // is untouched, and alpha is copied unchanged.
                pixel = processedImage.GetPixel(x, y);

                a = pixel.A;
                r = n[pixel.R];
                g = p[pixel.G];
                b = u[pixel.B];

                processedImage.SetPixel(x, y, Color.FromArgb(a, r, g, b));
            }
        }

        return (processedImage);
    }




    /// <summary>
    /// Returns false both for a non-match and for a pattern that fails to build or match. Only the
    /// failure case fills error with the exception message, which lets callers tell the two apart.
    /// </summary>
    public static bool RegexCheck(string text, string checkpattern, RegexOptions options, out string error)
    {
        error = "";
        try
        {
            Regex match = new Regex(checkpattern, options);
            return match.IsMatch(text);
        }
        catch (Exception ex)
        {
            error = error + ex.Message;           
        }
        return (false);
    }

    /// <summary>
    /// True if either argument, read as a wildcard, matches the other as plain text. For example,
    /// with "a*" and "abc", "^a.*$" matches "abc", so the result is true whatever the other
    /// direction gives.
    /// </summary>
    public static bool WildcardDoubleCheck(string one, string two, RegexOptions options)
    {
        var wild1 = new Wildcard(one, options);
        var wild2 = new Wildcard(two, options);
        return (wild1.IsMatch(two) || wild2.IsMatch(one));
    }

    /// <summary>
    /// Uses string ==, an ordinal, case-sensitive comparison, and stops at the first match.
    /// </summary>
    public static bool isInList(List<string> list, string totest)
    {
        bool found = false;
            for (int i = 0; i < list.Count(); i++)
            {
                if (list[i] == totest)
                {
                    found = true;
                    break;
                }
            }
        return (found);
    }

    /// <summary>
    /// Keeps the first occurrence of each string in its original order. Each item is checked
    /// against every entry kept so far, so the work grows with the square of the list length.
    /// </summary>
    public static List<string> RemoveDoubledEntries(List<string> list)
    {
        var temp = new List<string>();
        for (int i = 0; i < list.Count(); i++)
            {
                if (isInList(temp, list[i]) == false)
                {
                    temp.Add(list[i]);
                }
            }
        return (temp);
    }

    public static Image GetImageFromAssembly(string resourceStreamLocation)
    {
        //example Sample.Images.file.png
        Image img = new Bitmap(1, 1);
        // Any exception while loading leaves the blank 1x1 bitmap created above as the result.
        try
        {
            img = Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceStreamLocation));
        }
        catch
        {
            //do nothing, img will be 1x1 pixel empty
        }
        return (img);
    }

    /// <summary>
    /// Works like the overload above, but reads from the given assembly instead of the executing
    /// one.
    /// </summary>
    public static Image GetImageFromAssembly(string resourceStreamLocation, System.Reflection.Assembly assembly)
    {
        //example Sample.Images.file.png
        Image img = new Bitmap(1, 1);
        try
        {
            img = Image.FromStream(assembly.GetManifestResourceStream(resourceStreamLocation));
        }
        catch
        {
            //do nothing, img will be 1x1 pixel empty
        }
        return (img);
    }

    /// <summary>
    /// Returns null when the assembly has no resource of that name.
    /// </summary>
    public static Icon GetIconFromAssembly(string resourceStreamLocation, System.Reflection.Assembly assembly)
    {
        Stream ressource = assembly.GetManifestResourceStream(resourceStreamLocation);
        if (ressource != null)
        {
            return new Icon(ressource);
        }
        return (null);
    }

    /// <summary>
    /// Appends one row to dest for each source row, copying only the named columns. A name missing
    /// from dest is added while the first row is copied, as a string column through
    /// DataColumnCollection.Add(string), and reused after that. A name missing from source makes
    /// row[column] throw.
    /// </summary>
    public static void CopyColumns(DataTable source, DataTable dest, params string[] columns)
    {
        foreach (DataRow row in source.Rows)
        {
            DataRow dr = dest.NewRow();

            foreach (var column in columns)
            {
                if (!dest.Columns.Contains(column))
                {
                    dest.Columns.Add(column);
                }
                dr[column] = row[column];
            }

            dest.Rows.Add(dr);
        }
    }

}
