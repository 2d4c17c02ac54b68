/*
 * Reads one text style property as text by trying the typed GetProperty overloads in a fixed
 * order: double, bool, DPoint2d, uint, int. The first overload that returns Success decides the
 * format. A null style, or no overload succeeding, gives an empty string.
 */
using Bentley.DgnPlatformNET;
using Bentley.GeometryNET;

namespace peldabex.Extensions.NET
{
    public static class TextExtensions
    {

        public static string GetPropertyAsString(this DgnTextStyle textStyle, TextStyleProperty property)
        {
            if (textStyle is null)
                return "";

            // Invariant culture keeps the decimal point as "." whatever the machine's locale.
            if (textStyle.GetProperty(property, out double doubleValue) == BentleyStatus.Success)
                return doubleValue.ToString(System.Globalization.CultureInfo.InvariantCulture);


            if (textStyle.GetProperty(property, out bool boolValue) == BentleyStatus.Success)
                return boolValue.ToString();


            // Formatting goes through the DPoint3d cc_ToString, which joins the components with
            // ",".
            if (textStyle.GetProperty(property, out DPoint2d pointValue) == BentleyStatus.Success)
                return pointValue.cc_ToString("#.0#");


            if (textStyle.GetProperty(property, out uint uintValue) == BentleyStatus.Success)
                return uintValue.ToString();


            if (textStyle.GetProperty(property, out int intValue) == BentleyStatus.Success)
                return intValue.ToString();

            return "";
        }
    }

}
