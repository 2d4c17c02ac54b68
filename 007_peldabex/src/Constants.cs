/*
 * Holds shared values for symbology handling. These are the accepted spellings of the level and
 * cell attributes, their localized display names, a background colour and length limits for tags.
 * The ByLevel and ByCell numbers are fetched from the running application through
 * Active.Application each time they are read, so they are not fixed at compile time.
 */
namespace peldabex
{
    public static class Constants
    {
        public const int AttributeMinLineCode = 0;
        public const int AttributeMaxLineCode = 7;

        /// <summary>
        /// Each list starts with a numeric code as text, then upper-case English and German
        /// spellings, each written with and without a space.
        /// </summary>
        public static readonly string[] ByLevelStrings = new string[]
        {
            "-1", "BYLEVEL", "BY LEVEL", "NACHEBENE", "NACH EBENE", "BYLAYER", "BY LAYER", "NACH LAYER"
        };
        public static readonly string[] ByCellStrings = new string[]
        {
            "-2", "BYCELL", "BY CELL", "NACHZELLE", "NACH ZELLE", "BYBLOCK", "BY BLOCK", "NACH BLOCK"
        };

        /// <summary>
        /// Both names are read once when the type is first initialised. They use the Localisation
        /// culture set at that moment, and a later culture change does not update them.
        /// </summary>
        public static readonly string ByLevelName = Localisation.BYLEVEL;
        public static readonly string ByCellName = Localisation.BYCELL;

        public static readonly int BackGroundColor = 255;
        /// <summary>
        /// For example, a BackGroundColor of 255 yields "255 [BG]".
        /// </summary>
        public static string BackGroundColorString => BackGroundColor + " [BG]";

        /// <summary>
        /// The line style values take the Number of the returned style object, while colour and
        /// weight are used as they are returned.
        /// </summary>
        public static int ByLevelColor => Active.Application.ByLevelColor();
        public static int ByLevelLineStyle => Active.Application.ByLevelLineStyle().Number;
        public static int ByLevelLineWeight => Active.Application.ByLevelLineWeight();

        public static int ByCellColor => Active.Application.ByCellColor();
        public static int ByCellLineStyle => Active.Application.ByCellLineStyle().Number;
        public static int ByCellLineWeight => Active.Application.ByCellLineWeight();
        public static int InvalidLineStyle => 0x7fffff00;

        /// <summary>
        /// Maximale Anzahl Buchstaben in einem TagSet-Namen.
        /// </summary>
        public static readonly byte TagSetNameMaxLength = 32;

        /// <summary>
        /// Maximale Anzahl Buchstaben in einem Tag.
        /// </summary>
        public static readonly byte TagNameMaxLength = 32;

        /// <summary>
        /// Maximale Anzahl Buchstaben in einem TagPrompt.
        /// </summary>
        public static readonly byte TagPromptMaxLength = 255;

        /// <summary>
        /// Maximale Anzahl Buchstaben im AddIn-Titel.
        /// </summary>
        public static readonly byte AddInTitleMaxLength = 63;
    }
}
