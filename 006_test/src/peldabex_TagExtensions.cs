/*
 * Manages tag sets in the active design file and tag instances on elements. All name matching is
 * case-insensitive, apart from one exact comparison in SetTagSet. CreateTagSet defines sets with
 * character-type tags. The lookup methods (GetTagSet, HasTagSet, GetTag, GetTags) return null or
 * false instead of throwing. SetTagSet attaches a set to an element: it adds only the missing tag
 * definitions, places new tags at the element origin, and copies each definition's hidden flag.
 * SetTag builds on SetTagSet to write a value and optional formatting to one tag. It returns 0 on
 * success, 1 for a tag-set problem and 2 for a tag problem, and SetTagValue and SetTagVisibility
 * call it with "leave unchanged" values.
 */
using Bentley.Interop.MicroStationDGN;
using System;
using System.Collections.Generic;
using System.Linq;


public static class peldabex_TagExtensions
{
    /// <summary>
    /// Names longer than this are cut to this length in CreateTagSet.
    /// </summary>
    private static readonly byte TAG_SET_NAME_MAX = 32;
    private static readonly byte TAG_NAME_MAX = 32;
    private static readonly byte TAG_PROMPT_MAX = 255;

    private static bool Exists(this TagSets tagSets, string tagSetName)
    {
        foreach (TagSet ts in tagSets)
        {
            // A case-insensitive linear search; other code then fetches the set through the
            // collection indexer.
            if (string.Compare(ts.Name, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0) return true;
        }

        return false;
    } // peldabex_TagExtensions.Exists()

    public static void CreateTagSet(string tagSetName, string[] tagDefinitionNames)
    {
        // Truncation happens before lookup, so two long names sharing their first 32 characters
        // resolve to the same set.
        if (tagSetName.Length > TAG_SET_NAME_MAX) tagSetName = tagSetName.Substring(0, TAG_SET_NAME_MAX);
        TagSet ts;
        if (!peldabex.ActiveDesignFile.TagSets.Exists(tagSetName))
        {
            ts = peldabex.ActiveDesignFile.TagSets.Add(tagSetName);
        }
        else
        {
            // An existing set is reused, and only the definitions not yet found are added to it.
            ts = peldabex.ActiveDesignFile.TagSets[tagSetName];
        }

        foreach (string tagDefinitionName in tagDefinitionNames)
        {
            string dn = tagDefinitionName;
            // Definition names are cut to 32 characters; the original string is kept for the next
            // loop pass.
            if (dn.Length > TAG_NAME_MAX) dn = tagDefinitionName.Substring(0, TAG_NAME_MAX);
            if (ts.TagDefinitions.Find(dn) == null)
            {
                // Every new definition is created as a character type and made non-constant.
                TagDefinition td = ts.TagDefinitions.Add(dn, MsdTagType.msdTagTypeCharacter);
                td.IsConstant = false;
            }
        }
    } // CreateTagSet

    /// <summary>
    /// https://communities.bentley.com/products/microstation/microstation_programming_customization___dgn_files/f/microstation-programming-forum-archive/24496/messing-with-tags-tagsets-and-tagdefinitions
    /// </summary>
    public static TagSet GetTagSet(string tagSetName)
    {
        if (peldabex.ActiveDesignFile.TagSets==null)
        {
            // Returns null, like an unknown name, when the file has no tag set collection.
            return null;
        }
        foreach (TagSet ts in peldabex.ActiveDesignFile.TagSets)
        {
            if (string.Compare(ts.Name,tagSetName,StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return ts;
            }
        }
        return null;
    }

    /// <summary>
    /// ts must not be null; this matches definitions in the set, not tag instances on an element.
    /// </summary>
    public static bool ContainsTag(this TagSet ts, string tagName)
    {
        foreach (TagDefinition td in ts.TagDefinitions)
        {
            if (string.Compare(td.Name, tagName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks whether the element contains the given tag
    /// </summary>
    public static bool HasTag(this Element elem, string tagSetName, string tagName)
    {
        TagSet ts = peldabex_TagExtensions.GetTagSet(tagSetName);
        if (ts == null) return false;
        // The HasAnyTags check avoids the GetTag call, which is wrapped because it can throw for
        // tags the element lacks.
        if (!elem.HasAnyTags) return false;
        try
        {
            elem.GetTag(ts, tagName);
            return true;
        }
        catch { }
        return false;
    } // peldabex_TagExtensions.HasTag()

    public static string GetTagValue(this Element elem, string tagSetName, string tagName)
    {
        TagElement tag = elem.GetTag(tagSetName, tagName);
        try
        {
            // Converted with ToString whatever the tag type. A missing tag or a failing read gives
            // an empty string, not null.
            if (tag != null) return (tag.Value).ToString();
        }
        catch { }
        return "";
    } // peldabex_TagExtensions.GetTagValue()

    public static TagElement GetTag(this Element elem, string tagSetName, string tagName)
    {
        TagSet ts = peldabex_TagExtensions.GetTagSet(tagSetName);
        if (ts == null) return null;
        // Null comes back for an unknown set, an untagged element, or an exception from the
        // interop lookup.
        if (!elem.HasAnyTags) return null;
        try
        {
            return elem.GetTag(ts, tagName);
        }
        catch { }
        return null;
    } // peldabex_TagExtensions.GetTag()

    public static TagElement[] GetTags(this Element elem, string tagSetName)
    {
        // Null, not an empty array, when the element carries no instance of the set.
        if (!elem.HasTagSet(tagSetName)) return null;
        List<TagElement> tes = new List<TagElement>();
        foreach (TagElement te in elem.GetTags())
        {
            if (string.Compare(te.TagSetName, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                tes.Add(te);
            }
        }

        return tes.ToArray();
    } // peldabex_TagExtensions.GetTags()

    public static void RotateTag(this Element elem, string tagSetName, string tagName, double angle)
    {
        if (!elem.HasTag(tagSetName, tagName)) return;
        TagElement te = elem.GetTag(GetTagSet(tagSetName), tagName);
        // Rotates about Origin plus Offset, the same point GetPosition returns. Rewrite then
        // stores the change on the element.
        te.RotateAboutZ(te.Origin.Add(te.Offset), angle);
        te.Rewrite();
    }

    public static void SetAngleAboutZ(this TagElement tagElement, double angle)
    {
        double currentAngle = tagElement.AngleAboutZ();
        // Rotates by the difference, so the result is an absolute angle: with AngleAboutZ
        // reporting 0.5 and 1.2 requested, the rotation is 0.7.
        tagElement.RotateAboutZ(tagElement.Origin.Add(tagElement.Offset), (-1) * currentAngle + angle);
        tagElement.Rewrite();
    }

    /// <summary>
    /// Set Position (global)
    /// </summary>
    /// <param name="tagPosition">new Position</param>
    public static void SetPosition(this Bentley.Interop.MicroStationDGN.TagElement tagElement, Bentley.Interop.MicroStationDGN.Point3d tagPosition)
    {
        Bentley.Interop.MicroStationDGN.Point3d pTP_old = tagElement.GetPosition();
        double xDist = tagPosition.X - pTP_old.X;
        double yDist = tagPosition.Y - pTP_old.Y;
        double zDist = tagPosition.Z - pTP_old.Z;
        // A pure translation by the difference between the new and current position. Moving from
        // (1,1,0) to (4,5,0) shifts by (3,4,0), and the rotation is kept.
        Bentley.Interop.MicroStationDGN.Transform3d tTP = peldabex.ActiveApplication.Transform3dFromXYZ(xDist, yDist, zDist);
        tagElement.Transform(tTP);
        tagElement.Rewrite();
    } // peldabex_TagExtensions.SetPosition()

    public static Bentley.Interop.MicroStationDGN.Point3d GetPosition(this TagElement tagElement)
    {
        return tagElement.Origin.Add(tagElement.Offset);
    }

    public static MsdTagType? GetTagType(string tagSetName, string tagDefinitionName)
    {
        foreach (TagSet ts in peldabex.ActiveDesignFile.TagSets)
        {
            if (string.Compare(ts.Name, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                foreach (TagDefinition td in ts.TagDefinitions)
                {
                    if (string.Compare(td.Name, tagDefinitionName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        // Returns the first case-insensitive match. Null means the set or
                        // definition does not exist, which is why the return type is nullable.
                        return td.TagType;
                    }
                }
            }
        }
        return null;
    } // peldabex_TagExtensions.GetTagType()

    /// <summary>
    /// Determines whether the element contains an instance of tagset
    /// https://communities.bentley.com/products/microstation/microstation_programming_customization___dgn_files/f/microstation-programming-forum-archive/17824/setting-tagset-key-to-value
    /// </summary>
    public static bool HasTagSet(this Element elem, string tagSetName)
    {
        if (!elem.HasAnyTags) return false;
        foreach (TagElement te in elem.GetTags())
        {
            if (string.Compare(te.TagSetName, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0) return true;
        }

        return false;
    } // peldabex_TagExtensions.HasTagSet()

    /// <summary>
    /// Get the not existing tag definitions for the given tagset
    /// </summary>
    public static TagDefinition[] GetMissingTagDefinitions(this Element elem, string tagSetName)
    {
        TagSet ts = peldabex_TagExtensions.GetTagSet(tagSetName);
        // Null if the set is absent from the file or missing from the element. An element that
        // already has every tag gives an empty array.
        if (ts == null) return null;

        if (!elem.HasTagSet(tagSetName)) return null;

        List<TagDefinition> tdList = new List<TagDefinition>();
        foreach (TagDefinition td in ts.TagDefinitions)
        {
            bool tagFound = false;
            // The element's tags are listed again for each definition, and only tags of this set
            // with the same definition name count.
            foreach (TagElement te in elem.GetTags())
            {
                if (string.Compare(te.TagSetName, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0 &&
                    string.Compare(te.TagDefinitionName, td.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    tagFound = true;
                    break;
                }
            }

            if (!tagFound) tdList.Add(td);
        }

        return tdList.ToArray();
    } // peldabex_TagExtensions.GetMissingTagDefinitions()

    /// <summary>
    /// Adds a tagset to the element. Adds only the missing tags if the element has an instance of the tag set already
    /// </summary>
    public static TagElement[] SetTagSet(this Element elem, string tagSetName)
    {
        // Null is returned for an empty name, a file without tag sets, or a set not defined in the
        // file; SetTag reports any of these as 1.
        if (string.IsNullOrEmpty(tagSetName)) return null;
        TagElement[] tes;
        TagSet ts = null;
        if (peldabex.ActiveDesignFile.TagSets == null) return null;
        foreach (TagSet ts1 in peldabex.ActiveDesignFile.TagSets)
        {
            if (string.Compare(ts1.Name, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                ts = ts1;
                break;
            }
        }

        if (ts == null) return null;

        if (elem.HasTagSet(tagSetName))
        {
            tes = elem.GetTags(tagSetName);

            Bentley.Interop.MicroStationDGN.Point3d? elemOrigin = elem.GetOrigin();

            TagDefinition[] tds = elem.GetMissingTagDefinitions(tagSetName);
            if (tds != null)
            {
                for (int i = 0; i < tds.Length; ++i)
                {
                    TagElement te = elem.AddTag(tds[i]);
                    // New tags are moved to the element origin when one is available, and each
                    // copies its definition's hidden flag.
                    if (elemOrigin != null) te.SetPosition((Point3d)elemOrigin);
                    te.IsHidden = tds[i].IsHidden;
                    te.Rewrite();
                }

                // Tags are read again so the returned array includes the ones just added.
                tes = elem.GetTags(tagSetName);
            }
        }
        else
        {
            // The element has no instance of the set yet, so the whole set is attached at once,
            // then each tag is positioned and gets its definition's hidden flag.
            tes = elem.AddTags(ts);

            Bentley.Interop.MicroStationDGN.Point3d? elemOrigin = elem.GetOrigin();

            if (ts.TagDefinitions != null)
                foreach (TagElement te in tes)
                {
                    foreach (TagDefinition td in ts.TagDefinitions)
                    {
                        // This comparison is exact and case-sensitive, unlike the other name
                        // matches in this class.
                        if (te.TagDefinitionName == td.Name)
                        {
                            if (elemOrigin != null) te.SetPosition((Point3d)elemOrigin);
                            te.IsHidden = td.IsHidden;
                            te.Rewrite();
                        }
                    }
                }
        }

        return tes;
    } // peldabex_TagExtensions.SetTagSet()

    // OK 0 TagSetFehler 1 TagFehler 2
    public static byte SetTag(this Element elem, string tagSetName, string tagName, string tagValue, Bentley.Interop.MicroStationDGN.Point3d? tagPosition, Bentley.Interop.MicroStationDGN.Level tagLevel, int tagColor, Bentley.Interop.MicroStationDGN.Font tagFont, Bentley.Interop.MicroStationDGN.MsdTextJustification? tagJustification, Bentley.Interop.MicroStationDGN.Point3d tagScale, double tagAngle, bool? isHidden)
    {
        if (string.IsNullOrEmpty(tagSetName)) return 1;
        if (string.IsNullOrEmpty(tagName)) return 2;

        // Attaches the set first, so a tag defined in the file but missing on the element is
        // created before it is written.
        TagElement[] tes = elem.SetTagSet(tagSetName);
        if (tes == null) return 1;

        foreach (TagElement te in tes)
        {
            bool accessible = false;
            try
            {
                // A tag whose TagSetName read throws is skipped as not accessible, and the search
                // goes on.
                var test = te.TagSetName;
                accessible = true;
            }
            catch
            {
            }

            if (accessible && string.Compare(te.TagDefinitionName, tagName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                if (tagValue != null)
                {
                    MsdTagType? t = peldabex_TagExtensions.GetTagType(te.TagSetName, te.TagDefinitionName);
                    if (t != null && t == MsdTagType.msdTagTypeLongInteger)
                    {
                        double d;
                        // Commas become dots before the invariant parse, so "12,5" gives 12.5. A
                        // failed parse leaves d at 0 and writes 0.
                        _ = double.TryParse(tagValue.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d);
                        te.Value = d;
                    }
                    else
                    {
                        // Backslashes are stored as forward slashes, so a\b is written as a/b.
                        string value = tagValue.Replace("\\", "/");
                        te.Value = value;
                    }
                }

                // The hidden flag is captured before the changes and restored after them, so
                // visibility stays as it was unless isHidden is given.
                var oldisHidden = te.IsHidden;
                // Scale applies only when both components are positive: Y sets height and X sets
                // width. The (0,0,0) used by the wrappers leaves the size unchanged.
                if (tagScale.X > 0 && tagScale.Y > 0)
                {
                    te.Height = (System.Double)tagScale.Y;
                    te.Width = (System.Double)tagScale.X;
                }

                if (tagPosition != null)
                {
                    // tagAngle is applied only together with a new position; without tagPosition
                    // the tag is neither moved nor rotated.
                    te.ScaleRotateMove(tagAngle, te.GetPosition(), (Bentley.Interop.MicroStationDGN.Point3d)tagPosition, peldabex_PointExtensions.GetPoint3d(1, 1, 1));
                }

                if (tagLevel != null) te.Level = tagLevel;

                // int.MinValue is the "leave colour unchanged" value, because 0 is itself a valid
                // colour.
                if (tagColor != int.MinValue) te.Color = tagColor;

                if (tagFont != null) te.Font = tagFont;

                if (tagJustification != null) te.Justification = (Bentley.Interop.MicroStationDGN.MsdTextJustification)tagJustification;

                te.IsHidden = oldisHidden;
                if (isHidden != null) te.IsHidden = (bool)isHidden;

                te.Rewrite();

                // Only the first matching tag is changed and written.
                return 0;
            }
        }

        // Reached when no accessible tag of the set has the requested name.
        return 2;
    }

    public static byte SetTagValue(this Element elem, string tagSetName, string tagName, string tagValue)
    {
        // Writes only the value; zero scale, no position and the other "unchanged" values leave
        // the geometry and symbology alone.
        return elem.SetTag(tagSetName, tagName, tagValue, null, null, int.MinValue, null, null, peldabex_PointExtensions.GetPoint3d(0, 0, 0), 0, null);
    }

    public static byte SetTagVisibility(Element elem, string tagSetName, string tagName, bool isHidden)
    {
        // The null value keeps the stored text, so only the hidden flag changes; unlike
        // SetTagValue, this is not an extension method.
        return elem.SetTag(tagSetName, tagName, null, null, null, int.MinValue, null, null, peldabex_PointExtensions.GetPoint3d(0, 0, 0), 0, isHidden);
    }
} // peldabex_TagExtensions()
