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
            // An unknown or not loaded model gives no model from FindLoadedModelById, and then
            // false.
            var modelId = Active.DgnFile.FindModelIdByName(modelName);
            var model = Active.DgnFile.FindLoadedModelById(modelId);
            if (model == null) return false;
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
            var result = fileLevelCache.GetLevelByName(levelName, true);
            // The level is taken as coming from a library when only the search that includes the
            // attached libraries finds it.
            if (result.IsValid)
            {
                return !fileLevelCache.GetLevelByName(levelName).IsValid;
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
