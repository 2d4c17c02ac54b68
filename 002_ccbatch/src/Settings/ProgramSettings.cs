/*
 * Holds program settings that XmlSerializer reads and writes: log file options, a start keyin with
 * its info text, and a list of named profiles that each carry a keyin. The current profile is
 * XmlIgnore, so it exists only at run time.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace cc_batch.Settings
{
    public class ProgramSettings
    {
        [XmlIgnore]
        public ProgramSettingsProfile CurrentSettingsProfile { get; set; }

        public string LogFile { get; set; } = "";

        public bool LogFileDelete { get; set; } = false;
        public bool LogFileShow { get; set; } = false;
        public string StartKeyin { get; set; } = "";
        public string StartKeyinInfo { get; set; } = "";

        public class ProgramSettingsProfile
        {
            [XmlAttribute]
            public string ProfileName { get; set; } = "";

            public string ProfileKeyin { get; set; } = "";

            public override string ToString()
            {
                return ProfileName;
            }
        }

        public List<ProgramSettingsProfile> SettingsProfileList = new List<ProgramSettingsProfile>();
    }
}
