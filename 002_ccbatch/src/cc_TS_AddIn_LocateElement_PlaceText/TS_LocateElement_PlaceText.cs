using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.WinForms;
using Bentley.Interop.MicroStationDGN;

using Application = Bentley.Interop.MicroStationDGN.Application;
using View = Bentley.Interop.MicroStationDGN.View;
using Settings = Bentley.Interop.MicroStationDGN.Settings;

namespace cc_TS_AddIn_LocateElement_PlaceText
{
    /// <summary>
    /// 
    /// Place Text aligned with line
    /// ILocate: gibt ein Element zurück, dass option zu bestätigen ist,
    /// dann wird der string per ticle parallel zum Hostelement platziert
    /// ohne den Hosttext weiter kommandos auszuführen.
    /// Problem IPrimitive-Command will accuSnap, der ILocate macht was anderes,
    /// da muss das cc_batch.cc_batch.ComApp.CommandState zwischen Command-Interfaces verwaltet werden.
    /// gelöst durch einen Switch, um die events zu unterbinden, sonst wird so oft ghit.Element geworfen 
    /// werden, bis warn eine exception kommt.
    /// </summary>
    internal class TS_LocateElement_PlaceText : Adapter, ILocateCommandEvents, IPrimitiveCommandEvents
    {
        /// <summary>
        /// Stays null until an element is accepted, so Dynamics and DataPoint do nothing during the
        /// locate phase.
        /// </summary>
        TextElement m_TransientElement;

        #region Startparameter

        Element _selectedLineElement;

        bool _reset;

        static AddIn_LocateElement_PlaceText_UserControl _toolSettingsUc;

        /// <summary>
        /// cleanup wird hier drannt unterdrückt.
        /// </summary>
        bool IgnoreCleanup;

        #endregion Startparameter

        internal static void StartPlacementCommand(bool reset, string text)
        {
            cc_batch.cc_batch.ComApp.CommandState.CommandName = "TS_LocateElement_PlaceText";

            new TS_LocateElement_PlaceText(reset, text);
        }

        internal TS_LocateElement_PlaceText(bool reset, string text)
        {
            _reset = reset;

            AutoScaleDimensions = new System.Drawing.SizeF(5f, 13f);
            AutoScaleMode = AutoScaleMode.Font;

            _toolSettingsUc = new AddIn_LocateElement_PlaceText_UserControl();
            Controls.Add(_toolSettingsUc);

            ClientSize = _toolSettingsUc.Size;
            _toolSettingsUc.Dock = DockStyle.Fill;

            MinimumSize = new System.Drawing.Size(_toolSettingsUc.Width, _toolSettingsUc.Height);
            Text = "Titel von TS_LocateElement_PlaceText";

            //bei nicht languages ohne Textanpassung aktivierbar
            Size = new System.Drawing.Size(100, 0);
            int measuredTextWidth = TextRenderer.MeasureText(this.Text,
                                System.Drawing.SystemFonts.CaptionFont).Width + 190;//schließen befehlsbuttons+border
            if (measuredTextWidth > Width) { Width = measuredTextWidth; }

            // Without a text the command neither starts locate nor attaches to the tool settings;
            // only the prompt is shown.
            if (String.IsNullOrEmpty(text))
            { 
                MessageBox.Show("Sie müssen dem Kommando einen Text als Parameter mit übergeben");
                ShowPrompt(-1);
                return;
            }
            
            _toolSettingsUc.TextBoxText = text;
            m_TransientElement = null;
            _toolSettingsUc.ComplexFeedback += ToolSettingsUcComplexFeedback;

            IgnoreCleanup = false;
            var cs = cc_batch.cc_batch.ComApp.CommandState;
            cs.SetLocateCursor();
            cs.EnableAccuSnap();
            cs.StartLocate(this);
            ShowPrompt(10);

            AttachToToolSettings(cc_batch.cc_batch.MyAddin);
        }

        void ToolSettingsUcComplexFeedback(object sender, cCustomDataEventArgs e)
        {
            Matrix3d ident = cc_batch.cc_batch.ComApp.Matrix3dIdentity();
            string externalRequest = (string)e.EventData;
            // An empty string is replaced with "..." so the preview never shows an empty text.
            if (externalRequest == "") { externalRequest = "..."; }
            if (m_TransientElement != null) { m_TransientElement.Text = externalRequest; }
        }

