/*
 * Turns a TextBox into a decimal spin field. _value holds the number, clamped to Minimum..Maximum,
 * and UpdateEditText rebuilds the text from it. Each text change is parsed back by ParseEditText
 * while _userEdit is set, so the Value setter stores the number without rewriting what is being
 * typed. The formatted text returns on focus loss or on the next programmatic change. Between
 * BeginInit and EndInit, limits are skipped and no text is written.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace calmeno.Controls
{
    public class NumericTextBox : TextBox
    {
        decimal _increment = 1M;
        int _decimalPlaces;
        bool _thousandsSeparator;
        decimal _maximum = 100;
        decimal _minimum;
        bool _hexadecimal;
        decimal _value;
        /// <summary>
        /// Allows UpdateEditText to rewrite text that is empty or a lone "-". It is set when the
        /// value changes or focus is lost, and cleared after each rewrite.
        /// </summary>
        bool _currentValueChanged = false;
        EventHandler _onValueChanged;
        /// <summary>
        /// True while OnTextChanged parses typed text, so the Value setter leaves that text as
        /// typed.
        /// </summary>
        bool _userEdit = false;
        bool _initializing;
        bool _cadMode = false;
        bool _ignoreLimits = false;


        public NumericTextBox() : base() { }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            // Values stored during init were never range-checked, so they are clamped here before
            // the first text is written.
            _initializing = false;
            Value = Constrain(_value);
            UpdateEditText();
        }

        decimal Constrain(decimal value)
        {
            // Example: with Minimum 0 and Maximum 100, 150 becomes 100 and -3 becomes 0.
            if (IgnoreLimits || _initializing) return value;
            if (value < _minimum)
                value = _minimum;
            if (value > _maximum)
                value = _maximum;
            return value;
        }

        public decimal Increment
        {
            get { return _increment; }
            set
            {
                // Zero is allowed and makes stepping change nothing.
                if (value < 0) throw new ArgumentOutOfRangeException();
                _increment = value;
            }
        }

        public bool Hexadecimal
        {
            get { return _hexadecimal; }
            set
            {
                _hexadecimal = value;
                UpdateEditText();
            }
        }

        public bool ThousandsSeparator
        {
            get { return _thousandsSeparator; }
            set
            {
                _thousandsSeparator = value;
                UpdateEditText();
            }
        }

        public bool CadMode
        {
            get { return _cadMode; }
            set
            {
                _cadMode = value;
                UpdateEditText();
            }
        }
        public bool IgnoreLimits
        {
            get { return _ignoreLimits; }
            set
            {
                // Changing this neither clamps nor reformats the current value.
                _ignoreLimits = value;
            }
        }

        public int DecimalPlaces
        {
            get { return _decimalPlaces; }
            set
            {
                if (value < 0 || value > 99) throw new ArgumentOutOfRangeException();
                _decimalPlaces = value;
                UpdateEditText();
            }
        }

        string GetNumberText(decimal num)
        {
            if (Hexadecimal) return ((long)num).ToString("X", CultureInfo.InvariantCulture);
            // CadMode uses the invariant culture, so ThousandsSeparator, DecimalPlaces 2 and
            // 1234.5 give "1,234.50" under any user culture.
            return num.ToString(
                (ThousandsSeparator ? "N" : "F") + DecimalPlaces.ToString(CultureInfo.CurrentCulture),
                (CadMode ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture));
        }

        protected void UpdateEditText()
        {
            if (_initializing) return;
            // Empty or lone "-" text is left alone unless the value changed, so the user can clear
            // the box or start a negative number without it being refilled.
            if (!_currentValueChanged)
                if (string.IsNullOrEmpty(Text) || (Text.Length == 1 && Text == "-"))
                    return;
            _currentValueChanged = false;
            Text = GetNumberText(_value);
        }

        protected bool ParseEditText(string text)
        {
            // CadMode without ThousandsSeparator also accepts a comma as the decimal point, so "1,5" parses as 1.5.
            if (CadMode && !ThousandsSeparator) text = text.Replace(",", ".");
            try
            {
                if (string.IsNullOrEmpty(text) || (text.Length == 1 && text == "-"))
                    // A support for negative numbers
                    return true;
                Value = Constrain(Hexadecimal ?
                    Convert.ToDecimal(Convert.ToInt32(text, 16)) :
                    decimal.Parse(text, (CadMode ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture)));
            }
            catch
            {
                // Writes the stored _value back over the rejected text. That assignment raises
                // TextChanged again, and the formatted text then parses without error. Returning
                // false makes OnTextChanged move the caret back.
                UpdateEditText();
                return false;
            }
            finally
            {
                _userEdit = false;
            }
            return true;
        }

        public decimal Value
        {
            get { return _value; }
            set
            {
                // Out-of-range values throw unless initializing or IgnoreLimits; internal callers
                // pass through Constrain first. ValueChanged fires before the text is updated.
                if (value != _value)
                {
                    if (!_initializing)
                    {
                        if (value < _minimum || value > _maximum)
                        {
                            if (!IgnoreLimits) throw new ArgumentOutOfRangeException();
                        }
                    }
                    _value = value;
                    OnValueChanged(EventArgs.Empty);

                    _currentValueChanged = true;
                    if (!_userEdit)
                        UpdateEditText();
                }
                else if (string.IsNullOrEmpty(Text))
                {
                    // An unchanged value still refills an empty box.
                    _currentValueChanged = true;
                    UpdateEditText();
                }
            }
        }

        public decimal Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                // Lowering Maximum below Minimum drags Minimum down, then the value is re-clamped,
                // which may raise ValueChanged. Example: Minimum 10, Maximum 100 and value 50,
                // then Maximum 5, give Minimum 5 and value 5.
                if (_minimum > _maximum)
                    _minimum = _maximum;
                Value = Constrain(_value);
            }
        }

        public decimal Minimum
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                // Mirrors Maximum: raising Minimum past Maximum lifts Maximum as well.
                if (_minimum > _maximum)
                    _maximum = value;
                Value = Constrain(_value);
            }
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (_onValueChanged != null) _onValueChanged(this, e);
        }

        public event EventHandler ValueChanged
        {
            add
            {
                _onValueChanged += value;
            }
            remove
            {
                _onValueChanged -= value;
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Forcing the flag makes leaving the field replace partial text such as "", "-" or an
            // unclamped "150" with the formatted value.
            _currentValueChanged = true;
            UpdateEditText();
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // Only digits, the culture's separators and minus sign, Backspace, hex letters in hex
            // mode and Ctrl or Alt chords get through. The separators come from the current
            // culture even in CadMode.
            NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;

            string decimalSeparator = format.NumberDecimalSeparator;
            string groupSeparator = format.NumberGroupSeparator;
            string negativeSign = format.NegativeSign;
            string keyInput = e.KeyChar.ToString();

            if (Char.IsDigit(e.KeyChar) || keyInput.Equals(decimalSeparator) || keyInput.Equals(groupSeparator) || keyInput.Equals(negativeSign) ||
                e.KeyChar == (char)System.Windows.Forms.Keys.Back ||
                Hexadecimal && ((e.KeyChar >= 'a' && e.KeyChar <= 'f') || (e.KeyChar >= 'A' && e.KeyChar <= 'F')) ||
                ModifierKeys.HasFlag(Keys.Control) || ModifierKeys.HasFlag(Keys.Alt)) return;
            e.Handled = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The caret is put here, one place before its current position, if the parse fails and
            // the text is rewritten.
            int sel = SelectionStart - 1;
            if (sel < 0) sel = 0;
            // Set before parsing so the Value setter leaves the typed text alone; ParseEditText
            // clears it. Example: with range 0..100, typing "150" stores 100 but shows "150" until
            // focus leaves.
            _userEdit = true;
            if (!ParseEditText(Text))
                SelectionStart = sel;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Here _userEdit is false, so the new value is formatted into the text at once.
            if (e.KeyCode == Keys.Up)
                Value = Constrain(Value + Increment);
            if (e.KeyCode == Keys.Down)
                Value = Constrain(Value - Increment);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Each wheel event steps by one Increment, whatever the size of Delta.
            if (e.Delta > 0)
                Value = Constrain(Value + Increment);
            if (e.Delta < 0)
                Value = Constrain(Value - Increment);
        }
    }
}
