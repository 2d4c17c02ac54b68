using System;
using System.Collections.Generic;


using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;


namespace peldabex.Extensions.NET
{
    /// <summary>
    /// Tag set lookup by name and listing of its tag definitions.
    /// </summary>
    public static class TagExtensions
    {

        /// <summary>
        /// Get all the Tags in a TagSet
        /// </summary>
        /// <param name="dgnFile">DgnFile class</param>
        /// <param name="tagSetName">TagSet name</param>
        /// <returns>A list of DgnTagDefinition class or empty list if no DgnTagDefinition exist within TagSet</returns>
        public static List<DgnTagDefinition> GetTagDefinitions(this DgnFile dgnFile, string tagSetName)
        {

            // An empty list, never null, is returned when the set is missing or has no tags.
            List<DgnTagDefinition> tags = new List<DgnTagDefinition>();

            var tagSet = GetTagSet(dgnFile, tagSetName);
            if (tagSet == null) return tags;

            foreach (DgnTagDefinition tag in tagSet.ExtractTagDefinitions())
            {
                tags.Add(tag);
            }

            return tags;
        }


        /// <summary>
        /// Get specified TagSet in a DgnFile
        /// </summary>
        /// <param name="dgnFile">DgnFile class</param>
        /// <param name="tagSetName">TagSet name</param>
        /// <returns>TagSetElement class within DgnFile or null if it doesn't exist in DgnFile</returns>
        public static TagSetElement GetTagSet(this DgnFile dgnFile, string tagSetName)
        {
            foreach (TagSetElement tagSet in dgnFile.GetTagSets())
            {
                // Names are compared ignoring case with the invariant culture, so "Title" and
                // "TITLE" are the same set.
                if (String.Compare(tagSet.SetName, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // When several sets match, the first one in enumeration order is returned.
                    return tagSet;
                }
            }

            return null;
        }

    }
}
