/*
 * Provides a MicroStation window docked on the right that hosts the AddIn_UserControl menu tree.
 * ShowForm creates at most one instance and keeps it in s_current. The constructor builds the
 * control, wires its feedback events, loads the .men menus and reports the result in the status
 * bar. CloseForm and the Closed event save the control's settings and clear s_current, so a later
 * ShowForm can open a new window. The feedback handlers turn menu actions into key-ins sent
 * through AddInMain.ComApp, or into MicroStation message-center entries. A few point and
 * line-weight helpers and a Y-then-X point comparer follow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using BMI = Bentley.MstnPlatformNET.InteropServices;
using BE = Bentley.Exceptions;
using BRM = Bentley.ResourceManagement;
using BUI = Bentley.UI;
using BGEOM = Bentley.GeometryNET;
using BW = Bentley.Windowing;

using BD = Bentley.DgnPlatformNET;
using BDE = Bentley.DgnPlatformNET.Elements;

using BMP = Bentley.MstnPlatformNET;

using cc_menu_NET;
using Point = System.Drawing.Point;

namespace cc_menu_MS
{
    partial class MS_AddIn : BMP.WinForms.Adapter
    {
        /// <summary>
        /// Holds the single open window; null means none is open, which IsOpen reports.
        /// </summary>
        static MS_AddIn s_current = null;
        BW.WindowContent m_windowContent;

        Bentley.MstnPlatformNET.AddIn m_addIn;
        /// <summary>
        /// Static so that static members such as loadMenFiles and CloseForm can reach the control.
        /// Each InitializeComponent run replaces it with a new instance.
        /// </summary>
        static cc_menu_NET.AddIn_UserControl AddInUC;
        BMP.Session app;

        //--INTERFACE--

        public static bool IsOpen
        {
            get { return s_current != null; }
        }

        /// <summary>
        /// InitializeComponent runs first, so AddInUC exists before ShowForm reads its MinimumSize.
        /// </summary>
        MS_AddIn(BMP.AddIn addIn)
        {
            m_addIn = addIn;
            InitializeComponent();
            this.SizeChanged += this.MS_AddIn_SizeChanged;
            this.Closed += this.MS_AddIn_Closed;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }


        public static void ShowForm(Bentley.MstnPlatformNET.AddIn addIn)
        {
            // A second call while a window is open does nothing.
            if (s_current != null)
                return;
            
            s_current = new MS_AddIn(addIn);
            s_current.AttachAsTopLevelForm(addIn, true);
            s_current.MinimumSize = AddInUC.MinimumSize;
            s_current.AutoOpen = false;
            s_current.AutoOpenKeyin = "mdl load cc_menu";
            s_current.NETDockable = true;

            BW.WindowManager Winman = BW.WindowManager.GetForMicroStation();
            // The form's Name, built from FormHeadline, is passed for both name arguments. The
            // returned content is kept so that CloseForm can close the docked panel.
            s_current.m_windowContent = Winman.DockPanel(s_current, s_current.Name, s_current.Name, BW.DockLocation.Right);
            s_current.m_windowContent.CanRollUpFloating = true;
            s_current.m_windowContent.Undockable = true;
            s_current.m_windowContent.CanDockHorizontally = false;

            // MinimumSize is assigned again after docking.
            s_current.MinimumSize = AddInUC.MinimumSize;

        }

        public static void CloseForm()
        {
            // Settings are saved before the null check, so they are written even when no window is
            // open.
            AddInUC.SaveSettings();
            if (s_current == null)
                return;
            s_current.m_windowContent.Close();
            s_current = null;
        }

        //--EVENTS--

        void MS_AddIn_Closed(object sender, EventArgs e)
        {
            // Clearing s_current here lets ShowForm create a fresh window after the user closes
            // this one.
            AddInUC.SaveSettings();
            if (s_current != null)
                s_current.Dispose(true);
            s_current = null;
        }

        void MS_AddIn_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the control without storing an add-in and without wiring the Closed and
        /// SizeChanged handlers.
        /// </summary>
        MS_AddIn()
        {
            InitializeComponent();
        }


        //INIT

        void InitializeComponent()
        {
            //Eigenschaften
            this.Name = ProgSettings.FormHeadline.Replace("{DIALOGNAME}", "Hauptdialog");

            //MenuCenter
            AddInUC = new AddIn_UserControl();
            this.Controls.Add(AddInUC);
            AddInUC.Dock = DockStyle.Fill;
            AddInUC.ComplexFeedback += AddInUC_ComplexFeedback;
            AddInUC.SimpleFeedback += AddInUC_SimpleFeedback;
            AddInUC.MessageFeedback += AddInUC_MessageFeedback;
            AddInUC.StringFeedback += AddInUC_StringFeedback;

            string s = loadMenFiles();
            if (s.Contains("FEHLER:") == true)
                AddInUC.norvidexStatusBar.AddMessage(cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.ERROR, "Menüs gelesen:", s, null);
            else
                AddInUC.norvidexStatusBar.AddMessage(cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.NOMESSAGE, "Menüs gelesen:", s, null);

            AddInUC.norvidexStatusBar.UpdateStatusBar();
        }


        /// <summary>
        /// Loads every .men file from three folders in order: shared definitions, its calmeno
        /// subfolder, then user definitions shown in blue. Then runs each start key-in the tree
        /// reports. Returns one line per loaded file plus one "FEHLER:" line per failure; the
        /// caller checks for that marker to pick the error level.
        /// </summary>
        static public string loadMenFiles()
        {
            string outp = "";
            // Each folder has its own try, so a missing folder or a failing file stops only the
            // rest of that folder; later folders and the key-ins still run.
            try
            {
                // A three-letter extension pattern in Directory.GetFiles also matches longer
                // extensions that start with it, such as ".menx".
                foreach (string file in Directory.GetFiles(cc_VariableManager.ExpandString("$(CC_DEF)"), "*.men"))
                {
                    AddInUC.norvidexTreeView1.cc_LoadMen(file);
                    outp = outp + file + Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                outp = outp + "FEHLER: " + ex.Message + Environment.NewLine;
            }
            try
            {
                // The subfolder name follows the placeholder with no separator, so this path
                // points inside the folder only when $(CC_DEF) expands with a trailing backslash.
                foreach (string file in Directory.GetFiles(cc_VariableManager.ExpandString(@"$(CC_DEF)calmeno"), "*.men"))
                {
                    AddInUC.norvidexTreeView1.cc_LoadMen(file);
                    outp = outp + file + Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                outp = outp + "FEHLER: " + ex.Message + Environment.NewLine;
            }
            try
            {
                foreach (string file in Directory.GetFiles(cc_VariableManager.ExpandString("$(CC_DEF_USER)"), "*.men"))
                {
                    // User menus load last and are drawn in blue to set them apart.
                    AddInUC.norvidexTreeView1.cc_LoadMen(file, Color.Blue);
                    outp = outp + file + Environment.NewLine;
                }

            }
            catch (Exception ex)
            {
                outp = outp + "FEHLER: " + ex.Message + Environment.NewLine;
            }

            // Key-ins are read only after all three folders are loaded. Each one has its own try,
            // so a failing key-in is reported and the rest still run.
            List<string> lkeyins = AddInUC.get_keyins();
            foreach (string keyin in lkeyins)
            {
                try
                {
                    AddInMain.ComApp.Keyin(keyin);
                }
                catch (Exception ex)
                {
                    outp = outp + "FEHLER: " + ex.Message + Environment.NewLine;
                }
            }
            return outp;
        }

        private void AddInUC_StringFeedback(object sender, cStringEventArgs e)
        {
            app = AddInMain.ComApp;
            // An empty string is ignored. Otherwise the key-in is shown in the message center
            // before it is executed.
            if (e.EventData != "")
            {
                BMP.MessageCenter.Instance.ShowMessage(BMP.MessageType.Information, "cc_menu: Keyin...", e.EventData, BMP.MessageAlert.None);
                app.Keyin(e.EventData);
            }
        }

        private void AddInUC_MessageFeedback(object sender, cInfoEventArgs e)
        {
            app = AddInMain.ComApp;
            TMESSAGE message = e.EventData;
            // Only Keyin messages execute Message as a key-in. Every other type is shown as an
            // information entry with Message and Description, and Data is not used.
            switch (message.Type)
            {
                case MessageType.Keyin:
                    app.Keyin(message.Message);
                    break;
                default:
                    BMP.MessageCenter.Instance.ShowMessage(BMP.MessageType.Information, message.Message, message.Description, BMP.MessageAlert.None);
                    break;
            }
        }

        private void AddInUC_SimpleFeedback(object sender, EventArgs e)
        {
            app = AddInMain.ComApp;
            app.Keyin("Dialog mdl");
        }

        /// <summary>
        /// Compares X, Y and Z exactly with no tolerance and stops at the first match. An empty
        /// list gives false.
        /// </summary>
        static bool isInList(List<BGEOM.DPoint3d> list, BGEOM.DPoint3d totest)
        {
            bool outp = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].X == totest.X && list[i].Y == totest.Y && list[i].Z == totest.Z)
                {
                    outp = true;
                    break;
                }
            }
            return outp;

        }
        private BGEOM.DPoint3d getPoint3d(double x, double y, double z)
        {
            BGEOM.DPoint3d p = new BGEOM.DPoint3d();
            p.X = x;
            p.Y = y;
            p.Z = z;
            return p;
        }
        private BGEOM.DPoint2d getPoint2d(double x, double y)
        {
            BGEOM.DPoint2d p = new BGEOM.DPoint2d();
            p.X = x;
            p.Y = y;
            return p;
        }

        /// <summary>
        /// The doubles are formatted with the current culture, so the decimal separator depends on
        /// system settings.
        /// </summary>
        private string Point2Str(BGEOM.DPoint3d p)
        {
            return "3DPoint X[ " + p.X + " ] Y[ " + p.Y + " ] Z[ " + p.Z + " ]";
        }

        private string Point2Str(BGEOM.DPoint2d p)
        {
            return "2DPoint X[ " + p.X + " ] Y[ " + p.Y + " ]";
        }

        /// <summary>
        /// Commas become dots before parsing. For example, "3" gives 3 and "2,0" gives 2, but "2,5"
        /// fails to parse as an int and gives 0. "ByLayer" gives -1 and "bycell" gives -2 in any
        /// case, and any other text gives 0.
        /// </summary>
        public static int getMSLineWeight(string input)
        {
            int res = 0;
            int.TryParse(input.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out res);
            if (input.ToUpper() == "BYLAYER")
                res = -1;
            if (input.ToUpper() == "BYCELL")
                res = -2;
            return res;
        }

        private BGEOM.DTransform3d ScaleRotateMove(int rotationAxis, double angle, BGEOM.DPoint3d pointFixed, BGEOM.DPoint3d pointDistance, BGEOM.DPoint3d pointScaleFactors)
        {

            BGEOM.DTransform3d trans = new BGEOM.DTransform3d();

            return trans;
        }

        private bool ModelExists(string name)
        {
            return false;
        }

        private int getModelIndex(string name)
        {
            return -1;

        }

        private bool AttachmentExists(string FileSpecification, string ModelName, string Logical_Name)
        {
            return false;



        }


    }

    /// <summary>
    /// Orders points by Y, then by X, and ignores Z. For example, (5,1) sorts before (2,3), and two
    /// points with equal X and Y compare as equal whatever their Z.
    /// </summary>
    class PointComparer : IComparer<BGEOM.DPoint3d>
    {
        public int Compare(BGEOM.DPoint3d x, BGEOM.DPoint3d y)
        {
            if (x.Y != y.Y)
            {
                return x.Y.CompareTo(y.Y);
            }
            else
            {
                return x.X.CompareTo(y.X);
            }
        }
    }

}
