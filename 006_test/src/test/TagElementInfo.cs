/*
 * Carries the settings for one tag, which TagElementHelper reads. SetTagType turns a .NET type
 * name into a TagType. The two value setters then parse text according to that type, so SetTagType
 * must be called before either of them. Otherwise they use the default TagDefType instead.
 */
using Bentley.DgnPlatformNET;
using System;

namespace test
{
    public class TagElementInfo
    {
        public bool TagExists { get; set; }
        public string TagSetName { get; set; }
        public string TagDefName { get; set; }
        public string TagDefPrompt { get; set; }
        public TagType TagDefType { get; set; }
        public object DefaultValue { get; set; }
        public object ActualValue { get; set; }

        /// <summary>
        /// Names other than String, Int32 and Double fall back to Char; for example, "Boolean"
        /// stores the value as text. Matching is case-sensitive.
        /// </summary>
        public void SetTagType(string type)
        {
            switch (type)
            {
                case "String":
                    TagDefType = TagType.Char;
                    break;

                case "Int32":
                    TagDefType = TagType.Long;
                    break;

                case "Double":
                    TagDefType = TagType.Double;
                    break;

                default:
                    TagDefType = TagType.Char;
                    break;
            }
        }

        public void SetTagDefaultValue(string value)
        {
            // A TagDefType outside Char, Long, Short and Double leaves DefaultValue as it was.
            switch (TagDefType)
            {
                case TagType.Char:
                    DefaultValue = value;
                    break;

                case TagType.Long:
                case TagType.Short:
                    // int.Parse throws on non-integer text; with type Long, "3.5" raises a
                    // FormatException.
                    DefaultValue = int.Parse(value);
                    break;

                case TagType.Double:
                    DefaultValue = double.Parse(value);
                    break;
            }
        }


        public void SetTagActualValue(string value)
        {
            // Same parsing as SetTagDefaultValue. Double uses double.Parse, so "abc" throws, and
            // parsing follows the current culture.
            switch (TagDefType)
            {
                case TagType.Char:
                    ActualValue = value;
                    break;

                case TagType.Long:
                case TagType.Short:
                    ActualValue = int.Parse(value);
                    break;

                case TagType.Double:
                    ActualValue = double.Parse(value);
                    break;
            }
        }

    }
}
