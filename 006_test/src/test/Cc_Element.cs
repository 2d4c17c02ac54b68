/*
 * Extension helpers for MicroStation elements: a Point3d builder, a nullable-int-to-text
 * conversion, and colour readers for both COM interop and DgnPlatformNET elements.
 */
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.Interop.MicroStationDGN;
using System;
using System.Linq;

namespace test
{
    /// <summary>
    /// getting and setting element properties
    /// </summary>
    public static class cc_Element
    {
        // create a Point3d structure from its parameters
        public static Point3d GetPoint3D(double x, double y, double z)
        {
            return new Point3d { X = x, Y = y, Z = z };
        }

        /// <summary>
        /// A null value gives an empty string instead of throwing, so a missing colour can be
        /// printed directly.
        /// </summary>
        public static String cc_ToString(this int? s)
        {
            if(s != null)
            {
                return s.Value.ToString();
            }
            return "";
        }

        /// <summary>
        /// Only graphical COM elements report a colour. Any other element gives null, which
        /// cc_ToString turns into an empty string.
        /// </summary>
        public static int? GetColor(this Bentley.Interop.MicroStationDGN.Element elem)
        {
            if(elem.IsGraphical)
            {
                return elem.Color;
            }
            return null;
        }
        public static int GetColor(this Bentley.DgnPlatformNET.Elements.Element elem)
        {
            if (elem.IsGraphics)
            {
                return 0;
            }
            return 0;
        }


    }
}
