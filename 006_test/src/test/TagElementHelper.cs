/*
 * Attaches a tag holding a value to an element. TagElement sets a shared static flag, creates the
 * tag set and its single definition when TagExists is false, creates the tag element, then clears
 * the flag. Other code can read the flag through IsAutoTagInProgress while tagging runs. The tag
 * set goes into the file's dictionary model, and the tag itself goes into the active model.
 */
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET;
using Bentley.GeometryNET;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;


namespace test
{
    public class TagElementHelper
    {

        /// <summary>
        /// Static, so one flag is shared by every caller in the process.
        /// </summary>
        static bool s_isAutoTagInProgress;

        public static bool IsAutoTagInProgress()
        {
            return s_isAutoTagInProgress;
        }

        public static void SetIsAutoTagInProgress(bool newValue)
        {
            s_isAutoTagInProgress = newValue;
        }


        // TagElement
        public static void TagElement(Element elementToTag, TagElementInfo tagInfo)
        {
            SetIsAutoTagInProgress(true);

            // Callers must set TagExists to false the first time a set name is used, so that the
            // set exists before the tag refers to it by name.
            if (!tagInfo.TagExists)
            {
                CreateTagSetAndTagDefinition(tagInfo);
            }

            CreateTagElement(elementToTag, tagInfo);
            SetIsAutoTagInProgress(false);
        }

        private static void CreateTagElement(Element elementToTag, TagElementInfo tagInfo)
        {
            DgnFile file = peldabex.ActiveDgnFile;
            DgnModel model = peldabex.ActiveSession.GetActiveDgnModel();
            // With no active model, no tag is created and nothing is reported.
            if (model != null)
            {
                DPoint3d origin = DPoint3d.FromXYZ(0, 0, 0);
                DMatrix3d rotation = DMatrix3d.Identity;
                DgnTextStyle style = DgnTextStyle.GetSettings(file);

                // The tag is placed at the origin with identity rotation and the file's active
                // text style. It is tied to elementToTag and finds its definition by definition
                // name and set name.
                TagElement tag = new TagElement(model, null, tagInfo.TagDefName, tagInfo.TagSetName, null, style, false, origin, rotation, elementToTag);

                tag.SetTagValue(tagInfo.ActualValue);
                tag.AddToModel();

            }
        }

        // Create the tagset in the model, containing one TagDefn
        private static void CreateTagSetAndTagDefinition(TagElementInfo tagInfo)
        {
            DgnFile file = peldabex.ActiveDgnFile;
            if (file != null)
            {
                // Tag sets are stored in the dictionary model rather than the active model.
                DgnModel dictionaryModel = file.GetDictionaryModel();

                DgnTagDefinition[] tagDefs = new DgnTagDefinition[1];
                tagDefs[0] = new DgnTagDefinition();
                tagDefs[0].Name = tagInfo.TagDefName;
                tagDefs[0].Prompt = tagInfo.TagDefPrompt;
                tagDefs[0].TagDataType = tagInfo.TagDefType;
                tagDefs[0].Value = tagInfo.DefaultValue;

                // The set holds exactly one definition, whose name, prompt, type and default value
                // all come from tagInfo.
                TagSetElement tagset = new TagSetElement(dictionaryModel, tagDefs, tagInfo.TagSetName, "", true, file, 0);
                tagset.AddToModel();

            }
        }


    }
}
