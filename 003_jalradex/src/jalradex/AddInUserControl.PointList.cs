/*
 * Drives the add-in's point list. dataGridView_PointAdd turns each ipunktElement into a grid row,
 * stores the element in row.Tag, and flags cells whose formatted sachdaten values deviate from the
 * element geometry. When the user picks a row, dataGridView_Points_SetRowActive reads that Tag
 * back and fills the detail views: text boxes, the history list, the related-elements and links
 * lists, and optional selection and zoom in MicroStation. Menu and checkbox handlers switch panels
 * by sizing TableLayoutPanel rows and columns to zero or a fixed size, and some write the choice
 * into the current settings profile. The checkbox and grid handlers act only while their control
 * has focus, so state changes made from code do not re-run them.
 */
using Bentley.DgnPlatformNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.Windowing;
using calmeno;
using calmeno.Dialogs;
using jalradex.Settings;
using jalradex.Views;
using peldabex;
using peldabex.Extensions;
using peldabex.Utilities.COM;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace jalradex
{
    public partial class AddInUserControl : UserControl
    {
        private void infoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // An About box that is already open is brought to the front instead of opening a
            // second one; a new one is built only when none is found.
            NorvidexAboutBox norvidexAboutBox = (NorvidexAboutBox)cc_tools.IsFormAlreadyOpen(typeof(NorvidexAboutBox));
            if (norvidexAboutBox != null)
            {
                norvidexAboutBox.Select();
                return;
            }
            norvidexAboutBox = new NorvidexAboutBox(ProgramData.ProgramName);
            // Content is appended in call order, so the sequence of these calls is the layout of
            // the box: license header, file paths as links, variable info, start parameters, then
            // host info.
            norvidexAboutBox.AddNorvidexHeader(ProgramData.VersionNr, ProgramData.LICCompanyName, ProgramData.LICPCName, ProgramData.LICDemoEndDate, ProgramData.LICIsDemo, ProgramData.LICfile);
            norvidexAboutBox.AddEmptyLine();
            norvidexAboutBox.AddUnderLine();
            norvidexAboutBox.AddText("Dateien und Pfade:");
            norvidexAboutBox.AddEmptyLine();
            norvidexAboutBox.AddText("Programm Pfad:\t");
            norvidexAboutBox.InsertLink(ProgramData.ProgramPath);
            norvidexAboutBox.AddEmptyLine();
            norvidexAboutBox.AddText("Konfigurationsdatei:\t");
            norvidexAboutBox.InsertLink(ProgramData.SettingsFileName);
            norvidexAboutBox.AddEmptyLine();
            norvidexAboutBox.AddText("Benutzerkonfiguration:\t");
            norvidexAboutBox.InsertLink(ProgramData.UserSettingsFileName);
            norvidexAboutBox.AddEmptyLine();
            norvidexAboutBox.AddUnderLine();
            norvidexAboutBox.AddVariableManagerInfo();
            // The start-parameter block appears only when parameters were passed. Each parameter
            // is shown as its index and its text, so the first one appears as "0:" followed by its
            // value.
            if (ProgramData.StartParameter.Count > 0)
            {
                norvidexAboutBox.AddEmptyLine();
                norvidexAboutBox.AddText("Dem Programm übergebene Startparameter:");
                for (int i = 0; i < ProgramData.StartParameter.Count; i++)
                {
                    norvidexAboutBox.AddEmptyLine(1);
                    norvidexAboutBox.AddText(i.ToString() + ":" + ProgramData.StartParameter[i]);
                }
            }
            norvidexAboutBox.AddEmptyLine();
            norvidexAboutBox.AddUnderLine();
            norvidexAboutBox.AddAdditionalInfo(ProgramData.CADProgram, ProgramData.HostInfos);
            // Show rather than ShowDialog keeps the box non-modal, so the lookup at the top can
            // find it on the next click.
            norvidexAboutBox.Show();
        }

        public void SaveSettings()
        {
            SettingsManager.SaveUserIni();
        }

        private void toolStripMenuItemSettings_Click(object sender, System.EventArgs e)
        {
            // The settings view opens modally, so this control waits until it is closed.
            new SettingsView().ShowDialog();
        }

        private void programmBeendenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            AddinAdapter.CloseForm();
        }

        private void checkBox_PointDataVisible_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only user clicks pass this guard. Checked values set from code while this box has no
            // focus change the tick without running the layout logic.
            if (!checkBox_PointDataVisible.Focused)
            {
                return;
            }
            PointDataVisible(checkBox_PointDataVisible.Checked);
        }

        /// <summary>
        /// Panel1 of splitContainer1 always stays visible; only Panel2, the data area, collapses.
        /// Caption and Checked are set here as well, so calls from code keep the box and the layout
        /// in step.
        /// </summary>
        private void PointDataVisible(bool @checked)
        {
            if (@checked)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = false;
                checkBox_PointDataVisible.Text = "Daten ausblenden";
                checkBox_PointDataVisible.Checked = true;
            }
            else
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = true;
                checkBox_PointDataVisible.Text = "Daten einblenden vvv";
                checkBox_PointDataVisible.Checked = false;
            }
        }

        private void checkBox_PointsModelsVisible_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!checkBox_PointsModelsVisible.Focused)
            {
                return;
            }
            PointsModelsVisible(checkBox_PointsModelsVisible.Checked);
        }

        private void PointsModelsVisible(bool @checked)
        {
            // Column 1 of the top table shows the model selection at 300 pixels when switched on,
            // and is squeezed to zero width when switched off.
            if (@checked)
            {
                tableLayoutPanel_Top.ColumnStyles[1].SizeType = SizeType.Absolute;
                tableLayoutPanel_Top.ColumnStyles[1].Width = 300f;
                checkBox_PointsModelsVisible.Text = "in Modellen\nausblenden";
                SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Level = true;
                // The model comes from the combo box and falls back to the one already stored in
                // the profile. If both are empty, Points_In_Level is switched back off, so the
                // flag is never left true with no model. Example: combo empty and profile "" gives
                // Points_In_Level false and Points_Model "".
                string text = comboBox_Models.Text;
                if (text == "")
                {
                    text = SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model;
                }
                SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model = text;
                if (text == "")
                {
                    SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Level = false;
                }
                checkBox_PointsModelsVisible.Checked = true;
                return;
            }
            tableLayoutPanel_Top.ColumnStyles[1].SizeType = SizeType.Absolute;
            tableLayoutPanel_Top.ColumnStyles[1].Width = 0f;
            checkBox_PointsModelsVisible.Text = "in Modellen\neinblenden";
            // Hiding clears both profile values, so the next show starts again from the combo box.
            SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Level = false;
            SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model = "";
            checkBox_PointsModelsVisible.Checked = false;
        }

        private void checkBox_PointInfos_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!checkBox_PointInfos.Focused)
            {
                return;
            }
            PointInfosVisible(checkBox_PointInfos.Checked);
        }

        private bool PointInfosIsVisible()
        {
            // Visibility is read from the column width rather than from the checkbox, so the
            // answer holds even when the checkbox was set from code.
            return tableLayoutPanel_PointInfos.ColumnStyles[2].Width != 0f;
        }

        private void PointInfosVisible(bool check)
        {
            if (check)
            {
                tableLayoutPanel_PointInfos.ColumnStyles[2].SizeType = SizeType.Absolute;
                // Column 2 of the point-info table opens at 600 pixels. The arrow caption points
                // the way the panel will move on the next click.
                tableLayoutPanel_PointInfos.ColumnStyles[2].Width = 600f;
                checkBox_PointInfos.Text = "<" + Environment.NewLine + "<" + Environment.NewLine + "<";
                // checkBox_PointInfos holds the focus here, so the CheckedChanged handler of
                // checkBox_PointsModelsVisible returns at its Focused guard. Only that box's tick
                // changes; the model column and the profile stay as they were.
                checkBox_PointsModelsVisible.Checked = true;
                return;
            }
            tableLayoutPanel_PointInfos.ColumnStyles[2].SizeType = SizeType.Absolute;
            tableLayoutPanel_PointInfos.ColumnStyles[2].Width = 0f;
            checkBox_PointInfos.Text = ">" + Environment.NewLine + ">" + Environment.NewLine + ">";
            checkBox_PointsModelsVisible.Checked = false;
        }

        private void editierenDerWerteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The key-in "reset" is sent to MicroStation before switching into edit mode; the
            // search and data-change handlers do the same.
            peldabex.Utilities.COM.BentleyHelper.SendKeyin("reset", true);
            punktEditieren();
        }

        private void anzeigeDerWerteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            punktAnzeigen();
        }

        private void tableLayoutPanel_PointData_Show(int id)
        {
            // Row 0 is a fixed 30-pixel header. Of rows 1 to 4, only the row equal to id fills the
            // remaining height and the others drop to zero. Example: id 3 puts row 3 at 100
            // percent and rows 1, 2 and 4 at 0. The point-data group box shows only for id 1, and
            // an id outside 1 to 4 collapses all four rows.
            groupBox_PoinData.Visible = (id == 1);
            tableLayoutPanel_PointData.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanel_PointData.RowStyles[0].Height = 30f;
            for (int i = 1; i < 5; i++)
            {
                if (i == id)
                {
                    tableLayoutPanel_PointData.RowStyles[i].SizeType = SizeType.Percent;
                    tableLayoutPanel_PointData.RowStyles[i].Height = 100f;
                }
                else
                {
                    tableLayoutPanel_PointData.RowStyles[i].SizeType = SizeType.Absolute;
                    tableLayoutPanel_PointData.RowStyles[i].Height = 0f;
                }
            }
        }

        private void neuenPunktMitDiesenWertenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            punktNeu();
        }

        private void punktSucheToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            peldabex.Utilities.COM.BentleyHelper.SendKeyin("reset", true);
            punktSuchen();
        }

        private void punktSuchen()
        {
            // In search mode the header row of tableLayoutPanel7 gets 30 pixels, the second action
            // button appears, and the R, H, Z and W boxes become editable as search input before
            // row 1 is shown.
            tableLayoutPanel7.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanel7.RowStyles[0].Height = 30f;
            button_PointAction2.Visible = true;
            button_PointAction.Text = "Suchen";
            groupBox_PoinData.BackColor = Color.LightSkyBlue;
            textBox_R.Enabled = true;
            textBox_H.Enabled = true;
            textBox_Z.Enabled = true;
            textBox_W.Enabled = true;
            tableLayoutPanel_PointData_Show(1);
        }

        private void punktdatenÄndernToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            peldabex.Utilities.COM.BentleyHelper.SendKeyin("reset", true);
            tableLayoutPanel_PointData_Show(2);
        }

        private void symbolGruppeÄndernToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            groupBox_PoinData.BackColor = Color.YellowGreen;
            tableLayoutPanel_PointData_Show(3);
        }

        private void datenbankToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            groupBox_PoinData.BackColor = Color.Violet;
            tableLayoutPanel_PointData_Show(4);
        }



        private void DataGridView_Points_SelectionChanged(object sender, System.EventArgs e)
        {
            // Selection changes caused from code are ignored because the grid lacks focus then.
            // With several rows selected, only the first entry of SelectedRows is used.
            if (!dataGridView_Points.Focused)
            {
                return;
            }
            if (dataGridView_Points.SelectedRows.Count == 0)
            {
                return;
            }
            int index = dataGridView_Points.SelectedRows[0].Index;
            dataGridView_Points_SetRowActive(index);
        }

        /// <summary>
        /// Position des Point-Datensatz im Datagrid
        /// </summary>
        /// <param name="zeile"></param>
        public void dataGridView_Points_SetRowActive(int zeile)
        {
            // Rows out of range or without a Tag are skipped. The Tag holds the ipunktElement that
            // dataGridView_PointAdd placed there, and every step below depends on it.
            if (zeile >= dataGridView_Points.Rows.Count | zeile < 0) 
              { return;}
            if (dataGridView_Points.Rows[zeile].Tag == null)
            {
                return;
            }
            
            int ID = dataGridView_Points.Rows[zeile].Cells["ID"].ToString().cc_ToInt();
            ipunktElement iEle = (ipunktElement)dataGridView_Points.Rows[zeile].Tag;
            rowActive = dataGridView_Points.Rows[zeile];
            
            // The history list listView1 is filled only while column 0 of the main table has a
            // width, that is, while the list is shown.
            if (tableLayoutPanel_Main.ColumnStyles[0].Width != 0)
            {
                ListViewItem listViewItem = null;
                // With checkBox_insertTop on, the new entry goes in front of the first selected
                // item, because Insert at that index pushes the item down. Example: with the item
                // at index 2 selected, the new entry lands at 2 and the old one moves to 3. With
                // nothing selected, or the option off, the entry is appended.
                if (this.checkBox_insertTop.Checked)
                {
                    System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItems = this.listView1.SelectedItems;
                    int num = -1;
                    if (selectedItems.Count > 0)
                        num = selectedItems[0].Index;
                    listViewItem = num <= -1 ? this.listView1.Items.Add(iEle.data.N) : this.listView1.Items.Insert(num, iEle.data.N);
                }
                else
                    listViewItem = this.listView1.Items.Add(iEle.data.N);
                // The item keeps the ipunktElement in its Tag and shows the coordinates of the
                // element's point as "XY=x,y,z".
                listViewItem.Tag = iEle;
                Point3d p = iEle.p;
                listViewItem.SubItems.Add("XY=" + p.X.cc_ToString() + "," + p.Y.cc_ToString() + "," + p.Z.cc_ToString());
            }

            // The text boxes are always filled; info, point infos, selection, zoom and show-all
            // follow only when their checkboxes are ticked.
            punktDataInTextboxes(iEle);
            if (this.checkBox_Info.Checked)
                this.punktInfo(iEle);
            if (this.checkBox_PointInfos.Checked)
                this.punktPointInfos(iEle);
            if (this.checkBox_Select.Checked)
                this.punktSelect(iEle);
            if (this.checkBox_Zoom.Checked)
                this.punktZoom(iEle);
            if (this.checkBox_ShowAll.Checked)
                this.punktShowAll(iEle);
            // punktDataInToPointList clears listView_toPoint, and punktDataInLinkList clears and
            // refills it, so the order of these two calls decides what stays in the list.
            this.punktDataInToPointList(iEle);
            this.punktDataInLinkList(iEle);
            // The tooltip text of label_Point, "N" or "A", picks which data field the label shows.
            // Any other tooltip leaves the label text unchanged.
            if (this.toolTip1.GetToolTip((Control)this.label_Point) == "N")
                this.label_Point.Text = iEle.data.N;
            if (this.toolTip1.GetToolTip((Control)this.label_Point) == "A")
                this.label_Point.Text = iEle.data.A;
            this.groupBox_PoinData.Text = "Punktdaten [%]".Replace("%", iEle.data.N);
            // The ID label shows the element ID and the model name on two lines, and keeps the
            // element in its Tag for later actions.
            this.label_PointId.Text = iEle.element.ID.ToString() + "\n" + iEle.element.ModelReference.Name;
            this.label_PointId.Tag = (object)iEle;
                       
        }
        
        
        
        
        private void dataGridView_Points_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Name == "R" | e.Column.Name == "H" | e.Column.Name == "Z" | e.Column.Name == "W")
            {
                try
                {
                    double num = Convert.ToDouble(e.CellValue1);
                    double num2 = Convert.ToDouble(e.CellValue2);
                    if (num == num2)
                    {
                        e.SortResult = 0;
                    }
                    if (num > num2)
                    {
                        e.SortResult = 1;
                    }
                    if (num < num2)
                    {
                        e.SortResult = -1;
                    }
                }
                catch
                {
                }
                e.Handled = true;
            }
            // ID values are compared as integers; values that are not whole numbers follow the
            // same swallow-and-handle rule.
            if (e.Column.Name == "ID")
            {
                try
                {
                    int num3 = Convert.ToInt32(e.CellValue1);
                    int num4 = Convert.ToInt32(e.CellValue2);
                    if (num3 == num4)
                    {
                        e.SortResult = 0;
                    }
                    if (num3 > num4)
                    {
                        e.SortResult = 1;
                    }
                    if (num3 < num4)
                    {
                        e.SortResult = -1;
                    }
                }
                catch
                {
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Adds one row per element and fills it cell by cell. The Zusatz cell starts empty and
        /// collects one "[Abweichung …]" note per deviating coordinate, so notes can stack, for
        /// example "[Abweichung R=0.02][Abweichung H=-0.01]".
        /// </summary>
        public void dataGridView_PointAdd(ipunktElement ipunktElement)
        {
            string iD = ipunktElement.element.ID.ToString();
            double num = 0.0;

            int rid = dataGridView_Points.Rows.Add(1);
            DataGridViewRow row = dataGridView_Points.Rows[rid];
            // A non-empty problems text marks the row with a hint and with a tooltip naming the
            // missing fields.
            if (!string.IsNullOrEmpty(ipunktElement.problems))
            {
                row.Cells["Hinweis"].Value = "! " + ipunktElement.problems + " - Felder fehlen";
                row.Cells["Hinweis"].ToolTipText = "Sachdatenfeld(er) fehlen: " + ipunktElement.problems;
            }
            row.Cells["Zusatz"].Value = "";
            row.Cells["ID"].Value = iD;
            if (ipunktElement.isFromAttachment)
            {
                row.Cells["ID"].ToolTipText = "aus Referenz";
            }
            row.Cells["N"].Value = ipunktElement.data.N;
            row.Cells["A"].Value = ipunktElement.data.A;
            row.Cells["Symbol"].Value = ipunktElement.symbol;
            row.Cells["Symbol"].ToolTipText = "Sachdatensatz: " + ipunktElement.tagSetName;

            // R is shown in the profile's Rformat. If the formatted value read back differs from
            // the raw value, formatting dropped digits, and the cell turns bold with the geometry
            // X as tooltip. Raw values pass through a comma-to-dot replace so that decimal-comma
            // output compares the same way.
            row.Cells["R"].Value = ipunktElement.data.R.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Rformat);
            if (row.Cells["R"].Value.ToString().cc_ToDouble() != ipunktElement.data.R.ToString().Replace(',', '.').cc_ToDouble())
            {
                row.Cells["R"].ToolTipText = ipunktElement.p.X.ToString().Replace(',', '.');
                row.Cells["R"].Style.Font = new System.Drawing.Font(dataGridView_Points.Font, FontStyle.Bold);
            }
            // The deviation check rounds to as many decimals as follow the first dot of the
            // format, or 3 when the format has no dot. Example: Rformat "0.00" gives 2. A
            // displayed 100.00 against X 100.004 rounds to 0 and is not flagged; against X 100.02
            // it gives -0.02 and is flagged.
            int num2 = 3;
            if (SettingsManager.Program.Data.CurrentSettingsProfile.Rformat.Contains("."))
            {
                num2 = SettingsManager.Program.Data.CurrentSettingsProfile.Rformat.Split('.')[1].Length;
            }
            num = Math.Round(row.Cells["R"].Value.ToString().cc_ToDouble() - ipunktElement.p.X, num2);
            if (num != 0.0)
            {
                row.Cells["R"].ToolTipText = ipunktElement.p.X.ToString().Replace(',', '.');
                row.Cells["R"].Style.BackColor = Color.LightGray;
                DataGridViewCell dataGridViewCell = row.Cells["Zusatz"];
                dataGridViewCell.Value = dataGridViewCell.Value?.ToString() + "[Abweichung R=" + num.ToString().Replace(',', '.') + "]";
            }
            // H gets the same treatment as R but is checked against the geometry Y.
            row.Cells["H"].Value = ipunktElement.data.H.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Hformat);
            if (row.Cells["H"].Value.ToString().cc_ToDouble() != ipunktElement.data.H.ToString().Replace(',', '.').cc_ToDouble())
            {
                row.Cells["H"].ToolTipText = ipunktElement.p.Y.ToString().Replace(',', '.');
                row.Cells["H"].Style.Font = new System.Drawing.Font(dataGridView_Points.Font, FontStyle.Bold);
            }
            num2 = 3;
            if (SettingsManager.Program.Data.CurrentSettingsProfile.Hformat.Contains("."))
            {
                num2 = SettingsManager.Program.Data.CurrentSettingsProfile.Hformat.Split('.')[1].Length;
            }
            num = Math.Round(row.Cells["H"].Value.ToString().cc_ToDouble() - ipunktElement.p.Y, num2);
            if (num != 0.0)
            {
                row.Cells["H"].ToolTipText = ipunktElement.p.Y.ToString().Replace(',', '.');
                row.Cells["H"].Style.BackColor = Color.LightGray;
                DataGridViewCell dataGridViewCell = row.Cells["Zusatz"];
                dataGridViewCell.Value = dataGridViewCell.Value?.ToString() + "[Abweichung H=" + num.ToString().Replace(',', '.') + "]";
            }
            row.Cells["Z"].Value = ipunktElement.data.Z.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Zformat);

            // Z is checked against the geometry Z rather than against its own data value. In a 3D
            // active model, a rounded difference is flagged like R and H. In a 2D model, any
            // difference only shades the cell, sets it bold and notes that Z exists only in the
            // sachdaten.
            if (row.Cells["Z"].Value.ToString().cc_ToDouble() != ipunktElement.p.Z.ToString().Replace(',', '.').cc_ToDouble())
            {
                if (peldabex.Active.ModelReference.Is3D)
                {
                    num2 = 3;
                    if (SettingsManager.Program.Data.CurrentSettingsProfile.Zformat.Contains("."))
                    {
                        num2 = SettingsManager.Program.Data.CurrentSettingsProfile.Zformat.Split('.')[1].Length;
                    }
                    num = Math.Round(row.Cells["Z"].Value.ToString().cc_ToDouble() - ipunktElement.p.Z, num2);
                    if (num != 0.0)
                    {
                        row.Cells["Z"].ToolTipText = ipunktElement.p.Z.ToString().Replace(',', '.');
                        row.Cells["Z"].Style.BackColor = Color.LightGray;
                        DataGridViewCell dataGridViewCell = row.Cells["Zusatz"];
                        dataGridViewCell.Value = dataGridViewCell.Value?.ToString() + "[Abweichung Z=" + num.ToString().Replace(',', '.') + "]";
                    }
                }
                else
                {
                    row.Cells["Z"].Style.BackColor = Color.LightSlateGray;
                    row.Cells["Z"].ToolTipText = "2D-Datei, Z-Wert nur in den Sachdaten";
                    row.Cells["Z"].Style.Font = new System.Drawing.Font(dataGridView_Points.Font, FontStyle.Bold);
                }

            }
            // These display fix-ups run after the checks. A missing Z leaves the cell empty, and
            // with zEmptyIn2D set a Z of exactly 0 is blanked too, whatever the model dimension.
            // Such blank cells then fail numeric conversion in the sort handler.
            if (!ipunktElement.data.Z.HasValue)
            {
                row.Cells["Z"].Value = "";

            }
            else
            {
                if (SettingsManager.Program.Data.CurrentSettingsProfile.zEmptyIn2D)
                {
                    double? z2 = ipunktElement.data.Z;
                    var num0 = 0.0;
                    if (z2.GetValueOrDefault() == num0 & z2.HasValue)
                    {
                        row.Cells["Z"].Value = "";
                    }
                }
            }

            // W is formatted from the data, but its deviation is measured against the element's w
            // value. The string test skips the rounding step when the text already matches
            // exactly.
            row.Cells["W"].Value = ipunktElement.data.W.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Wformat);
            if (row.Cells["W"].Value.ToString().cc_ToDouble() != ipunktElement.data.W.ToString().Replace(',', '.').cc_ToDouble())
            {
                row.Cells["W"].ToolTipText = ipunktElement.p.Z.ToString().Replace(',', '.');
            }
            if (row.Cells["W"].Value.ToString() != ipunktElement.w.ToString().Replace(',', '.'))
            {
                num2 = 3;
                if (SettingsManager.Program.Data.CurrentSettingsProfile.Wformat.Contains("."))
                {
                    num2 = SettingsManager.Program.Data.CurrentSettingsProfile.Wformat.Split('.')[1].Length;
                }
                num = Math.Round(row.Cells["W"].Value.ToString().cc_ToDouble() - ipunktElement.w, num2);
                if (num != 0.0)
                {
                    row.Cells["W"].ToolTipText = ipunktElement.p.Z.ToString().Replace(',', '.');
                    row.Cells["W"].Style.BackColor = Color.LightGray;
                    DataGridViewCell dataGridViewCell = row.Cells["Zusatz"];
                    dataGridViewCell.Value = dataGridViewCell.Value?.ToString() + "[Abweichung W=" + num.ToString().Replace(',', '.') + "]";
                }
            }
            // Model name and full design file path of the element; elements from references get an
            // extra tooltip on the file cell.
            row.Cells["Modell"].Value = ipunktElement.element.ModelReference.Name.ToString();
            row.Cells["Zeichnung"].Value = ipunktElement.element.ModelReference.DesignFile.FullName;
            if (ipunktElement.isFromAttachment)
            {
                row.Cells["Zeichnung"].ToolTipText = "Referenzdazei";
            }
            // dataGridView_Points_SetRowActive later reads this Tag back; without it the row
            // cannot be activated.
            row.Tag = ipunktElement;
            // Every database link of the element is listed. The cell shows the MSLinks
            // comma-separated, for example "5,7" for two links, and Tag and tooltip hold the
            // database types and entity numbers as two comma-separated lines. TrimEnd removes the
            // comma left after the last entry.
            if (ipunktElement.element.HasAnyDatabaseLinks(default(MsdDatabaseLinkage), 0))
            {
                DatabaseLink[] dataBaseLinks = ipunktElement.element.GetDatabaseLinks(default(MsdDatabaseLinkage), 0);
                string text = "";
                string text2 = "";
                string text3 = "";
                DatabaseLink[] array = dataBaseLinks;
                foreach (DatabaseLink databaseLink in array)
                {
                    text = text + databaseLink.Mslink.ToString() + ",";
                    text3 = text3 + databaseLink.DatabaseType.ToString() + ",";
                    text2 = text2 + databaseLink.EntityNumber.ToString() + ",";
                }
                text = text.TrimEnd(',');
                text3 = text3.TrimEnd(',');
                text2 = text2.TrimEnd(',');
                row.Cells["DB"].Value = text;
                row.Cells["DB"].Tag = text3 + "\n" + text2;
                row.Cells["DB"].ToolTipText = text3 + "\n" + text2;
            }
            else
            {
                row.Cells["DB"].Value = "";
            }
        }

        /// <summary>
        /// Fills two detail lists for a point. listView_toPoint gets elements related through
        /// graphic group, named group and tags; listView_Links gets the URL, XData and database
        /// links. Both lists are cleared first, so each call replaces the previous point's entries.
        /// </summary>
        private void punktDataInLinkList(ipunktElement iEle)
        {
            string text = "zu Punkt [" + iEle.data.N + "] ";
            listView_toPoint.Items.Clear();
            // The named group is looked up by the point name N in the active model, not in the
            // element's own model.
            NamedGroupElement namedGroup = peldabex.Active.ModelReference.GetNamedGroup(iEle.data.N);
            string text2 = "";
            if (namedGroup != null)
            {
                text2 = "";
            }
            else
            {
                text2 = iEle.data.N;
                text = text + " ben.Gruppe: \t[" + text2 + "]";
            }
            ElementEnumerator elements = null;
            // Graphic group 0 means no group, so the scan runs only for a real group number. It
            // covers the graphical elements of that group in the element's own model, skips the
            // point itself, and lists non-tag elements with their cell name and text.
            if (iEle.element.GraphicGroup != 0)
            {
                text += " Gruppennummer: \t[" + iEle.element.GraphicGroup.ToString() + "]";
                ElementScanCriteria elementScanCriteria = new ElementScanCriteriaClass();
                elementScanCriteria.ExcludeNonGraphical();
                elementScanCriteria.IncludeOnlyGraphicGroup(iEle.element.GraphicGroup);
                elements = iEle.element.ModelReference.Scan(elementScanCriteria);
                while (elements.MoveNext())
                {
                    if (iEle.element.ID == elements.Current.ID)
                    {
                        continue;
                    }
                    if (elements.Current.Type != MsdElementType.msdElementTypeTag)
                    {
                        listView_toPoint.Items.Add(elements.Current.ID.ToString());
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add(elements.Current.Type.ToString());
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add(BentleyHelper.Element_Cellname(elements.Current) + BentleyHelper.Element_Text(elements.Current));
                        continue;
                    }
                    // Tags from the graphic group are listed only when they belong to a tag set
                    // other than the profile's Tagset_Name, compared without case. This keeps the
                    // point's own data tags out of the list.
                    if (elements.Current.AsTagElement().TagSetName.ToUpper() != SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name.ToUpper())
                    {
                        listView_toPoint.Items.Add(elements.Current.ID.ToString());
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add(elements.Current.Type.ToString());
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add("Satz=" + elements.Current.AsTagElement().TagSetName);
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add(elements.Current.AsTagElement().TagDefinitionName.ToString() + "=" + elements.Current.AsTagElement().Value.ToString());
                    }
                }
            }
            if (namedGroup != null)
            {
                // Members of the named group are added with an "NG=" column naming the group; a
                // null enumerator adds nothing.
                ElementEnumerator elementGetElementEnumNamedGroupEles = BentleyHelper.elementGetElementEnumNamedGroupEles(iEle.element, namedGroup.Name);
                if (elementGetElementEnumNamedGroupEles != null)
                {
                    while (elementGetElementEnumNamedGroupEles.MoveNext())
                    {
                        listView_toPoint.Items.Add(elementGetElementEnumNamedGroupEles.Current.ID.ToString());
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add(elementGetElementEnumNamedGroupEles.Current.Type.ToString());
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add(BentleyHelper.Element_Cellname(elementGetElementEnumNamedGroupEles.Current) + BentleyHelper.Element_Text(elementGetElementEnumNamedGroupEles.Current));
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add("NG=" + namedGroup.Name);
                    }
                }
            }
            // Tags attached to the point itself pass through the same tag-set filter. The tag set
            // name is added as its own subitem after the type column, followed by the
            // definition=value column.
            if (iEle.element.HasAnyTags)
            {
                TagElement[] tags = iEle.element.GetTags();
                foreach (TagElement tagElement in tags)
                {
                    if (tagElement.TagSetName.ToUpper() != SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name.ToUpper())
                    {
                        listView_toPoint.Items.Add(tagElement.ID.ToString());
                        ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem
                        {
                            Text = tagElement.TagSetName
                        };
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add(tagElement.Type.ToString());
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add(lvsi);
                        listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add(tagElement.TagDefinitionName.ToString() + "=" + tagElement.Value.ToString());
                    }
                }
            }
            groupBox_toPoint.Text = text;
            text = "Links zu ID [" + iEle.element.ID.ToString() + "] ";
            listView_Links.Items.Clear();
            // A URL on the element becomes the first entry of the links list.
            if (iEle.element.URL != null)
            {
                listView_Links.Items.Add(iEle.element.URL);
            }
            if (iEle.element.HasAnyXData())
            {
                // Only XData of the "jalradex" application is listed.
                XDatum[] xData = iEle.element.GetXData("jalradex");
                foreach (XDatum xDatum in xData)
                {
                    listView_Links.Items.Add(xDatum.Type.ToString());
                    listView_Links.Items[listView_Links.Items.Count - 1].SubItems.Add(xDatum.Value.ToString());
                }
            }
            // Database links are listed one row per link, as type, entity number and MSLink.
            if (iEle.element.HasAnyDatabaseLinks(default(MsdDatabaseLinkage), 0))
            {
                DatabaseLink[] dataBaseLinks = iEle.element.GetDatabaseLinks(default(MsdDatabaseLinkage), 0);
                foreach (DatabaseLink databaseLink in dataBaseLinks)
                {
                    listView_Links.Items.Add(databaseLink.DatabaseType.ToString());
                    listView_Links.Items[listView_Links.Items.Count - 1].SubItems.Add(databaseLink.EntityNumber.ToString());
                    listView_Links.Items[listView_Links.Items.Count - 1].SubItems.Add(databaseLink.Mslink.ToString());
                }
            }
            groupBox_Links.Text = text;
        }

        /// <summary>
        /// Returns the first named group containing the element whose name matches NGname without
        /// regard to case, or null when none matches.
        /// </summary>
        private NamedGroupElement elementGetElementNamedGroup(Element element, string NGname)
        {
            foreach (NamedGroupElement item in element.GetContainingNamedGroups())
            {
                if (item.Name.ToUpper() == NGname.ToUpper())
                {
                    return item;
                }
            }
            return null;
        }

        private void punktDataInToPointList(ipunktElement iEle)
        {
            listView_toPoint.Items.Clear();
        }

        private void punktShowAll(ipunktElement iEle)
        {
        }

        private void punktZoom(ipunktElement iEle)
        {
            punktZoom(iEle.p);
        }

        /// <summary>
        /// Ansicht 1 auf den Punkt zentrieren; ZOOM der Variante ist der Zoomfaktor (leer: 1).
        /// </summary>
        private void punktZoom(Point3d p)
        {
            // The zoom factor comes from the current profile; a value of 0 or below falls back to
            // 1.
            double factor = ips.Data.CurrentSettingsProfile.Zoom.cc_ToDouble();
            // Views[1] is the first view of the active design file, and it is zoomed about the
            // point and then redrawn.
            Bentley.Interop.MicroStationDGN.View view = zenridex.ComApp.ActiveDesignFile.Views[1];
            view.ZoomAboutPoint(ref p, factor > 0 ? factor : 1.0);
            view.Redraw();
        }

        private void punktSelect(ipunktElement iEle)
        {
            // The active model's selection is cleared first, so only this point ends up selected.
            ModelReference modelRef = peldabex.Active.ModelReference;
            modelRef.UnselectAllElements();
            modelRef.SelectElement(iEle.element, false);
        }

        private void punktPointInfos(ipunktElement iEle)
        {
        }

        private void punktInfo(ipunktElement iEle)
        {
        }

        private void tagSetPromptsInLabels(string tagSetName)
        {
            // Tag set names are compared without case, and the overload taking a TagSet runs once
            // for every match.
            foreach (TagSet tagSet in Utilities.ComApp.ActiveDesignFile.TagSets)
            {
                if (tagSet.Name.ToUpper() == tagSetName.ToUpper())
                {
                    tagSetPromptsInLabels(tagSet);
                }
            }
        }
    }
}
