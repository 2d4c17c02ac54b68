using Bentley.DgnPlatformNET;

namespace peldabex.Utilities.NET
{
    public static class LevelHelper
    {
        /// <summary>
        /// Checks if a level is used in the model
        /// </summary>
        public static bool IsUsedInModel(string levelName, string modelName)
        {
            // If the model is not loaded, FindLoadedModelById can give no model for the usage
            // check.
            var modelId = Active.DgnFile.FindModelIdByName(modelName);
            var model = Active.DgnFile.FindLoadedModelById(modelId);
            var levelCache = Active.DgnFile.GetLevelCache();
            var levelHandle = levelCache.GetLevelByName(levelName);
            return levelHandle.IsValid && Active.DgnFile.GetLevelCache().IsLevelUsedInModel(model, levelHandle.LevelId);
        }

        /// <summary>
        /// Cheks from where a level comes from
        /// </summary>
        public static bool IsFromLibrary(string levelName)
        {
            var fileLevelCache = Active.DgnModel.GetFileLevelCache();
            var result = fileLevelCache.GetLevelByName(levelName);
            // The level is taken as coming from a library when the file owning the found cache is
            // not the active file.
            if (result.IsValid)
            {
                return fileLevelCache.GetDgnFile().GetFileName() != Active.DgnFile.GetFileName();
            }

            return false;
        }

        private static LevelHandle CreateLevel(string levelName)
        {
            var dgnModel = Active.DgnModel;
            var fileLevelCache = dgnModel.GetFileLevelCache();
            // The second argument lets the lookup also find the level in attached libraries, so an
            // existing library level is returned as is.
            var levelHandle = fileLevelCache.GetLevelByName(levelName, true);
            //First we point to the level in library
            if (!levelHandle.IsValid)
            {
                //now we create it in the activ file
                if (fileLevelCache.CreateLevel(levelName).Status == LevelCacheErrorCode.None)
                {
                    //we refresh the active level cache
                    levelHandle = fileLevelCache.GetLevelByName(levelName);
                    //update in the model with the new level
                    dgnModel.GetLevelCache();
                    // Writes the new level to the file, then looks it up again so the handle
                    // reflects the written state.
                    fileLevelCache.Write();
                    levelHandle = fileLevelCache.GetLevelByName(levelName);
                    return levelHandle;
                }

                // Returns null when creation fails.
                return null;
            }
            return levelHandle;
        }
    }
}
