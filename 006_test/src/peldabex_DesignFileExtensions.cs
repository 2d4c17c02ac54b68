using Bentley.DgnPlatformNET;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// provides exensions for Bentley.DgnPlatfomNET.DGNFile type
/// </summary>
public static class peldabex_DesignFileExtensions
{
    /// <summary>
    /// get teh DGN Line Styles
    /// </summary>
    /// <param name="dgnFile">a DesignFile element</param>
    public static LsMapEntry[] LineStyles(this DgnFile dgnFile)
    {
        // Copies the map entries into an array, so later changes to the map do not alter the
        // result.
        return dgnFile.GetLineStyleMap().GetLsMapEntries().ToArray();
    }

    /// <summary>
    /// will return all for the line styles names
    /// </summary>
    /// <param name="lineStyles">all avalible lineStyles as LineStyleEntry</param>
    public static string[] StyleNames(this LsMapEntry[] lineStyles)
    {
        List<string> _LineStyleNames = new List<string>();
        // Names keep the order of the entries, and an empty array gives an empty result.
        foreach (LsMapEntry lineStyleEntry in lineStyles)
        {
            _LineStyleNames.Add(lineStyleEntry.StyleName);
        }
        return _LineStyleNames.ToArray();
    }

    /// <summary>
    /// Convienence function access LineStyles of the ActiveFile as string[] from other VBA example
    /// </summary>
    /// <example>
    /// <code>
    /// Dim bla as string() as string
    /// bla = peldabex_DesignFileExtensions.LineStylesString
    /// </code>
    /// </example>
    public static string[] LineStylesString()
    {
        // Reads the file held by peldabex.ActiveDgnFile at each call, so the result follows
        // whichever file that member returns at that moment.
        return peldabex.ActiveDgnFile.LineStylesString();
    }

    /// <summary>
    /// convinence function to get Dim as string
    /// </summary>
    /// <param name="dgnFile">DGNFile element</param>
    public static string[] LineStylesString(this DgnFile dgnFile)
    {
        // Chains the two helpers, so only the style names of this file are returned.
        return dgnFile.LineStyles().StyleNames();
    }

}
