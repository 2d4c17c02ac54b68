/*
 * Hosts the add-in's main user control in a single dockable MicroStation window and keeps its
 * point list up to date. ShowForm creates the one instance and docks it floating. Closing the
 * window unsubscribes the design-file events, stores grid column widths, checkbox states and
 * splitter positions in user settings, and clears the instance so it can be shown again. Opening a
 * design file triggers a rescan, and StartScan scans a model for points, fills the grid, marks
 * duplicate point numbers and selects a row. Static and instance members share the user control
 * through a static field.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ustation = Bentley.MstnPlatformNET.InteropServices;

using Bentley.Interop.MicroStationDGN;
using Bentley.Windowing;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.MstnPlatformNET.WinForms;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET;

using jalradex.Settings;
using peldabex.Extensions;
using calmeno.NorvidexControls;



namespace jalradex
{
    /// <summary>
    /// class AddinAdapter
    /// </summary>
    internal class AddinAdapter :Adapter
    {
        // our instance singleton.
        private static AddinAdapter s_current;
        
        // The content container.
        private WindowContent m_windowContent;

        // The AddIn that owns us.
        private AddIn m_addIn;

        /// <summary>
        /// Created in InitializeComponent; ShowForm, CloseForm and StartScan all reach the control
        /// through this field, so it must exist before they run.
        /// </summary>
        private static AddInUserControl _addInUC;

        /// <summary>
        /// True while the single window instance exists.
        /// </summary>
        public static bool IsOpen
        {
            get {  return s_current != null; }
        }

        private AddinAdapter(AddIn addIn)
        {
            m_addIn = addIn;

            // InitializeComponent creates the user control and subscribes to the design-file
            // events that MS_AddIn_Closed later removes.
            this.InitializeComponent();

            this.SizeChanged += new System.EventHandler(MS_AddIn_SizeChanged);
            this.Closed += new System.EventHandler(MS_AddIn_Closed);
 
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        Bentley.MstnPlatformNET.Session session;
    
        /// <summary>
        /// Does nothing when an instance already exists, so at most one window is open.
        /// </summary>
        public static void ShowForm(AddIn addIn)
        {
            if (s_current != null)
                return;

            s_current = new AddinAdapter(addIn);
            s_current.AttachAsTopLevelForm(addIn, true);

            s_current.MinimumSize = _addInUC.MinimumSize;
            s_current.AutoOpen = false;
            // The key-in is stored with the window for reopening, with AutoOpen turned off.
            s_current.AutoOpenKeyin = "mdl load jalradex";
            s_current.NETDockable = true;
   
            // dock the control
            WindowManager windowManager = WindowManager.GetForMicroStation();

            // The window starts floating, and rolling up, undocking and horizontal docking are
            // allowed.
            s_current.m_windowContent = windowManager.DockPanel(s_current, s_current.Name, s_current.Name, DockLocation.Floating);
            s_current.m_windowContent.CanRollUpFloating = true;
            s_current.m_windowContent.Undockable = true;
            s_current.m_windowContent.CanDockHorizontally = true;

            s_current.MinimumSize = _addInUC.MinimumSize;
        }

        public static void CloseForm()
        {
            // Settings are saved before the open check, so they are written even when no window is
            // open, as long as a control was created earlier.
            _addInUC.SaveSettings();
            if (s_current == null)	// it wasn't open
                return;

            s_current.m_windowContent.Close();
            // Clearing the instance lets ShowForm open a new window.
            s_current = null;
        }

        /// <summary>
        /// Runs when the window closes: it stops reacting to design-file changes, stores layout and
        /// checkbox state in user settings, then disposes the instance.
        /// </summary>
        private void MS_AddIn_Closed(object sender, EventArgs e)
        {
            zenridex.MyAddin.NewDesignFileEvent -= MyAddin_NewDesignFileEvent;
            zenridex.MyAddin.BeforeNewDesignFileEvent -= MyAddin_BeforeNewDesignFileEvent;

            // Column widths are joined in column order with commas and the trailing comma is
            // trimmed; e.g. widths 40, 120 and 75 give "40,120,75", and no columns give an empty
            // string.
            string widthsDataGridCols = "";
            for (int i = 0; i < _addInUC.dataGridView_Points.ColumnCount; i++)
            {
                widthsDataGridCols = widthsDataGridCols + _addInUC.dataGridView_Points.Columns[i].Width.ToString() + ",";
            }
            widthsDataGridCols = widthsDataGridCols.TrimEnd(',');
            Settings.SettingsManager.User.Data.DataGridColumsWidth = widthsDataGridCols;



            Settings.SettingsManager.User.Data.PointDataVisible = _addInUC.checkBox_PointDataVisible.Checked;
            Settings.SettingsManager.User.Data.PointInfosVisible = _addInUC.checkBox_PointInfos.Checked;
            Settings.SettingsManager.User.Data.PointModelsVisible = _addInUC.checkBox_PointsModelsVisible.Checked;

            Settings.SettingsManager.User.Data.SplitMainDistance = _addInUC.splitContainer1.SplitterDistance;
            Settings.SettingsManager.User.Data.SplitPointInfosDistance = _addInUC.splitContainer2.SplitterDistance;

            _addInUC.SaveSettings();
            if (s_current != null)
            {
                s_current.Dispose(true);
            }
            // Cleared so IsOpen reports false and ShowForm can create a new window.
            s_current = null;
   
        }

        private void MS_AddIn_SizeChanged(object sender, EventArgs e)
        {
        }

        private AddinAdapter()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Name = ProgramData.ProgramName;
            _addInUC = new AddInUserControl();
            Controls.Add(_addInUC);
            _addInUC.Dock = System.Windows.Forms.DockStyle.Fill;



            _addInUC.ActionSettingsKeyin += new System.Action<TPROGRAMSETTINGS, string>(AddInUC_ActionSettingsKeyin);

            _addInUC.ActionStartScan += new System.Action(AddInUC_ActionStartScan);

            zenridex.MyAddin.NewDesignFileEvent += new Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler(MyAddin_NewDesignFileEvent);
            zenridex.MyAddin.BeforeNewDesignFileEvent += new Bentley.MstnPlatformNET.AddIn.BeforeNewDesignFileEventHandler(MyAddin_BeforeNewDesignFileEvent);



            _addInUC.InitializeControls();
        }

        private void MyAddin_BeforeNewDesignFileEvent(AddIn sender, AddIn.BeforeNewDesignFileEventArgs eventArgs)
        {
        }

        /// <summary>
        /// Rescans when a design file is opened, unless the master file is closing or scanning on
        /// start is disabled in the current profile.
        /// </summary>
        private void MyAddin_NewDesignFileEvent(AddIn sender, AddIn.NewDesignFileEventArgs eventArgs)
        {
            Bentley.MstnPlatformNET.Session session = peldabex.Active.Session;
            if (session.IsMasterFileClosing == true) { return; }


            // Shows a notice when the event's file name differs from the active file name.
            if (session.GetActiveFileName() != eventArgs.Name)
            {
                _addInUC.MessageShow("Neue Zeichnung", eventArgs.Name, NorvidexStatusBar.MessageErrorLevel.None);
            }

            // letzteDGN holds the file handled last; an event for that same file clears it and
            // returns without scanning, so two events in a row for one file scan only once.
            if (AddinAdapter.letzteDGN == peldabex.Active.DesignFile.FullName) { AddinAdapter.letzteDGN = ""; return; }

            //WICHTIG: wenn in neuem DGN gestartet.
            if (jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.scanOnStartDisable == false)
            {
                // Reloads the controls from the new file, then scans.
                AddInUC_ActionStartNewDGN();
            }

            AddinAdapter.letzteDGN = peldabex.Active.DesignFile.FullName;
        }
        
        //*****Actions****************************************************************************************//

        private void AddInUC_ActionMitParameter(string model)
        {
            StartScan(model);
        }

        private void AddInUC_ActionStartScan()
        {
            // An empty name means the active model; with Points_In_Model set, the profile's
            // Points_Model is scanned instead.
            string modelName = "";
            if (jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Model == true)
            {
                modelName = jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model;
            }
            StartScan(modelName);
        }


        /// <summary>
        /// Full name of the design file last handled by the new-design-file handler; empty when
        /// none has been handled or after a repeated event.
        /// </summary>
        public static string letzteDGN = "";

        private void AddInUC_ActionStartNewDGN()
        {
            _addInUC.InitializeControlsFromDGN();
            AddInUC_ActionStartScan();
        }

        private void AddInUC_ActionSettingsKeyin(TPROGRAMSETTINGS settings, string keyin)
        {
            session = zenridex.ComSession;
            // The key-in text from the control is executed in the MicroStation session.
            session.Keyin(keyin);
        }

        /// <summary>
        /// Scans the given model (or the active one) for points and fills the point list.
        /// </summary>
        /// <param name="parameterlist">model name, empty for the active model</param>
        public static void StartScan(string parameterlist)
        {
            // The active model's name is looked up in the model list even when another model is
            // scanned.
            string dgnName = peldabex.Active.ModelReference.Name;

            _addInUC.listBox_Models_FindModel(dgnName);

            if (parameterlist == "")
            {
                IPunktUtilities.PointsScan(peldabex.Active.ModelReference);

                _addInUC.comboBox_Models.Text = dgnName;
            }
            else
            {
                Bentley.Interop.MicroStationDGN.Application cc_ComApp = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;
                try
                {
                    // Looks the model up by name in the active design file; any failure, such as
                    // no model of that name, shows the error and returns before the grid is
                    // touched.
                    ModelReference _model = cc_ComApp.ActiveDesignFile.Models[parameterlist];

                    IPunktUtilities.PointsScan(_model);
                    _addInUC.comboBox_Models.Text = _model.Name;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\nFehler beim Scan - Modell nicht vorhanden: " + parameterlist);
                    return;
                }

            }



            // The grid is rebuilt from IPunktUtilities.punkte, the result of PointsScan, and
            // sorted ascending with RowComparer; a null or empty array leaves it empty.
            _addInUC.dataGridView_Points.Rows.Clear();
            if (IPunktUtilities.punkte != null)
            {
                if (IPunktUtilities.punkte.Length > 0)
                {
                    for (int i = 0; i < IPunktUtilities.punkte.Length; i++)
                    {
                        _addInUC.dataGridView_PointAdd(IPunktUtilities.punkte[i]);
                    }
                    _addInUC.dataGridView_Points.Sort(new RowComparer(SortOrder.Ascending));
                }
            }

            string lastNr = "";
            int last = -1;
            int doublesCount=0;
            int lastElementId=-1;

            int foundedCount = 0;

            int _index_current_point = _addInUC.dataGridView_Points.Rows.Count-1;

            //Doppelte Punkte suchen
            for (int i = 0; i < _addInUC.dataGridView_Points.Rows.Count; i++)
            {
                // The duplicate check relies on the ascending sort placing equal point numbers
                // (column 1) in adjacent rows, since each row is compared only with the previous
                // row's number.
                if (lastNr == _addInUC.dataGridView_Points.Rows[i].Cells[1].Value.ToString())
                {
                    // A duplicate is tinted and the row before it gets a darker tint; its tooltip
                    // names the previous row's element id from column 0, and "[doppelt]" is
                    // appended to column 8.
                    _addInUC.dataGridView_Points.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.MistyRose;
                    if (i > 0)
                    {
                        _addInUC.dataGridView_Points.Rows[i - 1].Cells[1].Style.BackColor = System.Drawing.Color.PaleVioletRed;
                    }
  
                    _addInUC.dataGridView_Points.Rows[i].Cells[1].ToolTipText = "doppelt mit ID=" + lastElementId.ToString();
                    _addInUC.dataGridView_Points.Rows[i].Cells[8].Value = _addInUC.dataGridView_Points.Rows[i].Cells[8].Value?.ToString() + "[doppelt]";


                    if (last > -1)
                    {
                        _addInUC.dataGridView_Points.Rows[last].Cells[1].ToolTipText = "der erste von doppelten";
                        // The previous row also gets "[doppelt][n]", where n is the duplicates
                        // counted so far; e.g. three rows numbered 5 with empty notes end as row 0
                        // "[doppelt][0]", row 1 "[doppelt][doppelt][1]" and row 2 "[doppelt]",
                        // with doublesCount at 2.
                        _addInUC.dataGridView_Points.Rows[last].Cells[8].Value = _addInUC.dataGridView_Points.Rows[last].Cells[8].Value?.ToString() + "[doppelt][" + doublesCount.ToString()+ "]";
                    }

 
                    doublesCount=doublesCount+1;
                }

                lastNr = _addInUC.dataGridView_Points.Rows[i].Cells[1].Value.ToString();
                last = i;
                // The row's element id, converted with cc_ToInt, is kept for the next row's
                // tooltip.
                lastElementId = _addInUC.dataGridView_Points.Rows[i].Cells[0].Value.ToString().cc_ToInt();


            }

            // When duplicates exist, the count is reported as an error and the grid is re-sorted
            // descending by column 8, the column holding the markers.
            if (doublesCount > 0)
            {
                if (doublesCount==1)
                { _addInUC.MessageShow(doublesCount.ToString() + " einen doppelten Punkt gefunden!", "Hinweis=[doppelt]\nPunktnummer rot hinterlegt!", NorvidexStatusBar.MessageErrorLevel.Error); }
                else
                { _addInUC.MessageShow(doublesCount.ToString() + " doppelte Punkte gefunden!", "Hinweis=[doppelt]\nPunktnummer rot hinterlegt!", NorvidexStatusBar.MessageErrorLevel.Error); }


                //Doppelte Punktnr ÜBEREINANDER SOLLTEN sehr präsent sein.... 
                DataGridViewColumn column = _addInUC.dataGridView_Points.Columns[8];
                _addInUC.dataGridView_Points.Sort(column, System.ComponentModel.ListSortDirection.Descending);
            }




            if (IPunktUtilities.punkte != null)
            {
                foundedCount = IPunktUtilities.punkte.Length;

            }
            else { foundedCount = 0; }


            // The found count comes from the scanned array, not the grid; messages for one or more
            // points add TempMaxPointNumber from user settings.
            if (foundedCount == 0)
            { _addInUC.MessageShow("keine Punkte gefunden", "", NorvidexStatusBar.MessageErrorLevel.Info); }
            else if (foundedCount == 1)
            { _addInUC.MessageShow("einen Punkt gefunden, Maximalwert: " + Settings.SettingsManager.User.Data.TempMaxPointNumber.ToString(), "", NorvidexStatusBar.MessageErrorLevel.Info); }
            else
            { _addInUC.MessageShow(foundedCount.ToString() + " Punkte gefunden, Maximalwert: " + Settings.SettingsManager.User.Data.TempMaxPointNumber.ToString(), "", NorvidexStatusBar.MessageErrorLevel.Info); }


            //Zeile beim Start auswählen
            if (_addInUC.dataGridView_Points.Rows.Count > _index_current_point + 1)
            {
                _addInUC.dataGridView_Points_SetRowActive(_index_current_point + 1);
            }
            else
            {
                // Row 0 becomes the active row whenever the grid has rows.
                if (_addInUC.dataGridView_Points.Rows.Count > 0)
                {
                    _addInUC.dataGridView_Points_SetRowActive(0);
                }

            }



        }

    }

}
