/*
 * Turns a double into dimension text whose precision follows a MicroStation MsdDimAccuracy
 * setting. Decimal and scientific settings are formatted here with fixed custom format strings
 * under the invariant culture, so the decimal separator is always a period whatever the machine
 * locale. Fractional settings are handed to peldabex.ConvertToFraction with the matching
 * denominator. Any accuracy without its own case falls back to two decimals.
 */
using System.Globalization;

namespace galnodor.peldabex.ExtensionsCOM
{
    public static class peldabex_DimensionExtensions
    {
        /// <summary>
        /// Every integer placeholder is "#", so values between -1 and 1 lose their leading zero:
        /// 0.5 at two decimals gives ".50", and zero at accuracy 0 gives an empty string. Output is
        /// rounded to the listed decimal count, e.g. 3.14159 at accuracy 2 gives "3.14".
        /// </summary>
        public static string GetDimFormatted(this double value,
            Bentley.Interop.MicroStationDGN.MsdDimAccuracy accuracy)
        {
            switch (accuracy)
            {
                // The pattern has no decimal point, so the value is rounded to a whole number,
                // e.g. 7.6 gives "8".
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy0:
                    return value.ToString("#", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy1:
                    return value.ToString("#.0", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy2:
                    return value.ToString("#.00", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy3:
                    return value.ToString("#.000", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy4:
                    return value.ToString("#.0000", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy5:
                    return value.ToString("#.00000", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy6:
                    return value.ToString("#.000000", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy7:
                    return value.ToString("#.0000000", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy8:
                    return value.ToString("#.00000000", CultureInfo.InvariantCulture);
                // The fraction cases pass only a denominator (2 through 64), and the shape of the
                // returned text is decided entirely by ConvertToFraction.
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracyHalf:
                    return global::peldabex.ConvertToFraction(value, 2);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracyQuarter:
                    return global::peldabex.ConvertToFraction(value, 4);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy8th:
                    return global::peldabex.ConvertToFraction(value, 8);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy16th:
                    return global::peldabex.ConvertToFraction(value, 16);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy32nd:
                    return global::peldabex.ConvertToFraction(value, 32);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracy64th:
                    return global::peldabex.ConvertToFraction(value, 64);
                // Scientific patterns fix how many decimals the mantissa has. "E+00" always writes
                // the exponent sign and at least two exponent digits.
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracySci1:
                    return value.ToString("#.0E+00", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracySci2:
                    return value.ToString("#.00E+00", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracySci3:
                    return value.ToString("#.000E+00", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracySci4:
                    return value.ToString("#.0000E+00", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracySci5:
                    return value.ToString("#.00000E+00", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracySci6:
                    return value.ToString("#.000000E+00", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracySci7:
                    return value.ToString("#.0000000E+00", CultureInfo.InvariantCulture);
                case Bentley.Interop.MicroStationDGN.MsdDimAccuracy.msdDimAccuracySci8:
                    return value.ToString("#.00000000E+00", CultureInfo.InvariantCulture);
                // Covers every enum value not listed above, so an unexpected accuracy still
                // produces text, formatted the same way as accuracy 2.
                default:
                    return value.ToString("#.00", CultureInfo.InvariantCulture);
            }
        }
    }
}
