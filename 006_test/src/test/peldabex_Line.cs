using peldabex = Bentley.Interop.MicroStationDGN;

namespace test
{
    /// <summary>
    /// Operations on elements that are specific to the LineElement type
    /// </summary>
    public static class peldabex_Line
    {
        /// <summary>
        /// return the midpoint of the line
        /// </summary>
        /// <param name="elem">Beginning and Ending points</param>
        /// <returns>Midpoint</returns>
        public static peldabex.Point3d MidPoint(this peldabex.LineElement elem)
        {
            // Each coordinate is the average of the two ends; (0,0,0) and (10,4,2) give (5,2,1).
            return cc_Element.GetPoint3D((elem.StartPoint.X + elem.EndPoint.X) / 2,
                (elem.StartPoint.Y + elem.EndPoint.Y) / 2,
                (elem.StartPoint.Z + elem.EndPoint.Z) / 2);
        }

        /// <summary>
        /// returns the length of the line
        /// </summary>
        /// <param name="elem">LineType element</param>
        /// <returns>length value</returns>
        public static double cc_Length(this peldabex.LineElement elem)
        {
            // The COM Length property is reported in the units that property uses, which may
            // differ from the native overloads below.
            return elem.Length;
        }

        public static double cc_Length(this peldabex.ComplexStringElement elem)
        {
            return elem.Length;
        }

        public static void cc_Length(this peldabex.LineElement elem, double l)
        {

        }

        // This is the start of a reimplementation of COM to Native

        public static double cc_Length(this Bentley.DgnPlatformNET.Elements.LineElement elem)
        {
            // Native overloads sum the lengths of every primitive in the element's curve vector,
            // in UORs.
            return elem.GetCurveVector().SumOfLengths();
        }

        public static double cc_Length(this Bentley.DgnPlatformNET.Elements.LineStringElement elem)
        {
            // For a line string this is the sum of all segment lengths, not the start-to-end
            // distance.
            return elem.GetCurveVector().SumOfLengths();
        }
        public static double cc_Length(this Bentley.DgnPlatformNET.Elements.BSplineCurveElement elem)
        {
            return elem.GetCurveVector().SumOfLengths();
        }
        public static double cc_Length(this Bentley.DgnPlatformNET.Elements.ComplexStringElement elem)
        {
            return elem.GetCurveVector().SumOfLengths();
        }

    }
}
