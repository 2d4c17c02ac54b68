/*
 * Turns a dimension style into a list of "Property=value" strings and compares two styles through
 * those lists. PropertiesToList starts with Name and ID, then walks every DimStyleProp value. For
 * each value it picks a typed getter from the part of the enum name after its last underscore and
 * adds an entry only when that getter succeeds. CompareWithOther builds both lists against the
 * active model and returns true when they match in order. Otherwise it collects each differing
 * pair as "this<>other".
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Bentley.DgnPlatformNET;

namespace peldabex.Extensions.NET
{
    public static class DimensionStyleExtensions
    {
        /// <summary>
        /// Returns false whenever the lists differ at all. If the only difference is an
        /// ISFROMLIBRARY entry, it still returns false and differenceAttributes stays empty. The
        /// list is also empty when the result is true.
        /// </summary>
        public static bool CompareWithOther(this DimensionStyle dimensionStyle, DimensionStyle otherStyle, out List<string> differenceAttributes)
        {
            var thisStyle = dimensionStyle.PropertiesToList(Active.DgnModel);
            var otherstyle = otherStyle.PropertiesToList(Active.DgnModel);

            differenceAttributes = new List<string>();

            var isEq1 = thisStyle.SequenceEqual(otherstyle);
            var isEq = thisStyle.SequenceEqual(otherstyle);

            var counter = 0;
            // SequenceEqual is order-sensitive, but both lists come from the same enum walk.
            // Matching properties therefore sit at the same positions unless a getter succeeds for
            // one style only.
            if (!isEq1 || !isEq)
            {
                // The lists are compared entry by entry, matching entries by property name; a
                // property missing from one style is shown as empty on that side.
                foreach (var key in thisStyle.Concat(otherstyle).Select(PropertyKey).Distinct())
                {
                    // Name and ID are keys too, so styles with different names always differ:
                    // "Name=A" and "Name=B" share the key "Name=" and give "Name=A<>Name=B". A key
                    // present on one side only pairs with an empty string, e.g. "X=1<>".
                    var thisEntry = thisStyle.FirstOrDefault(s => PropertyKey(s) == key) ?? string.Empty;
                    var otherEntry = otherstyle.FirstOrDefault(s => PropertyKey(s) == key) ?? string.Empty;
                    // ToUpper makes the ISFROMLIBRARY exclusion case-insensitive.
                    if (thisEntry != otherEntry && !key.ToUpper().Contains("ISFROMLIBRARY="))
                    {
                        differenceAttributes.Add(thisEntry + "<>" + otherEntry);
                        counter++;
                    }
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// The key is the entry up to and including the first '=', so "ID=42" gives "ID=". An entry
        /// without '=' is its own key.
        /// </summary>
        private static string PropertyKey(string entry)
        {
            var index = entry.IndexOf('=');
            return index < 0 ? entry : entry.Substring(0, index + 1);
        }

        /// <summary>
        /// The model argument is used only by the distance getter.
        /// </summary>
        public static List<string> PropertiesToList(this DimensionStyle dimensionStyle, DgnModel dgnModel)
        {
            var toRet = new List<String>();

            toRet.Add("Name=" + dimensionStyle.Name.ToString());
            toRet.Add("ID=" + dimensionStyle.ID.ToString());

            // Enum.GetValues returns the values sorted by value, which fixes the order of the
            // entries after Name and ID.
            foreach (DimStyleProp dimStyleProp in Enum.GetValues(typeof(DimStyleProp)))
            {
                // Only the suffix after the last underscore selects a getter; for example, a value
                // named like SOME_PROP_COLOR is read with GetColorProp. Names without an
                // underscore are matched whole, and unmatched suffixes add no entry.
                var str = dimStyleProp.ToString().Split('_').Last();
                switch (str)
                {
                    case "ACCURACY":
                        byte accuracy;
                        if (dimensionStyle.GetAccuracyProp(out accuracy, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + accuracy.ToString());
                        break;

                    case "BOOLINT":
                        bool test;
                        if (dimensionStyle.GetBooleanProp(out test, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + test.ToString());
                        break;

                    case "CHAR":
                        ushort char1;
                        if (dimensionStyle.GetCharProp(out char1, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + char1.ToString());
                        break;

                    case "COLOR":
                        uint color;
                        if (dimensionStyle.GetColorProp(out color, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + color.ToString());
                        break;

                    case "DISTANCE":
                        double distance;
                        if (dimensionStyle.GetDistanceProp(out distance, dimStyleProp, dgnModel) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + distance.ToString());
                        break;

                    case "DOUBLE":
                        double double1;
                        if (dimensionStyle.GetDoubleProp(out double1, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + double1.ToString());
                        break;

                    case "FONT":
                        uint font;
                        if (dimensionStyle.GetFontProp(out font, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + font.ToString());
                        break;

                    case "INTEGER":
                        int integer;
                        if (dimensionStyle.GetIntegerProp(out integer, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + integer.ToString());
                        break;

                    case "LINESTYLE":
                        int linestyle;
                        if (dimensionStyle.GetLineStyleProp(out linestyle, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + linestyle.ToString());
                        break;

                    // MSWCHAR goes through the same GetCharProp call as CHAR.
                    case "MSWCHAR":
                        ushort char2;
                        if (dimensionStyle.GetCharProp(out char2, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + char2.ToString());
                        break;

                    case "ONEUNIT":
                        UnitDefinition unitDefinition;
                        // Only the unit's label is recorded.
                        if (dimensionStyle.GetOneUnitProp(out unitDefinition, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + unitDefinition.Label);
                        break;

                    case "TEMPLATEFLAG":
                        // Template flags are read for DimensionType.None only.
                        DimensionType dimensionType = DimensionType.None;
                        ushort templateFlag;
                        if (dimensionStyle.GetTemplateFlagProp(out templateFlag, dimensionType, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + templateFlag.ToString());
                        break;

                    case "TEXTSTYLE":
                        DgnTextStyle textStyle;
                        if (dimensionStyle.GetTextStyleProp(out textStyle, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + textStyle?.ToString());
                        break;

                    case "UNITS":
                        UnitDefinition masterUnitDef, subUnitDef;
                        // Only the master unit's label is recorded, so two styles that differ only
                        // in sub-units give the same entry here.
                        if (dimensionStyle.GetUnitsProp(out masterUnitDef, out subUnitDef, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + masterUnitDef.Label);
                        break;

                    case "WEIGHT":
                        uint weight;
                        if (dimensionStyle.GetWeightProp(out weight, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + weight.ToString());
                        break;

                    case "LevelLevel":
                        LevelId levelId;
                        if (dimensionStyle.GetLevelProp(out levelId, dimStyleProp) == StatusInt.Success)
                            toRet.Add(dimStyleProp + "=" + levelId.ToString());
                        break;

                    default:
                        break;
                }
            }
            return toRet;
        }
    }
}
