/*
 * Hosts a standard ComboBox inside a ToolStrip and exposes it, typed, through the ComboBox
 * property.
 */
using System.Windows.Forms;

namespace calmeno.NorvidexControls
{
    public class NorvidexToolStripComboBox : ToolStripControlHost
    {
        public NorvidexToolStripComboBox() : base(new ComboBox())
        {
        }

        public ComboBox ComboBox
        {
            get
            {
                return Control as ComboBox;
            }
        }
    }
}
