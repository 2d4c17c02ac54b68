/*
 * Hosts the add-in's user control in a dockable MicroStation window and runs the point scan. The
 * window is kept as one static instance. ShowForm creates it; its InitializeComponent builds the
 * user control, wires the control's keyin and scan events and subscribes to design-file events.
 * Closing writes column widths, checkbox states and splitter distances into the user settings and
 * saves them. StartScan scans the active model or a named one through jalradex.PointsScan, fills
 * the grid from jalradex.punkte, sorts it, marks neighbouring rows with equal column-1 values as
 * duplicates and reports counts. The user control field is static, so static methods such as
 * StartScan need a constructor to have run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Bentley.GeometryNET;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.DgnPlatformNET.Tags;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.Windowing;
using cc_interface;
using Bentley.Interop.MicroStationDGN;
using static peldabex;
using zenridex.Settings;
using System.ComponentModel;
using Application = System.Windows.Forms.Application;
using DataGridView = System.Windows.Forms.DataGridView;
using Point = System.Drawing.Point;

namespace zenridex
{
    /// <summary> The AddinUI class provides user interface for the user. </summary>
    internal class AddinAdapter : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        /// <summary> Allows this WinForm to be enumerable as its own singleton. </summary>
        private static AddinAdapter s_current = null;

        /// <summary> Windowing assembly. Used to dock the WinForm. </summary>
        private WindowContent m_windowContent;

        /// <summary> Reference to MicroStation add-in.</summary>
        private AddIn m_addIn;

        /// <summary> Linking our user control to this WinForm. </summary>
        private static zenridex.AddInUserControl _addInUC;

        /// <summary>
        /// Assigned only in AddInUC_ActionSettingsKeyin, where it holds the session the keyin is
        /// sent through.
        /// </summary>
        private Bentley.MstnPlatformNET.Session session;

        /// <summary> Used to determine if the dockable window is open</summary>
        static public bool IsOpen { get { return (s_current != null); } }

        /// <summary> The default constructor for the AddinUI class. </summary>
        /// <param name="addIn"></param>
        private AddinAdapter(AddIn addIn)
        {
            this.m_addIn = addIn;
            // Creates the static user control and subscribes the design-file handlers that
            // MS_AddIn_Closed later removes.
            InitializeComponent();
            this.SizeChanged += this.MS_AddIn_SizeChanged;
            this.Closed += this.MS_AddIn_Closed;
        }

        /// <summary>
        /// Adds nothing to the base disposal; MS_AddIn_Closed calls it with true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary> The static method for showing a windows form. </summary>
        /// <param name="addIn"></param>
        public static void ShowForm(AddIn addIn)
        {
            // A second call while a window exists does nothing, so at most one adapter is shown
            // through this method.
            if (null != s_current)
            {
                return;
            }

            s_current = new AddinAdapter(addIn);

            s_current.AttachAsTopLevelForm(addIn, true);

            // The user control already exists here because the constructor ran
            // InitializeComponent.
            s_current.MinimumSize = _addInUC.MinimumSize;

            s_current.AutoOpen = false;
            s_current.AutoOpenKeyin = "mdl load jalradex";

            s_current.NETDockable = true;

            WindowManager wm = WindowManager.GetForMicroStation();

            // The window name is ProgramData.ProgramName, set in InitializeComponent, and is
            // passed for both name arguments.
            s_current.m_windowContent = wm.DockPanel(s_current, s_current.Name, s_current.Name, DockLocation.RightDynamic);

            s_current.m_windowContent.CanRollUpFloating = true;
            s_current.m_windowContent.Undockable = true;
            s_current.m_windowContent.CanDockHorizontally = true;

            s_current.MinimumSize = _addInUC.MinimumSize;

        }

        /// <summary> The static method used to close the window form. </summary>
        public static void CloseForm()
        {
            // This save runs before the null check, so it happens even when no window is open; it
            // needs the static user control to have been created.
            _addInUC.SaveSettings();
            if (null == s_current)
            {
                return;
            }

            s_current.m_windowContent.Close();
            s_current = null;
        }

        /// <summary> The close method used when the "close form" event occurs. </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MS_AddIn_Closed(object sender, System.EventArgs e)
        {
            // Removes the handlers added in InitializeComponent so the closed window stops
            // reacting to design-file changes.
            MyAddin.NewDesignFileEvent -= MyAddin_NewDesignFileEvent;
            MyAddin.BeforeNewDesignFileEvent -= MyAddin_BeforeNewDesignFileEvent;

            string vorlage = "";
            // Joins the column widths with commas and trims the last comma, for example widths 40,
            // 80 and 120 give "40,80,120"; with no columns the value stays empty.
            for (int i = 0; i < _addInUC.dataGridView_Points.ColumnCount; i++)
            {
                vorlage += _addInUC.dataGridView_Points.Columns[i].Width.ToString() + ",";
            }
            vorlage = vorlage.TrimEnd(',');

            SettingsManager.User.Data.DataGridColumsWidth = vorlage;
            SettingsManager.User.Data.PointDataVisible = _addInUC.checkBox_PointDataVisible.Checked;
            SettingsManager.User.Data.PointInfosVisible = _addInUC.checkBox_PointInfos.Checked;
            SettingsManager.User.Data.PointModelsVisible = _addInUC.checkBox_PointsModelsVisible.Checked;

            SettingsManager.User.Data.SplitMainDistance = _addInUC.splitContainer1.SplitterDistance;
            SettingsManager.User.Data.SplitPointInfosDistance = _addInUC.splitContainer2.SplitterDistance;

            _addInUC.SaveSettings();

            // Clearing s_current makes IsOpen false and lets ShowForm build a new window.
            s_current?.Dispose(true);
            s_current = null;
        }

        /// <summary> This method is used when the size of the winform is changed. </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MS_AddIn_SizeChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Needed only if the child form is to appear inside this parent form
        /// rather than floating by itself in the MicroStation window.
        /// </summary>
        private AddinAdapter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The method used by the winform that initializes the components on
        /// the form. It also creates the link to our user control.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = ProgramData.ProgramName;

            _addInUC = new AddInUserControl();
            this.Controls.Add(_addInUC);
            _addInUC.Dock = DockStyle.Fill;
            _addInUC.ActionSettingsKeyin += AddInUC_ActionSettingsKeyin;
            _addInUC.ActionStartScan += AddInUC_ActionStartScan;

            MyAddin.NewDesignFileEvent += MyAddin_NewDesignFileEvent;
            MyAddin.BeforeNewDesignFileEvent += MyAddin_BeforeNewDesignFileEvent;
            _addInUC.InitializeControls();

        }
        private void MyAddin_BeforeNewDesignFileEvent(AddIn sender, AddIn.BeforeNewDesignFileEventArgs eventArgs)
        {
        }

        private void MyAddin_NewDesignFileEvent(AddIn sender, AddIn.NewDesignFileEventArgs eventArgs)
        {
            Bentley.MstnPlatformNET.Session session = peldabex.ActiveSession;
            // No refresh is done while the master file is closing.
            if (session.IsMasterFileClosing) return;
            // Warns only when the name in the event differs from the active file name.
            if (session.GetActiveFileName() != eventArgs.Name)
                _addInUC.MessageShow("Neue Zeichnung", eventArgs.Name, cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Warning);

            // Same-file events alternate. The first event for a file scans and stores its name. A
            // second event for the same file clears the name and returns without scanning. A third
            // scans again.
            if (letzteDGN == peldabex.ActiveDesignFile.FullName)
            {
                letzteDGN = "";
                return;
            }

            AddInUC_ActionStartNewDGN();
            letzteDGN = peldabex.ActiveDesignFile.FullName;
        }

        private void AddInUC_ActionMitParameter(string model)
        {
            StartScan(model);
        }

        /// <summary>
        /// An empty model name tells StartScan to scan the active model; when Points_In_Model is
        /// set, the configured points model is scanned instead.
        /// </summary>
        private void AddInUC_ActionStartScan()
        {
            string mod = "";
            if (SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Model)
                mod = SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model; //Ausgabe
            StartScan(mod);
        }

        private void AddInUC_ActionStartNewDGN()
        {
            // The controls are refreshed from the new drawing before the scan, so the scan sees
            // the new file's state.
            _addInUC.InitializeControlsFromDGN();
            AddInUC_ActionStartScan();
        }

        private void AddInUC_ActionSettingsKeyin(TPROGRAMSETTINGS settings, string keyin)
        {
            session = zenridex.ComSession;
            session.Keyin(keyin);
        }

        /// <summary>
        /// Last design file handled by MyAddin_NewDesignFileEvent; empty means the next event scans
        /// whatever file is active.
        /// </summary>
        public static string letzteDGN = "";

        public static void StartScan(string parameterlist)
        {
            var AktivesModell = peldabex.ActiveModelReference().Name;
            // The active model is selected in the list even when a different model is then scanned
            // by name.
            _addInUC.listBox_Models_FindModel(AktivesModell);

            if (parameterlist == "") //Durchsuchen
            {
                // An empty parameter means the active model is scanned and its name shown in the
                // combo box.
                jalradex.PointsScan(peldabex.ActiveModelReference());
                _addInUC.comboBox_Models.Text = AktivesModell;
            }
            else
            {
                var comApp = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;
                try
                {
                    // The name is looked up in the active design file's Models collection. If the
                    // lookup or scan throws, a message is shown and the method returns before the
                    // grid is cleared, so the old rows stay.
                    var model = comApp.ActiveDesignFile.Models[parameterlist];
                    jalradex.PointsScan(model);
                    _addInUC.comboBox_Models.Text = model.Name;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\nFehler beim Scan - Modell nicht vorhanden: " + parameterlist);
                    return;
                }
            }

            // Rows are cleared and rebuilt from jalradex.punkte, which PointsScan has just filled.
            _addInUC.dataGridView_Points.Rows.Clear();

            if (jalradex.punkte.Length > 0)
            {
                for (int i = 0; i < jalradex.punkte.Length; i++)
                {
                    _addInUC.dataGridView_PointAdd(jalradex.punkte[i]);
                }

                // The duplicate check below only compares each row with the one before it, so it
                // finds duplicates only where this sort puts equal column-1 values next to each
                // other.
                _addInUC.dataGridView_Points.Sort(new RowComparer(SortOrder.Ascending));
            }


            //Doppelte
            string last = "";
            // last holds the previous row's column-1 text, lasti its index and id its column-0
            // value as an int; doppeltOptisch counts rows equal to their predecessor.
            int lasti = -1;
            int doppeltOptisch = 0;
            int id = -1;

            // Index of the last row, taken after filling and before any duplicate re-sort.
            int ledzte = _addInUC.dataGridView_Points.Rows.Count - 1;

            for (int i = 0; i < _addInUC.dataGridView_Points.Rows.Count; i++)
            {
                // Example with three rows all showing 5: at row 1 it turns MistyRose, row 0 turns
                // PaleVioletRed and gets "[doppelt][0]", and row 1 gets "[doppelt]" in column 8.
                // At row 2 the same happens one step on, and row 1 gains "[doppelt][1]" and the
                // "der erste" tooltip. The count ends at 2.
                if (last == _addInUC.dataGridView_Points.Rows[i].Cells[1].Value.ToString())
                {
                    _addInUC.dataGridView_Points.Rows[i].Cells[1].Style.BackColor = Color.MistyRose;
                    if (i > 0)
                        _addInUC.dataGridView_Points.Rows[i - 1].Cells[1].Style.BackColor = Color.PaleVioletRed;
                    _addInUC.dataGridView_Points.Rows[i].Cells[1].ToolTipText = "doppelt mit ID=" + id;
                    _addInUC.dataGridView_Points.Rows[i].Cells[8].Value += "[doppelt]";
                    if (lasti > -1)
                    {
                        _addInUC.dataGridView_Points.Rows[lasti].Cells[1].ToolTipText = "der erste von doppelten";
                        _addInUC.dataGridView_Points.Rows[lasti].Cells[8].Value += "[doppelt][" + doppeltOptisch + "]";
                    }
                    doppeltOptisch += 1;
                }
                last = _addInUC.dataGridView_Points.Rows[i].Cells[1].Value.ToString();
                lasti = i;
                id = _addInUC.dataGridView_Points.Rows[i].Cells[0].Value.ToString().cc_ToInt();
            }

            if (doppeltOptisch > 0)
            {
                if (doppeltOptisch == 1)
                    _addInUC.MessageShow(doppeltOptisch.ToString() + " einen doppelten Punkt gefunden!", "Hinweis=[doppelt]\nPunktnummer rot hinterlegt!", UC_NorvidexStatusBar.MessageErrorLevel.Error);
                else
                    _addInUC.MessageShow(doppeltOptisch.ToString() + " doppelte Punkte gefunden!", "Hinweis=[doppelt]\nPunktnummer rot hinterlegt!", UC_NorvidexStatusBar.MessageErrorLevel.Error);
                // Column 8 holds the "[doppelt]" markers appended above, so this re-sort groups
                // the marked rows.
                var column = _addInUC.dataGridView_Points.Columns[8];
                _addInUC.dataGridView_Points.Sort(column, ListSortDirection.Descending);
            }

            // Counts scanned points, not grid rows or duplicates.
            int anzahl = jalradex.punkte.Length;

            if (anzahl == 0)
            {
                _addInUC.MessageShow("keine Punkte gefunden", "", UC_NorvidexStatusBar.MessageErrorLevel.Information);
            }
            else
            {
                if (anzahl == 1)
                    _addInUC.MessageShow("einen Punkt gefunden, Maximalwert: " + SettingsManager.User.Data.TempMaxPointNumber.ToString(),
                        "", UC_NorvidexStatusBar.MessageErrorLevel.Information);
                else
                    _addInUC.MessageShow(anzahl.ToString() + " Punkte gefunden, Maximalwert: " + SettingsManager.User.Data.TempMaxPointNumber.ToString(),
                        "", UC_NorvidexStatusBar.MessageErrorLevel.Information);
            }

            // ledzte+1 equals the row count taken after filling; unless rows were added since, the
            // first test fails and row 0 is selected whenever the grid has rows.
            if (_addInUC.dataGridView_Points.Rows.Count > ledzte+1)
                _addInUC.dataGridView_Points_SetRowActive(ledzte+1);
            else
                if (_addInUC.dataGridView_Points.Rows.Count > 0)
                    _addInUC.dataGridView_Points_SetRowActive(0);

        }

        /// <summary>
        /// checks whether a point with the same coordinates is in the list
        /// </summary>
        /// <param name="list"></param>
        /// <param name="totest"></param>
        /// <returns></returns>
        private static bool isInList(List<DPoint3d> list, DPoint3d totest)
        {
            bool found = false;
            for (int i = 0; i < list.Count; i++)
            {
                // Points match only when all three coordinates are exactly equal, with no
                // tolerance; an empty list returns false.
                if (list[i].X == totest.X && list[i].Y == totest.Y && list[i].Z == totest.Z)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// retrieve a DPoint3d from x,y,z
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        private DPoint3d getPoint3d(double x, double y, double z)
        {
            return new DPoint3d() { X = x, Y = y, Z = z };
        }

        /// <summary>
        /// retrieve a DPoint2d from x,y
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private DPoint2d getPoint2d(double x, double y)
        {
            return new DPoint2d() { X = x, Y = y };
        }

        private string Point2Str(DPoint3d p)
        {
            // Concatenating the doubles formats them with the current culture.
            return "3DPoint X[ " + p.X + " ] Y[ " + p.Y + " ] Z[ " + p.Z + " ]";
        }

        private string Point2Str(DPoint2d p)
        {
            return "2DPoint X[ " + p.X + " ] Y[ " + p.Y + " ]";
        }

        public static int getMSLineWeight(string input)
        {
            int number = 0;
            // A comma is turned into a dot and parsed with the invariant culture, so "2,0" gives 2
            // while "2,5" or any unparseable text leaves 0.
            Int32.TryParse(input.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out number);

            // The keywords are checked without regard to case: "bylayer" gives -1 and "ByCell"
            // gives -2.
            if (input.ToUpper() == "BYLAYER")
                number = -1;
            if (input.ToUpper() == "BYCELL")
                number = -2;

            return number;
        }

        private DTransform3d ScaleRotateMove(int rotationAxis, double angle, DPoint3d pointFixed, DPoint3d pointDistance, DPoint3d pointScaleFactors)
        {
            // Returns the default transform whatever the arguments are.
            return default(DTransform3d);
        }

        private bool ModelExists(string name)
        {
            // Always returns false; getModelIndex below always returns -1 and AttachmentExists
            // always returns false.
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
}
