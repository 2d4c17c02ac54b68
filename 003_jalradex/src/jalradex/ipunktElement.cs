/*
 * Bundles one DGN element with its ipunktData, symbol name, positions, tag set name, and action
 * and problem texts.
 */
using System;
using Bentley.Interop.MicroStationDGN;
using Bentley.GeometryNET;
using Point3d = Bentley.Interop.MicroStationDGN.Point3d;
using peldabex.Extensions.COM;
using jalradex.Settings;
using peldabex.Extensions;

namespace jalradex
{
    public class ipunktElement
    {
        public Element element;
        public ipunktData data;
        public string symbol;
        public DPoint3d pXY;
        public Point3d p;
        public double w;
        public bool isFromAttachment;
        public String tagSetName;
        public TagElement[] tagElementeAktuell
        {
            // Read anew on each access for the tag set named in the current settings profile, not
            // tagSetName; with no element it yields an empty array.
            get
            {
                if (element == null) return new TagElement[0];
                return element.GetTags(SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name);
            }
        }

        public string actionResult;
        public string problems;
        

    }
}
