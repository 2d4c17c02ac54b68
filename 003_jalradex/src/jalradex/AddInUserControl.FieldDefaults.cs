/*
 * Fills form fields with default text and keeps the model list box in step with the active model.
 * tagValueFromTextFile turns a '|'-separated spec into a list of candidate defaults, which can be
 * extended from a text file under the CC_DEF configuration folder, and returns one of them.
 * textBox_A's double-click handler feeds it the control's expanded Tag. Double-clicking a model
 * name in listBox_Models opens that model through modelActivate. If that model then becomes the
 * active model, listBox_Models_FindModel selects it, and appends the name first when it is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using peldabex;
using peldabex.Extensions;
using peldabex.Enums;
using peldabex.Utilities;

#pragma warning disable CA1806 // Ergebnisse nicht verwendet
namespace jalradex
{
    public partial class AddInUserControl : UserControl
    {
        /// <summary>
        /// Splits the spec on '|' and reads every segment except the last, so 'A|B' yields only A
        /// while 'A|B|' yields A and B; a spec with no '|' is taken whole as the single default. An
        /// empty first segment makes the third segment a text-file path instead of a default.
        /// Example: '|x|lists/a.txt|#1|' gives defaults [x], path lists/a.txt and index 1. The
        /// result is the first non-empty line of that file, or x if the file adds nothing.
        /// </summary>
        string tagValueFromTextFile(string defaults)
        {
            string[] defaultsArray = defaults.Split('|');
            List<string> defaultsList = new List<string>();
            string result = "";
            int defaultIndex = 0;

            bool firstIsInvert = false;
            string text_path = "";

            if (defaultsArray.Length == 1)
                defaultsList.Add(defaultsArray[0]);
            else
            {
                for (int i = 0; i <= defaultsArray.Length - 2; i++)
                {
                    // The empty-first-segment flag can only be set at i == 0 and is checked at i
                    // == 2, so the second segment (i == 1) is still treated as an ordinary
                    // default.
                    if (i == 0 && defaultsArray[i] == "")
                        firstIsInvert = true;
                    else if (i == 2 & firstIsInvert)
                        text_path = defaultsArray[i];
                    else
                    {
                        // Segments starting with '#' are never added to the defaults; the number
                        // picks the default line (0 = first).
                        if (defaultsArray[i].StartsWith("#"))
                        {
                            defaultIndex = defaultsArray[i].TrimStart('#').cc_ToInt();
                        }
                        else
                        {
                            // Trimmed before the emptiness test, so whitespace-only segments such
                            // as ' ' are dropped rather than offered as defaults.
                            defaultsArray[i] = defaultsArray[i].Trim();

                            if (defaultsArray[i] != "")
                                defaultsList.Add(defaultsArray[i]);
                        }
                    }
                }
            }

            // check if filepath is not empty, then load data from text file
            if (text_path != "")
            {
                // Normalises separators: doubled slashes collapse first, then every '/' becomes a
                // backslash, so 'sub//a.txt' becomes 'sub\a.txt'.
                text_path = text_path.Replace("//", "/").Replace("/", "\\");
                // Without CC_DEF defined, or when the expanded file does not exist, the path is
                // silently ignored and only the inline defaults remain.
                if (Active.Workspace.IsConfigurationVariableDefined("CC_DEF"))
                {
                    // The path is taken relative to the jalradex folder under CC_DEF.
                    text_path = ConfigurationHelper.ExpandConfigurationVariable(@"$(CC_DEF)jalradex\" + text_path);
                    if (File.Exists(text_path))
                    {
                        // Opened read-only with FileShare.ReadWrite, so the file can be read while
                        // another process holds it open for writing; the content is decoded as
                        // Windows-1252.
                        using (FileStream fs = new FileStream(text_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1252)))
                        {
                            // Splitting on '\n' leaves a trailing '\r' on CRLF lines; the Trim
                            // below removes it and skips blank lines. File lines are appended
                            // after the inline defaults, so the '#' index counts across both.
                            string[] lines = sr.ReadToEnd().Split('\n');
                            foreach (string l in lines)
                                if (l.Trim() != "")
                                    defaultsList.Add(l.Trim());
                        }
                    }
                }
            }
            // An index outside the list falls back to the first entry; with no candidates at all,
            // the result stays the empty string.
            if (defaultsList.Count > 0)
                result = (defaultIndex >= 0 && defaultIndex < defaultsList.Count) ? defaultsList[defaultIndex] : defaultsList[0];

            return result;
        }
        /// <summary>
        /// Item wrapper for list controls, which display an object's ToString(): with ShowBoth set
        /// it renders 'Zusatz - Text', otherwise just Text.
        /// </summary>
        class ComboboxItem
        {
            public string Text;
            public string Zusatz;
            public bool ShowBoth;
            public ComboboxItem() { }
            public ComboboxItem(string Text, string Zusatz)
            {
                this.Text = Text;
                this.Zusatz = Zusatz;
            }

            public override string ToString()
            {
                return (ShowBoth) ? $"{Zusatz} - {Text}" : $"{Text}";
            }
        }
        /// <summary>
        /// Expands configuration variables in the box's Tag. When the result is non-empty, it
        /// replaces the box's text with the default chosen by tagValueFromTextFile, discarding
        /// whatever was typed.
        /// </summary>
        private void textBox_A_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_A.Tag.ToString());
            if (name == "") return;
            textBox_A.Text = tagValueFromTextFile(name);
        }

        private void textBox_B_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_B.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_C_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_C.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_D_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_D.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_E_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_E.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_F_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_F.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_G_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_G.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_H_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_H.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_I_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_I.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_J_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_J.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_K_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_K.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_L_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_L.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_M_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_M.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_N_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_N.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_O_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_O.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_P_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_P.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_Q_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_Q.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_R_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_R.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_S_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_S.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_T_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_T.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_U_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_U.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_V_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_V.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_W_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_W.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_X_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_X.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_Y_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_Y.Tag.ToString());
            if (name == "") return;

        }

        private void textBox_Z_DoubleClick(object sender, EventArgs e)
        {
            String name = ConfigurationHelper.ExpandConfigurationVariable(textBox_Z.Tag.ToString());
            if (name == "") return;

        }


        /// <summary>
        /// Ignores double-clicks when nothing is selected. After modelActivate, the active model's
        /// name is compared case-insensitively with the clicked one: a mismatch hands the name to
        /// modelsInListbox, and a match selects the entry.
        /// </summary>
        private void listBox_Models_DoubleClick(object sender, EventArgs e)
        {
            if (listBox_Models.SelectedItem == null) return;
            String nam = listBox_Models.SelectedItem.ToString();
            modelActivate(nam);

            if (Active.ModelReference.Name.ToUpper() != nam.ToUpper())
                modelsInListbox(ref nam);
            else listBox_Models_FindModel(nam);
        }

 

        /// <summary>
        /// Selects the first entry equal to model ignoring case (via ToUpper) and returns true. If
        /// none matches, it appends model as a new entry, selects it and returns false, so false
        /// means the list grew by one.
        /// </summary>
        public bool listBox_Models_FindModel(string model)
        {
            for (int ll = 0; ll < listBox_Models.Items.Count; ll++)
            {
                if (listBox_Models.Items[ll].ToString().ToUpper() == model.ToUpper())
                {
                    listBox_Models.SelectedIndex = ll;
                    return true;
                }
            }
            listBox_Models.Items.Add(model);
            listBox_Models.SelectedIndex = listBox_Models.Items.Count - 1;
            return false;
        }


        /// <summary>
        /// Opens the named model through the Model_Open extension and, when that reports false,
        /// shows an error message naming the model. Nothing is returned, so the caller must inspect
        /// the active model itself.
        /// </summary>
        public static void modelActivate(string model)
        {
            if (!model.Model_Open())
            {
                MessageHelper.ShowMessage($"Modell \"{model}\" nicht gefunden!", " ", false, StatusEnum.Error);
            }
        }
    }
}
