/*
 * Loads coordinate files for each configured import variant into one list view per tab, then hands
 * the remaining points to a CAD drawing engine or collects them for transfer. The constructor
 * builds a tab and a column layout for every variant from the ini settings. The Shown handler then
 * reads all files with the parser that matches the variant's read technique (separated fields,
 * fixed character columns or GSI words), reports counts through drawFeedback and drops tabs that
 * got no points. listViews and the tab pages share indices, and every removal keeps both in step.
 * In silent mode the form stays invisible and draws and closes itself once shown; otherwise the
 * draw button calls StartDrawing, which sets TransferedPointsList and DialogResult OK for the
 * caller.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.Diagnostics;
using BCU_Settings;
using Version;
using calmeno;
using cc_ProgGeneratorIni;
using IniManager;
using cc_toolsFeedback;
using cc_MessageBox;
using Settings;
using test_of_timeLock;
using cc_license.cc_LicenseManager;
#endregion

namespace norlera_NET
{
	/// <summary>
	/// Owns the per-variant point lists. Its DialogResult stays Abort unless StartDrawing
	/// completes, which lets the caller tell a finished draw or transfer apart from a plain close.
	/// </summary>
	public class Form_ImportedPoints : Form
	{
        /// <summary>
        /// Settings source: program.inivariants drives tabs, columns and parsing, and
        /// user.usersettings positions the progress box.
        /// </summary>
        private Cinimanager ini;

        /// <summary>
        /// One page per configured variant, created in the constructor. Pages are later disposed
        /// through tabControl_Variants, and later code reads pages through
        /// tabControl_Variants.TabPages rather than through this array.
        /// </summary>
        private TabPage[] tabPages;
        /// <summary>
        /// Parallel to tabControl_Variants.TabPages: entry i is the list shown on tab i. It starts
        /// with one entry per variant in variant order. Whenever a tab is removed, the matching
        /// entry is removed too, so after removals index i no longer equals the variant index and
        /// StartDrawing finds the variant again by tab text.
        /// </summary>
        private List<ListView> listViews;
        /// <summary>
        /// Rows chosen by the caller: Text is the variant name, SubItems[1] the file name and
        /// SubItems[2] its directory. The readers join them as directory, backslash, name.
        /// </summary>
        private ListView.ListViewItemCollection coordFilesItems;

        /// <summary>
        /// True when the form runs without user interaction: it is hidden, and the Shown handler
        /// draws and then closes it.
        /// </summary>
        private Boolean silentrunning;
        /// <summary>
        /// Progress box shown while files load. The readers update its bar and treat it becoming
        /// invisible as a cancel request.
        /// </summary>
        private cc_MessageBox.cc_MessageBox mb;

        /// <summary>
        /// Filled by StartDrawing and null until then. It holds points only when the CAD program is
        /// eKORUPWIN; otherwise it is an empty array.
        /// </summary>
        public KeyValuePair<double[], string[]>[] TransferedPointsList = null;

        /// <summary>
        /// Holds designer components such as toolTip1 so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl_Variants;
        private System.Windows.Forms.Button button_AddToDatabase;
        private System.Windows.Forms.Button button_RemovePoint;
        private System.Windows.Forms.Button button_DrawInCAD;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button button_CloseWindow;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button button_ShowImportReport;

        /// <summary>
        /// Raised with status, warning and error messages during loading and drawing. The drawer's
        /// own messages are forwarded through the same event.
        /// </summary>
        public event EventHandler<cc_toolsFeedbackEventArgs> drawFeedback;

        /// <summary>
        /// Copies the delegate to a local before the null check, so an unsubscribe between check
        /// and call cannot leave a null reference. With no subscribers the message is dropped.
        /// </summary>
        protected void OndrawFeedback(CErrorCodes data)
        {
            EventHandler<cc_toolsFeedbackEventArgs> handler = drawFeedback;
            if (handler != null) handler(this, new cc_toolsFeedbackEventArgs(data));
        }


		/// <summary>
		/// runningmode selects silent mode. Builds one tab and list view per variant in the order
		/// of ini.program.inivariants. The Shown handler relies on that order when it indexes
		/// listViews by variant index.
		/// </summary>
		public Form_ImportedPoints(ListView.ListViewItemCollection coordFilesItems, Cinimanager inisig, Boolean runningmode)
		{
            this.silentrunning = runningmode;

            this.coordFilesItems = coordFilesItems;

			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

            // Default result for every close path; only StartDrawing changes it to OK.
            DialogResult = DialogResult.Abort;

            //problems with sizing caption
            Size padding = new Size(SystemInformation.FrameBorderSize.Width - 4, SystemInformation.FrameBorderSize.Height - 4);
            padding.Height += SystemInformation.CaptionHeight - 19;
            // Grows the form by how far the current frame border and caption height differ from
            // the fixed amounts subtracted above, so the designed client area keeps its size under
            // other system metrics.
            Size += padding;

            // The {DIALOGNAME} placeholder in the shared headline is filled with this dialog's
            // name.
            this.Text = Text = ProgSettings.FormHeadline.Replace("{DIALOGNAME}", "Punktverarbeitung");

            // For eKORUPWIN the points are not drawn but returned in TransferedPointsList, so the
            // draw button is relabelled.
            if (ProgSettings.CADProgram == cc_license.cc_LicenseManager.ECADprogram.eKORUPWIN)
                button_DrawInCAD.Text = "Transferiere Punkte";


            //set helptext
            string helptext_Closebutton="Programm beenden und Änderungen in {CADPROGRAM} anzeigen";
            switch (ProgSettings.CADProgram)
            {
                case cc_license.cc_LicenseManager.ECADprogram.eACAD:
                    helptext_Closebutton.Replace("{CADPROGRAM}", "AutoCAD");
                    break;

                case cc_license.cc_LicenseManager.ECADprogram.eMISTAION:
                    helptext_Closebutton.Replace("{CADPROGRAM}", "MicroStation");
                    break;

                case cc_license.cc_LicenseManager.ECADprogram.eNone:
                    helptext_Closebutton = "Programm beenden";
                    break;
            }

            toolTip1.SetToolTip(button_CloseWindow, "Fenster schließen und zum Hauptmenu zurückkehren\nAchtung: Alle bereits geladenen Koordinatenpunkte gehen verloren!");

            // Both buttons start disabled. The report button is enabled only after StartDrawing
            // has run.
            this.button_AddToDatabase.Enabled = false;
            this.button_ShowImportReport.Enabled = false;

            ini = inisig;

            listViews = new List<ListView>();

            // One page per variant. Variants with no loaded points lose their page once loading is
            // done.
            tabPages = new TabPage[ini.program.inivariants.Count()];

			for (int i = 0; i < ini.program.inivariants.Count(); i++)
			{
                // Each variant gets its own detail-view list. Its column layout below must match
                // the order in which the reader for that variant appends subitems.
                ListView listView = new ListView();
                listView.FullRowSelect = true;
                listView.Location = new System.Drawing.Point(1, 1);
                listView.Name = "listView_points" + i.ToString();
                listView.Size = new System.Drawing.Size(580, 290);
                listView.TabIndex = i;
                listView.UseCompatibleStateImageBehavior = false;
                listView.View = System.Windows.Forms.View.Details;                

                tabPages[i] = new TabPage();
                tabPages[i].SuspendLayout();
                this.tabControl_Variants.Controls.Add(tabPages[i]);
                tabPages[i].Controls.Add(listView);

                tabPages[i].Location = new System.Drawing.Point(4, 22);
                // Tab Name and Text are the variant name. StartDrawing matches tabs back to
                // variants through Text.
                tabPages[i].Name = ini.program.inivariants[i].VariantName;
                tabPages[i].Padding = new System.Windows.Forms.Padding(3);
                tabPages[i].Size = new System.Drawing.Size(582, 294);
                tabPages[i].TabIndex = i;
                tabPages[i].Text = ini.program.inivariants[i].VariantName;
                tabPages[i].UseVisualStyleBackColor = true;
                tabPages[i].ResumeLayout(false);

                ColumnHeader columnHeader;

                columnHeader = new ColumnHeader();
                // Column 0 always holds the generated point ID, so the readers map field j to
                // column j+1.
                columnHeader.Width = Convert.ToInt32(3 * listView.Font.SizeInPoints); ;
                columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                columnHeader.Text = "ID";
                listView.Columns.Add(columnHeader);

                // Technique 0 gives one column per comma-separated entry of ParameterArray, and
                // only when Separator is set. For example, ParameterArray "Nr,R,H" gives the
                // columns _Nr, _R and _H.
                if (ini.program.inivariants[i].CoordReadTechnique == 0)
                {
                    if (ini.program.inivariants[i].ParameterArray != null) 
                    {
                        if (ini.program.inivariants[i].Separator != null)
                        {

                            List<string> items = new List<string>(ini.program.inivariants[i].ParameterArray.Split(','));

                            for (int j = 0; j < items.Count(); j++)
                            {
                                columnHeader = new ColumnHeader();
                                columnHeader.Width = Convert.ToInt32(4 * listView.Font.SizeInPoints); ;
                                columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                                columnHeader.Text = "_" + items[j];
                                listView.Columns.Add(columnHeader);

                            }
                        }
                    }
                }

                // Technique 1 gives one column per fixed-position element. INS and DEL elements
                // only edit the line before extraction and get no column.
                if (ini.program.inivariants[i].CoordReadTechnique == 1)
                {
                    if (ini.program.inivariants[i].copElements != null)
                    {
                        for (int j = 0; j < ini.program.inivariants[i].copElements.Length; j++)
                        {
                            if ((ini.program.inivariants[i].copElements[j].parameter.ToUpper() != "DEL") &&
                                (ini.program.inivariants[i].copElements[j].parameter.ToUpper() != "INS"))
                            {
                                columnHeader = new ColumnHeader();
                                columnHeader.Width = Convert.ToInt32(4 * listView.Font.SizeInPoints); ;
                                columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                                columnHeader.Text = "_" + ini.program.inivariants[i].copElements[j].parameter;
                                listView.Columns.Add(columnHeader);
                            }
                        }


                    }

                }

                // Technique 2 gives one column per configured GSI element, named by its parameter.
                // The GSI reader fills only columns whose name is an underscore followed by a
                // single letter A to Z.
                if (ini.program.inivariants[i].CoordReadTechnique == 2)
                {
                    if (ini.program.inivariants[i].gsiElements != null)
                    {
                        for (int j = 0; j < ini.program.inivariants[i].gsiElements.Length; j++)
                        {
                                columnHeader = new ColumnHeader();
                                columnHeader.Width = Convert.ToInt32(4 * listView.Font.SizeInPoints); ;
                                columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                                columnHeader.Text = "_" + ini.program.inivariants[i].gsiElements[j].parameter;
                                listView.Columns.Add(columnHeader);
                        }


                    }

                }

                // The last two columns always hold file name and directory, so the parameter
                // columns are indices 1 to Count-3.
                columnHeader = new ColumnHeader();
                columnHeader.Width = Convert.ToInt32(8 * listView.Font.SizeInPoints); ;
                columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                columnHeader.Text = "Dateiname";
                listView.Columns.Add(columnHeader);

                columnHeader = new ColumnHeader();
                columnHeader.Width = Convert.ToInt32(8 * listView.Font.SizeInPoints); ;
                columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                columnHeader.Text = "Pfad";
                listView.Columns.Add(columnHeader);

                // The widths set here are only a start; each reader replaces them with measured
                // content widths.
                listView.Dock = DockStyle.Fill;
                listViews.Add(listView);

			}

            // Loading runs on Shown rather than in the constructor, so the form and the progress
            // box are on screen while files are read.
            this.Shown += new EventHandler(Form_ImportedPointsShown);

            // Silent mode hides every control and the form itself. Shown still fires, and the
            // handler then draws and closes.
            if (this.silentrunning == true)
            {
                this.tabControl_Variants.Visible = false;
                this.button_AddToDatabase.Visible = false;
                this.button_DrawInCAD.Visible = false;                
                this.button_RemovePoint.Visible = false;
                this.button_ShowImportReport.Visible = false;
                this.Visible = false;
                this.ShowInTaskbar = false;
                this.MinimumSize = new System.Drawing.Size(0, 0);
                this.MaximumSize = new System.Drawing.Size(640, 10);
                this.Opacity = 0;
            }
        }

        /// <summary>
        /// Runs the whole import once. It shows a non-modal progress box, reads all files per
        /// variant, reports per-file and total counts, removes empty tabs, and in silent mode draws
        /// and closes.
        /// </summary>
        private void Form_ImportedPointsShown(object sender, EventArgs e)
        {
            mb = new cc_MessageBox.cc_MessageBox();
            mb.StartPosition = FormStartPosition.Manual;
            // Placed relative to the user's saved start position, offset so it appears over this
            // form.
            mb.Location = new Point(ini.user.usersettings.StartPositionX + 200, ini.user.usersettings.StartPositionY + 130);
            mb.SetText("Die Koordinaten-Dateien werden geladen.\nDieser Vorgang kann einige Sekunden dauern.");
            mb.SetCaption("Lade Dateien");
            mb.ProgressBarVisible(true);
            // The single button acts as cancel; the readers stop when the box is no longer
            // visible.
            mb.button_OK_text("Abbrechen");
            // Show rather than ShowDialog, so this method keeps running and the readers can update
            // the bar.
            mb.Show();

            Cursor.Current = Cursors.WaitCursor;
            // Lets the progress box and the wait cursor paint before the blocking reads start.
            Application.DoEvents();

            DateTime start = DateTime.Now;
            OndrawFeedback(new CErrorCodes("", "Koordinatenimport gestartet am: " + DateTime.Now.ToString(), CErrorCodes.EccExceptions.info));

            // Collects one entry per file actually opened; missing files add none.
            List<TPointImportResult> resultList = new List<TPointImportResult>();

            for (int i = 0; i < ini.program.inivariants.Count(); i++)
			{
                
                // BeginUpdate suppresses repainting while many rows are added, and EndUpdate
                // repaints once.
                listViews[i].BeginUpdate();
                switch (ini.program.inivariants[i].CoordReadTechnique)
                {
                    case 0:

                        // Each reader appends rows to listViews[i] and returns one result per file
                        // it opened.
                        resultList.AddRange(this.ReadCoordinateFiles_viaParameter(coordFilesItems, i));

                        break;

                    case 1:

                        resultList.AddRange(this.ReadCoordinateFiles_ColumnOriented(coordFilesItems, i));

                        break;

                    case 2:

                        resultList.AddRange(this.ReadCoordinateFiles_GSI(coordFilesItems, i));

                        break;
                    default:

                        // An unknown technique leaves this variant's list empty, so its tab is
                        // removed below.
                        MessageBox.Show("Einlesetechnik [" + ini.program.inivariants[i].CoordReadTechnique + "] von Variante [" + ini.program.inivariants[i].VariantName + "] nicht bekannt. Koordinatendateien nicht gelesen.", 
                            "Unbekannte Einlesetechnik", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        break;
                }
                listViews[i].EndUpdate();
			}

            mb.Close();
            Cursor.Current = Cursors.Default;
            // dt covers only the reading phase, from before the first variant to after the
            // progress box closes.
            TimeSpan dt = DateTime.Now - start;
            OndrawFeedback(new CErrorCodes("", "Dauer zum Einlesen der Koordinaten: " + dt.TotalSeconds.ToString() + "s", CErrorCodes.EccExceptions.info));


            Int64 ctr_nrOfPoints = 0;
            Int64 ctr_nrOfBadPoints = 0;
            String msgErrors = "";

            // Writes one feedback line per file, with the bad-point count as detail text, then the
            // totals. For example, two files with 120 and 80 points and 3 and 0 bad points give
            // 200 points read and 3 ignored in total.
            for (int i = 0; i < resultList.Count; i++)
            {
                msgErrors = "";

                if (resultList[i].nrOfBadPoints > 0)
                    msgErrors = "Weitere " + resultList[i].nrOfBadPoints.ToString() + " Punkte mit fehlerhaftem R oder H Wert wurden ignoriert.";

                OndrawFeedback(new CErrorCodes(msgErrors, resultList[i].nrOfPoints.ToString() + " mit Variante [" + resultList[i].variantName + "] gelesene Punkte aus Datei: " + resultList[i].nameOfFile, CErrorCodes.EccExceptions.info));

                ctr_nrOfPoints += resultList[i].nrOfPoints;
                ctr_nrOfBadPoints += resultList[i].nrOfBadPoints;
            }

            msgErrors = "";

            if (ctr_nrOfBadPoints > 0)
                msgErrors = "Insgesamt wurden weitere " + ctr_nrOfBadPoints.ToString() + " Punkte mit fehlerhaftem R oder H Wert ignoriert.";

            OndrawFeedback(new CErrorCodes(msgErrors, ctr_nrOfPoints.ToString() + " gelesene Punkte insgesamt.", CErrorCodes.EccExceptions.info));

            // Walks backwards so that removing entry i does not shift indices still to be visited.
            // Tab page i and listViews[i] are removed together to keep them aligned.
            for (int i = listViews.Count - 1; i >= 0; i--)
            {
                if (listViews[i].Items.Count == 0)
                {
                    // Disposing a tab page also removes it from tabControl_Variants.TabPages.
                    tabControl_Variants.TabPages[i].Dispose();
                    listViews.RemoveAt(i);
                }
            }


            // Silent mode finishes without user action: it draws everything that was read and
            // closes, leaving DialogResult OK.
            if (silentrunning == true)
            {
                StartDrawing();
                this.Close();
            }
        }

		void Button_AddToDatabaseClick(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Removes the selected rows of the current tab. A list that becomes empty loses both its
		/// listViews entry and its tab page at the same index, so the pairing used by StartDrawing
		/// stays intact.
		/// </summary>
		void Button_RemovePointClick(object sender, EventArgs e)
		{
            // SelectedIndex is -1 when no tab is left.
            if (tabControl_Variants.SelectedIndex < 0)
                return;

            foreach (ListViewItem item in listViews[tabControl_Variants.SelectedIndex].SelectedItems)
            {
                listViews[tabControl_Variants.SelectedIndex].Items.Remove(item);
            }

            if (listViews[tabControl_Variants.SelectedIndex].Items.Count == 0)
            {
                listViews.RemoveAt(tabControl_Variants.SelectedIndex);

                this.tabControl_Variants.TabPages[tabControl_Variants.SelectedIndex].Dispose();
            }
		}
		
		/// <summary>
		/// With no tab left, because all variants were empty or removed, it shows a notice near the
		/// pointer and closes with DialogResult still Abort. Otherwise it draws or collects the
		/// points and then closes.
		/// </summary>
		void Button_DrawInCADClick(object sender, EventArgs e)
		{

            if ((tabControl_Variants.TabPages.Count == 0))
            {
                cc_MessageBox.cc_MessageBox mb = new cc_MessageBox.cc_MessageBox();                
                Point pt = Control.MousePosition;
                pt.X += -35; pt.Y += -10;
                mb.SetLocation(pt);
                mb.SetText("Keine der Varianten enthält geladene Punkte.\nVorgang abgebrochen.");
                mb.SetCaption("Keine Punkte vorhanden.");
                mb.ShowDialog();
                this.Close();
                return;
            }

            StartDrawing();

            this.Close();
        }

        /// <summary>
        /// Sends the points of every remaining tab to DrawMachine.CCADdraw. Tabs are matched to
        /// variants by comparing the tab text with VariantName, because after empty tabs were
        /// removed tab i is no longer variant i. listViews[i] is passed together with the variant
        /// index j so the drawer can use that variant's settings.
        /// </summary>
        private void StartDrawing()
        {

            DrawMachine.CCADdraw drawer = new DrawMachine.CCADdraw(ProgSettings.ProgramName, ini);
            // Drawer messages reach this form's subscribers through drawer_drawFeedback.
            drawer.drawFeedback += new EventHandler<cc_toolsFeedbackEventArgs>(this.drawer_drawFeedback);

            // Maps the licence enum to the drawer's enum; eKORUPWIN and eNone fall through to
            // None. In the eKORUPWIN case drawprog is not passed on, because points are
            // transferred instead of drawn.
            DrawMachine.ECADprogram drawprog = DrawMachine.ECADprogram.None;
            switch (ProgSettings.CADProgram)
            {
                case cc_license.cc_LicenseManager.ECADprogram.eACAD:
                    drawprog = DrawMachine.ECADprogram.AutoCAD;
                    break;

                case cc_license.cc_LicenseManager.ECADprogram.eMISTAION:
                    drawprog = DrawMachine.ECADprogram.MicroStation;
                    break;

                default:
                    drawprog = DrawMachine.ECADprogram.None;
                    break;
            }

            if (ProgSettings.CADProgram != cc_license.cc_LicenseManager.ECADprogram.eKORUPWIN)
            {
                for (int i = 0; i < tabControl_Variants.TabCount; i++)
                {
                    for (int j = 0; j < ini.program.inivariants.Count(); j++)
                    {
                        if (tabControl_Variants.TabPages[i].Text == ini.program.inivariants[j].VariantName)
                        {
                            // Called once for every variant whose name matches the tab, so two
                            // variants with the same name would each draw this tab's list.
                            drawer.DrawPoints(drawprog, listViews[i], j);
                        }
                    }
                }
            }

            List<KeyValuePair<double[], string[]>> transferpoints = new List<KeyValuePair<double[], string[]>>();

            // For eKORUPWIN nothing is drawn. The drawer converts each tab's points, and they are
            // gathered into one list in tab order.
            if (ProgSettings.CADProgram == cc_license.cc_LicenseManager.ECADprogram.eKORUPWIN)
            {

                for (int i = 0; i < tabControl_Variants.TabCount; i++)
                {
                    for (int j = 0; j < ini.program.inivariants.Count(); j++)
                    {
                        if (tabControl_Variants.TabPages[i].Text == ini.program.inivariants[j].VariantName)
                        {
                            transferpoints.AddRange(drawer.GetTransferPoints(listViews[i], j));
                        }
                    }
                }

            }


            // Always replaced, so after StartDrawing the caller sees an array, empty unless
            // eKORUPWIN, together with DialogResult OK.
            TransferedPointsList = transferpoints.ToArray();
            DialogResult = DialogResult.OK;
            button_ShowImportReport.Enabled = true;


        }

        /// <summary>
        /// Forwards the drawer's message unchanged to this form's subscribers.
        /// </summary>
        private void drawer_drawFeedback(object sender, cc_toolsFeedbackEventArgs e)
        {
            OndrawFeedback(e.Message);
        }
 
        #region Koordinatendatenbearbeitung

        /// <summary>
        /// Counts every line, headlines included, by opening the file a second time before the
        /// reader does; a missing file gives 0. The count only sizes the progress bar, so it can
        /// differ from the number of points.
        /// </summary>
        private long CountLinesInFile(string f)
        {
            long count = 0;
            if (File.Exists(f))
            {
                using (StreamReader r = new StreamReader(f, Encoding.Default))
                {
                    while (r.ReadLine() != null)
                    {
                        count++;
                    }
                } 

            }
            return count;
        }

        /// <summary>
        /// Keeps only the last shortlength digits before the first dot, plus the text between the
        /// first and second dot as the fraction. For example, "5412345.678" with 5 gives
        /// "12345.678", and "5412345" with 3 gives "345". A shortlength larger than the integer
        /// part leaves that part whole.
        /// </summary>
        private string ShortenCoord(string coord, int shortlength)
        {
            string shortcoord = "";

            if (coord.Split('.').Length > 1)
            {
                if (shortlength > coord.Split('.')[0].Length)
                    shortlength = coord.Split('.')[0].Length;

                shortcoord = coord.Split('.')[0].Substring(coord.Split('.')[0].Length - shortlength);
                shortcoord += "." + coord.Split('.')[1];
            }
            else
            {
                if (shortlength > coord.Length)
                    shortlength = coord.Length;

                shortcoord = coord.Substring(coord.Length - shortlength);
            }

            return shortcoord;

        }

        /// <summary>
        /// Reads all files of variant variantindex as lines of separator-delimited fields. For each
        /// line it turns tabs into spaces, trims, collapses runs of spaces and splits on the
        /// Separator characters. It then maps field j to column j+1, shortens R, H and Z if
        /// configured, rejects bad R or H values if enabled, strips CSV-style quotes and pads
        /// missing fields. It returns one result per opened file and fits the column widths to the
        /// widest text seen.
        /// </summary>
        private List<TPointImportResult> ReadCoordinateFiles_viaParameter(ListView.ListViewItemCollection coordFilesItems, int variantindex)
        {
            List<TPointImportResult> listOfresults = new List<TPointImportResult>();

            // Running point counter across all files of this variant, used to build the ID.
            int i = 0;

            Graphics g = this.CreateGraphics();
            // Per-column width in pixels, starting at the header text width and grown to the
            // widest cell. It is applied after all files have been read.
            int[] columnstringlength = new int[listViews[variantindex].Columns.Count];

            for (int j = 0; j < listViews[variantindex].Columns.Count; j++)
            {
                SizeF size = g.MeasureString(listViews[variantindex].Columns[j].Text, listViews[variantindex].Font);
                columnstringlength[j] = (int)size.Width + 1;
            }

            int shortCoord_R = 0;
            int shortCoord_H = 0;
            int shortCoord_Z = 0;
            // ShortenCoords must have exactly three comma-separated parts: R, H, Z. For example,
            // "5,5,0" shortens R and H to five integer digits and leaves Z alone. A part that does
            // not parse as an int stays 0, and 0 means no shortening.
            if (ini.program.inivariants[variantindex].ShortenCoords.Split(',').Length == 3)
            {
                int.TryParse(ini.program.inivariants[variantindex].ShortenCoords.Split(',')[0], out shortCoord_R);
                int.TryParse(ini.program.inivariants[variantindex].ShortenCoords.Split(',')[1], out shortCoord_H);
                int.TryParse(ini.program.inivariants[variantindex].ShortenCoords.Split(',')[2], out shortCoord_Z);
            }

            for (int fileIndex = 0; fileIndex < coordFilesItems.Count; fileIndex++)
            {
                if (coordFilesItems[fileIndex].Text == ini.program.inivariants[variantindex].VariantName)
                {
                    // The path is built from the directory (SubItems[2]) and the file name
                    // (SubItems[1]).
                    String fname = coordFilesItems[fileIndex].SubItems[2].Text + "\\" + coordFilesItems[fileIndex].SubItems[1].Text;

                    long nrOfLinesinFile = CountLinesInFile(fname);

                    // The bar maximum is set per file, so the bar restarts for each file.
                    mb.ProgressBarSize((int)nrOfLinesinFile);

                    if (File.Exists(fname))
                    {
                        TPointImportResult result;
                        result.nameOfFile = fname;
                        result.variantName = ini.program.inivariants[variantindex].VariantName;
                        result.nrOfPoints = 0;
                        result.nrOfBadPoints = 0;
                        
                        StreamReader sr = new StreamReader(fname, Encoding.Default);

                        String line = null;

                        long processedlines = 0;

                        // Skips the configured number of header lines; they are not counted as
                        // processed.
                        for (int c = 0; c < ini.program.inivariants[variantindex].Headlines; c++)
                        {
                            sr.ReadLine();
                        }

                                                

                        while ((line = sr.ReadLine()) != null)
                        {
                            processedlines++;
                            // Updates the bar about every one percent, with a step of lines/100 +
                            // 1. For example, 250 lines give a step of 3, and under 100 lines
                            // every line updates the bar.
                            if (((processedlines % (((int)nrOfLinesinFile / 100) + 1)) == 0))
                            {
                                mb.ProgressBarValue((int)processedlines);
                                Application.DoEvents();
                                // A hidden progress box means the user cancelled. Reading this
                                // file stops, and its partial result is still recorded below.
                                if (mb.Visible == false)
                                {
                                    OndrawFeedback(new CErrorCodes("", "Einlesen der Koordinaten durch Benutzer vorzeitig abgebrochen!", CErrorCodes.EccExceptions.warning));
                                    break;
                                }
                            }

                            // Tabs become spaces before trimming, so tab and space act alike in
                            // the field split.
                            line = line.Replace('\t', ' ');
                            line = line.Trim();

                            // Collapses runs of spaces to single spaces so a space separator does
                            // not yield empty fields. It repeats because one pass only shortens a
                            // run: five spaces become three, then two, then one.
                            Boolean abortdoubblespears = false;
                            while (!abortdoubblespears)
                               {
                                if (line.Contains("  "))
                                {
                                     line = line.Replace("  ", " ");



                                }
                                else
                                {
                                    abortdoubblespears = true;
                                }

                            }


                            // Lines that are blank after trimming produce no point and do not
                            // advance the ID counter.
                            if (line != "")
                            {
                                // The ID is the 1-based variant number followed by the counter,
                                // joined as text rather than added. For example, variant index 0
                                // and counter 12 give "112".
                                ListViewItem item = new ListViewItem((variantindex + 1).ToString() + i.ToString());

                                // Every character of Separator acts as a delimiter, so a separator
                                // of ";," splits on both.
                                List<string> newitems = new List<string>(line.Split(ini.program.inivariants[variantindex].Separator.ToCharArray()));

                                // Fields beyond the parameter count are dropped.
                                int copylength = newitems.Count();

                                if (copylength > ini.program.inivariants[variantindex].ParameterArray.Split(',').Length)
                                    copylength = ini.program.inivariants[variantindex].ParameterArray.Split(',').Length;

                                Boolean abortit = false;
                                for (int j = 0; j < copylength; j++)
                                {

                                    if (listViews[variantindex].Columns.Count > j)
                                    {
                                        // Uses Columns[j+1] because column 0 is the ID; header
                                        // comparisons ignore case.
                                        if ((listViews[variantindex].Columns[j + 1].Text.ToUpper() == "_R")&&(shortCoord_R!=0))
                                        {
                                            newitems[j] = ShortenCoord(newitems[j], shortCoord_R);
                                        }

                                        if ((listViews[variantindex].Columns[j + 1].Text.ToUpper() == "_H") && (shortCoord_H != 0))
                                        {
                                            newitems[j] = ShortenCoord(newitems[j], shortCoord_H);
                                        }

                                        if ((listViews[variantindex].Columns[j + 1].Text.ToUpper() == "_Z") && (shortCoord_Z != 0))
                                        {
                                            newitems[j] = ShortenCoord(newitems[j], shortCoord_Z);
                                        }


                                        // With AutomaticSkipBadPoints, an R or H value that fails
                                        // to parse or equals zero marks the point bad. Commas
                                        // become dots first, so "123,45" parses under the
                                        // invariant culture.
                                        if (ini.program.inivariants[variantindex].AutomaticSkipBadPoints)
                                        {
                                            if (listViews[variantindex].Columns[j + 1].Text.ToUpper() == "_R")
                                            {
                                                
                                                double tryvalue = 0.0;
                                                double.TryParse(newitems[j].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out tryvalue);
                                                if (tryvalue == 0.0)
                                                {
                                                    abortit = true;
                                                }

                                            }

                                            if (listViews[variantindex].Columns[j + 1].Text.ToUpper() == "_H")
                                            {
                                                
                                                double tryvalue = 0.0;
                                                double.TryParse(newitems[j].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out tryvalue);

                                                if (tryvalue == 0.0)
                                                {
                                                    abortit = true;
                                                }

                                            }

                                        }

                                        // A field wrapped in double quotes loses the outer pair,
                                        // and doubled quotes inside become single ones, as in CSV.
                                        // For example, the quoted field a""b becomes a"b.
                                        if (newitems[j].StartsWith("\"") && newitems[j].EndsWith("\""))
                                        {
                                            newitems[j] = newitems[j].Remove(0, 1);
                                            newitems[j] = newitems[j].Remove(newitems[j].Length - 1, 1);
                                            newitems[j] = newitems[j].Replace("\"\"", "\"");
                                        }

                                    }


                                    item.SubItems.Add(newitems[j].Trim());
                                    
                                }
                                // Pads with empty cells when the line has fewer fields than
                                // parameters, so file name and path still land in the last two
                                // columns.
                                for (int j = newitems.Count(); j < ini.program.inivariants[variantindex].ParameterArray.Split(',').Length; j++)
                                {
                                    item.SubItems.Add("");
                                }
                                
                                item.SubItems.Add(coordFilesItems[fileIndex].SubItems[1].Text);

                                item.SubItems.Add(coordFilesItems[fileIndex].SubItems[2].Text);
                                
                                // Every row, including rejected ones, can widen the columns.
                                for (int j = 0; j < item.SubItems.Count; j++)
                                {


                                    SizeF size = g.MeasureString(item.SubItems[j].Text, listViews[variantindex].Font);
                                    if (columnstringlength[j] < size.Width)
                                        columnstringlength[j] = (int)size.Width + 1;
                                }

                                // Bad points are reported with the cleaned line but not listed,
                                // and the ID counter still advances for them.
                                if (abortit == false)
                                {
                                    listViews[variantindex].Items.Add(item);
                                    result.nrOfPoints++;
                                }
                                else
                                {
                                    OndrawFeedback(new CErrorCodes("Gelesene Werte[" + line + "] \nDurch Variante [" + ini.program.inivariants[variantindex].VariantName + "] in Koordinatendatei [" + fname + "]", "Koordinate mit Fehlerhaftem R oder H Wert gefunden und ignoriert!", CErrorCodes.EccExceptions.warning));

                                    result.nrOfBadPoints++;
                                }

                                i++;

                            }

                        }

                        listOfresults.Add(result);
                        sr.Close();
                    }
                    else { OndrawFeedback(new CErrorCodes("Durch Variante [" + ini.program.inivariants[variantindex].VariantName + "] zu lesendende Koordinatendatei [" + fname + "] nicht gefunden.", "Koordinatendatei nicht gefunden: " + fname, CErrorCodes.EccExceptions.error)); }
                }

            }

            #region "set optimized columnlength "
            // Applies the fitted widths plus a 10-pixel margin.
            for (int c2 = 0; c2 < listViews[variantindex].Columns.Count; c2++)
            {
                listViews[variantindex].Columns[c2].Width = columnstringlength[c2] + 10;
            }
            #endregion

            // Warns once per variant when shortening was configured and at least one point was
            // listed.
            if (listViews[variantindex].Items.Count > 0)
            {
                if ((shortCoord_R != 0) ||(shortCoord_H != 0) || (shortCoord_Z != 0))
                {
                    OndrawFeedback(new CErrorCodes("Mit Variante [" + ini.program.inivariants[variantindex].VariantName + "] gelesene Werte wurden gekürzt", "", CErrorCodes.EccExceptions.warning));
                }
            }

            return listOfresults;

        }

        /// <summary>
        /// Reads fixed-position text lines. Each element has a 1-based startindex and a value: for
        /// field elements the value is the 1-based end column, for INS the text to insert, and for
        /// DEL a character count. All INS and DEL edits run first in element order, and every other
        /// element then takes its slice from the edited line, so field positions refer to the line
        /// after the edits.
        /// </summary>
        private List<TPointImportResult> ReadCoordinateFiles_ColumnOriented(ListView.ListViewItemCollection coordFilesItems, int variantindex)
        {
            List<TPointImportResult> listOfresults = new List<TPointImportResult>();

            int i = 0;

            Graphics g = this.CreateGraphics();
            int[] columnstringlength = new int[listViews[variantindex].Columns.Count];

            for (int j = 0; j < listViews[variantindex].Columns.Count; j++)
            {
                SizeF size = g.MeasureString(listViews[variantindex].Columns[j].Text, listViews[variantindex].Font);
                columnstringlength[j] = (int)size.Width + 1;
            }

            int shortCoord_R = 0;
            int shortCoord_H = 0;
            int shortCoord_Z = 0;
            if (ini.program.inivariants[variantindex].ShortenCoords.Split(',').Length == 3)
            {
                int.TryParse(ini.program.inivariants[variantindex].ShortenCoords.Split(',')[0], out shortCoord_R);
                int.TryParse(ini.program.inivariants[variantindex].ShortenCoords.Split(',')[1], out shortCoord_H);
                int.TryParse(ini.program.inivariants[variantindex].ShortenCoords.Split(',')[2], out shortCoord_Z);
            }

            for (int j = 0; j < coordFilesItems.Count; j++)
            {
                if (coordFilesItems[j].Text == ini.program.inivariants[variantindex].VariantName)
                {
                    String fname = coordFilesItems[j].SubItems[2].Text + "\\" + coordFilesItems[j].SubItems[1].Text;

                    long nrOfLinesinFile = CountLinesInFile(fname);

                    mb.ProgressBarSize((int)nrOfLinesinFile);

                    if (File.Exists(fname))
                    {

                        TPointImportResult result;
                        result.nameOfFile = fname;
                        result.variantName = ini.program.inivariants[variantindex].VariantName;
                        result.nrOfPoints = 0;
                        result.nrOfBadPoints = 0;

                        StreamReader sr = new StreamReader(fname, Encoding.Default);

                        String line = null;

                        long processedlines = 0;

                        for (int c = 0; c < ini.program.inivariants[variantindex].Headlines; c++)
                        {
                            sr.ReadLine();
                        }

                        while ((line = sr.ReadLine()) != null)
                        {
                            // The added trailing space is what the end clamp below cuts off, so a
                            // field reaching the line end keeps its last real character.
                            line = line + " ";
                            processedlines++;
                            if (((processedlines % (((int)nrOfLinesinFile / 100) + 1)) == 0))
                            {
                                mb.ProgressBarValue((int)processedlines);
                                Application.DoEvents();
                                if (mb.Visible == false)
                                {
                                    // A cancel stops this file without a feedback message.
                                    break;
                                }
                            }

                            // Same ID scheme as the separated reader, but here every line, blank
                            // or not, gets an ID and becomes a point or a bad point.
                            ListViewItem item = new ListViewItem((variantindex + 1).ToString() + i.ToString());

                            String insideline = line;

                            for (int k = 0; k < ini.program.inivariants[variantindex].copElements.Length; k++)
                            {
                                if (ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() == "INS")
                                {
                                    // INS inserts the value text before the 1-based start column;
                                    // a start beyond the line is ignored. For example, start 3
                                    // inserts at index 2.
                                    int startindex = ini.program.inivariants[variantindex].copElements[k].startindex;
                                    startindex--;
                                    if (startindex < 0) startindex = 0;
                                    if (startindex < insideline.Length)
                                    {
                                        insideline = insideline.Insert(startindex, ini.program.inivariants[variantindex].copElements[k].value);
                                    }

                                }

                                if (ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() == "DEL")
                                {
                                    // DEL removes value characters from the 1-based start. A count
                                    // that would reach the last character is clamped to stop
                                    // before it. For example, "ABCDEFG " with start 3 and count 2
                                    // gives "ABEFG ".
                                    int startindex = ini.program.inivariants[variantindex].copElements[k].startindex;
                                    startindex--;
                                    if (startindex < 0) startindex = 0;
                                    int delLen = 0;
                                    int.TryParse(ini.program.inivariants[variantindex].copElements[k].value, out delLen);
                                    if (delLen < 0) delLen = 0;
                                    if (startindex < insideline.Length)
                                    {
                                        if (startindex + delLen >= insideline.Length)
                                            delLen = insideline.Length - 1 - startindex;
                                        insideline = insideline.Remove(startindex, delLen);
                                    }

                                }
                            }

                            Boolean abortit = false;
                            for (int k = 0; k < ini.program.inivariants[variantindex].copElements.Length; k++)
                            {

                                // Turns the 1-based start and end columns into a 0-based start and
                                // a length of end - start + 1. For example, start 3 and end 7 give
                                // Substring(2, 5), which covers columns 3 to 7.
                                int startindex = ini.program.inivariants[variantindex].copElements[k].startindex;
                                startindex--;
                                if (startindex < 0) startindex = 0;
                                int lenght = 0;
                                int.TryParse(ini.program.inivariants[variantindex].copElements[k].value, out lenght);
                                lenght--;
                                if (lenght < 0) lenght = 0;
                                lenght = lenght - startindex + 1;

                                if ((ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() != "INS") && (ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() != "DEL"))
                                {
                                    if (startindex < insideline.Length)
                                    {
                                        // A field running past the line end is cut to stop before
                                        // the last character, which is the appended space. For
                                        // example, "ABCDEFG" plus the space, with start 3 and end
                                        // 10, gives length 5 and "CDEFG".
                                        if (startindex + lenght >= insideline.Length)
                                            lenght = insideline.Length - 1 - startindex;
                                        String length = insideline.Substring(startindex, lenght).Trim();

                                        // Parameter names are compared upper-cased with R, H and Z
                                        // here, while the column header keeps the original case.
                                        if ((ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() == "R") && (shortCoord_R != 0))
                                        {
                                            length = ShortenCoord(length, shortCoord_R);
                                        }

                                        if ((ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() == "H") && (shortCoord_H != 0))
                                        {
                                            length = ShortenCoord(length, shortCoord_H);
                                        }

                                        if ((ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() == "Z") && (shortCoord_Z != 0))
                                        {
                                            length = ShortenCoord(length, shortCoord_Z);
                                        }

                                        // Same bad-point rule as the separated reader: zero or
                                        // unparsable R or H rejects the point.
                                        if (ini.program.inivariants[variantindex].AutomaticSkipBadPoints)
                                        {
                                            if (ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() == "R")
                                            {
                                                double tryvalue = 0.0;
                                                double.TryParse(length.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out tryvalue);
                                                if (tryvalue == 0.0)
                                                {
                                                    abortit = true;
                                                }

                                            }

                                            if (ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() == "H")
                                            {

                                                double tryvalue = 0.0;
                                                double.TryParse(length.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out tryvalue);

                                                if (tryvalue == 0.0)
                                                {
                                                    abortit = true;
                                                }

                                            }


                                        }
                                        item.SubItems.Add(length);

                                    }
                                    else
                                    {
                                        // A field starting beyond the line gives an empty cell.
                                        // With AutomaticSkipBadPoints, an empty R or H marks the
                                        // point bad.
                                        item.SubItems.Add("");
                                        if (ini.program.inivariants[variantindex].AutomaticSkipBadPoints)
                                        {
                                            if (ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() == "R")
                                            {
                                                abortit = true;

                                            }

                                            if (ini.program.inivariants[variantindex].copElements[k].parameter.ToUpper() == "H")
                                            {
                                                abortit = true;
                                            }

                                        }
                                    }
                                }

                            }
                            // File name and directory always fill the last two columns.
                            item.SubItems.Add(coordFilesItems[j].SubItems[1].Text);
                            item.SubItems.Add(coordFilesItems[j].SubItems[2].Text);

                            for (int j2 = 0; j2 < item.SubItems.Count; j2++)
                            {


                                SizeF size = g.MeasureString(item.SubItems[j2].Text, listViews[variantindex].Font);
                                if (columnstringlength[j2] < size.Width)
                                    columnstringlength[j2] = (int)size.Width + 1;
                            }

                            if (abortit == false)
                            {
                                listViews[variantindex].Items.Add(item);
                                result.nrOfPoints++;
                            }
                            else
                            {
                                // The reported text is the line after the INS and DEL edits, not
                                // the raw line.
                                OndrawFeedback(new CErrorCodes("Gelesene Werte[" + insideline + "] \nDurch Variante [" + ini.program.inivariants[variantindex].VariantName + "] in Koordinatendatei [" + fname + "]", "Koordinate mit Fehlerhaftem R oder H Wert gefunden und ignoriert!", CErrorCodes.EccExceptions.warning));
                                result.nrOfBadPoints++;
                            }


                            i++;
                        }

                        listOfresults.Add(result);
                        sr.Close();

                    }
                    else { OndrawFeedback(new CErrorCodes("Durch Variante [" + ini.program.inivariants[variantindex].VariantName + "] zu lesendende Koordinatendatei [" + fname + "] nicht gefunden.", "Koordinatendatei nicht gefunden: " + fname, CErrorCodes.EccExceptions.error)); }
                }

            }

            #region "set optimized columnlength "
            for (int c2 = 0; c2 < listViews[variantindex].Columns.Count; c2++)
            {
                listViews[variantindex].Columns[c2].Width = columnstringlength[c2] + 10;
            }
            #endregion

            if (listViews[variantindex].Items.Count > 0)
            {
                if ((shortCoord_R != 0) || (shortCoord_H != 0) || (shortCoord_Z != 0))
                {
                    OndrawFeedback(new CErrorCodes("Mit Variante [" + ini.program.inivariants[variantindex].VariantName + "] gelesene Werte wurden gekürzt", "", CErrorCodes.EccExceptions.warning));
                }
            }

            return listOfresults;

        }

        /// <summary>
        /// Reads GSI files whose lines hold words made of a two-digit ID, five general-data
        /// characters and an 8- or 16-character payload, with one character between words. Words
        /// are kept by ID in gsiWordArray. When the station-start ID appears again, the kept words
        /// become one point, and after end of file one synthetic station word flushes the last
        /// point. The value for each column comes from the element configured for that letter and
        /// is converted according to its handling.
        /// </summary>
        private List<TPointImportResult> ReadCoordinateFiles_GSI(ListView.ListViewItemCollection coordFilesItems, int variantindex)
        {
            List<TPointImportResult> listOfresults = new List<TPointImportResult>();

            int i = 0;

            Graphics g = this.CreateGraphics();
            int[] columnstringlength = new int[listViews[variantindex].Columns.Count];

            for (int j = 0; j < listViews[variantindex].Columns.Count; j++)
            {
                SizeF size = g.MeasureString(listViews[variantindex].Columns[j].Text, listViews[variantindex].Font);
                columnstringlength[j] = (int)size.Width + 1;
            }

            int shortCoord_R = 0;
            int shortCoord_H = 0;
            int shortCoord_Z = 0;
            if (ini.program.inivariants[variantindex].ShortenCoords.Split(',').Length == 3)
            {
                int.TryParse(ini.program.inivariants[variantindex].ShortenCoords.Split(',')[0], out shortCoord_R);
                int.TryParse(ini.program.inivariants[variantindex].ShortenCoords.Split(',')[1], out shortCoord_H);
                int.TryParse(ini.program.inivariants[variantindex].ShortenCoords.Split(',')[2], out shortCoord_Z);
            }


            for (int j = 0; j < coordFilesItems.Count; j++)
            {
                if (coordFilesItems[j].Text == ini.program.inivariants[variantindex].VariantName)
                {
                    String fname = coordFilesItems[j].SubItems[2].Text + "\\" + coordFilesItems[j].SubItems[1].Text;

                    long nrOfLinesinFile = CountLinesInFile(fname);

                    mb.ProgressBarSize((int)nrOfLinesinFile);

                    if (File.Exists(fname))
                    {

                        TPointImportResult result;
                        result.nameOfFile = fname;
                        result.variantName = ini.program.inivariants[variantindex].VariantName;
                        result.nrOfPoints = 0;
                        result.nrOfBadPoints = 0;

                        StreamReader sr = new StreamReader(fname, Encoding.Default);

                        for (int c = 0; c < ini.program.inivariants[variantindex].Headlines; c++)
                        {
                            sr.ReadLine();
                        }


                        // check if file is 8 or 16 bit decimal
                        int GSIsize = 8;
                        // Scans up to 25 lines after the headlines. Any '*' switches to
                        // 16-character payloads; otherwise 8 is assumed.
                        for (int b = 0; b < 25; b++)
                        {
                            String templine = sr.ReadLine();

                            if (templine != null)
                            {
                                if (templine.Contains("*"))
                                {
                                    GSIsize = 16;
                                    break;
                                }
                            }
                        }
                        // Discards the reader's buffer before rewinding; without this, ReadLine
                        // would continue from text already buffered instead of from the file
                        // start. The headlines are then skipped again.
                        sr.DiscardBufferedData();
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        sr.BaseStream.Position = 0;

                        String line = null;

                        long linectr = 0;

                        long processedlines = 0;

                        for (int c = 0; c < ini.program.inivariants[variantindex].Headlines; c++)
                        {
                            sr.ReadLine();
                        }

                        // Holds the latest word seen for each ID, indexed by ID. It is not cleared
                        // between points, so a point lacking some ID shows that ID's value from an
                        // earlier point of the same file.
                        GSIword[] gsiWordArray = new GSIword[100];

                        Boolean startstation = true;

                        // The station-start ID is 11 unless an element with NextPoint handling
                        // names another ID; the last such element wins.
                        Byte stationstart = 11; // default pattern for good old GSI protocol

                        for (int j2 = 0; j2 < ini.program.inivariants[variantindex].gsiElements.Length; j2++)
                        {
                            if (ini.program.inivariants[variantindex].gsiElements[j2].GSI_handling == GSI_handling.NextPoint)
                            {
                                stationstart = ini.program.inivariants[variantindex].gsiElements[j2].GSI_ID;
                            }
                        }

                        Boolean abortreading = false;

                        // Loops once more after end of file. The first null line sets
                        // abortreading, a synthetic station word is parsed to emit the pending
                        // point, and the next null read ends the loop.
                        while ((((line = sr.ReadLine()) != null) || (abortreading == false)))
                        {
                            if (line == null) abortreading = true;


                            linectr++;
                            // Progress here counts physical lines, not points.
                            if (((linectr % (((int)nrOfLinesinFile / 100) + 1)) == 0))
                            {
                                mb.ProgressBarValue((int)linectr);

                                Application.DoEvents();
                                if (mb.Visible == false)
                                {
                                    break;
                                }
                            }

                            // One item per line; it is filled only if this line closes a point.
                            ListViewItem item = new ListViewItem((variantindex + 1).ToString() + i.ToString());

                            if (abortreading == false)
                            {
                                // Strips every '*' before splitting into words.
                                line = line.Replace("*", "");
                            }
                            else
                            {
                                // The synthetic line is the station ID followed by zero general
                                // data and a zero payload of the detected size, for example
                                // "110000+00000000" for ID 11 and size 8.
                                if (GSIsize == 8)
                                {
                                    line = stationstart.ToString() + "0000+00000000";
                                }

                                if (GSIsize == 16)
                                {
                                    line = stationstart.ToString() + "0000+0000000000000000";
                                }
                            }


                            String[] gsiWords = GetGSIwords(line, GSIsize);
                            
                            for (int j3 = 0; j3 < gsiWords.Length; j3++)
                            {
                                GSIword temp;
                                temp = new GSIword();
                                temp = GetGSIword(gsiWords[j3]);


                                // A station word after the first one, or the final flush, closes
                                // the point built from the words kept so far. The station word
                                // itself is then stored as the start of the next point.
                                if (((temp.word_ID == stationstart) && (startstation == false)) || (abortreading))
                                {
                                    processedlines++;


                                    Boolean abortit = false;

                                    // Columns 1 to Count-3 are the parameter columns. They are all
                                    // first filled with empty text so they can be set by index.
                                    for (int j4 = 1; j4 < listViews[variantindex].Columns.Count - 2; j4++)
                                    {
                                        item.SubItems.Add("");     
                                    }

                                    for (int j4 = 1; j4 < listViews[variantindex].Columns.Count - 2; j4++)
                                    {
                                        // Finds which single letter A to Z the column header
                                        // names, since (char)(65+k) runs from A to Z. Headers that
                                        // are not an underscore plus one capital letter stay
                                        // empty.
                                        for (int k = 0; k < 26; k++)
                                        {
                                            String gsiparam = ((char)(65 + k)).ToString();
                                            if (listViews[variantindex].Columns[j4].Text == "_" + gsiparam)
                                            {
                                                String length = this.getGSIvalue4parameter(gsiparam, variantindex, gsiWordArray);


                                                if ((gsiparam == "R") && (shortCoord_R != 0))
                                                {
                                                    length = ShortenCoord(length, shortCoord_R);
                                                }

                                                if ((gsiparam == "H") && (shortCoord_H != 0))
                                                {
                                                    length = ShortenCoord(length, shortCoord_H);
                                                }

                                                if ((gsiparam == "Z") && (shortCoord_Z != 0))
                                                {
                                                    length = ShortenCoord(length, shortCoord_Z);
                                                }

                                                // SubItems[j4] lines up with column j4 because of
                                                // the padding above.
                                                item.SubItems[j4].Text = length;

                                                

                                                // Same bad-point rule as the other readers, applied
                                                // to the columns _R and _H.
                                                if (ini.program.inivariants[variantindex].AutomaticSkipBadPoints)
                                                {
                                                    if (("_R" == "_" + gsiparam)||("_H" == "_" + gsiparam))
                                                    {
                                               
                                                        double tryvalue = 0.0;
                                                        double.TryParse(length.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out tryvalue);

                                                        if (tryvalue == 0.0)
                                                        {
                                                            abortit = true;
                                                        }

                                                    }
                                                    
                                                }

                                            }
                                        }
                                    }


                                    item.SubItems.Add(coordFilesItems[j].SubItems[1].Text);

                                    item.SubItems.Add(coordFilesItems[j].SubItems[2].Text);

                                    for (int j2 = 0; j2 < item.SubItems.Count; j2++)
                                    {


                                        SizeF size = g.MeasureString(item.SubItems[j2].Text, listViews[variantindex].Font);
                                        if (columnstringlength[j2] < size.Width)
                                            columnstringlength[j2] = (int)size.Width + 1;
                                    }

                                    if (abortit == false)
                                    {
                                        listViews[variantindex].Items.Add(item);
                                        result.nrOfPoints++;
                                    }
                                    else
                                    {
                                        // The reported line is the line of the closing station
                                        // word without '*', or the synthetic line at the flush.
                                        OndrawFeedback(new CErrorCodes("Gelesene Werte[" + line + "] \nDurch Variante [" + ini.program.inivariants[variantindex].VariantName + "] in Koordinatendatei [" + fname + "]", "Koordinate mit Fehlerhaftem R oder H Wert gefunden und ignoriert!", CErrorCodes.EccExceptions.warning));

                                        result.nrOfBadPoints++;
                                    }


                                    // The ID counter advances for bad points too.
                                    i++;

                                    gsiWordArray[temp.word_ID] = temp;
                                }
                                else
                                {
                                    // Stores IDs 0 to 99. A word with ID 11 clears startstation
                                    // regardless of the configured station-start ID, so apart from
                                    // the final flush no point is emitted before an ID 11 word has
                                    // been seen in this file.
                                    if (temp.word_ID >= 0 && temp.word_ID < 100)
                                        gsiWordArray[temp.word_ID] = temp;

                                    if (temp.word_ID == 11)
                                        startstation = false;
                                }
                            }


                        }

                        listOfresults.Add(result);
                        sr.Close();

                    }
                    else { OndrawFeedback(new CErrorCodes("Durch Variante [" + ini.program.inivariants[variantindex].VariantName + "] zu lesendende Koordinatendatei [" + fname + "] nicht gefunden.", "Koordinatendatei nicht gefunden: " + fname, CErrorCodes.EccExceptions.error)); }
                }
                
            }

            #region "set optimized columnlength "
            for (int c2 = 0; c2 < listViews[variantindex].Columns.Count; c2++)
            {
                listViews[variantindex].Columns[c2].Width = columnstringlength[c2] + 10;
            }
            #endregion

            if (listViews[variantindex].Items.Count > 0)
            {
                if ((shortCoord_R != 0) || (shortCoord_H != 0) || (shortCoord_Z != 0))
                {
                    OndrawFeedback(new CErrorCodes("Mit Variante [" + ini.program.inivariants[variantindex].VariantName + "] gelesene Werte wurden gekürzt", "", CErrorCodes.EccExceptions.warning));
                }
            }
            return listOfresults;
        }

        /// <summary>
        /// Word layout: two-digit ID, five single-character general-data fields, then the payload
        /// from index 7 on. Input shorter than 7 characters gives an empty word. An ID that is not numeric
        /// leaves word_ID at 0.
        /// </summary>
        private GSIword GetGSIword(String inputword)
        {
            GSIword sendword;
            sendword = new GSIword();
            if (inputword.Length < 7) return sendword;

            Byte.TryParse(inputword.Substring(0, 2), out sendword.word_ID);
            sendword.word_generaldata = new GSIgeneraldata();
            sendword.word_generaldata.val1_unused = inputword[2];
            sendword.word_generaldata.val2_compensator = inputword[3];
            sendword.word_generaldata.val3_typeofinput = inputword[4];
            sendword.word_generaldata.val4_measuringunit = inputword[5];
            sendword.word_generaldata.val5_algebraicsign = inputword[6];
            sendword.word_payload = inputword.Substring(7);
            return sendword;
        }

        /// <summary>
        /// Splits a line into words of GSIsize+7 characters and skips one character between words.
        /// Any remainder becomes the last word. For example, with size 8 a 31-character line gives
        /// the words at 0–14 and 16–30.
        /// </summary>
        private String[] GetGSIwords(String input, int GSIsize)
        {
            List<String> returnwords = new List<string>();

            int ctr = 0;
            GSIsize = GSIsize + 7;
            while (ctr + GSIsize < input.Length)
            {
                returnwords.Add(input.Substring(ctr, GSIsize));
                ctr += GSIsize + 1;
            }

            if (ctr < input.Length)
                returnwords.Add(input.Substring(ctr));

            return returnwords.ToArray();
        }

        /// <summary>
        /// Finds the configured element for the letter parameter and returns its converted value.
        /// If several elements share the letter, the last one wins; if none matches, the result is
        /// an empty string.
        /// </summary>
        private string getGSIvalue4parameter(string parameter, int variantindex, GSIword[] GSIwords)
        {
            String returnvalue = "";

            if (ini.program.inivariants[variantindex].gsiElements != null)
            {
                for (int kzae = 0; kzae < ini.program.inivariants[variantindex].gsiElements.Length; kzae++)
                {
                    if (ini.program.inivariants[variantindex].gsiElements[kzae].parameter == parameter)
                    {
                        returnvalue = getGSIvalue(ini.program.inivariants[variantindex].gsiElements[kzae], GSIwords);
                    }
                }
            }

            return returnvalue;

        }

        /// <summary>
        /// Searches all kept words for the element's GSI_ID and converts the match according to its
        /// handling. The last matching slot wins, and no match gives an empty string. NextPoint and
        /// OnlyGeneralData both return the four general-data characters without the sign.
        /// </summary>
        private string getGSIvalue(IniManager.TGSIParameter gsiparam, GSIword[] GSIwords)
        {
            String returnvalue = "";
            

            for (int j = 0; j < GSIwords.Length; j++)
            {
                if (GSIwords[j].word_ID == gsiparam.GSI_ID)
                {
                    switch (gsiparam.GSI_handling)
                    {
                        case IniManager.GSI_handling.NextPoint:
                            {
                                returnvalue = this.convertGSI2generaldata(GSIwords[j]);
                                break;
                            }
                        case IniManager.GSI_handling.AsNumber:
                            {
                                returnvalue = this.convertGSI2numeric(GSIwords[j]);
                                break;
                            }

                        case IniManager.GSI_handling.OnlyPrefix:
                            {
                                returnvalue = this.convertGSI2prefix(GSIwords[j]);
                                break;
                            }

                        case IniManager.GSI_handling.OnlyGeneralData:
                            {
                                returnvalue = this.convertGSI2generaldata(GSIwords[j]);
                                break;
                            }

                        case IniManager.GSI_handling.Payload:
                            {
                                returnvalue = GSIwords[j].word_payload;
                                break;
                            }

                        case IniManager.GSI_handling.PayloadAsText:
                            {
                                // Drops leading zeros and blanks, so "0000ABC1" becomes "ABC1".
                                returnvalue = GSIwords[j].word_payload.TrimStart(new char[] { '0', ' ' });
                                break;
                            }

                        case IniManager.GSI_handling.AsDate:
                            {
                                returnvalue = this.convertGSI2date(GSIwords[j]);
                                break;
                            }

                        case IniManager.GSI_handling.FullGSIword:
                            {
                                returnvalue = this.convertGSI2fullword(GSIwords[j]);
                                break;
                            }

                        default:
                            {
                                returnvalue = GSIwords[j].word_payload;
                                break;
                            }
                    }

                }
            }
            return returnvalue;
        }


        /// <summary>
        /// Inserts a decimal point according to the unit character: three digits from the right for
        /// 0 or 1, five for 2, 3, 4 or 8, and four for 5, 6 or 7; other units keep the payload as
        /// an integer. A '-' sign is prefixed, then the text is parsed and printed invariantly,
        /// which drops leading zeros; an unparsable value becomes "0". For example, payload
        /// 00012345 with unit 0 and sign '-' gives -12.345.
        /// </summary>
        private string convertGSI2numeric(GSIword gsiword)
        {
            String value = gsiword.word_payload;
            if ((gsiword.word_generaldata.val4_measuringunit == '0') || (gsiword.word_generaldata.val4_measuringunit == '1'))//mm
            {
                value = value.Insert(value.Length - 3, ".");
            }
            if ((gsiword.word_generaldata.val4_measuringunit == '2') || (gsiword.word_generaldata.val4_measuringunit == '3') || (gsiword.word_generaldata.val4_measuringunit == '4') || (gsiword.word_generaldata.val4_measuringunit == '8'))
            {
                value = value.Insert(value.Length - 5, ".");
            }
            if ((gsiword.word_generaldata.val4_measuringunit == '5') || (gsiword.word_generaldata.val4_measuringunit == '6') || (gsiword.word_generaldata.val4_measuringunit == '7'))
            {
                value = value.Insert(value.Length - 4, ".");
            }
            if (gsiword.word_generaldata.val5_algebraicsign == '-')
                value = gsiword.word_generaldata.val5_algebraicsign.ToString() + value;

            double valueConv = 0.0;
            double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out valueConv);

            return valueConv.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Rebuilds the word text from the ID, all five general-data characters and the payload;
        /// the ID is written as a plain number.
        /// </summary>
        private string convertGSI2fullword(GSIword gsiword)
        {


            String returnvalue = "";
            returnvalue = returnvalue + gsiword.word_ID.ToString() +
            gsiword.word_generaldata.val1_unused.ToString() +
            gsiword.word_generaldata.val2_compensator.ToString() +
            gsiword.word_generaldata.val3_typeofinput.ToString() +
            gsiword.word_generaldata.val4_measuringunit.ToString() +
            gsiword.word_generaldata.val5_algebraicsign.ToString() +
            gsiword.word_payload;

            return returnvalue;
        }

 
        /// <summary>
        /// The ID plus the first four general-data characters, without sign and payload.
        /// </summary>
        private string convertGSI2prefix(GSIword gsiword)
        {
            String returnvalue = "";
            returnvalue = returnvalue + gsiword.word_ID.ToString() +
            gsiword.word_generaldata.val1_unused.ToString() +
            gsiword.word_generaldata.val2_compensator.ToString() +
            gsiword.word_generaldata.val3_typeofinput.ToString() +
            gsiword.word_generaldata.val4_measuringunit.ToString();

            return returnvalue;
        }

        /// <summary>
        /// The four general-data characters before the sign, without the ID.
        /// </summary>
        private string convertGSI2generaldata(GSIword gsiword)
        {
            String returnvalue = "";
            returnvalue = returnvalue +
            gsiword.word_generaldata.val1_unused.ToString() +
            gsiword.word_generaldata.val2_compensator.ToString() +
            gsiword.word_generaldata.val3_typeofinput.ToString() +
            gsiword.word_generaldata.val4_measuringunit.ToString();

            return returnvalue;
        }

        /// <summary>
        /// Inserts dots before the last two and the last four digits, then reverses the groups. For
        /// example, "12345678" becomes "1234.56.78", and its last ten characters are reordered to
        /// "78.56.1234". Payloads under four characters give an empty string; results shorter than
        /// ten characters are returned with dots but not reordered.
        /// </summary>
        private String convertGSI2date(GSIword gsiword)
        {
            String returnvalue = "";
            String value = gsiword.word_payload;

            if (value.Length >= 4) returnvalue = returnvalue + value.Insert(value.Length - 2, ".").Insert(value.Length - 4, ".");
            if (returnvalue.Length >= 10)
                returnvalue = returnvalue.Substring(returnvalue.Length - 10);
            if (returnvalue.Length == 10)
                returnvalue = returnvalue.Substring(8) + "." + returnvalue.Substring(5, 2) + "." + returnvalue.Substring(0, 4);
            return returnvalue;
        }

        /// <summary>
        /// One parsed word. Default instances, such as unfilled array slots, have ID 0 and a null
        /// payload.
        /// </summary>
        private struct GSIword
        {
            public Byte word_ID;
            public GSIgeneraldata word_generaldata;
            public String word_payload;
        }

        /// <summary>
        /// The five characters between ID and payload, in file order.
        /// </summary>
        private struct GSIgeneraldata
        {
            public char val1_unused;
            public char val2_compensator;
            public char val3_typeofinput;
            public char val4_measuringunit;
            public char val5_algebraicsign;
        }

        /// <summary>
        /// Per-file tally returned by the readers and summed in the Shown handler.
        /// </summary>
        private struct TPointImportResult
        {
            public long nrOfPoints;
            public long nrOfBadPoints;
            public string nameOfFile;
            public string variantName;
        }
        #endregion

        /// <summary>
        /// Closes without drawing anything further; DialogResult keeps its current value.
        /// </summary>
        void Button_CloseWindowClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the conversion log in Notepad if the file exists; a failure to start the process
        /// is ignored.
        /// </summary>
        void Button_ShowImportReportClick(object sender, EventArgs e)
        {

            String impoertrepoartfile = CConversionResults.getLogFilename();

            if (File.Exists(impoertrepoartfile))
            {
                Process myProcess = new Process();
                myProcess.StartInfo.FileName = "notepad.exe";
                myProcess.StartInfo.Arguments = "\"" + impoertrepoartfile + "\"";
                myProcess.StartInfo.UseShellExecute = false;
                myProcess.StartInfo.RedirectStandardOutput = false;
                try
                {
                    myProcess.Start();
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Releases designer components such as the tool tip before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tab control fills the upper row of a two-row table whose lower
        /// 70-pixel row holds a two-row button grid. That grid has five columns, with fixed 160-
        /// and 120-pixel columns around a stretching middle column. Each button is wired to the
        /// click handler above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ImportedPoints));
            this.tabControl_Variants = new System.Windows.Forms.TabControl();
            this.button_AddToDatabase = new System.Windows.Forms.Button();
            this.button_RemovePoint = new System.Windows.Forms.Button();
            this.button_DrawInCAD = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button_CloseWindow = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.button_ShowImportReport = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Variants
            // 
            this.tabControl_Variants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Variants.Location = new System.Drawing.Point(3, 3);
            this.tabControl_Variants.Name = "tabControl_Variants";
            this.tabControl_Variants.SelectedIndex = 0;
            this.tabControl_Variants.Size = new System.Drawing.Size(586, 317);
            this.tabControl_Variants.TabIndex = 2;
            // 
            // button_AddToDatabase
            // 
            this.button_AddToDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_AddToDatabase.Location = new System.Drawing.Point(3, 3);
            this.button_AddToDatabase.Name = "button_AddToDatabase";
            this.button_AddToDatabase.Size = new System.Drawing.Size(154, 26);
            this.button_AddToDatabase.TabIndex = 1;
            this.button_AddToDatabase.Text = "Zu Datenbank hinzufügen";
            this.toolTip1.SetToolTip(this.button_AddToDatabase, "Punktliste in Datenbank einfügen");
            this.button_AddToDatabase.UseVisualStyleBackColor = true;
            this.button_AddToDatabase.Click += new System.EventHandler(this.Button_AddToDatabaseClick);
            // 
            // button_RemovePoint
            // 
            this.button_RemovePoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_RemovePoint.Location = new System.Drawing.Point(163, 3);
            this.button_RemovePoint.Name = "button_RemovePoint";
            this.button_RemovePoint.Size = new System.Drawing.Size(154, 26);
            this.button_RemovePoint.TabIndex = 1;
            this.button_RemovePoint.Text = "markierte Punkte entfernen";
            this.toolTip1.SetToolTip(this.button_RemovePoint, "Markierte Punkt(e) aus der Liste entfernen");
            this.button_RemovePoint.UseVisualStyleBackColor = true;
            this.button_RemovePoint.Click += new System.EventHandler(this.Button_RemovePointClick);
            // 
            // button_DrawInCAD
            // 
            this.button_DrawInCAD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_DrawInCAD.Location = new System.Drawing.Point(475, 35);
            this.button_DrawInCAD.Name = "button_DrawInCAD";
            this.button_DrawInCAD.Size = new System.Drawing.Size(114, 26);
            this.button_DrawInCAD.TabIndex = 1;
            this.button_DrawInCAD.Text = "Zeichne Punkte";
            this.toolTip1.SetToolTip(this.button_DrawInCAD, "Punkte von allen Varianten in die aktuell offene CAD Zeichnung einfügen");
            this.button_DrawInCAD.UseVisualStyleBackColor = true;
            this.button_DrawInCAD.Click += new System.EventHandler(this.Button_DrawInCADClick);
            // 
            // button_CloseWindow
            // 
            this.button_CloseWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_CloseWindow.Location = new System.Drawing.Point(355, 35);
            this.button_CloseWindow.Name = "button_CloseWindow";
            this.button_CloseWindow.Size = new System.Drawing.Size(114, 26);
            this.button_CloseWindow.TabIndex = 4;
            this.button_CloseWindow.Text = "Fenster schließen";
            this.button_CloseWindow.UseVisualStyleBackColor = true;
            this.button_CloseWindow.Click += new System.EventHandler(this.Button_CloseWindowClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tabControl_Variants, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(592, 393);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel2.Controls.Add(this.button_AddToDatabase, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_RemovePoint, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_DrawInCAD, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.button_CloseWindow, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.button_ShowImportReport, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 326);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(592, 64);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // button_ShowImportReport
            // 
            this.button_ShowImportReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_ShowImportReport.Location = new System.Drawing.Point(3, 35);
            this.button_ShowImportReport.Name = "button_ShowImportReport";
            this.button_ShowImportReport.Size = new System.Drawing.Size(154, 26);
            this.button_ShowImportReport.TabIndex = 5;
            this.button_ShowImportReport.Text = "letzten Import Bericht laden";
            this.button_ShowImportReport.UseVisualStyleBackColor = true;
            this.button_ShowImportReport.Click += new System.EventHandler(this.Button_ShowImportReportClick);
            // 
            // Form_ImportedPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 393);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 420);
            this.Name = "Form_ImportedPoints";
            this.Text = "Punktparser";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
