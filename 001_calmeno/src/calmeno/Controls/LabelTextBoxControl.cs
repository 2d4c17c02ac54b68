/*
 * Puts a label and a text box side by side and exposes their texts, their widths and the read-only
 * flag. Whenever a width changes, the control's size is recomputed as the sum of both widths at
 * the text box's preferred height, so it never gets smaller than its two parts.
 */
using System.Drawing;
using System.Windows.Forms;

namespace calmeno.Controls
{
    /// <summary>
    /// Beschriftung und Textfeld nebeneinander (Inhalt von ToolStripLabelTextBox).
    /// </summary>
    public class LabelTextBoxControl : UserControl
    {
        private readonly Label label = new Label() { Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft, Width = 60 };
        private readonly TextBox textBox = new TextBox() { Dock = DockStyle.Left, Width = 100 };

        public LabelTextBoxControl()
        {
            // With DockStyle.Left the control added last is docked first, so adding the label
            // after the text box keeps the label at the left edge.
            Controls.Add(textBox);
            Controls.Add(label);
            UpdateSize();
        }

        public TextBox TextBox_Control { get { return textBox; } }

        public bool ReadOnly { get { return textBox.ReadOnly; } set { textBox.ReadOnly = value; } }

        public string Label { get { return label.Text; } set { label.Text = value; } }

        public override string Text { get { return textBox.Text; } set { textBox.Text = value; } }

        public int Width_Label { get { return label.Width; } set { label.Width = value; UpdateSize(); } }

        public int Width_TextBox { get { return textBox.Width; } set { textBox.Width = value; UpdateSize(); } }

        private void UpdateSize()
        {
            // For example, a label of 60 and a text box of 100 give a width of 160.
            MinimumSize = new Size(label.Width + textBox.Width, textBox.PreferredHeight);
            Size = MinimumSize;
        }
    }
}