        void AddInUC_SimpleFeedback(object sender, EventArgs e)
        {
            Matrix3d ident = cc_batch.cc_batch.ComApp.Matrix3dIdentity();
            if (m_TransientElement != null) { m_TransientElement.Text = _toolSettingsUc.TextBoxText; }
        }

        static void ShowPrompt(int state)
        {
            switch (state)
            {
                case -1:
                    cc_batch.cc_batch.ComApp.ShowPrompt("kein initialer Text wurde dem Kommando übergeben");
                    break;
                case 0:
                    cc_batch.cc_batch.ComApp.ShowPrompt("IPrimitive: Text platzieren");
                    break;
                case 10:
                    cc_batch.cc_batch.ComApp.ShowPrompt("ILocate: Linien Element wählen");
                    break;
                case 11:
                    cc_batch.cc_batch.ComApp.ShowPrompt("ILocate: Falsches Element gewählt");
                    break;
                case 12:
                    cc_batch.cc_batch.ComApp.ShowPrompt("ILocate: Element gewählt, Eingabe bestätigen");
                    break;


            }

        }

        //Methods
        //  Implements of ILocateCommandEvents
        public void Accept(Element Element, ref Point3d Point, View View)
        {
            _selectedLineElement = Element;

            // Tangente am gewählten Punkt ermitteln, um den Text parallel zum Element auszurichten
            Double distance = 0;
            Point3d pnt1 = new Point3d();
            Point3d pnt2 = new Point3d();
            //gibt rotation für Textelement aus
            double ycordstringAngle = 0;
            // Zero means success: pnt1 receives the nearest point on the element and pnt2 the
            // tangent there, both within a tolerance of 0.0001 around the point stored by
            // LocateFilter.
            if (0 == cc_batch.Imports.mdlElmdscr_distanceAtPoint(ref distance, ref pnt1, ref pnt2, 
                    _selectedLineElement.MdlElementDescrP(false), ref _clickedPoint, 0.0001))
            {
                // Adding the tangent to the point gives a second point along the element; the
                // angle of the line from pnt1 to that point is the text rotation. For example,
                // pnt1 = (5,0,0) and a tangent of (0,1,0) give (5,1,0), which is 90 degrees.
                Point3d pnt3 = cc_batch.cc_batch.ComApp.Point3dAdd(ref pnt1, ref pnt2);
                ycordstringAngle = cc_batch.Extensions.AngleAboutZ(cc_batch.cc_batch.ComApp.CreateLineElement2(
                    null, ref pnt1, ref pnt3));
            }

            //create text element
            Matrix3d ident = cc_batch.cc_batch.ComApp.Matrix3dIdentity();

            Point3d origin = new Point3d();

            m_TransientElement = cc_batch.cc_batch.ComApp.CreateTextElement1(null, _toolSettingsUc.TextBoxText,
                        ref origin, ref ident);
                // The rotation is applied about the origin, so the template stays at the origin
                // and GetTransform can still move it to the clicked point.
                m_TransientElement.RotateAboutZ(ref origin, ycordstringAngle);


                var cs = cc_batch.cc_batch.ComApp.CommandState;
                // StartPrimitive ends the locate command and causes a Cleanup call; the flag makes
                // that call a no-op so the add-in stays attached and keeps the new template.
                IgnoreCleanup = true; // um das zurückfallen in den ILocate-Modus zu verhindern
                cs.StartPrimitive(this, false);
                cs.StartDynamics();
                ShowPrompt(0);
        }

        public void LocateFailed()
        {
            ShowPrompt(11);
        }

        /// <summary>
        /// Only lines, line strings, ellipses, arcs and B-spline curves are accepted, because
        /// Accept needs a tangent on the element.
        /// </summary>
        public void LocateFilter(Element Element, ref Point3d Point, ref bool Accepted)
        {
            Accepted = false;
            switch (Element.Type)
            {
                case MsdElementType.msdElementTypeLine:
                case MsdElementType.msdElementTypeLineString:
                case MsdElementType.msdElementTypeEllipse:
                case MsdElementType.msdElementTypeArc:
                case MsdElementType.msdElementTypeBsplineCurve:
                    Accepted = true;
                    break;
            }

            if (Accepted)
            {
                // The point is stored here because Accept uses it to find the tangent, not the
                // point it receives.
                _clickedPoint = Point;
                ShowPrompt(12);
            }
        }
        public void LocateReset()
        {
            Cleanup();
        }

        //Methods
        //      Implements of IPrimitiveCommandEvents
        // This method is called when the command is started
        public void Start()
        {
            return;
        }

