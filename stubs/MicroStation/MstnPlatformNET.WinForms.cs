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
    }
}
