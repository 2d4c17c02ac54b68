using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;

namespace peldabex.Utilities.NET
{
    public static class TagHelper
    {
        /// <summary>
        /// Create tag element.
        /// </summary>
        private static TagElement CreateTagElement(Element targetElement, string tagSetName, string tagDefName, string tagValue = null, bool addToModel = false)
        {
            var dgnFile = Active.DgnFile;
            // Only the model is checked for null; the file is handed straight to the text style
            // lookup below.
            var dgnModel = Active.DgnModel;
            
            // If there is a read-only or invalid model, then we will not be able to create the element:
            if (dgnModel == null)
            {
                return null;
            }

            // Instantiate origin unchanged at 0,0,0 and a standard matrix3d
            var origin = DPoint3d.FromXYZ(0, 0, 0);
            var rotation = DMatrix3d.Identity;

            // Text style using the current settings:
            var style = DgnTextStyle.GetSettings(dgnFile);

            // Placed at the origin with identity rotation; the tag is tied to targetElement
            // through the last argument.
            var tag = new TagElement(dgnModel, null, tagDefName,
                tagSetName, null, style, false, origin, rotation, targetElement);

            // Null or empty values leave the tag at the default value of its definition.
            if (!string.IsNullOrEmpty(tagValue))
            {
                tag.SetTagValue(tagValue);
            }

            // When addToModel is false the caller gets an element that is not yet written and must
            // add it itself.
            if (addToModel)
            {
                tag.AddToModel();
            }

            return tag;
        }

        
        /// <summary>
        /// Builds a tag set holding exactly one definition and writes it to the dictionary model of
        /// the active file.
        /// </summary>
        private static void CreateTagSetAndTagDefinition(string tagSetName, string tagDefName, string tagDefPrompt, TagType tagDefType, object defaultValue)
        {
            var dgnFile = Active.DgnFile;
            // Without an active file nothing is created and the caller gets no signal of that.
            if (dgnFile == null) return;

            //Destination for tagset is always dictionary model.
            var dgnModel = dgnFile.GetDictionaryModel();

            //Set TagDefinitions.
            var myDgnTags = new DgnTagDefinition[1]; 

            //Tag Definition 1
            myDgnTags[0] = new DgnTagDefinition();
            myDgnTags[0].Name = tagDefName;
            myDgnTags[0].Prompt = tagDefPrompt;
            myDgnTags[0].TagDataType = tagDefType;
            myDgnTags[0].Value = defaultValue;

            //Create the Tag Set element and add it to the model.
            var myTagSet = new TagSetElement(dgnModel, myDgnTags, tagSetName, "", true, dgnFile);
            myTagSet.AddToModel();
        }


    }
}
