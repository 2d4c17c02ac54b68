using System.Windows.Forms;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.WinForms;
using Bentley.Interop.MicroStationDGN;

using Application = Bentley.Interop.MicroStationDGN.Application;
using View = Bentley.Interop.MicroStationDGN.View;
using Settings = Bentley.Interop.MicroStationDGN.Settings;

namespace cc_TS_AddIn_PlaceText
{
    /// <summary>
    /// Kommando zum Platzieren eines Textes.
    /// Das Bedienfeld (AddIn_PlaceText_UserControl) wird über die Adapter-Klasse
    /// in den Tool-Settings angezeigt. Der Text wird mit dem aktiven Winkel und
    /// Maßstab am gewählten Punkt abgesetzt.
    /// </summary>
    internal class TS_PlaceText : Adapter, IPrimitiveCommandEvents
    {
        /// <summary>
        /// Template text element built once at the origin; every data point places a transformed
        /// clone of it, so the template itself never enters the model.
        /// </summary>
        TextElement m_TransientElement;

        #region Startparameter

        bool _reset;

        static AddIn_PlaceText_UserControl _toolSettingsUc;

        /// <summary>
        /// cleanup wird hier drannt unterdrückt.
        /// </summary>
        bool IgnoreCleanup;

        #endregion Startparameter

        internal static void StartPlacementCommand(bool reset, string text)
        {
            cc_batch.cc_batch.ComApp.CommandState.CommandName = "cc place_text";

            new TS_PlaceText(reset, text);
        }

        internal TS_PlaceText(bool reset, string text)
        {
            _reset = reset;

            AutoScaleDimensions = new System.Drawing.SizeF(5f, 13f);
            AutoScaleMode = AutoScaleMode.Font;

            _toolSettingsUc = new AddIn_PlaceText_UserControl();
            Controls.Add(_toolSettingsUc);

            ClientSize = _toolSettingsUc.Size;
            _toolSettingsUc.Dock = DockStyle.Fill;

            MinimumSize = new System.Drawing.Size(_toolSettingsUc.Width, _toolSettingsUc.Height);
            Text = "Titel von AddIn_PlaceText";

            //bei nicht languages ohne Textanpassung aktivierbar
            Size = new System.Drawing.Size(100, 0);
            // Widens the settings window so the whole caption fits; the 190 pixels leave room for
            // the title bar buttons and border.
            int measuredTextWidth = TextRenderer.MeasureText(this.Text,
                                System.Drawing.SystemFonts.CaptionFont).Width + 190;//schließen befehlsbuttons+border
            if (measuredTextWidth > Width) { Width = measuredTextWidth; }

            _toolSettingsUc.TextBoxText = text;
            Matrix3d ident = cc_batch.cc_batch.ComApp.Matrix3dIdentity();

            Point3d origin = new Point3d();

            m_TransientElement = cc_batch.cc_batch.ComApp.CreateTextElement1(null, _toolSettingsUc.TextBoxText,
                        ref origin, ref ident);

            IgnoreCleanup = false;

            var cs = cc_batch.cc_batch.ComApp.CommandState;
            // Dynamics is started only after the template exists, because Dynamics works on it.
            cs.StartPrimitive(this, false);
            cs.EnableAccuSnap();
            cs.StartDynamics();

            ShowPrompt(0);

            AttachToToolSettings(cc_batch.cc_batch.MyAddin);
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
            }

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

            // A clone is added to the model so the template stays at the origin for further
            // placements when reset is set.
            TextElement textElement = (TextElement)m_TransientElement.Clone();

            Transform3d transform;

            GetTransform(out transform, ref Point);

            textElement.Transform(ref transform);

            cc_batch.cc_batch.ComApp.ActiveModelReference.AddElement(textElement);

            // With reset set the command stays active for another placement; otherwise it ends at
            // once.
            if (_reset) { ShowPrompt(0); }
            else { Cleanup(); }
        }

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
                // Scale is applied first and the rotation about Z (axis 2) second, so a scale of
                // 2,1,1 with angle 90 degrees stretches along the text's own X before turning it
                // upright.
                Matrix3d matrix = app.Matrix3dFromScaleFactors(scale.X, scale.Y, scale.Z);
                Matrix3d matrix2 = app.Matrix3dFromAxisAndRotationAngle(2, angle);
                matrix = app.Matrix3dFromMatrix3dTimesMatrix3d(ref matrix2, ref matrix);
                // The clicked point becomes the translation, which works because the template was
                // created at the origin.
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

            // The text is refreshed on every dynamics call before the null check, so a failed
            // assignment on a released or missing element is swallowed here.
            try { m_TransientElement.Text = _toolSettingsUc.TextBoxText; }
            catch { }

            if (m_TransientElement == null) { return; }

            Transform3d transform;
            GetTransform(out transform, ref Point);
            // Dynamics transforms the shared template in place, draws it, then applies the
            // inverse, so the template returns to the origin for the next call and for cloning.
            m_TransientElement.Transform(ref transform);
            m_TransientElement.Redraw(DrawMode);
            // Skipping the inverse would let each call stack another rotation and scale onto the
            // template, so the preview and placed text would drift further on every mouse move.
            transform = app.Transform3dInverse(ref transform);
            m_TransientElement.Transform(ref transform);
        }

        /// <summary>
        /// cleanup is not in interface IPrimitiveCommandEvents
        /// </summary>
        public void Cleanup()
        {
            // The flag lets exactly one call pass through as a no-op; it is set at the end so that
            // a reentrant call caused by StartDefaultCommand does not release and detach a second
            // time.
            if (IgnoreCleanup)
            {
                IgnoreCleanup = false;
                return;
            }

            if (m_TransientElement != null)
            {
                // Releases the COM wrapper right away rather than waiting for the garbage
                // collector.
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
}
