/*
 * Hosts the UC_kor2cad user control in a dockable MicroStation window and keeps at most one
 * instance in s_current. ShowForm creates the instance, attaches it to the add-in and docks it on
 * the right. CloseForm and the Closed handler save the control's settings and clear s_current, so
 * a later ShowForm can build a fresh window. InitializeComponent creates the control and stores it
 * in the static AddInUC, which ShowForm reads only after construction. The file also holds point
 * helpers and a line-weight parser, and PointComparer sorts 3D points by Y, then X.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Bentley.MstnPlatformNET;
using Bentley.Windowing;
using Bentley.ResourceManagement;
using Bentley.GeometryNET;


namespace norlera_MS
{
    internal class MS_AddIn : WinForms.Adapter
    {
        // (https://communities.bentley.com/products/developer_tools/f/microstation-managed-development-forum/155120/how-to-close-a-dockable-windows-form/537652)
        static MS_AddIn s_current;
        /// <summary>
        /// This holds the panel returned by DockPanel in ShowForm. CloseForm closes the window
        /// through it.
        /// </summary>
        WindowContent m_windowContent;
        AddIn m_addIn;
        // this is the user control contained in the winform..show it and do all work on it!
        static norlera_NET.UC_kor2cad AddInUC;

        Session app;


        /// <summary>
        /// This is true from ShowForm until CloseForm or the Closed handler sets s_current back to
        /// null.
        /// </summary>
        public static bool IsOpen
        {
            get { return s_current != null; }
        }

        /// <summary>
        /// InitializeComponent runs first and replaces the static AddInUC with a new control. Only
        /// after that are the close and resize handlers attached.
        /// </summary>
        private MS_AddIn(AddIn addIn)
        {
            m_addIn = addIn;
            this.InitializeComponent();
            this.SizeChanged += new EventHandler(this.MS_AddIn_SizeChanged);
            this.Closed += new EventHandler(this.MS_AddIn_Closed);
        }

        protected override void Dispose(bool disposing)
        {            
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order matters. The constructor must run before AddInUC.MinimumSize is read, because
        /// the constructor is what creates the control.
        /// </summary>
        public static void ShowForm(AddIn addIn)
        {
            if (null != s_current)
                return;

            s_current = new MS_AddIn(addIn);
            s_current.AttachAsTopLevelForm(addIn, true);  // we match document lifetime entered in addIn class                                                  
            s_current.MinimumSize = AddInUC.MinimumSize;
            s_current.AutoOpen = false;
            s_current.AutoOpenKeyin = "mdl load zenridex";// imprt does not work here!!;            
            s_current.NETDockable = true;

            WindowManager mainWindowManger = WindowManager.GetForMicroStation();
            // The form's Name is passed as both string arguments. It is built as "norlera V
            // Version 1.0" from ProgramName and VersionNr.
            s_current.m_windowContent = mainWindowManger.DockPanel(s_current, s_current.Name, s_current.Name, DockLocation.Right);

            s_current.m_windowContent.CanRollUpFloating = true;
            s_current.m_windowContent.Undockable = true;
            s_current.m_windowContent.CanDockHorizontally = true;
            s_current.MinimumSize = AddInUC.MinimumSize;
        }

        /// <summary>
        /// Settings are saved before the null check, so a repeated close from a key-in still saves
        /// them even when no window is open.
        /// </summary>
        public static void CloseForm()
        {
            if (AddInUC != null)
                AddInUC.SaveSettings();

            // just for repeated show-hide from keyin
            if (s_current == null)
                return;

            // Clearing s_current after Close makes IsOpen false and lets the next ShowForm create
            // a new window.
            s_current.m_windowContent.Close(); // calls dispose
            s_current = null;
       }

        private void MS_AddIn_Closed(Object sender, EventArgs e)
        {
            AddInUC.SaveSettings();

            // CloseForm may already have set s_current to null, so this check prevents disposing a
            // missing instance.
            if (s_current != null)
                s_current.Dispose(true);
            s_current = null;
        }
        private void MS_AddIn_SizeChanged(Object sender, EventArgs e)
        {
        }

        #region Initialize / Dispose / MS_AddIn_Closed

        #region Private
        /// <summary>
        /// Parameterless constructor initializing the form.
        /// </summary>
        private MS_AddIn()
        {
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Required method for Windows Form Designer support.
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = ProgSettings.ProgramName + " V " + ProgSettings.VersionNr;
            // add controls to the form
            AddInUC = new norlera_NET.UC_kor2cad();
            this.Controls.Add(AddInUC);
            AddInUC.Dock = DockStyle.Fill;
         }
        #endregion

        #region private functions

        #region tool functs

        /// <summary>
        /// The match needs exact equality of X, Y and Z with no tolerance, so 1.0 and 1.0000001
        /// count as different. An empty list gives false.
        /// </summary>
        private static bool isInList(List<DPoint3d> list, DPoint3d totest)
        {
            bool ret = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].X == totest.X)
                {
                    if (list[i].Y == totest.Y)
                    {
                        if (list[i].Z == totest.Z)
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }
            return ret;
        }
        private DPoint3d getPoint3d(double x, double y, double z)
        {
            return new DPoint3d() { X = x, Y = y, Z = z};
        }
        private DPoint2d getPoint2d(double x, double y)
        {
            return new DPoint2d() { X = x, Y = y };
        }
        private string Point2Str(DPoint3d p)
        {
            // ToString uses the current culture, so the decimal separator in this text follows the
            // system settings.
            return "3DPoint X[ " + p.X.ToString() + " ] Y[ " + p.Y.ToString() + " ] Z[ " + p.Z.ToString() + " ]";
        }
        private string Point2Str(DPoint2d p)
        {
          return "2DPoint X[ " + p.X.ToString() + " ] Y[ " + p.Y.ToString() + " ]";
        }

        /// <summary>
        /// Liefert die Wichtung eines Linienelements
        /// </summary>
        /// <param name="input">Wert als String</param>
        /// <returns>LineWeight als Int</returns>
        public static int getMSLineWeight(string input)
        {
            int ret = 0;
            
            // The comma is replaced first, so "2,0" parses as 2. "1,000" becomes "1.000" and
            // parses as 1. "2.5" fails because an int cannot hold a fraction, and a failed parse
            // leaves ret at 0.
            int.TryParse(input.Replace(',', '.'), 
                         System.Globalization.NumberStyles.Any,
                         System.Globalization.CultureInfo.InvariantCulture, out ret);
            // The keywords are matched without regard to case and are checked after parsing.
            // "bylayer" fails to parse to 0 and then becomes -1, and "BYCELL" becomes -2.
            if (input.ToUpper() == "BYLAYER") { ret = -1; }
            if (input.ToUpper() == "BYCELL") { ret = -2; }
            return ret;
        }

        /// <summary>
        /// Scale Rotate MOve
        /// </summary>
        /// <param name="rotationAxis">0: X, 1: Y, 2: Z</param>
        /// <param name="angle">Betrag</param>
        /// <param name="pointFixed">Fixpunkt</param>
        /// <param name="pointDistance">Schiebepunkte</param>
        /// <param name="pointScaleFactors">Skalierung</param>
        /// <returns>DTransform3d Objekt</returns>
        private DTransform3d ScaleRotateMove(int rotationAxis, double angle, DPoint3d pointFixed, DPoint3d pointDistance, DPoint3d pointScaleFactors)
        {
            return default(DTransform3d);
        }
        #endregion

        #region SPEZ_System

        private bool ModelExists(string name)
        {
            return false;
        }

        /// <summary>
        /// Liefer ermittelten Modelindex
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private int getModelIndex(string name)
        {
            return -1;
        }

        private bool AttachmentExists(string FileSpecification, string ModelName, string Logical_Name)
        {
            return false;
        }
        #endregion

        #endregion
    }

    #region Class Point comparer
    internal class PointComparer : System.Collections.Generic.IComparer<Bentley.GeometryNET.DPoint3d>
    {
        /// <summary>
        /// Vergleicht zwei Punkte
        /// </summary>
        /// <param name="x">Erster Punkt</param>
        /// <param name="y">Zweiter Punkt</param>
        /// <returns>Ergebnis des Abgleichs</returns>
        public int Compare(Bentley.GeometryNET.DPoint3d x, Bentley.GeometryNET.DPoint3d y)
        {
            // Points are ordered by Y first and by X only when the Y values are equal. For
            // example, (5,1) sorts before (0,2). Z is ignored, so points that differ only in Z
            // compare as equal.
            if (x.Y != y.Y) { return x.Y.CompareTo(y.Y); }
            return x.X.CompareTo(y.X);                  
        }
    }
    #endregion
}
