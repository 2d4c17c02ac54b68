/*
 * Turns an ECObjects property value into display text, choosing a conversion from its access
 * string. Angle properties are converted from radians to degrees. Length, area and point
 * properties go through cc_ToMasterUnit and can get the active model's master unit label. Every
 * other name returns the raw StringValue. A name prefix and a unit suffix are each optional.
 */
using System;

using Bentley.ECObjects.Instance;


namespace peldabex.Extensions.NET
{
    public static class IECPropertyExtensions
    {

        /// <summary>
        /// IECPropertyValue to string.
        /// </summary>
        /// <param name="property">IECPropertyValue</param>
        /// <param name="withName">if you want to prefix the property name</param>
        /// <param name="withUnit">if you want to add unit text. Default is false</param>
        /// <returns>string representation of the property</returns>
        public static string cc_ToString(this IECPropertyValue property,  bool withName, bool withUnit = false)
        {
            // Stays empty unless withName is set, so by default the result is just the value text.
            string propertyString = "";

            // For example, Width gives the prefix "Width=" in front of the converted value.
            if (withName) propertyString = property.AccessString + "=";
            string unit = "";
            double d = 0.0;
            string str = property.AccessString;
            switch (str)
            {
                case "HatchAngle2":
                case "RotationX":
                case "RotationY":
                case "RotationZ":
                case "HatchAngle":
                case "SlantAngle":
                case "RotationAngle":
                    // Radians to degrees: a DoubleValue of π/2 gives 90, shown as "90°" when
                    // withUnit is set.
                    d = property.DoubleValue * 180.0 / Math.PI;
                    if (withUnit) unit = "°";
                    return propertyString + d.cc_ToString() + unit;
                case "TotalLength":
                case "HatchSpace2":
                case "Area":
                case "EnclosedArea":
                case "Perimeter":
                case "HatchSpace":
                case "Height":
                case "Width":
                    // Length-like values get one pass through cc_ToMasterUnit.
                    d = property.DoubleValue.cc_ToMasterUnit();
                    // Area and EnclosedArea get a second pass, to match the squared unit label
                    // added below.
                    if (property.AccessString == "Area") d = d.cc_ToMasterUnit();
                    if (property.AccessString == "EnclosedArea") d = d.cc_ToMasterUnit();
                    if (withUnit)
                    {
                        unit = Active.DgnModel.GetMasterUnit().Label;
                        // Contains matches both Area and EnclosedArea, so both get "²" after the
                        // label.
                        if (property.AccessString.Contains("Area")) unit += "²";
                    }
                    return propertyString + d.cc_ToString() + unit;
                case "UserOrigin":
                case "HatchOrigin":
                case "RangeHigh":
                case "RangeLow":
                case "Origin":
                    // The point arrives as comma-separated text, so each component is converted on
                    // its own.
                    var xyz = property.StringValue.Split(',');
                    if (withUnit) unit = Active.DgnModel.GetMasterUnit().Label;
                    for (int i = 0; i < xyz.Length; ++i)
                    {
                        // Each component is parsed, converted and formatted, and the unit label is
                        // added to each one. So "10,20,0" gives three labelled values rather than
                        // one label at the end.
                        xyz[i] = xyz[i].cc_ToDouble().cc_ToMasterUnit().cc_ToString() + unit;
                    }
                    return propertyString + string.Join(",", xyz);
                case "LineStyleParams":
                case "Links":
                case "Groups":
                case "MaterialProjectionParameters":
                case "DwgCustomObjectPropertyList":
                case "Segments":
                    // These compound values are returned unconverted, the same as the default
                    // branch.
                    return propertyString + property.StringValue;
                case "IsUndisplayed":
                case "Priority":
                case "UserFlag2":
                case "IsLocked":
                case "ActiveTransparency":
                case "UserFlag3":
                case "UserFlag4":
                case "Symbology.TransparencyPercent":
                case "Layer":
                case "UserFlag5":
                case "Symbology.WeightForDisplay":
                case "Weight":
                case "IsNewElement":
                case "ElementType":
                case "ID":
                case "CSType":
                case "HasZDepth":
                case "StartMarkColor":
                case "EndMarkColor":
                case "Symbology.TransparencyForDisplay":
                case "UserFlag1":
                case "ArcCountHigh":
                case "ArcCountLow":
                case "TransparencyForDisplay":
                case "EndMarkVertexNumber":
                case "NumVerts":
                case "StartMarkVertexNumber":
                case "NumCurves":
                case "NumSegments":
                case "NumArcs":
                case "TransparencyPercent":
                case "HorizontalAlignment":
                case "VerticalAlignment":
                case "Presentation":
                case "IsCoercedToAnnotationMatchViewDirection":
                case "MatchViewDirectionCoerceVerticalDirection":
                case "MatchViewDirectionCoerceHorizontalDirection":
                case "LineStyle":
                case "LineWeight":
                case "IsValid":
                // Every name listed above falls through to here, so it gives the same result as
                // any unlisted name: the optional prefix plus StringValue.
                default:
                    return propertyString + property.StringValue;
            }
        }
    }
}
