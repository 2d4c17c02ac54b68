/*
 * Extends NumericUpDown so the shown text carries a fixed prefix and suffix around the number, and
 * the spin buttons can be hidden or disabled. UpdateEditText builds the text from Value.
 * ParseEditText strips the prefix and suffix from typed text, parses the rest and clamps it into
 * range before storing it. ValidateEditText runs the two in that order.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace calmeno.Controls
{
   public class EnhNumericUpDown : NumericUpDown
    {
        private bool _hideArrows = false;

        [Description("Gibt an oder legt fest, ob die Pfeile sichtbar sind")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool HideArrows
        {
            get { return _hideArrows; }
            set
            {
                _hideArrows = value;
                // Controls[0] is the spin-button part of the NumericUpDown, so only the buttons
                // are shown or hidden and the text part stays.
                Controls[0].Visible = !_hideArrows;
            }
        }

        /// <summary>
        /// Declared with new, not override, so the buttons are disabled only when ReadOnly is set
        /// through an EnhNumericUpDown reference; through a NumericUpDown reference only the base
        /// property changes.
        /// </summary>
        new public bool ReadOnly
        {
            get { return base.ReadOnly; }
            set { base.ReadOnly = value; Controls[0].Enabled = !base.ReadOnly; }
        }

        public EnhNumericUpDown() : base() 
        {
        }

        string _leadingSign = "";
        [Description("Gibt an oder legt fest das vorgestellte Symbol")]
        [Browsable(true)]
        [DefaultValue("")]
        public string LeadingSign
        {
            get => _leadingSign;
            set { _leadingSign = value; UpdateEditText(); }
        }

        string _trailingSign = "";
        [Description("Gibt an oder legt fest das nachgestellte Symbol")]
        [Browsable(true)]
        [DefaultValue("")]
        public string TrailingSign
        {
            get => _trailingSign;
            set { _trailingSign = value; UpdateEditText(); }
        }

        protected override void UpdateEditText()
        {
            // Pending typed text is parsed first so the old Value does not overwrite it.
            // ChangingText marks the next Text assignment as not a user edit. Example: LeadingSign
            // "x=", TrailingSign " mm", Value 12.5 and DecimalPlaces 2 give "x=12.50 mm" in a
            // culture that uses a period.
            if (UserEdit) ParseEditText();
            ChangingText = true;
            Text = _leadingSign + GetNumberText(Value) + _trailingSign;
        }

        string GetNumberText(decimal num)
        {
            string text;
            // The long cast drops any fraction in hex. Otherwise the format is "N" or "F" plus
            // DecimalPlaces, e.g. 1234.5 with two places and separators gives "1,234.50" under
            // comma grouping.
            if (Hexadecimal) text = ((long)num).ToString("X", CultureInfo.InvariantCulture);
            else
                text = num.ToString((ThousandsSeparator ? "N" : "F") + DecimalPlaces.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture);
            return text;
        }

        protected override void ValidateEditText()
        {
            ParseEditText();
            UpdateEditText();
        }

        protected void ParseEditText()
        {
            try
            {
                string s = Text;
                if (!string.IsNullOrEmpty(_leadingSign) && s.StartsWith(_leadingSign))
                    s = s.Substring(_leadingSign.Length);
                if (!string.IsNullOrEmpty(_trailingSign) && s.EndsWith(_trailingSign))
                    s = s.Substring(0, s.Length - _trailingSign.Length);

                if (!string.IsNullOrEmpty(s))
                {
                    if (s.Length == 1 && s[0] == '-')
                        // A support for negative numbers
                        return;
                    // Parse failures, including hex outside Int32, fall into the catch and leave
                    // Value unchanged; Constrain clamps so the Value setter is not handed an
                    // out-of-range number.
                    if (Hexadecimal)
                        Value = Constrain(Convert.ToDecimal(Convert.ToInt32(s, 16)));
                    else
                        // Parse using the current culture so that group and decimal separators are correct
                        Value = Constrain(decimal.Parse(s, CultureInfo.CurrentCulture));
                }
            }
            catch
            {
                // Bad text, so don't even bother parsing
            }
            finally
            {
                // Cleared on every path, including the lone "-" return, so the next UpdateEditText
                // does not reparse the same text.
                UserEdit = false;
            }
        }

        decimal Constrain(decimal value)
        {
            if (value < Minimum) value = Minimum;
            if (value > Maximum) value = Maximum;
            return value;
        }
    }
}
