using System;
using System.Windows.Forms;

namespace IniManager
{
    /// <summary>
    /// Struktur der User Einstellungen
    /// </summary>
    public struct TUSERSETTINGS
    {
        public int StartPositionX;
        public int StartPositionY;
        public int StartWidth;
        public int StartHeight;

        /// <summary>
        /// A new DateTime() is the minimum value, 01.01.0001, until the ini value is loaded.
        /// </summary>
        public DateTime datetime;

        public string additionalText;

        /// <summary>
        /// Kept as a string; it defaults to "1000" both before loading and when the key is missing.
        /// </summary>
        public string UserChoiceScale; //Scalewert, der für Punktdarstellung verwendet wird wenn kein Text vorhanden ist und Scale "mit Text" eingestellt ist.

        public bool ZoomOnLastImport;
    }
}
