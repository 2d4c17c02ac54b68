/*
 * Builds a four-column table of labelled inputs for placing a cell and fills its lists from the
 * current settings profile at construction. It proposes the point number after the highest one
 * stored in the user settings. Choosing a point type writes that type's cell name into the cell
 * box, and both that choice and leaving the cell box raise ValueChanged. The tool reads the other
 * inputs directly through public fields. The properties look up the current profile each time they
 * are read, while the point type handler uses the profile captured at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using peldabex.Extensions;
using jalradex.Settings;

namespace cc_TS_AddIn_PlaceCell
{
    /// <summary>
    /// Bedienfeld von TS_PlaceCell in den Tool-Settings: Zelle, Punktart (aus PART_CSV: die Wahl
    /// setzt auch die Zelle), Punktnummer mit Präfix/Suffix, Voreinstellung der Sachdaten (TAGSET),
    /// Optionen für "aus Auswahl". ValueChanged meldet eine andere Zelle oder Punktart.
    /// </summary>
    internal class AddIn_PlaceCell_UserControl : UserControl
    {
        /// <summary>
        /// Raised after a point type is chosen, including the empty entry, and whenever focus
        /// leaves the cell box.
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        readonly TextBox textBox_Cell = new TextBox { Dock = DockStyle.Fill };
        readonly ComboBox comboBox_PunktArt = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly ComboBox comboBox_Variante = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly ComboBox comboBox_PointPrefix = new ComboBox { Dock = DockStyle.Fill };
        public readonly TextBox textBox_Point = new TextBox { Dock = DockStyle.Fill };
        public readonly ComboBox comboBox_PointSuffix = new ComboBox { Dock = DockStyle.Fill };
        public readonly TextBox textBox_TagSetField = new TextBox { Dock = DockStyle.Fill };
        public readonly CheckBox checkBox_Round = new CheckBox { Text = "runden", AutoSize = true };
        public readonly CheckBox checkBox_onlyOrigin = new CheckBox { Text = "nur Ursprung", AutoSize = true };
        public readonly CheckBox checkBox_TextUseForNumber = new CheckBox { Text = "Text als Nummer", AutoSize = true };
        public readonly CheckBox checkBox_CellsUse = new CheckBox { Text = "Elemente verwenden", AutoSize = true };
        public readonly Button button_fromSelection = new Button { Text = "aus Auswahl", AutoSize = true };
        public readonly Label label_MSG = new Label { Dock = DockStyle.Fill };

        public AddIn_PlaceCell_UserControl()
        {
            var profile = SettingsManager.Program.Data.CurrentSettingsProfile;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4 };
            // The table has four columns and is filled cell by cell from left to right, so each
            // call fills one row: label, control, label, control.
            void Row(string l1, Control c1, string l2, Control c2)
            {
                table.Controls.Add(new Label { Text = l1, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(c1);
                table.Controls.Add(new Label { Text = l2, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(c2);
            }
            Row("Zelle:", textBox_Cell, "Punktart:", comboBox_PunktArt);
            Row("Präfix:", comboBox_PointPrefix, "Nummer:", textBox_Point);
            Row("Suffix:", comboBox_PointSuffix, "Voreinstellung:", comboBox_Variante);
            Row("Nummer aus Satz,Feld:", textBox_TagSetField, "", button_fromSelection);
            var options = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            options.Controls.AddRange(new Control[] { checkBox_Round, checkBox_onlyOrigin, checkBox_TextUseForNumber, checkBox_CellsUse });
            table.Controls.Add(options);
            // Spanning all four columns puts the check boxes, and below them the message label,
            // each on a full row of its own.
            table.SetColumnSpan(options, 4);
            table.Controls.Add(label_MSG);
            table.SetColumnSpan(label_MSG, 4);
            Controls.Add(table);
            Size = new Size(460, 190);

            // die nächste Nummer nach der höchsten der letzten Suche
            textBox_Point.Text = Math.Max(1, SettingsManager.User.Data.TempMaxPointNumber + 1).ToString();
            // The empty first entry means no point type, so every later lookup subtracts one from
            // the selected index: index 2 maps to PArt_CSV_Values[1].
            comboBox_PunktArt.Items.Add("");
            // Missing CSV values, prefixes or suffixes are treated as empty lists.
            foreach (var art in profile.PArt_CSV_Values ?? new System.Collections.Generic.KeyValuePair<string, string>[0])
                comboBox_PunktArt.Items.Add(art.Value + " - " + art.Key);
            comboBox_PointPrefix.Items.AddRange(profile.PointPrefix ?? new string[0]);
            comboBox_PointSuffix.Items.AddRange(profile.PointSuffix ?? new string[0]);
            foreach (var variant in profile.tagSetVariants)
                comboBox_Variante.Items.Add(variant.Name);
            // The first variant is preselected when one exists; with none, SelectedIndex stays -1
            // and TagSetVariant returns an empty variant.
            if (comboBox_Variante.Items.Count > 0) comboBox_Variante.SelectedIndex = 0;

            // eine Punktart setzt ihr Symbol (Zelle) aus der PART_CSV
            comboBox_PunktArt.SelectedIndexChanged += (s, e) =>
            {
                // The entry displays Value and Key, but only the Key goes into the cell box;
                // selecting the empty entry leaves the cell box as it is.
                if (comboBox_PunktArt.SelectedIndex > 0) textBox_Cell.Text = profile.PArt_CSV_Values[comboBox_PunktArt.SelectedIndex - 1].Key;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            };
            // Leave fires once when focus moves away, so typing in the box does not raise an event
            // on each keystroke.
            textBox_Cell.Leave += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Die zu platzierende Zelle; ohne Namen die aktive Zelle.</summary>
        public string CellName
        {
            get { return textBox_Cell.Text; }
            // An empty name is replaced by the active cell name from the application's active
            // settings.
            set { textBox_Cell.Text = value != "" ? value : jalradex.zenridex.ComApp.ActiveSettings.CellName; }
        }

        /// <summary>Der Code der gewählten Punktart (Feld A), sonst "".</summary>
        public string PunktArt
        {
            get { return comboBox_PunktArt.SelectedIndex > 0 ? SettingsManager.Program.Data.CurrentSettingsProfile.PArt_CSV_Values[comboBox_PunktArt.SelectedIndex - 1].Value : ""; }
        }

        /// <summary>Lesen: die Punktnummer mit Präfix und Suffix; Setzen: die Nummer um eins erhöhen.</summary>
        public string GetPointNumberAndInc
        {
            // The three parts are simply joined: prefix "P", number "12" and suffix "a" give
            // "P12a".
            get { return comboBox_PointPrefix.Text + textBox_Point.Text + comboBox_PointSuffix.Text; }
            // The assigned value is ignored; any assignment replaces the number with its cc_ToInt
            // value plus one.
            set { textBox_Point.Text = (textBox_Point.Text.cc_ToInt() + 1).ToString(); }
        }

        /// <summary>Die gewählte Voreinstellung der Sachdaten (ohne Variante: keine Werte).</summary>
        public ProgramSettings.ProgramSettingsProfile.TagSetVariant TagSetVariant
        {
            get
            {
                var variants = SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants;
                // The combo box items were added in the order of tagSetVariants of the profile the
                // control was built from, so the selected index picks the matching entry. With no
                // selection, an empty variant with the name "" and no values is returned.
                return comboBox_Variante.SelectedIndex >= 0 ? variants[comboBox_Variante.SelectedIndex] : new ProgramSettings.ProgramSettingsProfile.TagSetVariant("", new string[0]);
            }
        }
    }
}
