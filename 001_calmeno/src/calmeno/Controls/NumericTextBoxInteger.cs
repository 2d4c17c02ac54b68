/*
 * Holds a TextBox to an optionally signed integer within MinimumValue..MaximumValue. KeyPress
 * blocks characters that would break the pattern or the int range. TextChanged catches all other
 * changes, such as pasted text, and either restores LastText or puts in the bound. KeyDown steps
 * the value with the arrow keys.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace calmeno.Controls
{
   public class NumericTextBoxInteger : TextBox
    {
        public int MaximumValue { get; set; }
        public int MinimumValue { get; set; }

        public int Value
        {
            get
            {
                // Empty, "-" or unparsable text reads as 0, since TryParse sets 0 when it fails.
                int resultValue = 0;
                int.TryParse(Text, out resultValue);
                return resultValue;
            }
            set
            {
                // The value is not clamped here; the TextChanged handler applies the bounds.
                Text = value.ToString();
            }
        }
        /// <summary>
        /// An optional leading minus followed by any number of digits; empty text and a lone "-"
        /// both match.
        /// </summary>
        private string TextRegEx = @"^[-]?\d*$";
        private string LastText;

        public NumericTextBoxInteger()
        {

            this.MinimumValue = int.MinValue;
            this.MaximumValue = int.MaxValue;
            this.KeyPress += new KeyPressEventHandler(NumericTextBox_KeyPress);
            this.KeyDown += new KeyEventHandler(NumericTextBox_KeyDown);
            this.TextChanged += new EventHandler(NumericTextBox_TextChanged);
        }

        void NumericTextBox_TextChanged(object sender, EventArgs e)
        {
            int pos = this.SelectionStart;
            if (!Regex.Match(this.Text, TextRegEx, RegexOptions.IgnoreCase).Success)
            {
                this.Text = LastText;
                this.SelectionStart = pos;
            }
            int value = 0;
            // A lone "-" is kept so a negative number can be typed. Other text that fails
            // int.TryParse, such as empty text or digits beyond Int32, reverts to LastText, so
            // clearing the box brings back the last value.
            if (this.Text != "-")
            {
                if (int.TryParse(this.Text, out value))
                {
                    // Example: MaximumValue 100 and pasted "250" give "100". The assignment
                    // re-raises this handler, which then records the new text in LastText.
                    if (value > this.MaximumValue) this.Text = MaximumValue.ToString();
                    if (value < this.MinimumValue) this.Text = MinimumValue.ToString();
                }
                else
                {
                    this.Text = LastText;
                    this.SelectionStart = pos;
                }
            }
            LastText = this.Text;
        }

        void NumericTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            //increase decrease with arrow keys
            double i = 0;
            if (e.KeyCode == Keys.Up)
            {
                if (double.TryParse(this.Text, out i))
                {
                    e.Handled = true;
                    // Example: MaximumValue 10 and text "9" give 10, which is not below 10, so
                    // MaximumValue is written. Text that is not a number becomes "0", and the key
                    // is not marked handled.
                    if (i + 1 < this.MaximumValue)
                        this.Text = (i + 1).ToString();
                    else
                        this.Text = MaximumValue.ToString();
                }
                else
                    this.Text = "0";
            }
            if (e.KeyCode == Keys.Down)
            {
                if (double.TryParse(this.Text, out i))
                {
                    e.Handled = true;
                    if (i - 1 > this.MinimumValue)
                        this.Text = (i - 1).ToString();
                    else
                        this.Text = MinimumValue.ToString();
                }
                else
                    this.Text = "0";
            }
        }

        void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            string text = this.Text.Insert(this.SelectionStart, e.KeyChar.ToString());
            // Control characters (Backspace, Ctrl+A/C/V/X) always pass. The check uses the text
            // with the char inserted at the caret and ignores any selected text.
            if (!char.IsControl(e.KeyChar) && !Regex.Match(text, TextRegEx, RegexOptions.IgnoreCase).Success)
            {
                e.Handled = true;
                return;
            }
            int value = 0;
            bool valid = false;
            if (!char.IsControl(e.KeyChar))
            {
                if (text != "-")
                {
                    // Rejects digit runs outside Int32, e.g. another digit after "2147483647"; a
                    // lone "-" is let through.
                    valid = int.TryParse(text, out value);
                    if (!valid) e.Handled = true;
                }
            }
        }
    }
}
