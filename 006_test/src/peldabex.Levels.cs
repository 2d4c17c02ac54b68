/*
 * Level queries and level creation, mixing two APIs: DgnPlatformNET FileLevelCache and LevelHandle
 * lookups through the active model or file, and COM interop Level objects through the active
 * application. Most queries look a level up by name, test LevelHandle.IsValid, and return a
 * sentinel (-1, false or null) when it does not resolve. Level_Create and SetMSLevel both find or
 * create a level by name. Level_Create works through the file level cache, while SetMSLevel works
 * through the interop design file after stripping disallowed characters from the name.
 */
using System;
using System.Linq;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;

public static partial class peldabex
{
    //****************************************************************************************************************
    public static bool Level_IsLevelUsedInModel(string levelName, string modelName)
    {
        // The model must already be loaded; FindLoadedModelById does not load it, and a null model
        // here yields false.
        Bentley.DgnPlatformNET.ModelId MID = ActiveDgnFile.FindModelIdByName(modelName);
        Bentley.DgnPlatformNET.DgnModel MyModel = ActiveDgnFile.FindLoadedModelById(MID);
        if (MyModel == null)
            return false;
        Bentley.DgnPlatformNET.FileLevelCache FLC = MyModel.GetFileLevelCache();

        // The lookup uses the cache of the named model, not of the active model.
        Bentley.DgnPlatformNET.LevelHandle lvldef = FLC.GetLevelByName(levelName);
        // IsValid short-circuits, so IsLevelUsedInModel is only asked about a level that resolved.
        return lvldef.IsValid && FLC.IsLevelUsedInModel(MyModel, lvldef.LevelId);
    }

    /// <summary>
    /// True only when the level resolves and the design file reports the level as coming from a
    /// library.
    /// </summary>
    public static bool Level_IsFromLibrary(string levelName)
    {
        Bentley.DgnPlatformNET.DgnModel dgnModel = ActiveModel;
        Bentley.DgnPlatformNET.FileLevelCache flcDefault = dgnModel.GetFileLevelCache();
        Bentley.DgnPlatformNET.LevelHandle lvldef = flcDefault.GetLevelByName(levelName, true);

        // The interop lookup is independent of the platform lookup above, and both must succeed
        // for a true result.
        Bentley.Interop.MicroStationDGN.Level lvl = ActiveApplication.ActiveDesignFile.Levels.Find(levelName, null);
        return lvldef.IsValid && lvl != null && lvl.IsFromLibrary;
    }

    public static double Level_Transparency(string levelName)
    {
        Bentley.DgnPlatformNET.DgnModel dgnModel = ActiveModel;
        Bentley.DgnPlatformNET.FileLevelCache flcDefault = dgnModel.GetFileLevelCache();
        Bentley.DgnPlatformNET.LevelHandle lvldef = flcDefault.GetLevelByName(levelName);

        // -1 signals an unknown level; otherwise the handle's transparency is returned unchanged.
        if (lvldef.IsValid)
        {
            return lvldef.Transparency;
        }
        else
        {
            return -1;
        }
    }

