using Bentley.DgnPlatformNET;


namespace peldabex.Extensions.NET
{
    /// <summary>
    /// Level helpers that return null or -1 instead of throwing when the level handle is invalid.
    /// </summary>
    public static class LevelExtensions
    {
        /// <summary>
        /// Determine if a level name exists.
        /// </summary>
        /// <param name="cache">LevelCache</param>
        /// <param name="name">Level Name</param>
        /// <returns>if it exists returns true</returns>
        public static bool Exists(this LevelCache cache, string name)
        {
            // A name exists only when the lookup reports no error; any other status counts as
            // absent.
            return cache.GetLevelByName(name).Status == LevelCacheErrorCode.None;
        }


        /// <summary>
        /// Get the level style for the level (only if ByLevel).
        /// </summary>
        /// <param name="level">level handle</param>
        /// <returns>LineStyleParameters class</returns>
        public static LineStyleParameters GetByLevelLineStyleParameters(this LevelHandle level)
        {
            if (!level.IsValid)
                return null;

            // Returns null when ByLevel has no style parameters, so callers must check before
            // reading Scale or other fields.
            if (!level.GetByLevelLineStyle().HasStyleParams)
                return null;

            return level.GetByLevelLineStyle().GetStyleParams();
        }


        /// <summary>
        /// Get the level Style for the level.
        /// </summary>
        /// <param name="level">level handle</param>
        /// <returns>LineStyleParameters class.</returns>
        public static LineStyleParameters GetOverrideLineStyleParameters(this LevelHandle level)
        {
            if (!level.IsValid)
                return null;

            if (!level.GetOverrideLineStyle().HasStyleParams)
                return null;

            return level.GetOverrideLineStyle().GetStyleParams();
        }
        /// <summary>
        /// Get the level override style scale. 
        /// </summary>
        /// <param name="level">level handle</param>
        /// <returns>scale</returns>
        public static double GetOverrideStyleScale(this LevelHandle level)
        {
            // Like GetOverrideLineStyleParameters this checks HasStyleParams before
            // reading Scale.
            if (level.IsValid && level.GetOverrideLineStyle().HasStyleParams)
                return level.GetOverrideLineStyle().GetStyleParams().Scale;

            // -1 marks an invalid level or one with no style parameters; callers must not take it as a scale.
            return -1;
        }


        /// <summary>
        /// Get level priority.
        /// </summary>
        /// <param name="level">level handle</param>
        /// <returns>Priority value</returns>
        public static double GetDisplayPriority(this LevelHandle level)
        {
            if (!level.IsValid)
                return -1;

            // The stored priority is divided by 1000, so 2000 comes back as 2.0; -1 means the
            // level is invalid.
            return level.DisplayPriority / 1000.0;
        }


        /// <summary>
        /// Get the Level Transparency Values.
        /// </summary>
        /// <param name="level">level handle</param>
        /// <returns>Transparency value</returns>
        public static double GetTransparency(this LevelHandle level)
        {
            if (!level.IsValid)
                return -1;

            return level.Transparency;
        }


        /// <summary>
        /// Determine if a level is used in the specified model
        /// </summary>
        /// <param name="dgnModel">DgnModel class</param>
        /// <param name="levelName">level name</param>
        /// <returns>if used returns true</returns>
        public static bool IsLevelUsedInModel(this DgnModel dgnModel, string levelName)
        {
            // A null model reports the level as unused rather than throwing.
            if (dgnModel==null)
                return false;

            var cache = dgnModel.GetFileLevelCache();

            var level = cache.GetLevelByName(levelName);
            // An unknown level name gives an invalid handle and so false, with no usage query
            // made.
            return level.IsValid && cache.IsLevelUsedInModel(dgnModel, level.LevelId);
        }

        /// <summary>
        /// Determine if a level is used in the model's file
        /// </summary>
        /// <param name="dgnModel">DgnModel class</param>
        /// <param name="levelName">level name</param>
        /// <returns>if used returns true</returns>
        public static bool IsLevelUsedInFile(this DgnModel dgnModel, string levelName)
        {
            if (dgnModel==null)
                return false;

            var cache = dgnModel.GetFileLevelCache();
            var level = cache.GetLevelByName(levelName);
            // Checks usage over the whole file the model belongs to, not just this model.
            return level.IsValid && cache.IsLevelUsedInFile(level.LevelId);
        }



    }
}
