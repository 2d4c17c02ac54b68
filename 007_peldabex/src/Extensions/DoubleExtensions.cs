/*
 * Formats and converts doubles for MicroStation work. Numeric text is written with the invariant
 * culture. Model distances are scaled between units of resolution and master units through the
 * model's UorPerMaster factor. Dimension values are formatted according to an accuracy setting.
 * The nullable overloads turn a missing value into an empty string and otherwise delegate to the
 * plain overloads, which all end in the two-argument cc_ToString.
 */
using System;
using Bentley.Interop.MicroStationDGN;
using System.Globalization;

using peldabex.Utilities;
using peldabex.Enums;
using peldabex.Extensions;

namespace peldabex.Extensions
{
	public static class DoubleExtensions
	{
		public static string cc_ToString(this double d)
		{
			// An empty format string gives the general format, so 1.5 becomes "1.5".
			return cc_ToString(d, "");
		}

		public static string cc_ToString(this double d, string format)
		{
			// The Replace turns any comma the format emits into a point, so the returned text
			// never contains a comma.
			return d.ToString(format, CultureInfo.InvariantCulture).Replace(",", ".");
		}

		public static string cc_ToString(this double? d)
		{
			// A null value gives an empty string instead of throwing.
			if (d.HasValue)
			{
				return cc_ToString(d.Value);
			}
			return "";
		}

		public static string cc_ToString(this double? d, string format)
		{
			if (d.HasValue)
			{
				return cc_ToString(d.Value, format);
			}
			return "";
		}

		public static double cc_ToMasterUnit(this double d, Bentley.DgnPlatformNET.DgnModel model = null)
		{
			// Without a model argument, the active model's factor is used. Dividing by
			// UorPerMaster turns UORs into master units: 25000 UORs at 10000 per master unit gives
			// 2.5.
			if (model == null) { model = Active.DgnModel; }
			return d / model.GetModelInfo().UorPerMaster;
		}

		public static double cc_FromMasterUnit(this double d, Bentley.DgnPlatformNET.DgnModel model = null)
		{
			if (model == null) { model = Active.DgnModel; }
			// This is the inverse of cc_ToMasterUnit: 2.5 master units at 10000 UORs per master
			// unit gives 25000.
			return d * model.GetModelInfo().UorPerMaster;
		}

		public static string cc_GetDimFormatted(this double value, MsdDimAccuracy accuracy)
		{
			// Decimal accuracies format with "#" followed by that many zero places, so 3.14159 at
			// accuracy 2 gives "3.14". Fractional accuracies pass the denominator to
			// MathUtilities.cc_ConvertToFraction. Scientific accuracies add an exponent, so 1234.5
			// at Scientific2 gives "1.23E+03".
			switch (accuracy)
			{
				case MsdDimAccuracy.msdDimAccuracy0:
					return value.ToString("#", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracy1:
					return value.ToString("#.0", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracy2:
					return value.ToString("#.00", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracy3:
					return value.ToString("#.000", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracy4:
					return value.ToString("#.0000", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracy5:
					return value.ToString("#.00000", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracy6:
					return value.ToString("#.000000", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracy7:
					return value.ToString("#.0000000", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracy8:
					return value.ToString("#.00000000", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracyHalf:
					return Utilities.MathUtilities.cc_ConvertToFraction(value, 2);
				case MsdDimAccuracy.msdDimAccuracyQuarter:
					return Utilities.MathUtilities.cc_ConvertToFraction(value, 4);
				case MsdDimAccuracy.msdDimAccuracyEighth:
					return Utilities.MathUtilities.cc_ConvertToFraction(value, 8);
				case MsdDimAccuracy.msdDimAccuracy16th:
					return Utilities.MathUtilities.cc_ConvertToFraction(value, 16);
				case MsdDimAccuracy.msdDimAccuracy32nd:
					return Utilities.MathUtilities.cc_ConvertToFraction(value, 32);
				case MsdDimAccuracy.msdDimAccuracy64th:
					return Utilities.MathUtilities.cc_ConvertToFraction(value, 64);
				case MsdDimAccuracy.msdDimAccuracyScientific1:
					return value.ToString("#.0E+00", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracyScientific2:
					return value.ToString("#.00E+00", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracyScientific3:
					return value.ToString("#.000E+00", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracyScientific4:
					return value.ToString("#.0000E+00", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracyScientific5:
					return value.ToString("#.00000E+00", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracyScientific6:
					return value.ToString("#.000000E+00", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracyScientific7:
					return value.ToString("#.0000000E+00", CultureInfo.InvariantCulture);
				case MsdDimAccuracy.msdDimAccuracyScientific8:
					return value.ToString("#.00000000E+00", CultureInfo.InvariantCulture);
				default:
					// Any accuracy not listed falls back to two decimal places.
					return value.ToString("#.00", CultureInfo.InvariantCulture);
			}
		}

		public static double cc_ToPositiveAngle(this double d, bool isRad = true)
		{
			// isRad selects radians or degrees; a value that is already non-negative is returned
			// unchanged.
			double temp = d;
			while (temp < 0)
			{
				if (isRad)
				{
					temp +=  Math.PI;
				}
				else
				{
					temp += 180;
				}
			}
			return temp;
		}
	}
}
