/*
 * Lets the user pick a line, line string, arc, ellipse or B-spline curve, then places a text
 * element rotated to follow the curve near the picked point. The command starts in locate mode:
 * LocateFilter accepts only those curve types and remembers the hit point. Accept then builds the
 * transient text at the origin, rotates it and switches to primitive placement with dynamics.
 * Dynamics and DataPoint both move the text to the cursor using the active angle and scale from
 * GetTransform, and DataPoint adds a transformed copy to the active model. All handlers share the
 * IgnoreCleanup flag, which lets Cleanup skip exactly one call while the command changes mode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;

using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.Interop.MicroStationDGN;
using Bentley.Windowing;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.MstnPlatformNET.WinForms;
using ustation = Bentley.MstnPlatformNET.InteropServices;
using Element = Bentley.Interop.MicroStationDGN.Element;
using TextElement = Bentley.Interop.MicroStationDGN.TextElement;
using Application = Bentley.Interop.MicroStationDGN.Application;
using Settings = Bentley.Interop.MicroStationDGN.Settings;
using View = Bentley.Interop.MicroStationDGN.View;

using jalradex;
using peldabex;
using jalradex.Settings;
using peldabex.Extensions.COM;
using calmeno.NorvidexControls;

namespace cc_TS_AddIn_LocateElement_PlaceText
{
    /// <summary>
    /// TS_LocateElement_PlaceText.cs (jalradex)
    /// </summary>
    class TS_LocateElement_PlaceText : Adapter, ILocateCommandEvents, IPrimitiveCommandEvents
    {
        /// <summary>
        /// Text drawn in dynamics and copied on each data point; it stays at the origin with only
        /// the curve rotation applied, and null means no curve has been accepted yet.
        /// </summary>
        private TextElement m_TransientElement;

        /// <summary>
        /// Curve confirmed in Accept; its descriptor is measured at _clickedPoint to get the text
        /// rotation.
        /// </summary>
        private Element _selectedLineElement;
        /// <summary>
        /// When true, each placed text sends the command back to locating a new curve; when false,
        /// the command ends after one placement.
        /// </summary>
        bool _reset;
        /// <summary>
        /// Static, so each new command instance replaces the control that the event handlers read;
        /// the constructor fills it with the start text.
        /// </summary>
        private static AddIn_LocateElement_PlaceText_UserControl _toolSettingsUc;

        /// <summary>
        /// When true, the next Cleanup call only clears this flag and returns, so exactly one call
        /// is skipped.
        /// </summary>
        bool IgnoreCleanup;

        /// <summary>
        /// Hit point of the last element accepted by LocateFilter; Accept measures the curve here
        /// instead of using its own point argument.
        /// </summary>
        private Point3d _clickedPoint;

        /// <summary>
        /// Start Command
        /// </summary>
        /// <param name="reset">true = reset command</param>
        internal static void StartPlacementCommand(bool reset, string text)
        {
            // The command name is set before the constructor begins the locate phase.
            zenridex.ComApp.CommandState.CommandName = "TS_LocateElement_PlaceText";
            new TS_LocateElement_PlaceText(reset, text);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal TS_LocateElement_PlaceText(bool reset, string text)
        {

            _reset = reset;

            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            // Fill the dialog with controls:

            _toolSettingsUc = new AddIn_LocateElement_PlaceText_UserControl();

            Controls.Add(_toolSettingsUc);

            this.ClientSize = _toolSettingsUc.Size;
            _toolSettingsUc.Dock = DockStyle.Fill;
            this.MinimumSize = new Size(_toolSettingsUc.Width, _toolSettingsUc.Height);

            this.Text = "Titel von TS_LocateElement_PlaceText";

            //   Resize the dialog based on its contents and the title string:

            this.Size = new Size(100, 0);
            // The width is the caption width plus 190 and only replaces the current width when
            // larger; e.g. a caption measuring 180 gives 370.
            int width = TextRenderer.MeasureText(this.Text, SystemFonts.CaptionFont).Width + 190;

            if (width > this.Width)
                this.Width = width;


            // Without a start text the command never starts: the message and prompt -1 are shown
            // and the method returns before locating begins or the tool settings are attached.
            if (String.IsNullOrEmpty(text))
            {

                    System.Windows.Forms.MessageBox.Show("Sie müssen dem Kommando einen Text als Parameter mit übergeben");
                    ShowPrompt(-1);
                    return;
            }

            _toolSettingsUc.TextBoxText = text;
            m_TransientElement = null;

            // Edits in the tool settings control are pushed into the transient text whenever one
            // exists.
            _toolSettingsUc.ComplexFeedback += ToolSettingsUcComplexFeedback;

            // Cleared so that the first Cleanup this command receives runs fully.
            IgnoreCleanup = false;
            CommandState cmdState = zenridex.ComApp.CommandState;
            cmdState.SetLocateCursor(); // use the wake up cursor that looks like a pointer while the command is any locate mode
            cmdState.EnableAccuSnap(); // do we want the permanent command to work with AccuSnap??? sure why not.. could be useful..
            cmdState.StartLocate(this); // start locating something

            ShowPrompt(10);

            // The dialog is shown in the tool settings window, tied to the add-in's lifetime.
            this.AttachToToolSettings((Bentley.ResourceManagement.IMatchLifetime)zenridex.MyAddin);
        }


        private void ToolSettingsUcComplexFeedback(object sender, cCustomDataEventArgs e)
        {
            zenridex.ComApp.Matrix3dIdentity();
            string achangedText = (string)e.EventData;
            // An empty entry is replaced by "..." so the transient text is never set to an empty
            // string.
            if (achangedText == "") { achangedText = "..."; }
            if (m_TransientElement != null)
            {
                m_TransientElement.Text = achangedText;
            }
        }

        private void AddInUC_SimpleFeedback(object sender, EventArgs e)
        {
            zenridex.ComApp.Matrix3dIdentity();
            if (m_TransientElement != null)
            {
                m_TransientElement.Text= _toolSettingsUc.TextBoxText;
            }
        }


        /// <summary>
        /// Maps a state code to a prompt: -1 missing start text, 0 place text, 10 pick a curve, 11
        /// wrong element, 12 curve picked and awaiting confirmation; any other code leaves the
        /// prompt unchanged.
        /// </summary>
        static void ShowPrompt (int state) {

            switch (state)
            {
                case -1:
                    zenridex.ComApp.ShowPrompt("kein initialer Text wurde dem Kommando übergeben");break;
                case 0:
                    zenridex.ComApp.ShowPrompt("IPrimitive: Text platzieren"); break;
                case 10:
                    zenridex.ComApp.ShowPrompt("ILocate: Linien Element wählen"); break;
                case 11:
                    zenridex.ComApp.ShowPrompt("ILocate: Falsches Element gewählt"); break;
                case 12:
                    zenridex.ComApp.ShowPrompt("ILocate: Element gewählt, Eingabe bestätigen"); break;
            }

        }

        #region "  ILocateCommandEvents  "
        /// <summary>
        /// Runs when the user confirms a located curve: it derives a rotation from the curve at the
        /// stored hit point, builds the transient text and moves the command into primitive
        /// placement with dynamics.
        /// </summary>
        public void Accept(Element Element, ref Point3d Point, View View)
        {
            _selectedLineElement = Element;
            double tempA = 0.0;
            Point3d tempP1 = new Point3d();
            Point3d tempP2 = new Point3d();
            double angle = 0;

            // The distance-at-point call uses a tolerance of 0.0001 and reports success with 0; on
            // any other result the angle stays 0 and the text is unrotated.
            int sta = jalradex.Imports.mdlElmdscr_distanceAtPoint(ref tempA, ref tempP1, ref tempP2, _selectedLineElement.MdlElementDescrP(false), ref _clickedPoint, 0.0001);
            if (sta == 0) {

                // The second output point is added to the first, and the line from the first point
                // to that sum gives the direction; e.g. tempP1 (10,0,0) and tempP2 (0,1,0) give a
                // line towards (10,1,0), pointing along +Y.
                Point3d p = zenridex.ComApp.Point3dAdd(ref tempP1, ref tempP2);
                angle = jalradex.Extensions.AngleAboutZ(zenridex.ComApp.CreateLineElement2(null, ref tempP1, ref p));
            }



            Matrix3d m3d = zenridex.ComApp.Matrix3dIdentity();
            Point3d pntTemp = new Point3d();
            // The text is created at the origin with an identity matrix and rotated about the
            // origin, so later transforms only add the cursor position and the active settings.
            m_TransientElement = zenridex.ComApp.CreateTextElement1(null, _toolSettingsUc.TextBoxText, ref pntTemp, ref m3d);
            m_TransientElement.RotateAboutZ(ref pntTemp, angle);

            CommandState cmdState = zenridex.ComApp.CommandState;

            //    start primitive command using ourself as the event sink
            this.IgnoreCleanup = true;
            // IgnoreCleanup is set first so that a Cleanup arriving as the locate phase is
            // replaced by the primitive command returns early, keeping the transient text and the
            // dialog attachment.
            cmdState.StartPrimitive(this, false);
            //     start dynamics
            cmdState.StartDynamics();

            ShowPrompt(0);
        }

        public void LocateFailed()
        {
            ShowPrompt(11);
        }

        public void LocateFilter(Element Element, ref Point3d Point, ref bool Accepted)
        {
            Accepted = false; // this command only accepts linear elements
            switch (Element.Type)
            {
                case MsdElementType.msdElementTypeLine:
                case MsdElementType.msdElementTypeLineString:
                case MsdElementType.msdElementTypeArc:
                case MsdElementType.msdElementTypeEllipse:
                case MsdElementType.msdElementTypeBsplineCurve:
                    Accepted = true;
                    break;
                default:
                    break;
            }
            // Only accepted candidates update _clickedPoint and show prompt 12.
            if (Accepted)
            {
                _clickedPoint = Point;
                ShowPrompt(12);
            }
        }

        /// <summary>
        /// A reset while locating ends the command through Cleanup, unless the flag is set and this
        /// is the call being skipped.
        /// </summary>
        public void LocateReset()
        {
            Cleanup();
        }

        public void Start()
        {
        }

        #endregion

        #region "  IPrimitiveCommandEvents  "

        public void Reset()
        {
            Cleanup();
        }

        public void Keyin(string Keyin)
        {
        }

        /// <summary>
        /// Each data point places a copy, leaving the transient at the origin for further dynamics;
        /// returns at once if no curve has been accepted.
        /// </summary>
        public void DataPoint(ref Point3d Point, View View)
        {
            if (m_TransientElement == null)
                return;

            // clone the transient we started with as a permanent
            var textElement = (TextElement)m_TransientElement.Clone();

            Transform3d transform;
            // Same transform as in Dynamics, so the placed text lands where the preview was drawn.
            GetTransform(out transform, ref Point);

            textElement.Transform(ref transform);

            // add the element to the model
            zenridex.ComApp.ActiveModelReference.AddElement(textElement);


            // In repeat mode the transient is dropped and locating restarts; the flag skips a
            // Cleanup that may arrive as locating restarts.
            if (_reset)
            {
                m_TransientElement = null;
                ShowPrompt(10);
                CommandState cmdState = zenridex.ComApp.CommandState;
                this.IgnoreCleanup = true;
                cmdState.SetLocateCursor();
                cmdState.StartLocate(this);

            }
            else
            {
                // Otherwise the command ends after this single placement.
                Cleanup();

            }
        }


        /// <summary>
        /// Builds the placement transform from the active scale, a rotation about the Z axis (axis
        /// index 2) by the active angle, and a translation to origin; e.g. scale (2,2,1) and angle
        /// 0 double the text in X and Y and move it to the cursor.
        /// </summary>
        private void GetTransform(out Transform3d transform, ref Point3d origin)
        {
            Application app = zenridex.ComApp;

            Settings _activeSettings = app.ActiveSettings;
            double _activeAngle = _activeSettings.Angle;
            Point3d _activeScale = _activeSettings.Scale;

            // Create a matrix from the scale factor:
            Matrix3d _scaleMat = app.Matrix3dFromScaleFactors(_activeScale.X, _activeScale.Y, _activeScale.Z);

            // multiply by the rotation matrix about z:
            Matrix3d _rotMat = app.Matrix3dFromAxisAndRotationAngle(2, _activeAngle);
            // Rotation times scale applies the scale before the rotation.
            _scaleMat = app.Matrix3dFromMatrix3dTimesMatrix3d(ref _rotMat, ref _scaleMat);
            transform = app.Transform3dFromMatrix3dPoint3d(ref _scaleMat, ref origin);
        }

        /// <summary>
        /// Draws the preview by moving the transient to the cursor, redrawing it in the given mode
        /// and moving it back, so the element is at the origin again before the next call.
        /// </summary>
        public void Dynamics(ref Point3d Point, View View, MsdDrawingMode DrawMode)
        {
            var app = zenridex.ComApp;

            if (m_TransientElement == null)
                return;

            Transform3d transform;
            GetTransform(out transform, ref Point);
            
            // transform from the temp origin to the current position
            
            m_TransientElement.Transform(ref transform);


            // Display the text using the current drawing seed (color, line style, etc)
            m_TransientElement.Redraw(DrawMode);

            // Undoing the move with the inverse keeps transforms from piling up across mouse
            // moves; without it the text would drift further on every call.
            transform = app.Transform3dInverse(ref transform);
            m_TransientElement.Transform(ref transform);
        }

        #endregion

        /// <summary>
        /// Ends the command by releasing the transient text, detaching the dialog and starting the
        /// default command, unless a single skip was requested through IgnoreCleanup.
        /// </summary>
        public void Cleanup()
        {

            if (this.IgnoreCleanup == true)
            {
                this.IgnoreCleanup = false;
                return;
            }

            if (m_TransientElement != null)
            {
                // only a COM object can be released (the host stand-in's elements are managed objects)
                if (System.Runtime.InteropServices.Marshal.IsComObject(m_TransientElement))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_TransientElement);
                m_TransientElement = null;
            }

            this.DetachFromMicroStation();
            // Set before starting the default command so that a Cleanup following from that switch
            // returns at once instead of running a second time.
            this.IgnoreCleanup = true;

            zenridex.ComApp.CommandState.StartDefaultCommand();
        }
    }

    /// <summary>
    /// cCustomDataEventArgs
    /// </summary>
    public class cCustomDataEventArgs : EventArgs
    {
        /// <summary>
        /// Payload of the event; ToolSettingsUcComplexFeedback casts it to string.
        /// </summary>
        public object EventData { get; private set; }

        public cCustomDataEventArgs(object data)
        {

            this.EventData = data;

        }
    }



}
