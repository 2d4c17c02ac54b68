/*
 * Loads coordinate point files, grouped by the variants configured in _ini, into one ListView per
 * variant on its own tab, then hands the points to a CAD drawer or collects them for transfer. The
 * constructor builds each tab's columns from the variant's read technique. When the form is shown,
 * Form_ImportedPointsShown sends each variant to the separator, fixed-column or GSI reader,
 * reports per-file counts through the drawFeedback event and removes tabs that stayed empty.
 * listViews and the tab pages are kept at matching indices, and StartDrawing pairs tabs with
 * variants by name. In silent mode the form stays invisible, then draws and closes on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace norlera
{
    /// <summary>
    /// The caller reads the outcome from DialogResult: it stays Abort unless StartDrawing ran,
    /// which sets OK and fills TransferedPointsList.
    /// </summary>
    public class FormImportPoints : Form
    {
        /// <summary>
        /// Variant settings; inivariants is in the same order as the tabs and list views the
        /// constructor builds, so index i means the same variant in all three.
        /// </summary>
        private readonly norlera.IniManager.Cinimanager _ini;
        /// <summary>
        /// Holds the tabs created per variant. Later code reads tabControl_Variants.TabPages, which
        /// loses entries as empty tabs are disposed, while this array keeps its original length.
        /// </summary>
        private TabPage[] tabPages;
        /// <summary>
        /// Parallel to the tab pages: entry i sits on tab i. The readers index it by variant index,
        /// which holds until Form_ImportedPointsShown removes empty entries together with their
        /// tabs.
        /// </summary>
        private readonly List<ListView> listViews;

        /// <summary>
        /// Files to import: each item's Text names the variant that reads it, SubItems[1] is the
        /// file name and SubItems[2] its directory. The readers join them as directory, backslash,
        /// file name.
        /// </summary>
        private ListView.ListViewItemCollection coordFilesItems;
        /// <summary>
        /// When true, the form is made invisible, and loading is followed by drawing and closing
        /// with no user input.
        /// </summary>
        private bool silentrunning;

        /// <summary>
        /// Filled by StartDrawing; it holds points only in coordinate transfer mode and is an empty
        /// array otherwise.
        /// </summary>
        public KeyValuePair<double[], string[]>[] TransferedPointsList;

        // Event
        public event EventHandler<cc_toolsFeedbackEventArgs> drawFeedback;

        /// <summary>
        /// Raises drawFeedback with the given message. The handler is copied to a local first, so
        /// an unsubscribe between the null check and the call cannot leave a null delegate.
        /// </summary>
        protected void OndrawFeedback(CErrorCodes data)
        {
            var handler = drawFeedback;
            if (handler != null)
            {
                handler(this, new cc_toolsFeedbackEventArgs(data));
            }
        }

        /// <summary>
        /// Builds one tab and list view per variant, with the columns ID, one '_'-prefixed column
        /// per parameter, then Dateiname and Pfad. The readers rely on this layout: they fill
        /// subitem x+1 for parameter x and put file name and directory in the last two subitems.
        /// </summary>
        public FormImportPoints(ListView.ListViewItemCollection coordFilesItems, norlera.IniManager.Cinimanager ini, bool runningmode)
        {
            _ini = ini;
            silentrunning = runningmode;
            this.coordFilesItems = coordFilesItems;

            InitializeComponent();

            // Stays Abort unless StartDrawing later sets OK, so closing the form by any other path
            // reports that nothing was drawn.
            DialogResult = DialogResult.Abort;

            // Grows the form by the difference between the system frame border and caption metrics
            // and fixed offsets.
            var sizefix = new Size(SystemInformation.FrameBorderSize.Width - 4, SystemInformation.FrameBorderSize.Height - 4);

            sizefix.Height += SystemInformation.CaptionHeight - 19;
            this.Size += sizefix;

            // The title comes from a shared template with the dialog name filled in.
            this.Text = this.Text = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Punktverarbeitung");

            // In coordinate transfer mode the draw button collects points instead of drawing, so
            // only its label changes here.
            if (ProgramData.CADProgram == calmeno.LicenseManager.ECADprogram.CoordTransfer)
            {
                this.button_DrawInCAD.Text = "Transferiere Punkte";                
            }

            var closebuttontext = @"Programm beenden und Änderungen in {CADPROGRAM} anzeigen";
            switch (ProgramData.CADProgram)
            {
                case calmeno.LicenseManager.ECADprogram.AutoCAD:
                    closebuttontext.Replace("{CADPROGRAM}", "AutoCAD");
                    break;
                case calmeno.LicenseManager.ECADprogram.MicroStation:
                    closebuttontext.Replace("{CADPROGRAM}", "MicroStation");
                    break;
                case calmeno.LicenseManager.ECADprogram.None:
                    closebuttontext = @"Programm beenden";
                    break;
            }
            this.toolTip1.SetToolTip(this.button_CloseWindow, "Fenster schließen und zum Hauptmenu zurückkehren" +
                "\n" + "Achtung: Alle bereits geladenen Koordinatenpunkte gehen verloren!");

            // One list view and one tab per variant, created in variant order so that index i
            // refers to variant i.
            listViews = new List<ListView>();
            this.tabPages = new System.Windows.Forms.TabPage[_ini.program.inivariants.Count];
            for (var i = 0; i < _ini.program.inivariants.Count(); i++)
            {
                var newlistView = new ListView();
                newlistView.FullRowSelect = true;
                newlistView.Location = new System.Drawing.Point(1, 1);
                newlistView.Name = @"listView_points" + i;
                newlistView.Size = new System.Drawing.Size(580, 290);
                newlistView.TabIndex = i;
                newlistView.UseCompatibleStateImageBehavior = false;
                newlistView.View = View.Details;

                this.tabPages[i] = new System.Windows.Forms.TabPage();
                this.tabPages[i].SuspendLayout();

                this.tabControl_Variants.Controls.Add(this.tabPages[i]);
                this.tabPages[i].Controls.Add(newlistView);
                this.tabPages[i].Location = new System.Drawing.Point(4, 22);
                // Name and Text both carry the variant name. StartDrawing matches tabs to variants
                // by Text, which stays correct after empty tabs are removed and indices shift.
                this.tabPages[i].Name = _ini.program.inivariants[i].VariantName;
                this.tabPages[i].Padding = new System.Windows.Forms.Padding(3);
                this.tabPages[i].Size = new System.Drawing.Size(582, 294);
                this.tabPages[i].TabIndex = i;
                this.tabPages[i].Text = _ini.program.inivariants[i].VariantName;
                this.tabPages[i].UseVisualStyleBackColor = true;

                this.tabPages[i].ResumeLayout(false);

                ColumnHeader colHeader;

                colHeader = new ColumnHeader();
                // Initial widths scale with the font size; each reader later replaces them with
                // measured text widths plus 10.
                colHeader.Width = Convert.ToInt32(3 * newlistView.Font.SizeInPoints);
                colHeader.TextAlign = HorizontalAlignment.Right;
                colHeader.Text = @"ID";
                newlistView.Columns.Add(colHeader);
                // Technique 0 (separated values) takes its columns from the comma list in
                // ParameterArray, so "R,H,Z" gives _R, _H and _Z. Without a ParameterArray or a
                // Separator, no parameter columns are added.
                if ((_ini.program.inivariants[i].CoordReadTechnique == 0) &
                    (_ini.program.inivariants[i].ParameterArray != null) &
                    (_ini.program.inivariants[i].Separator != null))
                {
                    List<string> tempParameterList = new List<string>(_ini.program.inivariants[i].ParameterArray.Split(new char[] { ',' }));

                    for (var j = 0; j < tempParameterList.Count(); j++)
                    {
                        colHeader = new ColumnHeader();
                        colHeader.Width = Convert.ToInt32(4 * newlistView.Font.SizeInPoints);
                        colHeader.TextAlign = HorizontalAlignment.Right;
                        colHeader.Text = @"_" + tempParameterList[j];
                        newlistView.Columns.Add(colHeader);
                    }
                }

                // Technique 1 (fixed columns) adds one column per copElements entry except the INS
                // and DEL edit instructions, compared case-insensitively. This keeps the column
                // order the same as the order in which ReadCoordinateFiles_ColumnOriented adds
                // values.
                if ((_ini.program.inivariants[i].CoordReadTechnique == 1) &
                    (_ini.program.inivariants[i].copElements != null))
                {
                    for (var j = 0; j < _ini.program.inivariants[i].copElements.Length; j++)
                    {
                        if ((_ini.program.inivariants[i].copElements[j].parameter.ToUpper() != "DEL") &
                            (_ini.program.inivariants[i].copElements[j].parameter.ToUpper() != "INS"))
                        {
                            colHeader = new ColumnHeader();
                            colHeader.Width = Convert.ToInt32(4 * newlistView.Font.SizeInPoints);
                            colHeader.TextAlign = HorizontalAlignment.Right;
                            colHeader.Text = @"_" + _ini.program.inivariants[i].copElements[j].parameter;
                            newlistView.Columns.Add(colHeader);
                        }
                    }
                }

                // Technique 2 (GSI) adds a column for every gsiElements entry.
                // ReadCoordinateFiles_GSI fills only those whose header is '_' plus a single
                // letter A to Z.
                if ((_ini.program.inivariants[i].CoordReadTechnique == 2) &
                    (_ini.program.inivariants[i].gsiElements != null))
                {
                    for (var j = 0; j < _ini.program.inivariants[i].gsiElements.Length; j++)
                    {
                        colHeader = new ColumnHeader();
                        colHeader.Width = Convert.ToInt32(4 * newlistView.Font.SizeInPoints);
                        colHeader.TextAlign = HorizontalAlignment.Right;
                        colHeader.Text = @"_" + _ini.program.inivariants[i].gsiElements[j].parameter;
                        newlistView.Columns.Add(colHeader);
                    }
                }

                // The last two columns always hold file name and directory, so every reader adds
                // these two subitems after the parameter values.
                colHeader = new ColumnHeader();
                colHeader.Width = Convert.ToInt32(8 * newlistView.Font.SizeInPoints);
                colHeader.TextAlign = HorizontalAlignment.Right;
                colHeader.Text = @"Dateiname";
                newlistView.Columns.Add(colHeader);

                colHeader = new ColumnHeader();
                colHeader.Width = Convert.ToInt32(8 * newlistView.Font.SizeInPoints);
                colHeader.TextAlign = HorizontalAlignment.Right;
                colHeader.Text = @"Pfad";
                newlistView.Columns.Add(colHeader);

                // Docking fills the tab and overrides the fixed size set above.
                newlistView.Dock = DockStyle.Fill;

                listViews.Add(newlistView);
            }

            // Loading starts from the Shown event, after the window handle exists; in silent mode
            // the same handler also draws and closes.
            Shown += Form_ImportedPointsShown;

            // Silent mode hides every control and makes the window fully transparent and tiny, so
            // nothing shows while the Shown handler works.
            if (silentrunning)
            {
                tabControl_Variants.Visible = false;
                button_DrawInCAD.Visible = false;
                button_RemovePoint.Visible = false;
                button_ShowImportReport.Visible = false;
                Visible = false;
                this.ShowInTaskbar = false;
                this.MinimumSize = new Size(0, 0);
                this.MaximumSize = new Size(640, 10);
                this.Opacity = 0;
            }
        }

        /// <summary>
        /// Runs when the form appears: it loads every variant's files, reports timing and counts,
        /// removes empty tabs and, in silent mode, draws and closes.
        /// </summary>
        private void Form_ImportedPointsShown(object sender, EventArgs e)
        {
            // The wait dialog offers a cancel button. The readers poll IsCanceled at progress
            // steps and stop reading the current file when it is set.
            Core.WaitService.ShowCancelButton = true;
            Core.WaitService.Show("Die Koordinaten-Dateien werden geladen." + "\n" + "Dieser Vorgang kann einige Sekunden dauern.");

            DateTime date1 = DateTime.Now;
            OndrawFeedback(new CErrorCodes("", "Koordinatenimport gestartet am: " + DateTime.Now.ToString(), CErrorCodes.EccExceptions.info));

            var importresults = new List<TPointImportResult>();

            for (var i = 0; i < _ini.program.inivariants.Count(); i++)
            {
                // BeginUpdate and EndUpdate suspend repainting while a reader adds many items to
                // the list.
                listViews[i].BeginUpdate();
                // The variant's CoordReadTechnique picks the reader; each reader returns one
                // result per existing file assigned to that variant.
                switch (_ini.program.inivariants[i].CoordReadTechnique)
                {
                    case 0:
                        importresults.AddRange(ReadCoordinateFiles_viaParameter(coordFilesItems, i));
                        break;
                    case 1:
                        importresults.AddRange(ReadCoordinateFiles_ColumnOriented(coordFilesItems, i));
                        break;
                    case 2:
                        importresults.AddRange(ReadCoordinateFiles_GSI(coordFilesItems, i));
                        break;
                    // An unknown technique loads nothing for this variant, so its tab is removed
                    // below as empty.
                    default:
                        MessageBox.Show(@"Einlesetechnik [" + _ini.program.inivariants[i].CoordReadTechnique + @"] von Variante [" + _ini.program.inivariants[i].VariantName + @"] nicht bekannt. Koordinatendateien nicht gelesen.", "Unbekannte Einlesetechnik", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                }
                listViews[i].EndUpdate();
            }

            // Cancelling does not discard points already read; it only adds a warning, and the
            // loaded lists are kept.
            if (Core.WaitService.IsCanceled)
            {
                OndrawFeedback(new CErrorCodes("", "Einlesen der Koordinaten durch Benutzer vorzeitig abgebrochen!", CErrorCodes.EccExceptions.warning));
            }
            Core.WaitService.Close();

            // Time is measured from before the first file and reported through TotalSeconds, so
            // two and a half seconds show as 2.5s.
            TimeSpan span = DateTime.Now - date1;
            OndrawFeedback(new CErrorCodes("", @"Dauer zum Einlesen der Koordinaten: " + span.TotalSeconds + "s", CErrorCodes.EccExceptions.info));

            long globalnrOfPoints = 0;
            long globalnrOfBadPoints = 0;

            var Reportstring = "";
            // One feedback line per file with its point count. The detail text mentions ignored
            // bad points only when there were any and is empty otherwise.
            for (var i = 0; i < importresults.Count; i++)
            {
                Reportstring = "";
                if (importresults[i].nrOfBadPoints > 0)
                {
                    Reportstring = @"Weitere " + importresults[i].nrOfBadPoints + @" Punkte mit fehlerhaftem R oder H Wert wurden ignoriert.";
                }
                OndrawFeedback(new CErrorCodes(Reportstring, importresults[i].nrOfPoints + @" mit Variante [" + importresults[i].variantName + @"] gelesene Punkte aus Datei: " + importresults[i].nameOfFile, CErrorCodes.EccExceptions.info));
                globalnrOfPoints += importresults[i].nrOfPoints;
                globalnrOfBadPoints += importresults[i].nrOfBadPoints;
            }
            Reportstring = "";
            if (globalnrOfBadPoints > 0)
            {
                Reportstring = @"Insgesamt wurden weitere " + globalnrOfBadPoints + @" Punkte mit fehlerhaftem R oder H Wert ignoriert.";
            }
            // Grand totals across all variants and files, in the same form as the per-file lines.
            OndrawFeedback(new CErrorCodes(Reportstring, globalnrOfPoints + @" gelesene Punkte insgesamt.", CErrorCodes.EccExceptions.info));

            // Walks backwards, so removing entry i does not shift the lower indices still to be
            // checked, and listViews stays aligned with the tab pages. Disposing a TabPage also
            // removes it from the tab control.
            for (var i = listViews.Count - 1; i >= 0; i--)
            {
                if (listViews[i].Items.Count == 0)
                {
                    tabControl_Variants.TabPages[i].Dispose();
                    listViews.RemoveAt(i);
                }
            }

            // In silent mode nothing waits for the user: points are drawn or collected, and the
            // form closes with DialogResult OK.
            if (silentrunning)
            {
                StartDrawing();
                Close();
            }
        }

        /// <summary>
        /// Removes the selected rows from the current tab's list. A list left empty is dropped
        /// along with its tab, so listViews stays parallel to the tab pages.
        /// </summary>
        private void button_RemovePoint_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when there is no tab, for example after all tabs have been
            // removed.
            if (tabControl_Variants.SelectedIndex < 0) return;

            foreach (ListViewItem item in (listViews[tabControl_Variants.SelectedIndex].SelectedItems))
            {
                listViews[tabControl_Variants.SelectedIndex].Items.Remove(item);
            }

            if (listViews[tabControl_Variants.SelectedIndex].Items.Count == 0)
            {
                // Both removals use the same index: listViews is shortened first, then the tab at
                // that position is disposed.
                listViews.RemoveAt(tabControl_Variants.SelectedIndex);
                tabControl_Variants.TabPages[tabControl_Variants.SelectedIndex].Dispose();
            }
        }

        /// <summary>
        /// Draws or transfers the loaded points and closes. With no tabs left it shows a notice
        /// instead and closes with DialogResult still Abort.
        /// </summary>
        private void button_DrawInCAD_Click(object sender, EventArgs e)
        {
            if (tabControl_Variants.TabPages.Count == 0)
            {
                var MsgBox = new calmeno.Dialogs.NorvidexMessageBox();
                // Places the notice 35 pixels left of and 10 pixels above the mouse pointer.
                var ShowPoint = MousePosition;
                ShowPoint.X += -35;
                ShowPoint.Y += -10;
                MsgBox.SetLocation(ShowPoint);

                MsgBox.SetText("Keine der Varianten enthält geladene Punkte." + "\n" + "Vorgang abgebrochen.");
                MsgBox.SetCaption("Keine Punkte vorhanden.");
                MsgBox.ShowDialog();
                Close();
                return;
            }
            StartDrawing();

            Close();
        }


        /// <summary>
        /// Creates a CCADdraw, forwards its feedback, and for each tab finds the variant with the
        /// same name to pass along its list view and variant index. Outside transfer mode the
        /// points are drawn; in transfer mode they are collected into TransferedPointsList. It sets
        /// DialogResult to OK either way.
        /// </summary>
        private void StartDrawing()
        {
            var drawer = new DrawMachine.CCADdraw(ProgramData.ProgramName, _ini);
            drawer.drawFeedback += drawer_drawFeedback;
            // Maps the license CAD type to the drawer's enum. CoordTransfer has no case and keeps
            // None; that mode skips the drawing loop anyway.
            var cadprogram = DrawMachine.ECADprogram.None;
            switch (ProgramData.CADProgram)
            {
                case calmeno.LicenseManager.ECADprogram.AutoCAD:
                    cadprogram = DrawMachine.ECADprogram.AutoCAD;
                    break;
                case calmeno.LicenseManager.ECADprogram.MicroStation:
                    cadprogram = DrawMachine.ECADprogram.MicroStation;
                    break;
                case calmeno.LicenseManager.ECADprogram.None:
                    cadprogram = DrawMachine.ECADprogram.None;
                    break;
            }


            if (ProgramData.CADProgram != calmeno.LicenseManager.ECADprogram.CoordTransfer)
            {
                // Tab i pairs with listViews[i], and the variant index j is found by name, because
                // removed tabs shift tab indices away from variant indices. If two variants share
                // a name, the tab is passed once for each of them.
                for (var i = 0; i < tabControl_Variants.TabCount; i++)
                {
                    for (var j = 0; j < _ini.program.inivariants.Count(); j++)
                    {
                        if (tabControl_Variants.TabPages[i].Text == _ini.program.inivariants[j].VariantName)
                        {
                            drawer.DrawPoints(cadprogram, listViews[i], j);
                        }
                    }
                }
            }

            // Each pair from GetTransferPoints holds one point's numbers and texts as the drawer
            // builds them. The list stays empty outside transfer mode.
            var tempresult = new List<KeyValuePair<double[], string[]>>();
            if (ProgramData.CADProgram == calmeno.LicenseManager.ECADprogram.CoordTransfer)  // CADbasic soll die Punkte in einer Funktion bekommen
            {
                for (var i = 0; i < tabControl_Variants.TabCount; i++)
                {
                    for (var j = 0; j < _ini.program.inivariants.Count(); j++)
                    {
                        if (tabControl_Variants.TabPages[i].Text == _ini.program.inivariants[j].VariantName)
                        {
                            tempresult.AddRange(drawer.GetTransferPoints(listViews[i], j));
                        }
                    }
                }
            }
            TransferedPointsList = tempresult.ToArray();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Passes the drawer's messages on to this form's own drawFeedback subscribers.
        /// </summary>
        private void drawer_drawFeedback(object sender, cc_toolsFeedbackEventArgs e)
        {
            OndrawFeedback(e.Message);
        }

        /// <summary>
        /// Counts lines to size the progress display, reading with the system default encoding like
        /// the readers do. A missing file gives 0.
        /// </summary>
        private long CountLinesInFile(string f)
        {
            long count = 0;
            if (File.Exists(f))
            {
                using (StreamReader r = new StreamReader(f, System.Text.Encoding.Default))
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
        /// Keeps only the last shortlength digits before the first dot, plus the part after it:
        /// "5432123.456" with 4 gives "2123.456". Without a dot, the last digits of the whole
        /// string are kept: "12345" with 3 gives "345". A length larger than the integer part keeps
        /// it whole, and an empty string returns empty.
        /// </summary>
        private string ShortenCoord(string coord, int shortlength)
        {
            var resultcoord = "";

            if (coord.Split(new char[] { '.' }).Count() > 1)
            {
                if (shortlength > coord.Split(new char[] { '.' })[0].Length) shortlength = coord.Split(new char[] { '.' })[0].Length;
                resultcoord = coord.Split(new char[] { '.' })[0].Substring(coord.Split(new char[] { '.' })[0].Length - shortlength);
                // Only the segment after the first dot is appended, so "1.2.3" with 5 gives "1.2".
                resultcoord = resultcoord + @"." + coord.Split(new char[] { '.' })[1];
            }
            else
            {
                if (shortlength > coord.Length) shortlength = coord.Length;
                resultcoord = coord.Substring(coord.Length - shortlength);
            }
            return resultcoord;
        }

        /// <summary>
        /// Per-file outcome of a reader: points added, points dropped as bad, and the file and
        /// variant. Form_ImportedPointsShown uses these for its report.
        /// </summary>
        private struct TPointImportResult
        {
            public long nrOfPoints;
            public long nrOfBadPoints;
            public string nameOfFile;
            public string variantName;
        }

        /// <summary>
        /// Reads separator-delimited lines: it skips Headlines lines, collapses whitespace, splits
        /// on Separator and maps field x to parameter column x+1. Each non-empty line becomes one
        /// item whose ID is the variant number followed by the running count, so variant index 0
        /// with count 12 gives "112".
        /// </summary>
        private List<TPointImportResult> ReadCoordinateFiles_viaParameter(ListView.ListViewItemCollection coordFilesItems, int variantindex)
        {
            var resultList = new List<TPointImportResult>();
            var localpointcount = 0;
            var g = CreateGraphics(); // To calculate each TextWidth.
            // maxWidths starts at each header's width and grows to the widest cell. It is indexed
            // by subitem, and the subitem count equals the column count built in the constructor.
            var maxWidths = new int[listViews[variantindex].Columns.Count];
            for (var iCol = 0; iCol < listViews[variantindex].Columns.Count; iCol++)
            {
                SizeF stringSize = g.MeasureString(listViews[variantindex].Columns[iCol].Text, listViews[variantindex].Font);
                maxWidths[iCol] = (int)stringSize.Width + 1;
            }

            // ShortenCoords must have exactly three comma-separated parts, for R, H and Z, such as
            // "4,4,0". Any other shape, or a part that does not parse, leaves 0, which means no
            // shortening.
            var shortenRcoordlength = 0;
            var shortenHcoordlength = 0;
            var shortenZcoordlength = 0;
            if (_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' }).Length == 3)
            {
                int.TryParse(_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' })[0], out shortenRcoordlength);
                int.TryParse(_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' })[1], out shortenHcoordlength);
                int.TryParse(_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' })[2], out shortenZcoordlength);
            }

            for (var i = 0; i < coordFilesItems.Count; i++)
            {
                // Only files whose list item names this variant are read.
                if (coordFilesItems[i].Text == _ini.program.inivariants[variantindex].VariantName)
                {
                    string filename = coordFilesItems[i].SubItems[2].Text + @"\" + coordFilesItems[i].SubItems[1].Text;
                    long linesinfile = CountLinesInFile(filename);

                    // The line count is handed to the wait dialog before the file is opened,
                    // together with the bare file name.
                    Core.WaitService.SetProgress((int)linesinfile, 0, System.IO.Path.GetFileName(filename));

                    long currentlinenr = 0;
                    if (File.Exists(filename))
                    {
                        var importresults_File = new TPointImportResult();
                        importresults_File.nameOfFile = filename;
                        importresults_File.variantName = _ini.program.inivariants[variantindex].VariantName;
                        importresults_File.nrOfPoints = 0;
                        importresults_File.nrOfBadPoints = 0;

                        var sr = new StreamReader(filename, System.Text.Encoding.Default);
                        string line;

                        for (int j = 0; j < _ini.program.inivariants[variantindex].Headlines; j++)  // Überlesen von x Kopfzeilen
                        {
                            sr.ReadLine();
                        }
                        while ((line = sr.ReadLine()) != null)
                        {
                            currentlinenr++;
                            // Progress is updated every lines/100 + 1 lines: 950 lines give a step
                            // of 10, and files under 100 lines update on every line. Cancel is
                            // checked only at these steps, and breaking ends just this file's
                            // loop.
                            if (currentlinenr % ((linesinfile / 100) + 1) == 0)
                            {
                                Core.WaitService.SetProgress(-1, (int)(currentlinenr), null);
                                if (Core.WaitService.IsCanceled == true) break;
                            }

                            // Tabs become spaces and runs of spaces collapse to one, so a line of
                            // two spaces, 12, two tabs, a space and 5.0 becomes "12 5.0", and a
                            // space separator then splits it cleanly.
                            line = line.Replace('\t', ' ');
                            line = line.Trim();
                            bool repeat = false;
                            while (!repeat)
                            {
                                if (line.Contains("  "))
                                {
                                    line = line.Replace("  ", " ");
                                }
                                else
                                {
                                    repeat = true;
                                }
                            }

                            // Lines that are empty after trimming are skipped and do not advance
                            // localpointcount.
                            if (line != "")
                            {
                                var newitem = new ListViewItem((variantindex + 1).ToString() + localpointcount);
                                var templist = new List<string>(line.Split(_ini.program.inivariants[variantindex].Separator.ToCharArray()));

                                var laenge = templist.Count;
                                bool point_has_badcoord = false;
                                // Fields beyond the ParameterArray count are dropped; fewer fields
                                // are padded with empty cells further down.
                                if (laenge > _ini.program.inivariants[variantindex].ParameterArray.Split(new char[] { ',' }).Length)
                                {
                                    laenge = _ini.program.inivariants[variantindex].ParameterArray.Split(new char[] { ',' }).Length;
                                }
                                for (var x = 0; x < laenge; x++)
                                {
                                    // Column x+1 holds parameter x because column 0 is the ID. The
                                    // header text decides which shortening and checks apply.
                                    if (listViews[variantindex].Columns.Count > x)
                                    {
                                        if ((listViews[variantindex].Columns[x + 1].Text.ToUpper() == @"_R") & (shortenRcoordlength != 0))
                                        {
                                            templist[x] = ShortenCoord(templist[x], shortenRcoordlength);
                                        }
                                        if ((listViews[variantindex].Columns[x + 1].Text.ToUpper() == @"_H") & (shortenHcoordlength != 0))
                                        {
                                            templist[x] = ShortenCoord(templist[x], shortenHcoordlength);
                                        }
                                        if ((listViews[variantindex].Columns[x + 1].Text.ToUpper() == @"_Z") & (shortenZcoordlength != 0))
                                        {
                                            templist[x] = ShortenCoord(templist[x], shortenZcoordlength);
                                        }

                                        // With AutomaticSkipBadPoints, an R or H value that is
                                        // zero or does not parse marks the point bad. A comma is
                                        // read as a decimal point, so "12,5" counts as 12.5.
                                        if (_ini.program.inivariants[variantindex].AutomaticSkipBadPoints == true)
                                        {
                                            if (listViews[variantindex].Columns[x+1].Text.ToUpper() == "_R") // das x+1 beachten wegen der _R_H_Z Prefixe
                                            {
                                                double rcoord = 0;
                                                double.TryParse(templist[x].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out rcoord);
                                                if (rcoord == 0) point_has_badcoord = true;
                                            }
                                            if (listViews[variantindex].Columns[x+1].Text.ToUpper() == "_H") // das x+1 beachten wegen der _R_H_Z Prefixe
                                            {
                                                double hcoord = 0;
                                                double.TryParse(templist[x].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out hcoord);
                                                if (hcoord == 0) point_has_badcoord = true;
                                            }
                                        }

                                        // A field wrapped in double quotes loses the outer pair,
                                        // and doubled quotes inside become single, so the field
                                        // "a""b" becomes a"b.
                                        if (templist[x].StartsWith("\"")  & templist[x].EndsWith("\""))
                                        {
                                            templist[x] = templist[x].Remove(0, 1);
                                            templist[x] = templist[x].Remove(templist[x].Length - 1, 1);
                                            templist[x] = templist[x].Replace("\"\"", "\"");
                                        }
                                    }
                                    newitem.SubItems.Add(templist[x].ToString().Trim());
                                }

                                // Pads missing parameter cells so that file name and directory
                                // always land in the last two columns.
                                var missingcols = _ini.program.inivariants[variantindex].ParameterArray.Split(new char[] { ',' }).Length - templist.Count;
                                if (missingcols > 0)
                                {
                                    for (var g1 = 0; g1 < missingcols; g1++)
                                    {
                                        newitem.SubItems.Add(@"");
                                    }
                                }

                                newitem.SubItems.Add(coordFilesItems[i].SubItems[1].Text); // for filename
                                newitem.SubItems.Add(coordFilesItems[i].SubItems[2].Text); // for path


                                // Every row can widen a column, including one that is then dropped
                                // as bad.
                                for (var index = 0; index < newitem.SubItems.Count; index++)
                                {
                                    SizeF stringSize = g.MeasureString(newitem.SubItems[index].Text, listViews[variantindex].Font);
                                    if (maxWidths[index] < stringSize.Width)
                                    {
                                        maxWidths[index] = (int)stringSize.Width + 1;
                                    }
                                }
                                // Bad points are reported and counted but still use up an ID
                                // number, so the IDs of kept points can have gaps.
                                if (!point_has_badcoord)
                                {
                                    listViews[variantindex].Items.Add(newitem);
                                    importresults_File.nrOfPoints++;
                                }
                                else
                                {
                                    OndrawFeedback(new CErrorCodes("Gelesene Werte[" + line + "] \nDurch Variante [" + _ini.program.inivariants[variantindex].VariantName + "] in Koordinatendatei [" + filename + "]", "Koordinate mit Fehlerhaftem R oder H Wert gefunden und ignoriert!", CErrorCodes.EccExceptions.warning));
                                    importresults_File.nrOfBadPoints++;
                                }
                                localpointcount++;
                            }
                        }

                        // A result is recorded for every existing file even if it yielded no
                        // points. A missing file gets an error message and no result.
                        resultList.Add(importresults_File);
                        sr.Close();
                    }
                    else
                    {
                        OndrawFeedback(new CErrorCodes("Durch Variante [" + _ini.program.inivariants[variantindex].VariantName + "] zu lesendende Koordinatendatei [" + filename + "] nicht gefunden.", "Koordinatendatei nicht gefunden: " + filename, CErrorCodes.EccExceptions.error));
                    }
                }
            }

            // Final widths are the widest measured text plus a 10-pixel margin.
            for (var index = 0; index < listViews[variantindex].Columns.Count; index++)
            {
                listViews[variantindex].Columns[index].Width = maxWidths[index] + 10;
            }

            // The shortening warning is raised once per variant, and only if that variant loaded
            // points.
            if (listViews[variantindex].Items.Count > 0)
            {
                if ((shortenRcoordlength != 0) |
                    (shortenHcoordlength != 0) |
                    (shortenZcoordlength != 0))
                {
                    OndrawFeedback(new CErrorCodes(@"Mit Variante [" + _ini.program.inivariants[variantindex].VariantName + @"] gelesene Werte wurden gekürzt", "", CErrorCodes.EccExceptions.warning));
                }
            }

            return resultList;
        }

        /// <summary>
        /// Reads fixed-column lines. On each line, the INS and DEL entries first edit the text in
        /// configuration order; then every other entry cuts out a field from its 1-based start
        /// column (startindex) to its end column (value). Setup, progress and the report follow the
        /// same steps as ReadCoordinateFiles_viaParameter.
        /// </summary>
        private List<TPointImportResult> ReadCoordinateFiles_ColumnOriented(ListView.ListViewItemCollection coordFilesItems, int variantindex)
        {
            var resultList = new List<TPointImportResult>();

            var localpointcount = 0;
            var g = CreateGraphics(); // To calculate each TextWidth.
            var maxWidths = new int[listViews[variantindex].Columns.Count];
            for (var iCol = 0; iCol < listViews[variantindex].Columns.Count; iCol++)
            {
                SizeF stringSize = g.MeasureString(listViews[variantindex].Columns[iCol].Text, listViews[variantindex].Font);
                maxWidths[iCol] = (int)stringSize.Width + 1;
            }

            var shortenRcoordlength = 0;
            var shortenHcoordlength = 0;
            var shortenZcoordlength = 0;
            if (_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' }).Length == 3)
            {
                int.TryParse(_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' })[0], out shortenRcoordlength);
                int.TryParse(_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' })[1], out shortenHcoordlength);
                int.TryParse(_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' })[2], out shortenZcoordlength);
            }

            for (var i = 0; i < coordFilesItems.Count; i++)
            {
                if (coordFilesItems[i].Text == _ini.program.inivariants[variantindex].VariantName)
                {
                    string filename = coordFilesItems[i].SubItems[2].Text + @"\" + coordFilesItems[i].SubItems[1].Text;
                    long linesinfile = CountLinesInFile(filename);

                    Core.WaitService.SetProgress((int)linesinfile, 0, System.IO.Path.GetFileName(filename));

                    long currentlinenr = 0;
                    if (File.Exists(filename))
                    {
                        var importresults_File = new TPointImportResult();
                        importresults_File.nameOfFile = filename;
                        importresults_File.variantName = _ini.program.inivariants[variantindex].VariantName;
                        importresults_File.nrOfPoints = 0;
                        importresults_File.nrOfBadPoints = 0;

                        var sr = new StreamReader(filename, System.Text.Encoding.Default);
                        string line;

                        for (int j = 0; j < _ini.program.inivariants[variantindex].Headlines; j++)  // Überlesen von x Kopfzeilen
                        {
                            sr.ReadLine();
                        }

                        while ((line = sr.ReadLine()) != null)
                        {
                            currentlinenr++;

                            line = line + @" "; // wegen Länge bei letztem Element
                            if (currentlinenr % ((linesinfile / 100) + 1) == 0)
                            {
                                Core.WaitService.SetProgress(-1, (int)(currentlinenr), null);
                                if (Core.WaitService.IsCanceled == true) break;
                            }

                            // Unlike the separated reader, this one does not skip blank lines;
                            // they still produce a row.
                            var newitem = new ListViewItem((variantindex + 1).ToString() + localpointcount);

                            // TEST DEL und INS
                            for (int j = 0; j < _ini.program.inivariants[variantindex].copElements.Length; j++)
                            {
                                // INS inserts value before the 1-based startindex when that
                                // position lies inside the line. A startindex of 0 or less counts
                                // as the first column.
                                if (_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() == "INS")
                                {
                                    var temp = _ini.program.inivariants[variantindex].copElements[j].startindex;
                                    temp--;
                                    if (temp < 0) temp = 0;

                                    if (temp < line.Length)
                                    {
                                        line = line.Insert(temp, _ini.program.inivariants[variantindex].copElements[j].value);
                                    }
                                }
                                // DEL removes value characters starting at startindex. A count
                                // that would reach the end is cut so the last character, the
                                // appended space, stays: "ABCDEFG " with startindex 3 and value 2
                                // gives "ABEFG ".
                                if (_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() == "DEL")
                                {
                                    var temp = _ini.program.inivariants[variantindex].copElements[j].startindex;
                                    temp--;
                                    if (temp < 0) temp = 0;

                                    var temp2 = 0;
                                    int.TryParse(_ini.program.inivariants[variantindex].copElements[j].value, out temp2);
                                    if (temp2 < 0) temp2 = 0;

                                    if (temp < line.Length)
                                    {
                                        if (temp + temp2 >= line.Length) temp2 = (line.Length - 1) - temp;
                                        line = line.Remove(temp, temp2);
                                    }
                                }
                            }
                            //TEST DEL und INS

                            bool point_has_badcoord = false;
                            for (var j = 0; j < _ini.program.inivariants[variantindex].copElements.Length; j++)
                            {
                                // The start and end columns become a 0-based start and a length:
                                // start 5 and end 12 give start 4 and length 8, covering columns 5
                                // to 12.
                                var temp = _ini.program.inivariants[variantindex].copElements[j].startindex;
                                temp--;
                                if (temp < 0) temp = 0;
                                var temp2 = 0;
                                int.TryParse(_ini.program.inivariants[variantindex].copElements[j].value, out temp2);
                                temp2--;
                                if (temp2 < 0) temp2 = 0;
                                temp2 = (temp2 - temp) + 1;



                                if ((_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() != "INS") &
                                    (_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() != "DEL"))
                                {
                                    // A field starting inside the line is cut out and trimmed. A
                                    // field reaching past the end is shortened so it stops before
                                    // the last character, the appended space.
                                    if (temp < line.Length)
                                    {
                                        if (temp + temp2 >= line.Length) temp2 = (line.Length - 1) - temp;
                                        var tempstring = line.Substring(temp, temp2).Trim();
                                        // Here R, H and Z are matched by parameter name, not by
                                        // column header.
                                        if ((_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() == "R") & (shortenRcoordlength != 0))
                                        {
                                            tempstring = ShortenCoord(tempstring, shortenRcoordlength);
                                        }
                                        if ((_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() == "H") & (shortenHcoordlength != 0))
                                        {
                                            tempstring = ShortenCoord(tempstring, shortenHcoordlength);
                                        }
                                        if ((_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() == "Z") & (shortenZcoordlength != 0))
                                        {
                                            tempstring = ShortenCoord(tempstring, shortenZcoordlength);
                                        }

                                        if (_ini.program.inivariants[variantindex].AutomaticSkipBadPoints == true)
                                        {
                                            if (_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() == "R")
                                            {
                                                double rcoord = 0;
                                                double.TryParse(tempstring.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out rcoord);
                                                if (rcoord == 0) point_has_badcoord = true;
                                            }
                                            if (_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() == "H")
                                            {
                                                double hcoord = 0;
                                                double.TryParse(tempstring.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out hcoord);
                                                if (hcoord == 0) point_has_badcoord = true;
                                            }
                                        }
                                        newitem.SubItems.Add(tempstring);
                                    }
                                    else
                                    {
                                        // A field starting beyond the line gives an empty cell,
                                        // and with AutomaticSkipBadPoints an empty R or H makes
                                        // the point bad.
                                        newitem.SubItems.Add(@"");
                                        if (_ini.program.inivariants[variantindex].AutomaticSkipBadPoints == true)
                                        {
                                            if (_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() == "R") point_has_badcoord = true;
                                            if (_ini.program.inivariants[variantindex].copElements[j].parameter.ToUpper() == "H") point_has_badcoord = true;
                                        }
                                    }
                                }
                            }

                            newitem.SubItems.Add(coordFilesItems[i].SubItems[1].Text); // for filename
                            newitem.SubItems.Add(coordFilesItems[i].SubItems[2].Text); // for path

                            for (var index = 0; index < newitem.SubItems.Count; index++)
                            {
                                SizeF stringSize = g.MeasureString(newitem.SubItems[index].Text, listViews[variantindex].Font);
                                if (maxWidths[index] < stringSize.Width)
                                {
                                    maxWidths[index] = (int)stringSize.Width + 1;
                                }
                            }
                            if (!point_has_badcoord)
                            {
                                listViews[variantindex].Items.Add(newitem);
                                importresults_File.nrOfPoints++;
                            }
                            else
                            {
                                OndrawFeedback(new CErrorCodes("Gelesene Werte[" + line + "] \nDurch Variante [" + _ini.program.inivariants[variantindex].VariantName + "] in Koordinatendatei [" + filename + "]", "Koordinate mit Fehlerhaftem R oder H Wert gefunden und ignoriert!", CErrorCodes.EccExceptions.warning));
                                importresults_File.nrOfBadPoints++;
                            }
                            localpointcount++;
                        }

                        resultList.Add(importresults_File);
                        sr.Close();
                    }
                    else
                    {
                        OndrawFeedback(new CErrorCodes("Durch Variante [" + _ini.program.inivariants[variantindex].VariantName + "] zu lesendende Koordinatendatei [" + filename + "] nicht gefunden.", "Koordinatendatei nicht gefunden: " + filename, CErrorCodes.EccExceptions.error));
                    }
                }
            }

            for (var index = 0; index < listViews[variantindex].Columns.Count; index++)
            {
                listViews[variantindex].Columns[index].Width = maxWidths[index] + 10;
            }

            if (listViews[variantindex].Items.Count > 0)
            {
                if ((shortenRcoordlength != 0) |
                    (shortenHcoordlength != 0) |
                    (shortenZcoordlength != 0))
                {
                    OndrawFeedback(new CErrorCodes(@"Mit Variante [" + _ini.program.inivariants[variantindex].VariantName + @"] gelesene Werte wurden gekürzt", "", CErrorCodes.EccExceptions.warning));
                }
            }

            return resultList;
        }

        /// <summary>
        /// Reads GSI word files. It detects the word size first, rewinds, and then collects words
        /// by ID into gsiwords until the ID that starts the next point arrives; at that moment the
        /// collected words become one row.
        /// </summary>
        private List<TPointImportResult> ReadCoordinateFiles_GSI(ListView.ListViewItemCollection coordFilesItems, int variantindex)
        {
            var resultList = new List<TPointImportResult>();

            var localpointcount = 0;
            var g = CreateGraphics(); // To calculate each TextWidth.
            var maxWidths = new int[listViews[variantindex].Columns.Count];
            for (var iCol = 0; iCol < listViews[variantindex].Columns.Count; iCol++)
            {
                SizeF stringSize = g.MeasureString(listViews[variantindex].Columns[iCol].Text, listViews[variantindex].Font);
                maxWidths[iCol] = (int)stringSize.Width + 1;
            }

            var shortenRcoordlength = 0;
            var shortenHcoordlength = 0;
            var shortenZcoordlength = 0;
            if (_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' }).Length == 3)
            {
                int.TryParse(_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' })[0], out shortenRcoordlength);
                int.TryParse(_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' })[1], out shortenHcoordlength);
                int.TryParse(_ini.program.inivariants[variantindex].ShortenCoords.Split(new char[] { ',' })[2], out shortenZcoordlength);
            }

            for (var i = 0; i < coordFilesItems.Count; i++)
            {
                if (coordFilesItems[i].Text == _ini.program.inivariants[variantindex].VariantName)
                {
                    string filename = coordFilesItems[i].SubItems[2].Text + @"\" + coordFilesItems[i].SubItems[1].Text;
                    long linesinfile = CountLinesInFile(filename);

                    Core.WaitService.SetProgress((int)linesinfile, 0, System.IO.Path.GetFileName(filename));

                    long currentlinenr = 0;
                    if (File.Exists(filename))
                    {
                        var importresults_File = new TPointImportResult();
                        importresults_File.nameOfFile = filename;
                        importresults_File.variantName = _ini.program.inivariants[variantindex].VariantName;
                        importresults_File.nrOfPoints = 0;
                        importresults_File.nrOfBadPoints = 0;

                        var sr = new StreamReader(filename, System.Text.Encoding.Default);
                        string line;


                        for (int j = 0; j < _ini.program.inivariants[variantindex].Headlines; j++)  // Überlesen von x Kopfzeilen
                        {
                            sr.ReadLine();
                        }


                        // The payload size defaults to 8; a '*' in any of the first 25 lines after
                        // the header switches it to 16.
                        var GSIsize = 8;
                        for (int j = 0; j < 25; j++) // eine einfache Prüfung, die aber trotz 'Falscheinstellung' immer richtig erkennt
                        {
                            string tempstr = sr.ReadLine();
                            if (tempstr != null)
                            {
                                if (tempstr.Contains(@"*"))
                                {
                                    GSIsize = 16;
                                    break;
                                }
                            }
                        }

                        // The StreamReader reads ahead, so its buffer is discarded along with the
                        // seek; otherwise reading would continue from data buffered during the
                        // probe.
                        sr.DiscardBufferedData();
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        sr.BaseStream.Position = 0;

                      line = null;
  

                        // Counting restarts and the header lines are skipped again after the
                        // rewind.
                        currentlinenr = 0;
                        for (int j = 0; j < _ini.program.inivariants[variantindex].Headlines; j++)  // Überlesen von x Kopfzeilen
                        {
                            sr.ReadLine();
                        }
                        // Latest word for each ID, indexed 0 to 99. It is not cleared between
                        // points, so a point that lacks an ID keeps the value from an earlier
                        // point in the same file.
                        var gsiwords = new GSIword[100];
                        // Stays true until a word with ID 11 is seen, so the first start word does
                        // not emit a point with nothing collected.
                        bool read_onlyfirstelement = true;
                        // The ID that ends one point and starts the next: the last gsiElements
                        // entry with NextPoint handling, or 11 if there is none.
                        byte waitforfirstelement = 11;
                        for (int j = 0; j < _ini.program.inivariants[variantindex].gsiElements.Length; j++)
                        {
                            if (_ini.program.inivariants[variantindex].gsiElements[j].GSI_handling == norlera.IniManager.GSI_handling.NextPoint)
                            {
                                waitforfirstelement = _ini.program.inivariants[variantindex].gsiElements[j].GSI_ID;
                            }
                        }


                        // The non-short-circuit | makes ReadLine run on every pass. The first null
                        // still enters the loop once with eofreached set and feeds a synthetic
                        // start word so the last point is emitted; the next pass ends the loop.
                        bool eofreached = false;
                        while (((line = sr.ReadLine()) != null) | (eofreached == false))
                        {
                            if (line == null) eofreached = true;

                            currentlinenr++;


                            if (currentlinenr % ((linesinfile / 100) + 1) == 0)
                            {
                                Core.WaitService.SetProgress(-1, (int)(currentlinenr), null);
                                if (Core.WaitService.IsCanceled == true) break;
                            }

                            var newitem = new ListViewItem((variantindex + 1).ToString() + localpointcount);

                            if (eofreached == false)
                            {
                                // '*' markers are removed before the line is split into words.
                                line = line.Replace(@"*", "");
                            }
                            else
                            {
                                // The synthetic word has the start ID, zero info fields, a plus
                                // sign and an all-zero payload of the detected size: ID 11 with
                                // size 8 gives "110000+00000000".
                                if (GSIsize == 8)
                                {
                                    line = waitforfirstelement.ToString() + @"0000+00000000";
                                }
                                if (GSIsize == 16)
                                {
                                    line = waitforfirstelement.ToString() + @"0000+0000000000000000";
                                }
                            }

                            var words = GetGsiWords(line, GSIsize);
                            for (var word_index = 0; word_index < words.Length; word_index++)
                            {
                                var tempword = new GSIword();
                                tempword = GetGsiWord(words[word_index]);

                                // A point is emitted when the start ID arrives after the first
                                // one, or for every word at end of file. The arriving word is
                                // stored afterwards and begins the next point.
                                if (((tempword.word_ID == waitforfirstelement) & (read_onlyfirstelement == false)) | (eofreached == true)) // trigger via start of GSI31 new point
                                {
                                    var point_has_badcoord = false;
                                    // Columns 1 to Count-3 hold the parameters, because column 0
                                    // is the ID and the last two are file name and directory; all
                                    // of them are preset with empty text.
                                    for (var k = 1; k < listViews[variantindex].Columns.Count - 2; k++)
                                    {
                                        newitem.SubItems.Add(@""); // preset with emptystrings
                                    }
                                    for (var k = 1; k < listViews[variantindex].Columns.Count - 2; k++) // -2 cause: Columns contains GSI and FileNames as well
                                    {
                                        // Only headers '_A' to '_Z' get values. The letter found
                                        // in a header is looked up in gsiElements and read from
                                        // the collected words.
                                        for (byte parameterindex = 0;parameterindex< 26;parameterindex++)
                                        {
                                            string parameter = ((char)('A' + parameterindex)).ToString();
                                            if (listViews[variantindex].Columns[k].Text == (@"_" + parameter))
                                            {
                                                var coord = GetGsiValueForParameter(parameter, variantindex,gsiwords);
                                                if ((parameter == "R") & (shortenRcoordlength != 0))
                                                {
                                                    coord = ShortenCoord(coord, shortenRcoordlength);
                                                }
                                                if ((parameter == "H") & (shortenHcoordlength != 0))
                                                {
                                                    coord = ShortenCoord(coord, shortenHcoordlength);
                                                }
                                                if ((parameter == "Z") & (shortenZcoordlength != 0))
                                                {
                                                    coord = ShortenCoord(coord, shortenZcoordlength);
                                                }

                                                newitem.SubItems[k].Text = coord;

                                                // With AutomaticSkipBadPoints set, R and H values
                                                // that are zero or do not parse mark the point bad.
                                                if (_ini.program.inivariants[variantindex].AutomaticSkipBadPoints == true)
                                                {

                                                    if (((@"_R") == (@"_" + parameter))|
                                                       ((@"_H") == (@"_" + parameter)))
                                                    {
                                                        double coorddouble = 0;
                                                        double.TryParse(coord.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out coorddouble);
                                                        if (coorddouble == 0) point_has_badcoord = true;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    newitem.SubItems.Add(coordFilesItems[i].SubItems[1].Text); // for filename
                                    newitem.SubItems.Add(coordFilesItems[i].SubItems[2].Text); // for path

                                    for (var index = 0; index < newitem.SubItems.Count; index++)
                                    {
                                        SizeF stringSize = g.MeasureString(newitem.SubItems[index].Text, listViews[variantindex].Font);
                                        if (maxWidths[index] < stringSize.Width)
                                        {
                                            maxWidths[index] = (int)stringSize.Width + 1;
                                        }
                                    }
                                    if (!point_has_badcoord)
                                    {
                                        listViews[variantindex].Items.Add(newitem);
                                        importresults_File.nrOfPoints++;
                                    }
                                    else
                                    {
                                        // The reported line is the one holding the start word that
                                        // closed this point.
                                        OndrawFeedback(new CErrorCodes("Gelesene Werte[" + line + "] \nDurch Variante [" + _ini.program.inivariants[variantindex].VariantName + "] in Koordinatendatei [" + filename + "]", "Koordinate mit Fehlerhaftem R oder H Wert gefunden und ignoriert!", CErrorCodes.EccExceptions.warning));
                                        importresults_File.nrOfBadPoints++;
                                    }
                                    localpointcount++;

                                    // Storing the trigger word after emitting makes it the first
                                    // word of the next point.
                                    gsiwords[tempword.word_ID] = tempword;
                                }
                                else
                                {
                                    // Words are kept only for IDs 0 to 99, the array's range. A
                                    // word too short to parse is stored at ID 0.
                                    if ((tempword.word_ID >= 0) & (tempword.word_ID < 100))
                                    {
                                        gsiwords[tempword.word_ID] = tempword;
                                    }
                                    // Seeing ID 11 arms the trigger, so later start words emit
                                    // points.
                                    if (tempword.word_ID == 11)
                                    {
                                        read_onlyfirstelement = false;
                                    }
                                }
                            }
                        }

                        // gsiwords and the start flag are local to this file, so one file's words
                        // never carry into another.
                        resultList.Add(importresults_File);
                        sr.Close();
                    }
                    else
                    {
                        OndrawFeedback(new CErrorCodes("Durch Variante [" + _ini.program.inivariants[variantindex].VariantName + "] zu lesendende Koordinatendatei [" + filename + "] nicht gefunden.", "Koordinatendatei nicht gefunden: " + filename, CErrorCodes.EccExceptions.error));
                    }
                }
            }

            for (var index = 0; index < listViews[variantindex].Columns.Count; index++)
            {
                listViews[variantindex].Columns[index].Width = maxWidths[index] + 10;
            }

            if (listViews[variantindex].Items.Count > 0)
            {
                if ((shortenRcoordlength != 0) |
                    (shortenHcoordlength != 0) |
                    (shortenZcoordlength != 0))
                {
                    OndrawFeedback(new CErrorCodes(@"Mit Variante [" + _ini.program.inivariants[variantindex].VariantName + @"] gelesene Werte wurden gekürzt", "", CErrorCodes.EccExceptions.warning));
                }
            }

            return resultList;
        }


        // object 'GSIgeneraldata' with GSI-prefixes: 'unusedvalue', 'compensatorindex', 'inputtype', 'measureunit', 'algebraicsign'
        private struct GSIgeneraldata
        {
            public char val1_unused;
            public char val2_compensator;
            public char val3_typeofinput;
            /// <summary>
            /// Selects how many decimal places ConvertGsiToNumeric inserts.
            /// </summary>
            public char val4_measuringunit;
            /// <summary>
            /// A '-' here makes ConvertGsiToNumeric prefix a minus sign; any other character leaves
            /// the value positive.
            /// </summary>
            public char val5_algebraicsign;
        }


        // object 'GSIword' for holding single GSI-words
        private struct GSIword
        {
            /// <summary>
            /// Two-digit ID from the start of the word; 0 when it does not parse or the word is too
            /// short.
            /// </summary>
            public byte word_ID;
            public GSIgeneraldata word_generaldata;
            public string word_payload;
        }

        // convert single string with GSI-prefix to GSIword-object
        private GSIword GetGsiWord(string inputword)
        {
            // Splits a word by position into two ID digits, five info characters and the payload:
            // "810123+00012345" gives ID 81, info '0', '1', '2', '3', sign '+' and payload
            // "00012345". Words under 7 characters return a default word with ID 0 and a null
            // payload.
            var result = new GSIword();
            if (inputword.Length < 7) return result;
            byte.TryParse(inputword.Substring(0, 2), out result.word_ID);
            result.word_generaldata = new GSIgeneraldata();
            result.word_generaldata.val1_unused = inputword[2];
            result.word_generaldata.val2_compensator = inputword[3];
            result.word_generaldata.val3_typeofinput = inputword[4];
            result.word_generaldata.val4_measuringunit = inputword[5];
            result.word_generaldata.val5_algebraicsign = inputword[6];
            result.word_payload = inputword.Substring(7);
            return result;
        }

        // takes 1 big string (for example 1 line from original GSI-file with ca. 50-100 characters) and converts it automatically to array of strings with 1 word each (starting at GSI index 11, GSI8 or GSI16)
        private string[] GetGsiWords(string input, int GSIsize)
        {
            // Each word is GSIsize+7 characters, with one separator character between words. With
            // size 8 the words are 15 characters, so in a 31-character line the first word is
            // characters 0 to 14 and the next starts at 16; because it reaches the end, the tail
            // step takes it.
            var tempArray = new List<string>();
            var localindex = 0;
            GSIsize = GSIsize + 7;
            while (localindex + GSIsize < input.Length)
            {
                tempArray.Add(input.Substring(localindex, GSIsize));
                localindex = localindex + GSIsize + 1;
            }
            // Whatever remains after the last full step becomes one final word, even if it is
            // shorter.
            if (localindex < input.Length)
            {
                tempArray.Add(input.Substring(localindex));
            }

            return tempArray.ToArray();
        }

        /// <summary>
        /// Finds the gsiElements entry named by the parameter letter and translates its word. With
        /// several matches the last one wins; no match, or no gsiElements, gives an empty string.
        /// </summary>
        private string GetGsiValueForParameter(string parameter, int variantindex, GSIword[] GSIwords )
        {
            var result = "";
            if (_ini.program.inivariants[variantindex].gsiElements != null)
            {
                for (var j = 0; j < _ini.program.inivariants[variantindex].gsiElements.Length; j++)
                {
                    if (_ini.program.inivariants[variantindex].gsiElements[j].parameter == parameter)
                    {
                        result = GetGsiValue(_ini.program.inivariants[variantindex].gsiElements[j], GSIwords);
                    }
                }
            }
            return result;
        }

        // from this modul to tranlate passed GSIword to string (eg. for listview/item entry
        private string GetGsiValue( norlera.IniManager.TGSIParameter gsiparam, GSIword[] GSIwords)
        {
            // Scans every collected slot for the entry's GSI_ID and translates a matching word
            // according to GSI_handling; with no matching slot the result stays empty.
            var gsiword_translated = "";

            for (var i = 0; i < GSIwords.Length; i++) // initially: check each word if matches current id
            {
                if (GSIwords[i].word_ID == gsiparam.GSI_ID) // triggers only if ID/Parameter matches current GSIword-id 
                {
                    switch (gsiparam.GSI_handling)
                    {
                        // NextPoint entries are read like OnlyGeneralData and give the four info
                        // characters.
                        case norlera.IniManager.GSI_handling.NextPoint:
                            gsiword_translated = ConvertGsiToGeneralData(GSIwords[i]);
                            break;
                        case norlera.IniManager.GSI_handling.AsNumber:
                            gsiword_translated = ConvertGsiToNumeric(GSIwords[i]);
                            break;
                        case norlera.IniManager.GSI_handling.OnlyPrefix:
                            gsiword_translated = ConvertGsiToPrefix(GSIwords[i]);
                            break;
                        case norlera.IniManager.GSI_handling.OnlyGeneralData:
                            gsiword_translated = ConvertGsiToGeneralData(GSIwords[i]);
                            break;
                        // Payload returns the raw digits; PayloadAsText strips leading zeros and
                        // spaces, so "00001234" gives "1234".
                        case norlera.IniManager.GSI_handling.Payload:
                            gsiword_translated = GSIwords[i].word_payload;
                            break;
                        case norlera.IniManager.GSI_handling.PayloadAsText:
                            gsiword_translated = GSIwords[i].word_payload.TrimStart(new char[] { '0', ' ' });
                            break;
                        case norlera.IniManager.GSI_handling.AsDate:
                            gsiword_translated = ConvertGsiToDate(GSIwords[i]);
                            break;
                        case norlera.IniManager.GSI_handling.FullGSIword:
                            gsiword_translated = ConvertGsiToFullWord(GSIwords[i]);
                            break;
                        default:
                            gsiword_translated = GSIwords[i].word_payload;
                            break;
                    }
                }
            }
            return gsiword_translated;
        }

        /// <summary>
        /// Inserts a decimal point based on the unit character: 3 places for '0', '1' or '.', 5 for
        /// '2', '3', '4' or '8', and 4 for '5', '6' or '7'; other units leave the digits whole. A
        /// payload of "00012345" with unit '0' gives "00012.345", returned as "12.345".
        /// </summary>
        private string ConvertGsiToNumeric(GSIword gsiword) // with this modul convert from GSIword with prefixes to (string) Decimal for point-data.
        {
            var temp = gsiword.word_payload;
            if ((gsiword.word_generaldata.val4_measuringunit == '0') |
                (gsiword.word_generaldata.val4_measuringunit == '1') |
                (gsiword.word_generaldata.val4_measuringunit == '.'))
            {
                temp = temp.Insert(temp.Length - 3, @".");
            }
            if ((gsiword.word_generaldata.val4_measuringunit == '2') |
                (gsiword.word_generaldata.val4_measuringunit == '3') |
                (gsiword.word_generaldata.val4_measuringunit == '4') |
                (gsiword.word_generaldata.val4_measuringunit == '8'))
            {
                temp = temp.Insert(temp.Length - 5, @".");
            }
            if ((gsiword.word_generaldata.val4_measuringunit == '5') |
                (gsiword.word_generaldata.val4_measuringunit == '6') |
                (gsiword.word_generaldata.val4_measuringunit == '7'))
            {
                temp = temp.Insert(temp.Length - 4, @".");
            }

            // A '-' sign is prefixed; a '+' needs nothing.
            if (gsiword.word_generaldata.val5_algebraicsign == '-')
            {
                temp = gsiword.word_generaldata.val5_algebraicsign.ToString() + temp;
            }

            // Parsing and reformatting with the invariant culture drops leading zeros and always
            // uses a dot. Text that does not parse yields "0".
            double tempdouble = 0;
            double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempdouble);
            return tempdouble.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Rebuilds the word from its parts. The ID is written with ToString, so IDs under 10 come
        /// out as one digit.
        /// </summary>
        private string ConvertGsiToFullWord(GSIword gsiword) // with this modul convert from GSIword with prefixes to (string) full input string.
        {
            return   (""
                    + gsiword.word_ID.ToString()
                    + gsiword.word_generaldata.val1_unused.ToString()
                    + gsiword.word_generaldata.val2_compensator.ToString()
                    + gsiword.word_generaldata.val3_typeofinput.ToString()
                    + gsiword.word_generaldata.val4_measuringunit.ToString()
                    + gsiword.word_generaldata.val5_algebraicsign.ToString()
                    + gsiword.word_payload);
        }

        /// <summary>
        /// Returns the ID and the four info characters, without the sign and payload.
        /// </summary>
        private string ConvertGsiToPrefix(GSIword gsiword) // with this modul convert from GSIword with prefixes to (string) prefix.
        {
            return ("" + gsiword.word_ID.ToString() + gsiword.word_generaldata.val1_unused.ToString() + gsiword.word_generaldata.val2_compensator.ToString() + gsiword.word_generaldata.val3_typeofinput.ToString() + gsiword.word_generaldata.val4_measuringunit.ToString());
        }

        /// <summary>
        /// Returns only the four info characters, without the ID and sign.
        /// </summary>
        private string ConvertGsiToGeneralData(GSIword gsiword) // with this modul convert from GSIword with prefixes to (string) general data.
        {
            return ("" + gsiword.word_generaldata.val1_unused.ToString() + gsiword.word_generaldata.val2_compensator.ToString() + gsiword.word_generaldata.val3_typeofinput.ToString() + gsiword.word_generaldata.val4_measuringunit.ToString());
        }

        /// <summary>
        /// Inserts dots before the last two and the last four digits of the payload, keeps the last
        /// ten characters and reverses the three parts: "12345678" becomes "1234.56.78" and then
        /// "78.56.1234". A payload of 4 to 7 digits is returned without reordering, for example
        /// "1234" gives ".12.34"; shorter payloads give an empty string.
        /// </summary>
        private string ConvertGsiToDate(GSIword gsiword) // with this modul convert from GSIword with prefixes to (string) full date.
        {
            var result = "";
            var input = gsiword.word_payload;
            if (input.Length >= 4) // this should be until 1999 yy, MM, dd)
            {
                result = result + input.Insert(input.Length - 2, ".").Insert(input.Length - 4, ".");
            }

            if (result.Length >= 10)
            {
                result = result.Substring(result.Length - 10);
            }

            if (result.Length == 10)
            {
                result = result.Substring(8) + @"." + result.Substring(5, 2) + @"." + result.Substring(0, 4);
            }
            return result;
        }


        /// <summary>
        /// Closes without drawing, so DialogResult stays Abort as set in the constructor.
        /// </summary>
        private void button_CloseWindow_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_ShowImportReport_Click(object sender, EventArgs e)
        {
            // Opens the log of the last import in Notepad if the file exists. The path is quoted
            // so spaces survive, and a failed start is caught and ignored.
            var LogFilename = norlera.ConversionResults.ResultManager.GetLogFilename();
            if (File.Exists(LogFilename))
            {
                var p = new System.Diagnostics.Process();
                p.StartInfo.FileName = @"notepad.exe";
                p.StartInfo.Arguments = "\"" + LogFilename + "\"";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = false;
                try
                {
                    p.Start();
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container, which holds the tooltip, before the base form
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-row table: the tab control fills the top row, and a fixed 40-pixel bottom
        /// row holds the buttons in five columns. The fourth column stretches, which keeps the draw
        /// button at the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportPoints));
            this.tabControl_Variants = new System.Windows.Forms.TabControl();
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
            this.tabControl_Variants.Size = new System.Drawing.Size(578, 335);
            this.tabControl_Variants.TabIndex = 2;

            // 
            // button_RemovePoint
            // 
            this.button_RemovePoint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_RemovePoint.Location = new System.Drawing.Point(123, 3);
            this.button_RemovePoint.Name = "button_RemovePoint";
            this.button_RemovePoint.Size = new System.Drawing.Size(154, 28);
            this.button_RemovePoint.TabIndex = 1;
            this.button_RemovePoint.Text = "markierte Punkte entfernen";
            this.toolTip1.SetToolTip(this.button_RemovePoint, "Markierte Punkt(e) aus der Liste entfernen");
            this.button_RemovePoint.UseVisualStyleBackColor = true;
            this.button_RemovePoint.Click += new System.EventHandler(this.button_RemovePoint_Click);
            // 
            // button_DrawInCAD
            // 
            this.button_DrawInCAD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_DrawInCAD.Location = new System.Drawing.Point(467, 3);
            this.button_DrawInCAD.Name = "button_DrawInCAD";
            this.button_DrawInCAD.Size = new System.Drawing.Size(114, 28);
            this.button_DrawInCAD.TabIndex = 1;
            this.button_DrawInCAD.Text = "Zeichne Punkte";
            this.toolTip1.SetToolTip(this.button_DrawInCAD, "Punkte von allen Varianten in die aktuell offene CAD Zeichnung einfügen");
            this.button_DrawInCAD.UseVisualStyleBackColor = true;
            this.button_DrawInCAD.Click += new System.EventHandler(this.button_DrawInCAD_Click);
            // 
            // button_CloseWindow
            // 
            this.button_CloseWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_CloseWindow.Location = new System.Drawing.Point(3, 3);
            this.button_CloseWindow.Name = "button_CloseWindow";
            this.button_CloseWindow.Size = new System.Drawing.Size(114, 28);
            this.button_CloseWindow.TabIndex = 4;
            this.button_CloseWindow.Text = "Fenster schließen";
            this.button_CloseWindow.UseVisualStyleBackColor = true;
            this.button_CloseWindow.Click += new System.EventHandler(this.button_CloseWindow_Click);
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
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(584, 381);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel2.Controls.Add(this.button_DrawInCAD, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_CloseWindow, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_RemovePoint, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_ShowImportReport, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 344);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(584, 34);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // button_ShowImportReport
            // 
            this.button_ShowImportReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ShowImportReport.Location = new System.Drawing.Point(283, 3);
            this.button_ShowImportReport.Name = "button_ShowImportReport";
            this.button_ShowImportReport.Size = new System.Drawing.Size(174, 28);
            this.button_ShowImportReport.TabIndex = 5;
            this.button_ShowImportReport.Text = "letzten Import Bericht anzeigen";
            this.button_ShowImportReport.UseVisualStyleBackColor = true;
            this.button_ShowImportReport.Click += new System.EventHandler(this.button_ShowImportReport_Click);
            // 
            // FormImportPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 381);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 420);
            this.Name = "FormImportPoints";
            this.Text = "Punktparser";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container created in InitializeComponent for components such as toolTip1 and released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl_Variants;
        private System.Windows.Forms.Button button_RemovePoint;
        private System.Windows.Forms.Button button_DrawInCAD;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button button_CloseWindow;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button button_ShowImportReport;
    }
}
