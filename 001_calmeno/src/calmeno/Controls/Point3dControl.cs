/*
 * Edits a TPoint3D through three NumericUpDowns, one per axis. Value converts between the point's
 * doubles and the controls' decimals. MinValue, MaxValue and DecimalPlaces write one setting to
 * all three controls and read it back from the X control.
 */
using System.Windows.Forms;
using calmeno.Data;

namespace calmeno.Controls
{
    public partial class Point3dControl : UserControl
    {
        public Point3dControl()
        {
            InitializeComponent();
            // double.MinValue and double.MaxValue lie outside the decimal range, so the setters
            // clamp them to the widest decimal limits; four decimal places are shown.
            MinValue = double.MinValue;
            MaxValue = double.MaxValue;
            DecimalPlaces = 4;
        }

        public TPoint3D Value
        {
            get
            {
                return new TPoint3D((double)numericUpDownX.Value, (double)numericUpDownY.Value, (double)numericUpDownZ.Value);
            }
            set
            {
                // Any exception is swallowed, such as a coordinate outside the range or a NaN that
                // the decimal cast rejects. Coordinates already assigned keep their new values,
                // and later ones keep their old values.
                try
                {
                    numericUpDownX.Value = (decimal)value.X;
                    numericUpDownY.Value = (decimal)value.Y;
                    numericUpDownZ.Value = (decimal)value.Z;
                }
                catch { }
            }
        }

        public double MinValue
        {
            get
            {
                return (double)numericUpDownX.Minimum;
            }
            set
            {
                // A value beyond the decimal range would make the (decimal) cast throw, so the
                // largest decimal magnitude is used in its place.
                if(value < -7.922816251426434E+28)
                {
                    numericUpDownX.Minimum = -79228162514264337593543950335M;
                }
                else
                {
                    numericUpDownX.Minimum = (decimal)value;
                }
                numericUpDownY.Minimum = numericUpDownX.Minimum;
                numericUpDownZ.Minimum = numericUpDownX.Minimum;
            }
        }

        public double MaxValue
        {
            get
            {
                return (double)numericUpDownX.Maximum;
            }
            set
            {
                if (value > 7.922816251426434E+28)
                {
                    numericUpDownX.Maximum = 79228162514264337593543950335M;
                }
                else
                {
                    // Y and Z copy the X limit, so all three axes share one range.
                    numericUpDownX.Maximum = (decimal)value;
                }
                numericUpDownY.Maximum = numericUpDownX.Maximum;
                numericUpDownZ.Maximum = numericUpDownX.Maximum;
            }
        }

        public int DecimalPlaces
        {
            get
            {
                return numericUpDownX.DecimalPlaces;
            }
            set
            {
                numericUpDownX.DecimalPlaces = value;
                numericUpDownY.DecimalPlaces = value;
                numericUpDownZ.DecimalPlaces = value;
            }
        }
    }
}
