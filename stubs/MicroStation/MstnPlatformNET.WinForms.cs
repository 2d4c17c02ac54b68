// Stand-in for MicroStation's Bentley.MstnPlatformNET.WinForms API: a panel (Adapter) is an ordinary Form.
using System.Windows.Forms;

namespace Bentley.MstnPlatformNET.WinForms
{
    /// <summary>A panel of an add-in; the host shows it as an ordinary window.</summary>
    public class Adapter : Form
    {
        /// <summary>The add-in that owns the panel.</summary>
        public AddIn AttachedAddIn { get; private set; }

        public bool AutoOpen { get; set; }
        public string AutoOpenKeyin { get; set; }
        public bool NETDockable { get; set; }

        /// <summary>Makes the form a top-level window of the host owned by addIn.</summary>
        public void AttachAsTopLevelForm(AddIn addIn, bool ownedByHost)
        {
            AttachedAddIn = addIn;
        }

        /// <summary>As a top-level window (the host keeps no window positions, so the name is not used).</summary>
        public void AttachAsTopLevelForm(AddIn addIn, bool useMicroStationPositioning, string windowName) { AttachedAddIn = addIn; }

        /// <summary>Below the tool settings, as a dockable or as a popup: the host shows each as an ordinary window.
        /// The tool settings window gives the content at least its minimum size (a form may ask for height 0).</summary>
        public void AttachToToolSettings(Bentley.ResourceManagement.IMatchLifetime addIn)
        {
            AttachedAddIn = addIn as AddIn;
            if (ClientSize.Height < MinimumSize.Height) ClientSize = new System.Drawing.Size(ClientSize.Width, MinimumSize.Height);
            Show();
        }
        public void AttachAsGuiDockable(AddIn addIn, string windowName) { AttachedAddIn = addIn; Show(); }
        public void AttachToPopupWindow(AddIn addIn) { AttachedAddIn = addIn; Show(); }

        /// <summary>The panel leaves the host: it is closed.</summary>
        public void DetachFromMicroStation() { AttachedAddIn = null; Close(); }
    }
}
