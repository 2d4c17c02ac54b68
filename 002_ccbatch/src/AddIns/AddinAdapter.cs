/*
 * Hosts the add-in's user control in a dockable MicroStation window, and ShowForm keeps at most
 * one such window alive through the static s_current. The adapter's constructor builds the control
 * in InitializeComponent, hooks the design-file events and the control's close and key-in actions,
 * and then ShowForm attaches and docks the form. CloseForm or the form's Closed event tears it
 * down, saving the control's settings and unhooking the events. Key-in requests from the control
 * are passed to the platform session. Small point, line-weight and lookup helpers follow, plus a
 * comparer that orders points by Y and then X.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using cc_batch;
using System.Globalization;



namespace cc_batch.AddIns
{
    /// <summary>
    /// Add-in adapter
    /// </summary>
    class AddinAdapter : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        /// <summary>
        /// The open adapter, or null when none is shown; IsOpen, ShowForm, CloseForm and the Closed
        /// handler all read or reset it.
        /// </summary>
        private static AddinAdapter s_current = null;
        /// <summary>
        /// Window content returned by DockPanel in ShowForm; CloseForm closes the window through
        /// it, not through the form.
        /// </summary>
        private Bentley.Windowing.WindowContent m_windowContent;
        private Bentley.MstnPlatformNET.AddIn m_addIn;

        /// <summary>
        /// Static so ShowForm can read its MinimumSize after construction; each new adapter's
        /// InitializeComponent replaces it.
        /// </summary>
        static AddInUserControl _addInUC;

        private Bentley.MstnPlatformNET.Session app;

        /// <summary>
        /// True if the form is currently open
        /// </summary>
        public static bool IsOpen
        {
            get { return s_current != null; }
        }

		/// <summary>
		/// Script builder adapter class constructor
		/// </summary>
		/// <param name="addIn">Self-pointer to the addin object</param>
		AddinAdapter(Bentley.MstnPlatformNET.AddIn addIn)
        {
            m_addIn = addIn;
            //
            // If there are more controls to paste at any time, they might as well be added here
            //
            InitializeComponent();

            //
            // Attach event handlers.
            //
            this.SizeChanged += new EventHandler(MS_AddIn_SizeChanged);
            // The Closed handler saves settings, unhooks the design-file events and clears
            // s_current, so every adapter that ShowForm opens needs it attached.
            this.Closed += new System.EventHandler(MS_AddIn_Closed);
        }

        /// <summary>
        /// Overriden to dispose the add-in object
        /// </summary>
        /// <param name="disposing">True if disposing</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// api that should be called to show the Form
        /// </summary>
        /// <param name="addIn"></param>
        public static void ShowForm(Bentley.MstnPlatformNET.AddIn addIn)
        {
            // A second call while a window is open does nothing, so only one adapter exists at a
            // time.
            if (s_current != null)
                return;

			// The constructor runs InitializeComponent, which sets _addInUC before its MinimumSize
			// is read below.
			s_current = new AddinAdapter(addIn);
			s_current.AttachAsTopLevelForm(addIn, true);

			// Script Builder UI relies on specific min size to show all controls
			s_current.MinimumSize = _addInUC.MinimumSize;
			s_current.AutoOpen = false;
			s_current.AutoOpenKeyin = "mdl load cc_batch";
			s_current.NETDockable = true;

			Bentley.Windowing.WindowManager wm = Bentley.Windowing.WindowManager.GetForMicroStation();
			s_current.m_windowContent = wm.DockPanel(s_current, s_current.Name, s_current.Name);
			s_current.m_windowContent.CanRollUpFloating = true;
			s_current.m_windowContent.Undockable = true;
			s_current.m_windowContent.CanDockHorizontally = true;
			s_current.MinimumSize = _addInUC.MinimumSize;

		}
        /// <summary>
        /// Api that should be called to close the form if it is currently open.
        /// </summary>
        public static void CloseForm()
        {
            if (s_current == null)
                return;

            // Clearing s_current after Close makes IsOpen false and lets ShowForm open a new
            // window.
            s_current.m_windowContent.Close();
            s_current = null;
        }

        /// <summary>
        /// Event handler called when this addin is closed
        /// </summary>
        private void MS_AddIn_Closed(object sender, System.EventArgs e)
        {
			// Settings are saved first, while the control is still intact, before the handlers are
			// removed and the form disposed.
			_addInUC.SaveSettings();
			// A new delegate works for removal because delegates with the same target and method
			// are equal; without this the event source would keep this adapter reachable and call
			// it after disposal.
			cc_batch.MyAddin.NewDesignFileEvent -= new Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler(this.MyAddin_NewDesignFileEvent);
			cc_batch.MyAddin.BeforeNewDesignFileEvent -= new Bentley.MstnPlatformNET.AddIn.BeforeNewDesignFileEventHandler(this.MyAddin_BeforeNewDesignFileEvent);

			// Guarded because s_current may already be null by the time this runs.
			if (s_current != null) s_current.Dispose(true);
            s_current = null;
        }


        /// <summary>
        /// Event handler called when the size of the form is changed
        /// </summary>
        private void MS_AddIn_SizeChanged(object sender, System.EventArgs e)
        {
        }

        //---------------------------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the MyWin32Window class
        /// </summary>
        AddinAdapter()
        {
            // This constructor attaches no SizeChanged or Closed handlers and leaves m_addIn
            // unset; ShowForm uses only the constructor that takes the add-in.
            InitializeComponent();
        }

        /// <summary>
        /// Initialize the add-in's controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = ProgramData.ProgramName;

            _addInUC = new AddInUserControl();
            this.Controls.Add(_addInUC);
            _addInUC.Dock = DockStyle.Fill;
			_addInUC.ActionSettingsKeyin += AddInUC_ActionSettingsKeyin;
			_addInUC.ActionCloseAddin += AddInUC_ActionCloseAddIn;

			cc_batch.MyAddin.NewDesignFileEvent += new Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler(this.MyAddin_NewDesignFileEvent);
			cc_batch.MyAddin.BeforeNewDesignFileEvent += new Bentley.MstnPlatformNET.AddIn.BeforeNewDesignFileEventHandler(this.MyAddin_BeforeNewDesignFileEvent);

			_addInUC.InitializeControls();

		}
		//--------------------------------------------------------------------------------------------
		private void MyAddin_BeforeNewDesignFileEvent(Bentley.MstnPlatformNET.AddIn sender, Bentley.MstnPlatformNET.AddIn.BeforeNewDesignFileEventArgs eventArgs)
		{
		}
		//--------------------------------------------------------------------------------------------
		private void MyAddin_NewDesignFileEvent(Bentley.MstnPlatformNET.AddIn sender, Bentley.MstnPlatformNET.AddIn.NewDesignFileEventArgs eventArgs)
		{
		}
		//--------------------------------------------------------------------------------------------
		private void AddInUC_ActionCloseAddIn()
		{
			// Lets the user control close its own host window by the same path as an outside
			// CloseForm call.
			CloseForm();
		}
		//--------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		private void AddInUC_ActionSettingsKeyin(TPROGRAMSETTINGS settings, string keyin)
		{

			// The session is fetched on each call; the caller's key-in is sent first, then the
			// fixed reference dialog key-in.
			app = cc_batch.ComSession;
			app.Keyin(keyin);
			app.Keyin("Dialog Reference");
		}
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		private static bool isInList(List<Bentley.GeometryNET.DPoint3d> list, Bentley.GeometryNET.DPoint3d totest)
        {
            bool found = false;
            // Linear scan with exact equality on X, Y and Z, stopping at the first match; (1,2,3)
            // is found only if an entry has exactly those three values, and an empty list gives
            // false.
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].X == totest.X)
                {
                    if (list[i].Y == totest.Y)
                    {
                        if (list[i].Z == totest.Z)
                        {
                            found = true;
                            break;
                        }
                    }
                }
            }
            return found;
        }
        //---------------------------------------------------------------------------------------------\
        private Bentley.GeometryNET.DPoint3d getPoint3d(double x, double y, double z)
        {
            Bentley.GeometryNET.DPoint3d temp3Point = new Bentley.GeometryNET.DPoint3d();
            temp3Point.X = x;
            temp3Point.Y = y;
            temp3Point.Z = z;
            return temp3Point;
        }
        //---------------------------------------------------------------------------------------------\
        private Bentley.GeometryNET.DPoint2d getPoint2d(double x, double y)
        {
            Bentley.GeometryNET.DPoint2d temp2Point = new Bentley.GeometryNET.DPoint2d();
            temp2Point.X = x;
            temp2Point.Y = y;
            return temp2Point;
        }
        //---------------------------------------------------------------------------------------------
        private string Point2Str(Bentley.GeometryNET.DPoint3d p)
        {
            // Each coordinate uses the current culture's ToString, so the decimal separator
            // follows the user's locale.
            return "3DPoint X[ " + p.X.ToString() + " ] Y[ " + p.Y.ToString() + " ] Z[ " + p.Z.ToString() + " ]";
        }
        //---------------------------------------------------------------------------------------------
        private string Point2Str(Bentley.GeometryNET.DPoint2d p)
        {
            return "2DPoint X[ " + p.X.ToString() + " ] Y[ " + p.Y.ToString() + " ]";
        }
        //---------------------------------------------------------------------------------------------
        public static int getMSLineWeight(string input)
        {
            int result;
            int linedummy;
            // Commas become points, and NumberStyles.Any with the invariant culture accepts a
            // decimal point, so "2,0" parses to 2, while "1,5" or plain text fails and leaves 0; a
            // null input throws here.
            int.TryParse(input.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out linedummy);
            result = linedummy;
            // Checked after parsing so the names override the 0 left by a failed parse: BYLAYER in
            // any letter case gives -1, and BYCELL gives -2.
            if (input.ToUpper() == "BYLAYER")
                result = -1;
            if (input.ToUpper() == "BYCELL")
                result = -2;
            return (result);
        }
        //---------------------------------------------------------------------------------------------
        private Bentley.GeometryNET.DTransform3d ScaleRotateMove(Int32 rotationAxis, double angle, Bentley.GeometryNET.DPoint3d pointFixed, Bentley.GeometryNET.DPoint3d pointDistance, Bentley.GeometryNET.DPoint3d pointScaleFactors)
        {
            Bentley.GeometryNET.DTransform3d T = new Bentley.GeometryNET.DTransform3d();
            return T;
        }
		//---------------------------------------------------------------------------------------------
		private bool ModelExists(string name)
		{
			return false;
		}
		//---------------------------------------------------------------------------------------------
		private Int32 getModelIndex(string name)
		{
			return -1;
		}
		//---------------------------------------------------------------------------------------------
		private bool AttachmentExists(string FileSpecification, string ModelName, string Logical_Name)
		{
			return false;
		}
		//---------------------------------------------------------------------------------------------
	}

	#region PointComparer Class

	/// <summary>
	/// Orders points for sorting by their plan position, rows by Y and then X within a row.
	/// </summary>
	class PointComparer : IComparer<Bentley.GeometryNET.DPoint3d>
    {
        // Compares by Y Value first then by X Value
        //-----------------------------------------------------------
        public int Compare(Bentley.GeometryNET.DPoint3d x, Bentley.GeometryNET.DPoint3d y)
        {
            // Z is ignored, so points differing only in Z compare equal; e.g. (5,1) sorts before
            // (1,2) because 1 < 2 in Y.
            if (x.Y != y.Y)
                return x.Y.CompareTo(y.Y);
            else
                return x.X.CompareTo(y.X);
        }
        //-----------------------------------------------------------
    }
	#endregion
}
