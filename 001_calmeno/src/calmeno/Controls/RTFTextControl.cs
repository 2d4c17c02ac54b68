/*
 * Wraps a RichTextBox with a toolbar for loading and saving RTF files, toggling font styles,
 * aligning paragraphs, choosing text colour, switching word wrap and zooming. Each toolbar
 * button's Click handler, wired in InitializeComponent, works directly on the rich text box's
 * current selection or its properties. The font-style and alignment handlers are shared by several
 * buttons and tell them apart by a substring of the sender's Name. Outside code can also fill the
 * box with plain text or with RTF markup.
 */
using System;
using System.Windows.Forms;

namespace calmeno.Controls {
	public partial class RTFTextControl : UserControl {
		public RTFTextControl() {
			InitializeComponent();
		}

		/// <summary>
		/// SetRTFtext assigns through Text, so RTF markup passed here shows up as literal
		/// characters, while SetRTF has the markup parsed.
		/// </summary>
		public void SetRTFtext(String text) { richTextBox1.Text = text; }
		public void SetRTF(String rtf)      { richTextBox1.Rtf = rtf;   }

		private void toolStripButton_Save_Click(Object sender, EventArgs e) {
			// Only IOException and ArgumentException from SaveFile are caught and shown; any other
			// exception is not handled here.
			using(SaveFileDialog save = new SaveFileDialog()) {
				save.Filter = "Rich text format|*.rtf";
				save.FilterIndex = 0;
				save.OverwritePrompt = true;
                if(save.ShowDialog() == DialogResult.OK) {
                    try {
                        richTextBox1.SaveFile(save.FileName, RichTextBoxStreamType.RichText);
                    } catch(System.IO.IOException ex) {
                        MessageBox.Show("Fehler beim Speichern der Datei: \n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } catch(ArgumentException ex) {
                        MessageBox.Show("Fehler beim Speichern der Datei: \n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
				}
			}
		}

		private void toolStripButton_ZoomIn_Click(Object sender, EventArgs e) {
			// The 63.8 guard keeps the sum below 64, the RichTextBox zoom ceiling; the box shows
			// the factor times 100 without decimals, so 1.0 becomes 1.2 and shows "120".
			if(richTextBox1.ZoomFactor < 63.8f) {
				richTextBox1.ZoomFactor += 0.2f;
				toolStripTextBox_Zoom.Text = String.Format("{0:F0}", richTextBox1.ZoomFactor*100f);
			}
		}

		private void toolStripButton_ZoomOut_Click(Object sender, EventArgs e) {
			// Starting from 1.0 the steps go 0.8, 0.6, 0.4 and 0.2, then stop because 0.2 is not
			// above 0.36, leaving "20" as the lowest value shown.
			if(richTextBox1.ZoomFactor > 0.36f) {
				richTextBox1.ZoomFactor -= 0.2f;
				toolStripTextBox_Zoom.Text = String.Format("{0:F0}", richTextBox1.ZoomFactor*100f);
			}
		}

		private void toolStripButton_Alignments_Click(Object sender, EventArgs e) {
			try {
				ToolStripButton button = (ToolStripButton)sender;

				// Setting all three Checked flags overrides CheckOnClick's own toggle, so exactly
				// one alignment button stays checked, even when the already checked one is clicked
				// again.
				if(button.Name.Contains("AlignLeft")) {
					richTextBox1.SelectionAlignment = HorizontalAlignment.Left;
					toolStripButton_AlignLeft.Checked = true;
					toolStripButton_AlignCenter.Checked = false;
					toolStripButton_AlignRight.Checked = false;
				}

				if(button.Name.Contains("AlignCenter")) {
					richTextBox1.SelectionAlignment = HorizontalAlignment.Center;
					toolStripButton_AlignLeft.Checked = false;
					toolStripButton_AlignCenter.Checked = true;
					toolStripButton_AlignRight.Checked = false;
				}

				if(button.Name.Contains("AlignRight")) {
					richTextBox1.SelectionAlignment = HorizontalAlignment.Right;
					toolStripButton_AlignLeft.Checked = false;
					toolStripButton_AlignCenter.Checked = false;
					toolStripButton_AlignRight.Checked = true;
				}
			} catch(Exception ex) {
				MessageBox.Show(ex.Message.ToString(), "Fehler");
			}
		}

		private void toolStripButton_TextColor_Click(Object sender, EventArgs e) {
			try {
				using(ColorDialog color = new ColorDialog()) {
					// The dialog opens with the selection's current colour preselected.
					color.Color = richTextBox1.SelectionColor;
					if(color.ShowDialog() == DialogResult.OK) {
						richTextBox1.SelectionColor = color.Color;
                    }
                }
			} catch(Exception ex) {
				MessageBox.Show(ex.Message.ToString(), "Fehler");
			}
		}

		/// <summary>
		/// CheckOnClick flips Checked before Click is raised, so WordWrap follows the button's new
		/// state.
		/// </summary>
		private void toolStripButton_Wordwrap_Click(Object sender, EventArgs e) { richTextBox1.WordWrap = toolStripButton_Wordwrap.Checked; }

		private void toolStripButton_Open_Click(Object sender, EventArgs e) {
			using(OpenFileDialog open = new OpenFileDialog()) {
				open.Filter = "Rich text format|*.rtf";
				open.FilterIndex = 0;

                if(open.ShowDialog() == DialogResult.OK) {
                    try {
                        // LoadFile replaces the whole content of the box with the file's content.
                        richTextBox1.LoadFile(open.FileName, RichTextBoxStreamType.RichText);
                    } catch(System.IO.IOException ex) {
                        MessageBox.Show("Fehler beim Laden der Datei: \n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } catch(ArgumentException ex) {
                        MessageBox.Show("Fehler beim Laden der Datei: \n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
				}
			}
		}

		private void toolStripButton_FontSettings_Click(Object sender, EventArgs e) {
			try {
				// SelectionFont is null when the selection spans several fonts, and then nothing
				// changes.
				if(richTextBox1.SelectionFont != null) {
					System.Drawing.Font font = richTextBox1.SelectionFont;
					System.Drawing.FontStyle style = richTextBox1.SelectionFont.Style;
					
					ToolStripButton button = (ToolStripButton)sender;
					if(button.Name.Contains("FontBold")) {
						// XOR flips only one style bit and keeps the others, e.g. Bold|Italic XOR
						// Bold gives Italic.
						style = richTextBox1.SelectionFont.Style ^ System.Drawing.FontStyle.Bold;
					}

					if(button.Name.Contains("FontItalic")) {
						style = richTextBox1.SelectionFont.Style ^ System.Drawing.FontStyle.Italic;
					}

					if(button.Name.Contains("FontUnderlined")) {
						style = richTextBox1.SelectionFont.Style ^ System.Drawing.FontStyle.Underline;
					}

					if(button.Name.Contains("FontStrikeout")) {
						style = richTextBox1.SelectionFont.Style ^ System.Drawing.FontStyle.Strikeout;
					}

					// One new font with the first font's family and size is applied to the whole
					// selection.
					richTextBox1.SelectionFont = new System.Drawing.Font(font.FontFamily, font.Size, style);
				}
			} catch(Exception ex) {
				MessageBox.Show(ex.Message.ToString(), "Fehler");
			}
		}
	}
}
