/*
 * Copies or moves marked point elements between models of the active design file, using
 * MicroStation key-ins for the clipboard and for references, and turns point grid rows back into
 * elements, either from the active model or from a referenced file. It also saves and reloads
 * named tag-change presets. Each preset is a comma-joined string kept in the user settings list
 * and in a combo item, and the combo's change handler parses the same layout that button_Va_Click
 * writes. A macro button replays the selected presets in grid order by selecting each combo entry
 * and then running the tag change. Smaller handlers reorder grid rows, switch the quick search,
 * rescan models and attach tag sets to elements.
 */
using Bentley.Interop.MicroStationDGN;
using calmeno;
using calmeno.Dialogs;
using jalradex.Settings;
using peldabex;
using peldabex.Enums;
using peldabex.Extensions.NET;
using peldabex.Utilities;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace jalradex
{
    public partial class AddInUserControl : UserControl
    {
        /// <summary>
        /// Source model is the one named in comboBox_Models and target is the list box entry. After
        /// the checks it activates the source, marks the points, asks for confirmation and copies
        /// them to the clipboard. It then activates the target, attaches clipboard.dgn with an
        /// expand key-in and merges that reference. When radioButtonMove is checked, it goes back
        /// to the source, marks the points again and deletes them, but only if the second selection
        /// count equals the first.
        /// </summary>
        private void button_in_Model_Click(object sender, EventArgs e)
        {
            //wichtig vorher: die NAme müssen selektiert sein in der models Tabelle

            #region Variablen und Abfragen, Ausschlüsse

            bool copying_not_moving = radioButtonMove.Checked;

            //aktives Model merken und später wieder aktivieren
            string activeModelName = peldabex.Active.ModelReference.Name;
            // A target model must be selected in the list box.
            if (listBox_Models.SelectedItem == null)
            {
                MessageHelper.ShowMessage("kein Zielmodell gewählt!", "");
                return;
            }
            string targetModelName = listBox_Models.SelectedItem.ToString();

            ModelReference tarModelRef = null;

            // Both names are upper-cased before comparing, so case is ignored: combo text "Plan"
            // and list entry "PLAN" count as the same model and the method stops here.
            string combotargetModelName = comboBox_Models.Text.ToUpper();
            if (combotargetModelName == targetModelName.ToUpper())
            {
                MessageHelper.ShowMessage("das aktive Modell ist das gewählte!", targetModelName);
                return;
            }

            if (dataGridView_Points.RowCount < 1)
            {
                MessageHelper.ShowMessage("es sind keine Punkte in der Liste!", targetModelName);
                return;
            }

            //Ziel-Modelromodel suchen
            peldabex.Extensions.NET.DgnFileExtensions.GetModels(peldabex.Active.DgnFile, IncludeDgnModelTypeEnum.Normal);
            // ok becomes true only when a model of the active design file matches the target name
            // ignoring case; the first match is taken and its reference kept for the confirmation
            // text.
            bool ok = false;
            foreach (ModelReference modelRef in peldabex.Active.DesignFile.Models)
            {
                if (modelRef.Name.ToUpper() == targetModelName.ToUpper())
                {
                    ok = true;
                    tarModelRef = modelRef;
                    break;
                }
            }
            if (!ok)
            {
                MessageHelper.ShowMessage("Zielmodel \"" + targetModelName + "\" nicht vorhanden!", targetModelName);
                return;
            }

            int cntSelected = 0;
            for (int row = 0; row < dataGridView_Points.RowCount; row++)
            {
                if (dataGridView_Points.Rows[row].Cells[0].Selected)
                    cntSelected +=1;
            }

            #endregion

            //Ausgangsmodel activieren, Selektions-Set bilden
            if (activeModelName != combotargetModelName)
                modelActivate(combotargetModelName);

            // The progress dialog is held in the mb field so that UpdateMessageBox can also reach
            // it; each return below closes it and resets mb to null, as does the normal end.
            mb = new NorvidexMessageBox(300, 200);

            mb.StartPosition = FormStartPosition.Manual;
            mb.Location = this.Location;
            mb.SetText("Punkte bearbeiten...\nwählen...");
            mb.SetCaption("jalradex");
            mb.ProgressBarVisible(true);
            mb.ProgressBarSize(100);
            mb.ProgressBarValue(0);
            mb.button_OK_Visible(true);
            mb.button_OK_text("Abbruch");
            mb.TopMost = true;
            mb.Show();
            mb.Update();
           


            //AKTION MarkPoints
            punktElementeWaehlen();


            // countSelected is the number of elements marked in the source model; the move branch
            // later demands exactly this count again before deleting, e.g. 12 here and 11 on
            // re-marking aborts with the points left in place.
            int countSelected = peldabex.Active.ModelReference.GetSelectedElements().BuildArrayFromContents().Length;

            //Anfrage Verschieben oder kopieren
            string toDoKopieren = "kopiert";
            if (radioButtonMove.Checked)
                toDoKopieren = "verschoben";

            // Any answer other than Yes closes the progress dialog and ends with neither model
            // changed.
            if (System.Windows.Forms.MessageBox.Show("Sollen die\n"+ countSelected .ToString()+
                "\ngewählten Punkte in das Modell \"" + tarModelRef.Name + "\" " + toDoKopieren + " werden?", ProgramData.ProgramName,
                                         MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                mb.Close();
                mb = null;
                return;
            }

            //als Block oder Link
            #region kopieren

            if (peldabex.Active.ModelReference.AnyElementsSelected)
            {
                //kopieren ins Clipboard.Dgn
                mb.ProgressBarValue(20);
                mb.SetText("kopieren...");
                mb.Update();

                // This key-in copies the current selection of the still active source model, so it
                // has to run before the model switch.
                peldabex.Utilities.COM.BentleyHelper.SendKeyin("clipboard copy", treatLikeKeyboardInput: true);

                //Model wechseln
                mb.ProgressBarValue(40);
                mb.SetText("Zielmodell aktivieren...");
                mb.Update();

                // After the switch the target is the active model, so the following expand and
                // merge key-ins act on it.
                modelActivate(targetModelName);

                //CLIPBOARD.DGN in Models ablegen (expand (für in Model legen: blöcke werden durch Inhalte ersetzt)
                //expand keyin rf="$(MS_TMP)clipboard.dgn",,clipboard,,,1,,off   Löschen
                //expand keyin rf="$(MS_TMP)clipboard.dgn",,clipboard,,,1,,on    unklar
                peldabex.Utilities.COM.BentleyHelper.SendKeyin("expand keyin rf=\"$(MS_TMP)clipboard.dgn\",,clipboard,,,1,,off", treatLikeKeyboardInput: true);

                //prüfen, ob in angehängten Dateien das clipboard.dgn vorkommt

                Bentley.DgnPlatformNET.DgnAttachmentCollection attC = ((Bentley.DgnPlatformNET.DgnModelRef)peldabex.Active.DgnModel).GetDgnAttachments();

                //in gewählte Datei kopieren
                bool clipboardVorhanden = false;
                foreach (Bentley.DgnPlatformNET.DgnAttachment attachment in attC)
                {
                    if (attachment.LogicalName == "clipboard")
                    {
                        clipboardVorhanden = true;
                        break;
                    }
                }
                // Stopping here leaves the source untouched, because nothing has been deleted yet.
                if (!clipboardVorhanden)
                {
                    System.Windows.Forms.MessageBox.Show("Die Punkte konnten nicht kopiert werden!",
                        ProgramData.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    mb.Close();
                    mb = null;
                    return;
                }

                mb.ProgressBarValue(60);
                mb.SetText("ins andere Modell übertragen...");
                mb.Update();

                //Block oder links
                peldabex.Utilities.COM.BentleyHelper.SendKeyin("reference merge clipboard", treatLikeKeyboardInput: true);

                #endregion

                //Punkte im Ursprungsmodel löschen
                if (radioButtonMove.Checked)
                {
                    mb.ProgressBarValue(80);
                    mb.SetText("zum Löschen wählen...");
                    mb.Update();

                    // Deletion happens in the source model, so it is activated again and the
                    // points are marked anew there.
                    modelActivate(combotargetModelName);
                    //AKTION MarkPoints

                    punktElementeWaehlen();
                    int countSelectedTarget = peldabex.Active.ModelReference.GetSelectedElements().BuildArrayFromContents().Length;
                    // A different count means the new selection does not match what was copied, so
                    // nothing is deleted and the user is told the points stay in the source.
                    if (countSelectedTarget != countSelected)
                    {
                        System.Windows.Forms.MessageBox.Show("Die Punkte konnten nicht zum Löschen gewählt werden!\nSie bleiben im Ursprungsmodel: " + combotargetModelName,
                            ProgramData.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        mb.Close();
                        mb = null;
                        return;
                    }

                    mb.ProgressBarValue(90);
                    mb.SetText("löschen...");
                    mb.Update();

                    // The return value is taken as the number of deleted elements; a mismatch only
                    // warns and does not undo the copy into the target.
                    int deleted = PointsDelete(false, withDB: false, withGG: false);
                    if (countSelectedTarget != deleted)
                    {
                        System.Windows.Forms.MessageBox.Show("ACHTUNG Punkte löschen im Ursprungsmodel: " + combotargetModelName +
                            "\n\nsollten gelöscht werden: " + countSelectedTarget.ToString() +
                           "\nwurden gelöscht: " + deleted.ToString(), ProgramData.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    MessageShow(dataGridView_Points.RowCount.ToString() + " Punkte in der Liste", "");
                }
            }

            mb.Close();
            mb = null;
        }

        /// <summary>
        /// Copies a tag's properties onto another element through TagExtensions.SetTag. Scale is
        /// the tag's width and height with Z set to 0, the rotation is its angle about Z, and the
        /// value is passed as text. With withoutFont true a null font is passed instead of the
        /// tag's font.
        /// </summary>
        private void attachTagToElement(Element element, TagElement te, bool withoutFont = false)
        {
            Point3d origin = te.Origin;
            // Origin is replaced right away by the offset, so te.Origin never reaches SetTag.
            origin = te.Offset;                  //!! Betrachtung des Offset

            Point3d scale;
            scale.X = te.Width;
            scale.Y = te.Height;
            scale.Z = 0;
            double rad = Extensions.AngleAboutZ(te);
            Bentley.Interop.MicroStationDGN.Font font = null;
            //if withoutFont => font = null
            if (!withoutFont) font = te.Font;

            peldabex.Extensions.COM.TagExtensions.SetTag(element, te.TagSetName, te.TagDefinitionName, te.Value.ToString(),
                  origin, te.Level, te.Color, font, te.Justification, scale, rad, te.IsHidden);
        }

        /// <summary>
        /// Returns the Element for a point, or null. With an empty idString the ID, reference model
        /// name and file path come from the first selected grid row; otherwise the caller's
        /// idString and referencename are used as given. Local IDs are looked up in the active
        /// model. A referencename of the form "path|model" makes the method open that file through
        /// the application, clone the element and close the file again.
        /// </summary>
        private Element elementAusListe(string idString, string referencename = "")
        {
            long elementid = 0;
            string idString1 = idString;
            Element element = null;

            try
            {
                if (idString == "")
                {
                    // Only the first selected row is used; with no selected row this indexing
                    // throws and the catch block takes over.
                    idString1 = dataGridView_Points.SelectedRows[0].Cells[0].Value.ToString();
                    elementid = Extensions.cc_ToLong(idString1);

                    //stehen Dateiname und Model/Verschachtelung fest...
                    string referenceNameReference = dataGridView_Points.SelectedRows[0].Cells[10].Value.ToString();
                    string referenceFileName = dataGridView_Points.SelectedRows[0].Cells[11].Value.ToString();
                    // A row from the active design file is looked up locally; any other file
                    // yields "file|model", e.g. "a.dgn|Plan2".
                    if (referenceFileName == peldabex.Active.DesignFile.FullName)
                        referencename = "";
                    else
                        referencename = referenceFileName + "|" + referenceNameReference;
                }
                else
                    elementid = Extensions.cc_ToLong(idString);

                if (referencename != "")
                {
                    string[] filemodel = referencename.Split('|');
                    string filename = filemodel[0];
                    // bei nicht Default-Referenz muss der Name da stehen : "Dateipfad|Modell"
                    // sonst nur der Dateipfad
                    string referenceModel = "";
                    // Without a part after "|" referenceModel stays empty, the branch below is
                    // skipped and element stays null.
                    if (filemodel.Length > 1) referenceModel = filemodel[1];

                    if (referenceModel != "")
                    {
                        try
                        {
                            //könnte manchmal notwendig enn "implex" verwendet wird
                            DesignFile czDesignFile = peldabex.Active.Application.OpenDesignFileForProgram(filename, true);
                            ModelReference modelref = czDesignFile.Models[referenceModel];
                            // The ID is parsed from idString1, which holds either the caller's
                            // idString or the text of the grid cell.
                            long czElementID = Extensions.cc_ToLong(idString1);
                            element = modelref.GetElementByID(ref czElementID).Clone(); //wichtig!!! teilweise Modelreferenzen im Hintergrund, also Clone
                            MessageHelper.ShowMessage("Punkt aus Referenz:", "Datei: " + filename + "\nModel:" + referenceModel, false, StatusEnum.Info);
                            czDesignFile.Close();
                        }
                        catch
                        {
                            MessageHelper.ShowMessage("Punkt aus Referenz nicht gefunden:", "Datei: " + filename + "\nModel:" + referenceModel, false);
                            element = null;
                        }
                    }
                }
                else
                {
                    string modelname = peldabex.Active.ModelReference.Name;
                    DesignFile czDesignFile = peldabex.Active.DesignFile;
                    // An exception from this local lookup goes to the catch, which only retries
                    // when referencename is set; otherwise null is returned.
                    element = peldabex.Active.ModelReference.GetElementByID(ref elementid);
                }
            }
            catch (Exception)
            {
                // es könnte noch sein, dass von implexen Referenz gelesen wird
                if (referencename != "")
                {
                    string[] filemodel = referencename.Split('|');
                    string filename = filemodel[0];
                    // bei nicht Default-Referenz muss der Name da stehen : "Dateipfad|Modell"
                    // sonst nur der Dateipfad
                    string referenceModel = "";
                    if (filemodel.Length > 1) referenceModel = filemodel[1];

                    // The retry additionally requires the file to exist on disk and, unlike the
                    // try branch, also runs when no model name follows "|"; any failure is
                    // reported as not found and leaves element null.
                    if (filename != "" && File.Exists(filename))
                    {
                        try
                        {
                            //war manchmal notwendig enn "implex" verwendet wird
                            DesignFile czDesignFile = peldabex.Active.Application.OpenDesignFileForProgram(filename, true);
                            ModelReference modelref = czDesignFile.Models[referenceModel];
                            long czElementID = Extensions.cc_ToLong(idString1);
                            element = modelref.GetElementByID(ref czElementID).Clone(); //wichtig!!! teilweise Modelreferenzen im Hintergrund, also Clone
                            MessageHelper.ShowMessage("Punkt aus Referenz:", "Datei: " + filename + "\nModel:" + referenceModel, false, StatusEnum.Info);
                            czDesignFile.Close();
                        }
                        catch
                        {
                            MessageHelper.ShowMessage("Punkt aus Referenz nicht gefunden:", "Datei: " + filename + "\nModel:" + referenceModel, false);
                            element = null;
                        }
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Lets the user choose an INI file, starting in the folder given by the cc_def
        /// configuration variable plus "jalradex". The choice is stored as the settings file,
        /// loaded together with the user settings file and applied to the controls; cancelling
        /// changes nothing.
        /// </summary>
        private void einstellungsdateiLesenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "INI (*.ini)|*.ini|alle Dateien (*.*)|*.*";
            BentleyHelper.UseDefaultExtAsFilterIndex(openFileDialog1);
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.InitialDirectory = ConfigurationHelper.ExpandConfigurationVariable("$(cc_def)jalradex");

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ProgramData.SettingsFileName = openFileDialog1.FileName;
                // InitializeControls runs after the load so the controls show the values just
                // read.
                SettingsManager.LoadIni(ProgramData.SettingsFileName, ProgramData.UserSettingsFileName);
                InitializeControls();
            }
            else return;
        }

        /// <summary>
        /// Saves the current tag-change setup under the name typed into comboBox_tag_CHANGE_VARI.
        /// It needs both a name and a selected action and writes the result to the user INI.
        /// </summary>
        private void button_Va_Click(object sender, EventArgs e)
        {
            string txt1 = comboBox_tag_CHANGE_VARI.Text;
            if (txt1 == "")
            {
                System.Windows.Forms.MessageBox.Show("Sie können die aktuelle Variante speichern, wenn Sie einen Namen eingegeben !", ProgramData.ProgramName, MessageBoxButtons.OK);
                return;
            }

            System.Windows.Forms.ListView.SelectedListViewItemCollection selColl = listView_ActionWhat.SelectedItems;
            if (selColl == null || selColl.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("keine Aktion gewählt!", ProgramData.ProgramName, MessageBoxButtons.OK);
                return;
            }

            string value = selColl[0].Text;

            // With no scope button checked the scope part stays empty; the three checks run in
            // order, so a later checked button would overwrite an earlier one.
            string txt2 = "";
            if (radioButton_all.Checked) txt2 = "all";
            if (radioButton_check.Checked) txt2 = "check";
            if (radioButton_mark.Checked) txt2 = "mark";

            // The value grows in a fixed order that the combo handler reads back by position, e.g.
            // "Setzen,mark,true,Option1=\"a b\",Option2=,[X]=true,[Y]=false".
            value = value + "," + txt2;

            if (checkBox_New.Checked)
                value = value + ",true";
            else
                value = value + ",false";

            // Values that contain a space are wrapped in quotes; a hidden control still writes its
            // key with an empty value, so the field positions stay the same.
            if (textBox_New.Visible)
            {
                txt2 = textBox_New.Text;
                if (txt2.Contains(" "))
                    value = value + ",Option1=\"" + txt2 + "\""; else
                    value = value + ",Option1=" + txt2;
            }
            else value = value + ",Option1=";

            if (comboBox_New.Visible)
            {
                txt2 = comboBox_New.Text;
                if (txt2.Contains(" "))
                    value = value + ",Option2=\"" + txt2 + "\""; else
                    value = value + ",Option2=" + txt2;
            }
            else value = value + ",Option2=";

            string tagSets = "";
            // Every field of the list is written with true or false, selected or not, so loading a
            // preset sets each listed field explicitly; the trailing comma is trimmed afterwards.
            for (int i = 0; i < listView_AktionFields.Items.Count; i++)
            {
                if (listView_AktionFields.Items[i].Selected)
                    tagSets = tagSets + "[" + listView_AktionFields.Items[i].Text + "]=" + "true" + ",";
                else
                    tagSets = tagSets + "[" + listView_AktionFields.Items[i].Text + "]=" + "false" + ",";
            }
            tagSets = tagSets.TrimEnd(',');

            value = value + "," + tagSets;

            //erst löschen dann aktualisieren
            bool yes = false;
            // The name lookup ignores case, but the stored key keeps its first spelling. The value
            // is replaced at the same index, and the combo item whose text equals that key is
            // swapped for one holding the new value. The macro grid is left alone for an existing
            // name.
            for (int i = 0; i < SettingsManager.User.Data.tagChangeVariants.Count; i++)
            {
                if (SettingsManager.User.Data.tagChangeVariants[i].Key.ToUpper() == txt1.ToUpper())
                {
                    yes = true;
                    KeyValuePair<string, string> kv = new KeyValuePair<string, string>(SettingsManager.User.Data.tagChangeVariants[i].Key, value);
                    SettingsManager.User.Data.tagChangeVariants.RemoveAt(i);
                    SettingsManager.User.Data.tagChangeVariants.Insert(i, kv);
                    for (int k = 0; k < comboBox_tag_CHANGE_VARI.Items.Count; k++)
                    {
                        if (comboBox_tag_CHANGE_VARI.Items[k].ToString() == kv.Key)
                            comboBox_tag_CHANGE_VARI.Items[k] = new ComboboxItem(kv.Key, kv.Value);
                    }
                }
            }
            // A new name is appended to the settings list, to the combo and as a row of
            // dataGridView_Aktionen, which makes it available to the macro.
            if (!yes)
            {
                KeyValuePair<string, string> kv = new KeyValuePair<string, string>(txt1, value);
                SettingsManager.User.Data.tagChangeVariants.Add(kv);

                ComboboxItem item = new ComboboxItem(kv.Key, kv.Value);
                comboBox_tag_CHANGE_VARI.Items.Add(item);

                dataGridView_Aktionen.Rows.Add(kv.Key);
            }
            // The user INI is written on both paths, so a changed preset persists at once.
            jalradex.Settings.SettingsManager.SaveUserIni();
            return;
        }

        /// <summary>
        /// Applies the chosen preset by splitting its stored text at commas and reading it by
        /// position. Part 0 selects the action, 1 the scope button, 2 the new checkbox, 3 Option1
        /// and 4 Option2. Parts 5 and onward are [field]=true/false pairs. Fields the preset does
        /// not name keep their current selection.
        /// </summary>
        private void comboBox_tag_CHANGE_VARI_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboboxItem dataitem = (ComboboxItem)comboBox_tag_CHANGE_VARI.Items[comboBox_tag_CHANGE_VARI.SelectedIndex];
            string name = dataitem.Text;
            string value = dataitem.Zusatz;
            string[] parameter = value.Split(',');

            for (int i = 0; i < parameter.Length; i++)
            {
                string one = parameter[i];
                // The matching action is selected; all others are deselected.
                if (i == 0)
                {
                    for (int k = 0; k < listView_ActionWhat.Items.Count; k++)
                    {
                        listView_ActionWhat.Items[k].Selected = (listView_ActionWhat.Items[k].Text.ToUpper() == one.ToUpper());
                    }
                }
                if (i == 1)
                {
                    // An unknown value leaves the scope radio buttons in their current state.
                    switch (one.ToUpper())
                    {
                        case "MARK":
                            radioButton_mark.Checked = true;
                            break;

                        case "CHECK":
                            radioButton_check.Checked = true;
                            break;

                        case "ALL":
                            radioButton_all.Checked = true;
                            break;

                        default:
                            break;
                    }
                }
                if (i == 2)
                {
                    if (one.ToUpper() == "TRUE")
                        checkBox_New.Checked = true; else checkBox_New.Checked = false;
                }

                if (i == 3)
                {
                    // Option1 is cut at the first "=" only, so a value containing "=" survives,
                    // and the quotes added on saving are stripped, e.g. Option1="a b" gives a b.
                    string[] s = one.Split('=');
                    int frs = one.IndexOf("=");
                    string optionname = one.Substring(0, frs);
                    string optionvalue = one.Substring(frs + 1);
                    if (s.Length > 1)
                    {
                        if (optionname.ToUpper() == "OPTION1")
                            textBox_New.Text = optionvalue.TrimStart('"').TrimEnd('"');
                        else
                            textBox_New.Text = "";
                    }
                    else textBox_New.Text = "";
                }

                if (i == 4)
                {
                    // Option2 takes only the text between the first and the second "=" and is used
                    // without removing quotes.
                    string[] s = one.Split('=');
                    if (s.Length > 1)
                    {
                        if (s[0].ToUpper() == "OPTION2")
                            comboBox_New.Text = s[1];
                        else
                            comboBox_New.Text = "";
                    }
                    else comboBox_New.Text = "";
                }
                if (i > 4)
                {
                    string[] s = one.Split('=');
                    if (s.Length > 1)
                    {
                        // Only parts shaped like [name]=value count; the name is matched ignoring
                        // case, and any value other than TRUE deselects that field.
                        if (s[0].StartsWith("[") && s[0].EndsWith("]"))
                        {
                            string tagset = s[0].TrimStart('[').TrimEnd(']').Trim();
                            if (tagset != "")
                            {
                                for (int k = 0; k < listView_AktionFields.Items.Count; k++)
                                {
                                    if (listView_AktionFields.Items[k].Text.ToUpper() == tagset.ToUpper())
                                    {
                                        if (s[1].ToUpper() == "TRUE")
                                            listView_AktionFields.Items[k].Selected = true;
                                        else listView_AktionFields.Items[k].Selected = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// First sends the mark key-in, so the final message can point to "undo mark" for reverting
        /// everything. It then walks dataGridView_Aktionen top to bottom. For every row whose first
        /// cell is selected, it selects the combo entry of the same name, which loads that preset
        /// through the SelectedIndexChanged handler, and runs PunkteSachdatenAendern(false). Row
        /// order is therefore execution order.
        /// </summary>
        private void button_MACRO_Click(object sender, EventArgs e)
        {
            string grps = "";

            //Mark
            peldabex.Utilities.COM.BentleyHelper.SendKeyin("mark", treatLikeKeyboardInput: true);

            string AusgabeString = "";
            for (int i = 0; i < dataGridView_Aktionen.Rows.Count; i++)
            {
                if (dataGridView_Aktionen.Rows[i].Cells[0].Selected)
                {
                    string txt = dataGridView_Aktionen.Rows[i].Cells[0].Value.ToString();
                    for (int k = 0; k < comboBox_tag_CHANGE_VARI.Items.Count; k++)
                    {
                        if (txt == comboBox_tag_CHANGE_VARI.Items[k].ToString())
                        {
                            AusgabeString = AusgabeString + txt + "\n";
                            // Setting SelectedIndex raises the change event only when the index
                            // actually changes, so an entry that is already selected does not
                            // reload its controls.
                            comboBox_tag_CHANGE_VARI.SelectedIndex = k;
                            grps = grps + PunkteSachdatenAendern(false) + "\n";
                        }
                    }
                }
            }
            System.Windows.Forms.MessageBox.Show("Ausgeführt wurden:\n" + AusgabeString + "\nResultate in Nachrichtenzentrale\nRückgängig machen mit \"undo mark\"",
                ProgramData.ProgramName, MessageBoxButtons.OK);
        }

        /// <summary>
        /// The up button calls dataGridViewLineDown, which moves the row toward index 0.
        /// </summary>
        private void button_aktionUp_Click(object sender, EventArgs e)
        {
            dataGridViewLineDown(dataGridView_Aktionen);
        }

        /// <summary>
        /// Moves the row of the first selected cell one place toward the top and selects the same
        /// column in its new position. Nothing happens on the first row or without a selection, and
        /// exceptions are swallowed.
        /// </summary>
        private void dataGridViewLineDown(DataGridView dataGridView)
        {
            try
            {
                if (dataGridView.SelectedCells.Count > 0)
                {
                    // E.g. a selected cell in row 3, column 0: row 3 is removed, inserted again at
                    // index 2, and cell [2,0] is selected.
                    int index = dataGridView.SelectedCells[0].OwningRow.Index;

                    if (index > 0)
                    {
                        int columnindex = dataGridView.SelectedCells[0].OwningColumn.Index;

                        DataGridViewRowCollection rows = dataGridView.Rows;
                        DataGridViewRow rowToMove = rows[index];
                        rows.Remove(rowToMove);
                        rows.Insert(index - 1, rowToMove);
                        dataGridView.ClearSelection();
                        dataGridView.Rows[index - 1].Cells[columnindex].Selected = true;
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// The down button calls dataGridViewLineUp, which moves the row toward the end.
        /// </summary>
        private void button_aktionDown_Click(object sender, EventArgs e)
        {
            dataGridViewLineUp(dataGridView_Aktionen);
        }

        /// <summary>
        /// Mirror of dataGridViewLineDown: it moves the row one index down the list, does nothing
        /// on the last row, and swallows exceptions.
        /// </summary>
        private void dataGridViewLineUp(DataGridView dataGridView)
        {
            try
            {
                if (dataGridView.SelectedCells.Count > 0)
                {
                    int index = dataGridView.SelectedCells[0].OwningRow.Index;

                    if (index < dataGridView.Rows.Count - 1)
                    {
                        int columnindex = dataGridView.SelectedCells[0].OwningColumn.Index;

                        DataGridViewRowCollection rows = dataGridView.Rows;
                        DataGridViewRow rowToMove = rows[index];
                        rows.Remove(rowToMove);
                        rows.Insert(index + 1, rowToMove);
                        dataGridView.ClearSelection();
                        dataGridView.Rows[index + 1].Cells[columnindex].Selected = true;
                    }
                }
            }
            catch
            { }
        }

        private void label_Point_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only reacts while this button has focus, so the paired button's automatic unchecking and
        /// programmatic changes cause no second set_QuickSearch call. Checking it sets "N",
        /// unchecking sets "A"; radioButton_A_CheckedChanged does the reverse.
        /// </summary>
        private void radioButton_N_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton_N.Focused) return;
            if (radioButton_N.Checked)
                set_QuickSearch("N");
            else
                set_QuickSearch("A");
        }

        private void radioButton_A_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton_A.Focused) return;
            if (radioButton_A.Checked)
                set_QuickSearch("A");
            else
                set_QuickSearch("N");
        }

        /// <summary>
        /// Does nothing while mb is null. DoEvents lets the progress window repaint and process
        /// messages during long work on the UI thread.
        /// </summary>
        private void UpdateMessageBox(string text, int progressbarvalue)
        {
            if (mb != null)
            {
                mb.ProgressBarValue(progressbarvalue);
                mb.SetText(text);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// The combo text is passed by reference as the active model name while the model list is
        /// rebuilt.
        /// </summary>
        private void buttonModelsScan_Click(object sender, EventArgs e)
        {
            string modelnameactive = comboBox_Models.Text;
            modelsInListbox(ref modelnameactive);
        }

        private void tableLayoutPanel4_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// For each element of the selected grid rows, finds the tags whose set name matches any
        /// comma-separated wildcard pattern in the current profile's Tagset_Name. Each matching
        /// definition name is removed from the letters A to Z; if letters remain, SetTagSet is
        /// called with setname. setname holds the last matching set name, or stays empty if no tag
        /// matched.
        /// </summary>
        private void buttonKorrektur_Click(object sender, EventArgs e)
        {
            Element[] elements = dataGridGetElements(dataGridView_Points.SelectedRows);

            // The model selection is cleared first so it does not carry over from earlier actions.
            peldabex.Active.ModelReference.UnselectAllElements();
            foreach (Element element in elements)
            {

                TagElement[] tags = element.GetTags();
                string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                string setname = "";

                foreach (TagElement tag in tags)
                {
                    bool isSet = false;

                    string tagsetname = tag.TagSetName.ToUpper();

                    char[] splitter = { ',' };
                    string[] checkTagSets = SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name.ToUpper().Split(splitter);

                    foreach (string checkTagSet in checkTagSets)
                    {
                        if (cc_tools.WildcardDoubleCheck(checkTagSet, tagsetname, RegexOptions.IgnoreCase))
                        {
                            isSet = true;
                            setname = tagsetname;
                            break;
                        }
                    }

                    if (isSet)
                    {
                        // Replace removes the definition name as a substring, e.g. matching tags
                        // A, B and D leave 23 letters, so SetTagSet is still called.
                        alphabet = alphabet.Replace(tag.TagDefinitionName.ToUpper(), "");
                    }
                }
                //nun die Buchstaben hinzufügen
                if (alphabet.Length > 0)
                {
                    peldabex.Extensions.COM.TagExtensions.SetTagSet(element, setname);
                }
            }
            return;
        }

        private void button_filtern_Click(object sender, EventArgs e)
        {
            searchNumberOrCode();
            return;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            allModelsAttach();
        }

        private void dataGridView_Points_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Standard WinForms pattern: designer components are disposed only on an explicit Dispose,
        /// not from a finalizer, before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
