/*
 * Shows a modal prompt that asks for one value whose type comes from the default response: a
 * string gets a text box, an int, double or decimal gets a numeric spinner, and a TPoint3D gets a
 * point editor. Setting DefaultResponse calls SetInputField, which puts the matching control into
 * the input row. Clicking OK reads that same control back into Result, using the same type checks.
 * Cancel, closing the window, or a default of any other type leaves Result null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using calmeno.Data;
using calmeno.Controls;

namespace calmeno.Dialogs
{
	public partial class NorvidexInputBox : Form
	{
		/// <summary>
		/// Its runtime type picks both the input control shown and the type of Result.
		/// </summary>
		private object _defaultResponse;
		private TextBox _textBoxInput;
		private NumericUpDown _numericUpDownInput;
		private Point3dControl _point3dControlInput;

		/// <summary>
		/// Blocks until the dialog closes and then returns Result, so null means OK was not clicked
		/// or the default's type is not handled. Without a position the box is centred on the
		/// screen.
		/// </summary>
		public static object ShowDialog(string prompt, string title, object defaultResponse, Point? position)
		{
			var norvidexInputBox = new NorvidexInputBox
			{
				Title = title,
				Prompt = prompt,
				DefaultResponse = defaultResponse,
				StartPosition = FormStartPosition.CenterScreen,
			}
			;
			if (position != null)
			{
				norvidexInputBox.StartPosition = FormStartPosition.Manual;
				norvidexInputBox.Location = position.Value;
			}
			norvidexInputBox.ShowDialog();
			return norvidexInputBox.Result;
		}

		/// <summary>
		/// Title of the <see cref="NorvidexInputBox" />.
		/// </summary>
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}
		/// <summary>
		/// The text shown as prompt.
		/// </summary>
		public string Prompt
		{
			get { return labelPrompt.Text; }
			set { labelPrompt.Text = value; }
		}
		/// <summary>
		/// The amount of fraction digits shown, in case the <see cref="DefaultResponse"/> property is of type <see cref="double"/> or <see cref="decimal"/>.
		/// </summary>
		public int DecimalPlaces
		{
			get { return _numericUpDownInput.DecimalPlaces; }
			// SetInputField sets 4 places for double and decimal defaults, so a value set before
			// DefaultResponse is overwritten; set it afterwards.
			set { _numericUpDownInput.DecimalPlaces = value; }
		}
		/// <summary>
		/// Specifies the default response and the type of input, e.g. if a <see cref="double"/> number or a <see cref="TPoint3D"/> is expected as input.
		/// </summary>
		public object DefaultResponse
		{
			get { return _defaultResponse; }
			set
			{
				_defaultResponse = value;
				// Swaps the visible input control at once, so changing the default after
				// construction also changes the kind of input.
				SetInputField();
			}
		}
		/// <summary>
		/// Return the value of the response.
		/// </summary>
		public object Result { get; private set; }

		public NorvidexInputBox()
		{
			InitializeComponent();

			Icon = cc_constants.cc_icon;

			// The three input controls are created here but not added to the form; SetInputField
			// adds whichever one the default needs.
			_textBoxInput = new TextBox();
			_textBoxInput.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			_textBoxInput.Location = new Point(3, 146);
			_textBoxInput.Name = "_textBoxInput";
			_textBoxInput.Size = new Size(458, 20);
			_textBoxInput.TabIndex = 1;

			_numericUpDownInput = new NumericUpDown();
			_numericUpDownInput.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			_numericUpDownInput.Location = new Point(3, 146);
			_numericUpDownInput.Name = "numericUpDownInput";
			_numericUpDownInput.Size = new Size(458, 20);
			_numericUpDownInput.TabIndex = 1;
			_numericUpDownInput.Minimum = decimal.MinValue;
			_numericUpDownInput.Maximum = decimal.MaxValue;

			_point3dControlInput = new Point3dControl();
			_point3dControlInput.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			_point3dControlInput.Location = new Point(3, 146);
			_point3dControlInput.Name = "point3dControlInput";
			_point3dControlInput.Size = new Size(458, 20);
			_point3dControlInput.TabIndex = 1;
			_point3dControlInput.Margin = new Padding(0);
			_point3dControlInput.Dock = DockStyle.Fill;

			// Starts as Cancel so that only the OK handler marks the dialog as confirmed.
			DialogResult = DialogResult.Cancel;

			buttonOk.Click += ButtonOkOnClick;
			buttonCancel.Click += ButtonCancelOnClick;
		}

		private void ButtonCancelOnClick(object sender, EventArgs e)
		{
			Result = null;
			Close();
		}

		private void ButtonOkOnClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			if (_defaultResponse is string)
			{
				Result = _textBoxInput.Text;
			}
			if (_defaultResponse is int)
			{
				// Casting a decimal outside the int range would throw, so the value is clamped
				// first; for example 3000000000 becomes 2147483647.
				Result = (int) Math.Max(int.MinValue, Math.Min(int.MaxValue, _numericUpDownInput.Value));
			}
			if (_defaultResponse is double)
			{
				Result = (double) _numericUpDownInput.Value;
			}
			if (_defaultResponse is decimal)
			{
				Result = _numericUpDownInput.Value;
			}
			if (_defaultResponse is TPoint3D)
			{
				Result = _point3dControlInput.Value;
			}
			Close();
		}

		private void SetInputField()
		{
			// Removing the previous control keeps at most one input in the row when
			// DefaultResponse is set more than once.
			tableLayoutPanelInput.Controls.Clear();
			var answer = _defaultResponse as string;
			if (answer != null)
			{
				tableLayoutPanelInput.Controls.Add(_textBoxInput, 0, 0);
				_textBoxInput.Text = answer;
			}
			switch(_defaultResponse)
			{
				case int i:
					tableLayoutPanelInput.Controls.Add(_numericUpDownInput, 0, 0);
					_numericUpDownInput.Value = i;
					break;
				case double d:
					_numericUpDownInput.DecimalPlaces = 4;
					tableLayoutPanelInput.Controls.Add(_numericUpDownInput, 0, 0);
					// The cast throws for NaN, infinities and values beyond the decimal range.
					_numericUpDownInput.Value = (decimal) d;
					break;
				case decimal d:
					_numericUpDownInput.DecimalPlaces = 4;
					tableLayoutPanelInput.Controls.Add(_numericUpDownInput, 0, 0);
					_numericUpDownInput.Value = d;
					break;
				case TPoint3D point:
					tableLayoutPanelInput.Controls.Add(_point3dControlInput, 0, 0);
					_point3dControlInput.Value = point;
					break;
			}
		}
	}
}
