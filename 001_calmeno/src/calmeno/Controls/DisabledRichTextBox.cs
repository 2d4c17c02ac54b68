using System.Windows.Forms;

namespace calmeno.Controls
{
    /// <summary>
    /// RichTextBox nur zur Anzeige: schreibgeschützt, ohne Fokus und ohne Textcursor,
    /// so dass Klicks wie auf einem Label beim Elternelement ankommen.
    /// </summary>
    public class DisabledRichTextBox : RichTextBox
    {
        public DisabledRichTextBox()
        {
            ReadOnly = true;
            TabStop = false;
            Cursor = Cursors.Default;
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
