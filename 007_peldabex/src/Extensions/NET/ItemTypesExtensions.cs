/*
 * Lists the item types of an item type library, either by name or as strings built by a shared
 * formatting tool from a format string.
 */
using System.Linq;
using Bentley.DgnPlatformNET;

namespace peldabex.Extensions.NET
{
    public static class ItemTypesExtensions
    {
        public static ItemType[] GetItemTypes(this ItemTypeLibrary itLib)
        {
            return itLib.ItemTypes.ToArray();
        }

        public static string[] GetItemTypeProperties(this ItemTypeLibrary itLib, string format = "")
        {
            // A null or empty format returns the plain item type names; any other format is
            // applied to each item type.
            if (string.IsNullOrEmpty(format))
                return GetItemTypes(itLib).Select(item => item.Name).ToArray();
            return GetItemTypes(itLib).Select(item => peldabex.Utilities.Tools.PropertyToStringFormat(item, format)).ToArray();
        }

        public static string GetItemPropertyFormatted(this ItemType item, string format)
        {
            return peldabex.Utilities.Tools.PropertyToStringFormat(item, format);
        }
    }
}
