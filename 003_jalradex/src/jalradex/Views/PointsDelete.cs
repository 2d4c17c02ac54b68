/*
 * Asks how the selected points should be deleted, using three independent check boxes and
 * OK/Cancel buttons. The form deletes nothing itself: the caller reads DialogResult and the three
 * flags after it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace jalradex.Views
{
    /// <summary>
    /// Frage vor dem Löschen der gewählten Punkte ("löschen"): nur aus der Liste, mit der
    /// grafischen Gruppe, mit den Datenbank-Verknüpfungen. "OK" löscht, "Abbrechen" nicht.
    /// </summary>
    internal class PointsDelete : Form
    {
        readonly CheckBox checkBox_onlyInList = new CheckBox { Text = "nur aus der Liste entfernen", Dock = DockStyle.Top };
        readonly CheckBox checkBox_gg = new CheckBox { Text = "mit grafischer Gruppe löschen", Dock = DockStyle.Top };
        readonly CheckBox checkBox_db = new CheckBox { Text = "mit Datenbank-Verknüpfung löschen", Dock = DockStyle.Top };

        /// <summary>
        /// These are read after the dialog has closed. Each flag is just its box's Checked state,
        /// so any combination, including none, can come back.
        /// </summary>
        public bool onlyInList => checkBox_onlyInList.Checked;
        public bool ggDelete => checkBox_gg.Checked;
        public bool dbDelete => checkBox_db.Checked;

        public PointsDelete()
        {
            Text = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Punkte löschen");
            ClientSize = new Size(280, 110);
            StartPosition = FormStartPosition.CenterScreen;
            var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Left };
            var buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            panel.Controls.Add(buttonOK);
            panel.Controls.Add(buttonCancel);
            // Top-docked controls are laid out starting from the last one added, so adding them in
            // reverse shows onlyInList, gg, db from the top down. The panel, added last, claims
            // the bottom edge first.
            Controls.Add(checkBox_db);
            Controls.Add(checkBox_gg);
            Controls.Add(checkBox_onlyInList);
            Controls.Add(panel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }
    }
}