        // When the reset button is pushed, this method is called
        public void Reset()
        {
            Cleanup();
        }

        // This method is called when a key is entered on the keyboard
        public void Keyin(string Keyin)
        {
            System.Diagnostics.Debug.Print("keyin: " + Keyin);
        }

        // This method is called when there is a data point coming 
        // from the input device
        public void DataPoint(ref Point3d Point, View View)
        {
            if (m_TransientElement == null) { return; }

            TextElement textElement = (TextElement)m_TransientElement.Clone();

            Transform3d transform;

            GetTransform(out transform, ref Point);

            textElement.Transform(ref transform);

            cc_batch.cc_batch.ComApp.ActiveModelReference.AddElement(textElement);

            if (_reset)
            {
                // The template is dropped without being released, so that Dynamics stays idle
                // until the next element is accepted and builds a new one.
                m_TransientElement = null;
                ShowPrompt(10);
                // Switching back to locate triggers Cleanup; the flag keeps that call from ending
                // the command.
                IgnoreCleanup = true; // cleanup beim Wechsel in den ILocate-Modus unterdrücken
                var cs = cc_batch.cc_batch.ComApp.CommandState;
                cs.SetLocateCursor();
                cs.StartLocate(this);
            }
            else
            {
                Cleanup();
            }
        }
        /// <summary>
        /// Written by LocateFilter and read by Accept, so a filter call must come before each
        /// Accept.
        /// </summary>
        Point3d _clickedPoint;
        /// <summary>
        /// RotatePoint zur Ermittlung des Transformationsoperator vom Movepoint
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="origin"></param>
        private void GetTransform(out Transform3d transform, ref Point3d origin)
        {
            Application app = cc_batch.cc_batch.ComApp;
            {
                Settings settings = app.ActiveSettings;
                double angle = settings.Angle;
                Point3d scale = settings.Scale;
                Matrix3d matrix = app.Matrix3dFromScaleFactors(scale.X, scale.Y, scale.Z);
                Matrix3d matrix2 = app.Matrix3dFromAxisAndRotationAngle(2, angle);
                matrix = app.Matrix3dFromMatrix3dTimesMatrix3d(ref matrix2, ref matrix);
                transform = app.Transform3dFromMatrix3dPoint3d(ref matrix, ref origin);
            }
        }

        /// <summary>
        /// This method is called from time to time to give the 
        /// application a chance to draw dynamics. 
        /// When this method is called, the input device can be any number of
        /// locations(it may not even have moved since the last call).
        /// It is up to the AddIn to erase and redraw 
        /// as appropriate to the application.
        /// </summary>
        /// <param name="Point"></param>
        /// <param name="View"></param>
        /// <param name="DrawMode"></param>
        public void Dynamics(ref Point3d Point, View View, MsdDrawingMode DrawMode)
        {
            Application app = cc_batch.cc_batch.ComApp;
            if (m_TransientElement == null) { return; }

            Transform3d transform;
            GetTransform(out transform, ref Point);
            // The template is moved to the cursor for drawing and then moved back with the
            // inverse, so the next call and the clone in DataPoint start again from the origin.
            m_TransientElement.Transform(ref transform);
            m_TransientElement.Redraw(DrawMode);
            transform = app.Transform3dInverse(ref transform);
            m_TransientElement.Transform(ref transform);
        }

        /// <summary>
        /// cleanup is not in interface IPrimitiveCommandEvents
        /// </summary>
        public void Cleanup()
        {
            // One-shot guard: after it swallows a single call it resets, so the next real reset or
            // locate reset does the full cleanup.
            if (IgnoreCleanup)
            {
                IgnoreCleanup = false;
                return;
            }

            if (m_TransientElement != null)
            {
                // only a COM object can be released (the host stand-in's elements are managed objects)
                if (System.Runtime.InteropServices.Marshal.IsComObject(m_TransientElement))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_TransientElement);
                m_TransientElement = null;
            }

            DetachFromMicroStation();

            IgnoreCleanup = true;

            cc_batch.cc_batch.ComApp.CommandState.StartDefaultCommand();
        }
    }

    /// <summary>
    /// A class for custom event arguments
    /// </summary>
    public class cCustomDataEventArgs : EventArgs
    {
        /// <summary>
        /// Holds any payload; the feedback handler expects a string here and throws an
        /// InvalidCastException for any other type.
        /// </summary>
        public object EventData { get; private set; }
        public cCustomDataEventArgs(object data)
        {
            EventData = data;
        }
    }
}
