/*
 * Turns MicroStation text-style data into plain .NET values. It copies a TextStyles collection
 * into an array, reads a style's font with any failure turned into null, and lists a style's
 * enabled flags as one delimited string. It also converts a text justification into German words,
 * the full enum name, or the capital letters of the name. The nullable overload maps null to an
 * empty string and otherwise calls the non-nullable version.
 */
using Bentley.Interop.MicroStationDGN;
using System.Collections.Generic;

namespace peldabex.Extensions.COM
{
    /// <summary>
    /// This class contains methods relating to TextStyle objects.  
    /// You can simply call the methods from the TextStyle object directly.
    /// </summary>
    public static class TextExtensions
    {
        /// <summary>
        /// Converts textStyles to an array
        /// </summary>
        public static TextStyle[] ToArray(this TextStyles textStyles)
        {
            // The array is filled by enumerating the COM collection, so its order is the
            // enumeration order.
            List<TextStyle> textStylesArray = new List<TextStyle>();

            foreach (TextStyle textStyle in textStyles)
            {
                textStylesArray.Add(textStyle);
            }

            return textStylesArray.ToArray();
        }

        /// <summary>
        /// Gets the font associated with this text style
        /// </summary>
        public static Font GetFont(this TextStyle textStyle)
        {
            // Any exception thrown while reading Font becomes a null return, so callers must check
            // for null.
            try
            {
                return textStyle.Font;
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Returns what properties are applied to this text style
        /// </summary>        
        public static string GetCheckString(this TextStyle textStyle, char delimiter = ',')
        {
            // Each enabled flag is appended in this fixed order and followed by the delimiter. For
            // example, bold plus italic builds "BOLD,ITALIC,".
            string checkString = "";

            if (textStyle.IsBold)
                checkString += "BOLD" + delimiter;

            if (textStyle.IsItalic)
                checkString += "ITALIC" + delimiter;

            if (textStyle.IsUnderlined)
                checkString += "UNDERLINED" + delimiter;

            if (textStyle.IsOverlined)
                checkString += "OVERLINED" + delimiter;

            if (textStyle.IsFractions)
                checkString += "FRACTIONS" + delimiter;

            if (textStyle.IsFixedSpacing)
                checkString += "FIXEDSPACING" + delimiter;

            if (textStyle.IsSuperscript)
                checkString += "SUPERSCRIPT" + delimiter;

            if (textStyle.IsSubscript)
                checkString += "SUBSCRIPT" + delimiter;

            // Trim strips the trailing delimiter, so "BOLD,ITALIC," becomes "BOLD,ITALIC". A style
            // with no flags gives an empty string.
            checkString = checkString.Trim(delimiter);

            return checkString;
        }

        /// <summary>
        /// Convert an msdTextJustification to a two character string. i.e. msdTextJustificationCenterTop => "CT"
        /// </summary>        
        public static string cc_ToString(this MsdTextJustification justification, bool twoLetter = true, bool german = false)
        {
            // German is checked before twoLetter. Only these nine justifications map to German
            // text, and any other value falls through to the English paths below even when german
            // is true.
            if (german)
            {
                switch (justification)
                {
                    case (MsdTextJustification.msdTextJustificationCenterBottom):
                        return "mitte unten";
                    case (MsdTextJustification.msdTextJustificationCenterCenter):
                        return "mitte mitte";
                    case (MsdTextJustification.msdTextJustificationCenterTop):
                        return "mitte oben";
                    case (MsdTextJustification.msdTextJustificationLeftBottom):
                        return "links unten";
                    case (MsdTextJustification.msdTextJustificationLeftCenter):
                        return "links mitte";
                    case (MsdTextJustification.msdTextJustificationLeftTop):
                        return "links oben";
                    case (MsdTextJustification.msdTextJustificationRightBottom):
                        return "rechts unten";
                    case (MsdTextJustification.msdTextJustificationRightCenter):
                        return "rechts mitte";
                    case (MsdTextJustification.msdTextJustificationRightTop):
                        return "rechts oben";
                }
            }

            // This returns the full enum name, prefix included, for example
            // "msdTextJustificationCenterTop".
            if (!twoLetter)
                return justification.ToString();

            string returnValue = "";
            // The prefix is removed and then only the capital letters are kept, one per capital in
            // the rest of the name. For example, "CenterTop" becomes "CT".
            string stringToCheck = justification.ToString().Replace("msdTextJustification", "");

            for (int i = 0; i < stringToCheck.Length; i++)
            {
                char c = stringToCheck[i];

                // Append only capital letters
                if (char.IsUpper(c))
                    returnValue += c.ToString();
            }

            return returnValue;
        }

        /// <summary>
        /// Convert an msdTextJustification to a two character string. i.e. msdTextJustificationCenterTop => "CT"
        /// </summary>        
        public static string cc_ToString(this MsdTextJustification? justification, bool twoLetter = true, bool german = false)
        {
            // Null gives an empty string whatever twoLetter and german are set to.
            if (justification == null)
                return "";

            return ((MsdTextJustification)justification).cc_ToString(twoLetter, german);
        }
    }
}