    public static int Level_DisplayPriority(string levelName)
    {
        Bentley.DgnPlatformNET.DgnModel dgnModel = ActiveModel;
        Bentley.DgnPlatformNET.FileLevelCache flcDefault = dgnModel.GetFileLevelCache();
        Bentley.DgnPlatformNET.LevelHandle lvldef = flcDefault.GetLevelByName(levelName);

        if (lvldef.IsValid)
        {
            // Integer division truncates, so a stored priority of 2500 returns 2 and 999 returns
            // 0; an unknown level returns -1.
            return lvldef.DisplayPriority / 1000;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Returns -1 for an unknown level or one without style parameters; otherwise the scale comes from the override line style even
    /// when the level does not use the override.
    /// </summary>
    public static double Level_OverrideStyleScale(string levelName)
    {
        Bentley.DgnPlatformNET.DgnModel dgnModel = ActiveModel;
        Bentley.DgnPlatformNET.FileLevelCache flcDefault = dgnModel.GetFileLevelCache();
        Bentley.DgnPlatformNET.LevelHandle lvldef = flcDefault.GetLevelByName(levelName);

        // The parameters are read only after HasStyleParams confirms the override style carries
        // them.
        if (lvldef.IsValid && lvldef.GetOverrideLineStyle().HasStyleParams)
        {
            return lvldef.GetOverrideLineStyle().GetStyleParams().Scale;
        }
        else
        {
            return -1;
        }
    }

    public static Bentley.DgnPlatformNET.LineStyleParameters Level_OverrideLineStyleParameters(string levelName)
    {
        Bentley.DgnPlatformNET.DgnModel dgnModel = ActiveModel;
        Bentley.DgnPlatformNET.FileLevelCache flcDefault = dgnModel.GetFileLevelCache();
        Bentley.DgnPlatformNET.LevelHandle lvldef = flcDefault.GetLevelByName(levelName);

        if (lvldef.IsValid)
        {
            // Unlike Level_OverrideStyleScale, HasStyleParams is not checked, so a valid level
            // always returns whatever GetStyleParams gives.
            return lvldef.GetOverrideLineStyle().GetStyleParams();
        }
        else
        {
            return null;
        }
    }


    public static Bentley.DgnPlatformNET.LineStyleParameters Level_ByLevelLineStyleParameters(string levelName)
    {
        Bentley.DgnPlatformNET.DgnModel dgnModel = ActiveModel;
        Bentley.DgnPlatformNET.FileLevelCache flcDefault = dgnModel.GetFileLevelCache();
        Bentley.DgnPlatformNET.LevelHandle lvldef = flcDefault.GetLevelByName(levelName);

        if (lvldef.IsValid)
        {
            Bentley.DgnPlatformNET.LevelDefinitionLineStyle lvStyle = lvldef.GetByLevelLineStyle();
            // The parameters are fetched before the check but only handed back when HasStyleParams
            // is true; otherwise, as for an unknown level, the result is null.
            Bentley.DgnPlatformNET.LineStyleParameters paras = lvStyle.GetStyleParams();
            if (lvStyle.HasStyleParams)
            {
                return paras;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    public static Bentley.DgnPlatformNET.LevelHandle Level_Create(string levelName)
    {
        Bentley.DgnPlatformNET.DgnModel dgnModel = ActiveModel;

        Bentley.DgnPlatformNET.FileLevelCache flcDefault = dgnModel.GetFileLevelCache();
        Bentley.DgnPlatformNET.LevelHandle lvldef = flcDefault.GetLevelByName(levelName, true);
        // An existing level is returned as found, so calling this twice with one name creates at
        // most one level.
        if (lvldef.IsValid == false)
        {
            // CreateLevel reports success through the Status of the returned handle; any other
            // status ends the method with null.
            Bentley.DgnPlatformNET.LevelHandle lvlStatus = flcDefault.CreateLevel(levelName);
            if (lvlStatus.Status != Bentley.DgnPlatformNET.LevelCacheErrorCode.Success)
            {
                return null;
            }
            lvldef = flcDefault.GetLevelByName(levelName);

            dgnModel.GetLevelCache();

            // Write commits the new level so that the lookup at the end of the method returns a
            // handle from the written cache.
            flcDefault.Write();
        }
        else
        {
            return lvldef;
        }

        return flcDefault.GetLevelByName(levelName);
    }

    public static string SetMSLevel(string name, out Bentley.Interop.MicroStationDGN.Level lvl)
    {
        string status = "";
        bool ErrMessage = false;

        string lvStr = name;
        // Any of twelve characters (< > \ / . " ? * | , = ') marks the name as needing cleanup.
        if (
            name.Contains("<") ||
            name.Contains(">") ||
            name.Contains("\\") ||
            name.Contains("/") ||
            name.Contains(".") ||
            name.Contains("\"") ||
            name.Contains("?") ||
            name.Contains("*") ||
            name.Contains("|") ||
            name.Contains(",") ||
            name.Contains("=") ||
            name.Contains("\'")
            ) // enthält unzulässige Zeichen
        {
            // Every occurrence of those characters is removed, for example A.B/C becomes ABC,
            // while lvStr keeps the original for the message.
            string lvName = name.Replace("<", "").Replace(">", "").Replace("\\", "").Replace("/", "").Replace(".", ""). //'Levelname
                                  Replace("\"", "").Replace("?", "").Replace("*", "").Replace("|", "").Replace(",", ""). //' Unzulässige
                                  Replace("=", "").Replace("'", "");
            ErrMessage = true;
            name = lvName;
        }// Zeichen
        // werden entfernt

        lvl = ActiveApplication.ActiveDesignFile.Levels.Find(name, null);
        // The lookup uses the cleaned name, so an existing level named ABC is reused for an input
        // of A.B/C.
        if (lvl == null)
        {
            // The cleanup message is only set for a level that does not yet exist, and an
            // exception below replaces it.
            if (ErrMessage)
                status = "Ebenenname[" + lvStr + "] enthält nicht zulässige Zeichen.\n" +
                    "Die unzulässigen Zeichen wurden entfernt und der Ebenenname geändert in [" + name + "].";

            try
            {
                // A newly added level starts with color, line style and line weight overrides
                // switched off.
                lvl = ActiveApplication.ActiveDesignFile.AddNewLevel(name);
                lvl.UsingOverrideColor = false;
                lvl.UsingOverrideLineStyle = false;
                lvl.UsingOverrideLineWeight = false;
            }
            catch (Exception ex)
            {
                // On failure the out level falls back to the active settings level and the status
                // carries the exception message, so callers always get a non-null level object
                // back in this path.
                lvl = ActiveApplication.ActiveSettings.Level;
                status = ex.Message;
            }
        }
        else
        {
            // An empty status therefore means a new level was created from a name that needed no
            // cleanup.
            status = "Ebene existierte bereits.";
        }

        return status;
    }

    public static bool LevelExists(string name)
    {
        Bentley.DgnPlatformNET.LevelHandle lvLevel = ActiveDgnFile.GetLevelCache().GetLevelByName(name);
        Bentley.DgnPlatformNET.LevelCacheErrorCode LH = Bentley.DgnPlatformNET.LevelCacheErrorCode.LevelNotFound;

        // Only LevelNotFound counts as absent; any other status, including other error codes, is
        // reported as existing.
        return lvLevel.Status == LH ? false : true;
    }

    public static bool LevelExistsInterop(string name)
    {
        // A COM interop lookup, independent of the platform cache used by LevelExists.
        Bentley.Interop.MicroStationDGN.Level result = ActiveApplication.ActiveDesignFile.Levels.Find(name, null);
        return result != null;
    }

    /// <summary>
    /// Liefert die LevelID
    /// </summary>
    public static Bentley.DgnPlatformNET.LevelId Level_GetLevelIdFromName(string lv_name)
    {
        // The handle is not checked for validity, so the LevelId of whatever handle the lookup
        // returns is passed on.
        return ActiveDgnFile.GetLevelCache().GetLevelByName(lv_name).LevelId;
    }
}
