/*
 * Colors a TextBox red while its text is not a valid regular expression pattern and restores the
 * window color once it is. KeyPress checks the text as it would be after the key, and TextChanged
 * rechecks the actual text.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;

namespace calmeno.Controls
{
    public class RegexTextBox : TextBox
    {
        public RegexTextBox()
        {
            this.KeyPress += new KeyPressEventHandler(NumericTextBox_KeyPress);
            this.TextChanged += new EventHandler(NumericTextBox_TextChanged);
        }

        bool IsValidRegEx(string text)
        {
            try
            {
                // Building the Regex parses the pattern; any exception counts as invalid.
                new Regex(text);
                return true;
            }
            catch { }
            return false;
        }

        void NumericTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!IsValidRegEx(this.Text))
            {
                this.BackColor = Color.Red;
            }
            else
            {
                this.BackColor = SystemColors.Window;
            }
        }

        void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Selection and control keys such as Backspace are not accounted for, so this guess
            // can be wrong; TextChanged then sets the color from the real text.
            string text = this.Text.Insert(this.SelectionStart, e.KeyChar.ToString());

            if (!IsValidRegEx(text))
            {
                this.BackColor = Color.Red;
            }
            else
            {
                this.BackColor = SystemColors.Window;
            }
        }
    }
}
