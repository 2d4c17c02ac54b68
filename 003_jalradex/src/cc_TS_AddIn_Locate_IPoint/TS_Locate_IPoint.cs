/*
 * Runs a locate command that lets the user pick elements belonging to the tag set named in the
 * current settings profile and hands each pick to the main dialog. LocateFilter accepts elements
 * that carry that tag set, as well as tag elements of it. Accept passes the element, or a tag's
 * base element, to Punkt_gefundenenPunktsetzen together with a running count. With repeat set the
 * command keeps locating; otherwise it ends through Cleanup after the first accept.
 */
using System;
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
using View = Bentley.Interop.MicroStationDGN.View;

using jalradex;
using calmeno;
using peldabex;
using jalradex.Settings;
using peldabex.Extensions.COM;
using peldabex.Extensions;

namespace cc_TS_AddIn_Locate_IPoint
{
    class TS_Locate_IPoint : Adapter, ILocateCommandEvents
    {


        /// <summary>
        /// True keeps the command locating after each accept; false ends it after the first.
        /// </summary>
        private bool _repeat;
        /// <summary>
        /// Dialog that receives every reported element.
        /// </summary>
        private AddInUserControl _MainDialog;
        /// <summary>
        /// Number of elements reported by this command instance; it starts at 0, so the first pick
        /// is reported as 1.
        /// </summary>
        int count;

        internal static void StartLocateCommand(bool repeat, string caption, AddInUserControl MainDialog)
        {
            zenridex.ComApp.CommandState.CommandName = "TS_Locate_IPoint";
            new TS_Locate_IPoint(repeat, caption, MainDialog);
        }

        bool IgnoreCleanup;

        internal TS_Locate_IPoint(bool repeat, string caption,AddInUserControl MainDialog)
        {
            _repeat = repeat;
            _MainDialog = MainDialog;


            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;


            // The caption becomes the window title and sets the dialog width below.
            this.Text = caption;
   
            //   Resize the dialog based on its contents and the title string:

            this.Size = new Size(100, 0);
            // The width is the caption width plus 190, applied only when larger than the current
            // width.
            int width = TextRenderer.MeasureText(this.Text, SystemFonts.CaptionFont).Width + 190;

            if (width > this.Width)
                this.Width = width;

            // Cleared so the first Cleanup ends the command.
            IgnoreCleanup = false;

            CommandState cmdState = zenridex.ComApp.CommandState;

            cmdState.SetLocateCursor(); // use the wake up cursor that looks like a pointer while the command is any locate mode
            cmdState.EnableAccuSnap(); // do we want the permanent command to work with AccuSnap??? sure why not.. could be useful..
            cmdState.StartLocate(this); // start locating something

            ShowPrompt(0);
            this.AttachToToolSettings((Bentley.ResourceManagement.IMatchLifetime)zenridex.MyAddin);
        }

        /// <summary>
        /// Prompt codes: -1 incompatible element, 0 pick an element with point data, 1 confirm the
        /// pick; any other code shows nothing.
        /// </summary>
        private static void ShowPrompt(int state)
        {
            switch (state)
            {
                case -1:
                    zenridex.ComApp.ShowPrompt("Element nicht kompatibel"); break;
                case 0:
                    zenridex.ComApp.ShowPrompt("jalradex -> Element mit iPunkt Sachdaten wählen"); break;
                case 1:
                    zenridex.ComApp.ShowPrompt("jalradex -> gewähltes Element bestätigen"); break;
                default:
                    break;
            }
        }

        #region "  ILocateCommandEvents  "

        public void Start()
        {

        }

        public void Accept(Element Element, ref Point3d Point, View View)
        {
            if (Element != null)
            {
                // For a tag element its base element is reported instead; a tag without a base
                // element is neither counted nor reported.
                if (Element.Type == MsdElementType.msdElementTypeTag)
                {
                    Element BaseElement = Element.AsTagElement().BaseElement;
                    if (BaseElement != null) { count = count + 1; _MainDialog.Punkt_gefundenenPunktsetzen(BaseElement, count);}
                    
                }
                else
                {
                    count = count + 1;
                    _MainDialog.Punkt_gefundenenPunktsetzen(Element, count);
                }

                ShowPrompt(0);
            }

            // Runs whether or not an element was reported, so a non-repeat command ends after its
            // first accept.
            if (_repeat == false) { Cleanup(); }
        }

        public void LocateFailed()
        {
            ShowPrompt(-1);
        }

        public void LocateFilter(Element Element, ref Point3d Point, ref bool Accepted)
        {
            Accepted = false; // this command only accepts elements carrying the configured tag set
            if (Element.HasAnyTags)
            {
                // The element's own tag sets are checked against the configured name exactly as
                // given.
                if (Element.HasTagSet(jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name))
                {
                    Accepted = true;
                }
            }
            if (Element.Type == MsdElementType.msdElementTypeTag)
            {
                // For tag elements the set name is compared ignoring case, e.g. "abc" matches
                // "ABC".
                if (Element.AsTagElement().TagSetName.ToUpper() == jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name.ToUpper())
                {
                    Accepted = true;
                }
            }

            if (Accepted) ShowPrompt(1);
        }

        public void LocateReset()
        {
            Cleanup();
        }
        #endregion

        public void Dynamics(ref Point3d Point, View View, MsdDrawingMode DrawMode)
        {
        }

        /// <summary>
        /// Detaches and starts the default command; the flag is set first so the Cleanup that
        /// switch produces returns at once, and any call made while the flag is set only clears it.
        /// </summary>
        public void Cleanup()
        {
            if (this.IgnoreCleanup == true)
            {
                this.IgnoreCleanup = false;
                return;
            }

            this.DetachFromMicroStation();
            this.IgnoreCleanup = true;

            zenridex.ComApp.CommandState.StartDefaultCommand();
        }

    }


}
