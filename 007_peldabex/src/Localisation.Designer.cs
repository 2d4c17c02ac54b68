namespace peldabex
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class Localisation
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Localisation()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("peldabex.Localisation", typeof(Localisation).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string BYCELL => ResourceManager.GetString("BYCELL", resourceCulture);

        internal static string BYLEVEL => ResourceManager.GetString("BYLEVEL", resourceCulture);

        internal static string Extensions_Message_DgnFileOpenError =>
            ResourceManager.GetString("Extensions_Message_DgnFileOpenError", resourceCulture);

        internal static string Extensions_Message_FontNotFound =>
            ResourceManager.GetString("Extensions_Message_FontNotFound", resourceCulture);

        internal static string Extensions_Message_FontNotFoundInfo =>
            ResourceManager.GetString("Extensions_Message_FontNotFoundInfo", resourceCulture);

        internal static string Extensions_Message_LevelCreated =>
            ResourceManager.GetString("Extensions_Message_LevelCreated", resourceCulture);

        internal static string Extensions_Message_LevelCreatedInfo =>
            ResourceManager.GetString("Extensions_Message_LevelCreatedInfo", resourceCulture);

        internal static string Extensions_Message_LevelNameChanged =>
            ResourceManager.GetString("Extensions_Message_LevelNameChanged", resourceCulture);

        internal static string Extensions_Message_LevelNameChangedInfo =>
            ResourceManager.GetString("Extensions_Message_LevelNameChangedInfo", resourceCulture);

        internal static string Extensions_Message_LevelNotFound =>
            ResourceManager.GetString("Extensions_Message_LevelNotFound", resourceCulture);

        internal static string Extensions_Message_LevelNotFoundInfo =>
            ResourceManager.GetString("Extensions_Message_LevelNotFoundInfo", resourceCulture);

        internal static string Extensions_Message_LevelNumberNotAssigned =>
            ResourceManager.GetString("Extensions_Message_LevelNumberNotAssigned", resourceCulture);

        internal static string Extensions_Message_LevelNumberNotAssignedInfo =>
            ResourceManager.GetString("Extensions_Message_LevelNumberNotAssignedInfo", resourceCulture);

        internal static string Extensions_Message_LinestyleNotDefined =>
            ResourceManager.GetString("Extensions_Message_LinestyleNotDefined", resourceCulture);

        internal static string Extensions_Message_LinestyleNotDefinedInfo =>
            ResourceManager.GetString("Extensions_Message_LinestyleNotDefinedInfo", resourceCulture);

        internal static string Extensions_Message_SetTag_MissingTag =>
            ResourceManager.GetString("Extensions_Message_SetTag_MissingTag", resourceCulture);

        internal static string Extensions_Message_SetTag_MissingTagSet =>
            ResourceManager.GetString("Extensions_Message_SetTag_MissingTagSet", resourceCulture);

        internal static string Extensions_Message_ValueNotConvertedToColor =>
            ResourceManager.GetString("Extensions_Message_ValueNotConvertedToColor", resourceCulture);

        internal static string Extensions_Message_ValueNotConvertedToColorInfo =>
            ResourceManager.GetString("Extensions_Message_ValueNotConvertedToColorInfo", resourceCulture);
    }
}
