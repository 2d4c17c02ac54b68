/*
 * Fills form fields from default-value specs and handles model selection for the add-in's user
 * control. tagValueFromTextFile parses a pipe-separated spec and can append lines from a text file
 * found under the CC_DEF configuration path, then returns one chosen entry. textBox_A's
 * double-click handler expands its Tag through the workspace and writes that entry into the box. A
 * double-click in the model list opens the selected model through peldabex and then reselects it
 * by name, adding it to the list if it is missing. ComboboxItem decides the text a list control
 * shows for an entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace zenridex
{
    public partial class AddInUserControl : UserControl
    {
        /// <summary>
        /// Returns one entry from a pipe-separated spec. With no '|' the whole string is the only
        /// entry. Otherwise each part but the last is read in turn. An empty first part switches on
        /// file mode, in which the third part names a file. A part starting with '#' sets the index
        /// of the entry to return, and any other part is trimmed and kept if it is not empty. For
        /// "a|b|#1|" the parts a and b are kept, #1 picks index 1, and the result is "b".
        /// </summary>
        private string tagValueFromTextFile(string defaults)
        {
            string[] zeile = defaults.Split('|');

            List<string> lines = new List<string>();
            string text = "";
            int defaultIndex = 0;

            bool mitDateiname = false;
            string dateiname = "";

            if (zeile.Length == 1)
            {
                lines.Add(zeile[0]);
            }
            else
            {
                // The bound stops before the last part, so in "a|b" only a is kept; a spec needs a
                // trailing '|' for its final entry to count.
                for (int i = 0; i < zeile.Length - 1; i++)
                {
                    if (i == 0 && zeile[i] == "")
                    {
                        mitDateiname = true;
                    }
                    else if ((i == 2) & mitDateiname)
                    {
                        // Only the third part is taken as the file name, and only in file mode.
                        // The second part falls through to the checks below, so in "|x|list.txt|"
                        // the x is kept as an inline entry ahead of the file's lines.
                        dateiname = zeile[i];
                    }
                    else if (zeile[i].StartsWith("#"))
                    {
                        // The '#' test sees the untrimmed part, so " #1" is kept as text rather
                        // than read as an index. If several '#' parts appear, the last one wins.
                        defaultIndex = Extensions.cc_ToInt(zeile[i].TrimStart('#'));
                    }
                    else
                    {
                        // Trimming before the emptiness check drops parts that hold only
                        // whitespace, as well as the empty parts between doubled separators such
                        // as "a||b|".
                        zeile[i] = zeile[i].Trim();
                        if (zeile[i] != "")
                        {
                            lines.Add(zeile[i]);
                        }
                    }
                }
            }
            if (dateiname != "")
            {
                // Doubled slashes are collapsed first and every forward slash then becomes a
                // backslash, so "sub//f.txt" and "sub/f.txt" both end up as "sub\f.txt".
                dateiname = dateiname.Replace("//", "/").Replace("/", "\\");

                // Without the CC_DEF configuration variable the file name is ignored and only the
                // inline entries are used. A file that does not exist is skipped the same way,
                // with no message.
                if (peldabex.Workspace_IsConfigurationVariableDefined("CC_DEF"))
                {
                    dateiname = peldabex.Workspace_ExpandConfigurationVariable("$(CC_DEF)jalradex\\" + dateiname);
                    if (File.Exists(dateiname))
                    {
                        // FileShare.ReadWrite lets the file be read while another process still
                        // has it open for writing.
                        using (FileStream fs = new FileStream(dateiname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding(1252)))
                        {
                            // Text is decoded as Windows code page 1252 and split on '\n'. The
                            // Trim below also strips the '\r' of CRLF line ends, and blank lines
                            // are dropped. File lines are appended after the inline entries, so a
                            // '#' index counts across both.
                            string[] inhalt = sr.ReadToEnd().Split(new char[] { '\n' });
                            foreach (string zeile1 in inhalt)
                            {
                                if (zeile1.Trim() != "")
                                {
                                    lines.Add(zeile1.Trim());
                                }
                            }
                        }
                    }
                }
            }
            if (lines.Count > 0)
            {
                // An index outside the list falls back to the first entry, and with no entries at
                // all the result stays an empty string. With two entries and #5, entry 0 is
                // returned.
                text = (defaultIndex >= 0 && defaultIndex < lines.Count) ? lines[defaultIndex] : lines[0];
            }
            return text;
        }

        private void textBox_A_DoubleClick(object sender, EventArgs e)
        {
            // The Tag holds the spec and may contain configuration variables. If it expands to an
            // empty string, the box is left unchanged.
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_A.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
            textBox_A.Text = tagValueFromTextFile(defaultsFile);
        }
        private void textBox_B_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_B.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_C_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_C.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        } 
        private void textBox_D_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_D.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_E_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_E.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_F_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_F.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_G_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_G.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_H_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_H.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_I_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_I.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_J_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_J.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_K_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_K.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_L_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_L.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_M_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_M.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_N_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_N.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_O_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_O.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_P_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_P.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_Q_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_Q.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_R_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_R.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_S_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_S.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_T_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_T.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_U_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_U.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_V_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_V.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_W_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_W.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_X_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_X.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_Y_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_Y.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }
        private void textBox_Z_DoubleClick(object sender, EventArgs e)
        {
            string defaultsFile = peldabex.Workspace_ExpandConfigurationVariable(textBox_Z.Tag.ToString());
            if (defaultsFile == "")
            {
                return;
            }
        }

        /// <summary>
        /// A double-click with nothing selected does nothing. Otherwise the model is opened first
        /// and the list is then brought back in line with it by name.
        /// </summary>
        private void listBox_Models_DoubleClick(object sender, EventArgs e)
        {
            if (listBox_Models.SelectedItem == null)
            {
                return;
            }
            string selectedModel = listBox_Models.SelectedItem.ToString();
            modelActivate(selectedModel);
            // This runs even when opening failed, so the chosen name is still selected, or added,
            // in the list.
            listBox_Models_FindModel(selectedModel);
        }
        /// <summary>
        /// Names are compared upper-cased, so "Plan" matches "PLAN". The first match is selected
        /// and true is returned. With no match the name is appended, the new last entry is selected
        /// and false is returned, so the result tells whether the model was already listed.
        /// </summary>
        public bool listBox_Models_FindModel(string model)
        {
            for (int i = 0; i < listBox_Models.Items.Count; i++)
            {
                string modelName = listBox_Models.Items[i].ToString();
                if (modelName.ToUpper() == model.ToUpper())
                {
                    listBox_Models.SelectedIndex = i;
                    return true;
                }
            }
            listBox_Models.Items.Add(model);
            listBox_Models.SelectedIndex = listBox_Models.Items.Count - 1;
            return false;
        }
        /// <summary>
        /// Opens a model by name through peldabex.Model_Open. When that reports failure, a balloon
        /// error naming the model is shown; the caller gets no result either way.
        /// </summary>
        public static void modelActivate(string model)
        {
            if (!peldabex.Model_Open(model))
            {
                peldabex.MessageCenter_ShowMessage(Bentley.MstnPlatformNET.MessageType.Error, "Modell \"" + model + "\" nicht gefunden!", " ", Bentley.MstnPlatformNET.MessageAlert.Balloon);
            }
        }

        /// <summary>
        /// Entry for a list control, which displays whatever ToString returns.
        /// </summary>
        private class ComboboxItem
        {
            public string Text;
            public string Zusatz;
            /// <summary>
            /// ShowBoth defaults to false and neither constructor sets it, so it must be assigned
            /// separately before the Zusatz prefix appears.
            /// </summary>
            public bool ShowBoth;
            public ComboboxItem()
            {
            }
            public ComboboxItem(string Text, string Zusatz)
            {
                this.Text = Text;
                this.Zusatz = Zusatz;
            }

            /// <summary>
            /// With ShowBoth set, Text "T" and Zusatz "Z" display as "Z - T"; otherwise only Text
            /// is shown.
            /// </summary>
            public override string ToString()
            {
                if (ShowBoth)
                {
                    return Zusatz + " - " + Text;
                }
                else
                    return Text;
            }
        }
    }
}
