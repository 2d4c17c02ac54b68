/*
 * Model queries and helpers for the active design file, read either through DgnPlatformNET
 * (ActiveModel, ActiveDgnFile, DgnModel and ModelInfo) or through COM interop (Utilities.ComApp
 * and ModelReference). Unit, origin and type data come from the model's ModelInfo. The
 * cell-related flags instead find the active model by scanning the interop Models collection for
 * IsActive. Name lookups compare upper-cased names, so they ignore case and take the first match.
 * Model_NamesFromDGN can also read the model names of another file, which it opens read-only and
 * disposes after use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.DgnPlatformNET;
using Bentley.GeometryNET;
using UnitDefinition = Bentley.DgnPlatformNET.UnitDefinition;

public static partial class peldabex
{
    /// <summary>
    /// Liefert eine Zeichenkette mit den aktuellen GCS.
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static string Model_GCS()
    {
        // GetGCS(true) on the active model reference; a null result, meaning no coordinate system,
        // gives an empty string, exactly as Model_GCS_Name() does.
        Bentley.Interop.MicroStationDGN.GeographicCoordinateSystem MrGcs =
            Utilities.ComApp.ActiveModelReference.GetGCS(true);
        if (MrGcs != null)
        {
            return MrGcs.Name;
        }
        else
        {
            return "";
        }
    }

    #region Modelleigenschaften

    /// <summary>
    /// Liefert den Modeltype des Aktiven Models.    ////
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static DgnModelType Model_Type()
    {
        DgnModelRef mr = ActiveModel;
        // The parameterless overload reads ModelType from the model reference directly, while the
        // overload below reads it from the model info.
        return mr.ModelType;
    }
    public static DgnModelType Model_Type(DgnModel model)
    {
        DgnModelRef mr = model;
        return mr.GetModelInfo().ModelType;
    }

    //--------------------------------------------------------------------------------------

    public static bool Model_is3d()
    {
        DgnModelRef mr = ActiveModel;
        return mr.Is3d;
    }

    //--------------------------------------------------------------------------------------

    public static bool Model_CanBePlacedAsCell()
    {
        // The first interop model flagged IsActive decides the result; if none is flagged, the
        // answer is false.
        foreach (ModelReference model in Utilities.ComApp.ActiveDesignFile.Models)
        {
            if (model.IsActive)
            {
                return model.CanBePlacedAsCell;
            }
        }
        return false;
    }

    //--------------------------------------------------------------------------------------

    public static int Model_MsdCellType()
    {
        foreach (ModelReference model in Utilities.ComApp.ActiveDesignFile.Models)
        {
            if (model.IsActive)
            {
                // The interop cell type enum is returned as its integer value; -1 means no model
                // was flagged active.
                return (int)model.CellType;
            }
        }
        return -1;
    }

    //--------------------------------------------------------------------------------------

    public static bool Model_CanBePlacedAsAnnotationCell()
    {
        foreach (ModelReference model in Utilities.ComApp.ActiveDesignFile.Models)
        {
            if (model.IsActive)
            {
                // Same active-model scan as Model_CanBePlacedAsCell, returning false when nothing
                // is active.
                return model.CanBePlacedAsAnnotationCell;
            }
        }
        return false;
    }

    //--------------------------------------------------------------------------------------

    public static bool Model_is3d(DgnModel model)
    {
        DgnModelRef mr = model;
        return mr.Is3d;
    }

    //--------------------------------------------------------------------------------------

    public static bool Model_is3d(ModelReference model)
    {
        ModelReference modelRef;
        modelRef = model;
        // The interop overload reads Is3D from the ModelReference instead of Is3d on DgnModelRef.
        return modelRef.Is3D;
    }

    //--------------------------------------------------------------------------------------

    public static bool Model_IsReadOnly()
    {
        return ActiveModel.IsReadOnly;
    }
    public static bool Model_IsReadOnly(DgnModel model)
    {
        // A null model falls back to the active model instead of failing.
        return model != null ? model.IsReadOnly : ActiveModel.IsReadOnly;
    }


    //--------------------------------------------------------------------------------------
    /// <summary>
    /// Überprüft ob das aktive Modell das Default Model ist.  ////
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static bool Model_IsDefault()
    {
        return ActiveModel.IsDefault;
    }
    /// <summary>
    /// Überprüft ob das dgnModel das Default Model ist.  ////
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static bool Model_IsDefault(DgnModel model)
    {
        DgnModelRef mr = model;
        return mr.IsDefault;
    }

    /// <summary>
    /// Liefert das Default-Model im Design File.                 ////-
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static DgnModel Model_GetDefault()
    {
        ModelIndexCollection mic = ActiveDgnFile.GetModelIndexCollection();
        // Each root model is loaded by id in index order, and the first whose IsDefault is set is
        // returned.
        foreach (ModelIndex m in mic)
        {
            StatusInt stat;
            // The load status is not examined; a model that fails to load comes back null and is
            // skipped.
            DgnModel model = ActiveDgnFile.LoadRootModelById(out stat, m.Id);
            if (model != null)
            {
                if (model.IsDefault)
                    return model;
            }
        }
        return null;
    }

    /// <summary>
    /// Prüft ob ein gewünschtes Model vorhanden ist.
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static bool Model_Exists(string name)
    {
        bool result = false;

        DesignFile ActiveDesign = Utilities.ComApp.ActiveDesignFile;

        foreach (ModelReference model in ActiveDesign.Models)
        {
            // Case-insensitive name match, stopping at the first model found; no match leaves
            // false.
            if (model.Name.ToUpper() == name.ToUpper())
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Liefert den Namen des aktiven Models.    ////
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static string Model_Name()
    {
        return ActiveModel.ModelName;
    }

    /// <summary>
    /// Liefert den Namen des gewünschten Models.    ////
    /// </summary>
    //--------------------------------------------------------------------------------------

    public static string Model_Name(int Index)
    {
        string model_name = "";
        // Index 0 means the active model; larger indexes count models from 1 in collection order,
        // so Index 2 names the second model.
        if (Index == 0)
        {
            return ActiveModel.ModelName;
        }
        else
        {
            int zähler = 1;

            foreach (ModelReference model in Utilities.ComApp.ActiveDesignFile.Models)
            {
                if (Index == zähler)
                {
                    model_name = model.Name;
                    break;
                }
                zähler++;
            }
        }
        // An index past the collection, or a negative one, never matches the counter and returns
        // an empty string.
        return model_name;
    }

    /// <summary>
    /// Liefert den ModelIndex eines Models anhand des Namens.    ////-
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static int Model_Index(string ModelName)
    {
        DesignFile ACV = Utilities.ComApp.ActiveDesignFile;
        int myIndex = -1;
        int myctrl = -1;

        foreach (ModelReference m in ACV.Models)
        {
            // Positions here start at 0, unlike Model_Name(int): with models Default and Sheet,
            // Model_Index("sheet") returns 1 while Model_Name(2) returns Sheet.
            myctrl++;
            if (m.Name.ToUpper() == ModelName.ToUpper())
            {
                myIndex = myctrl;
                break;
            }
        }
        // -1 means no model name matched.
        return myIndex;
    }

    /// <summary>
    /// Liefert den Global Origin des aktiven Models.	////-
    /// </summary>
    //--------------------------------------------------------------------------------------

    public static DPoint3d Model_GO()
    {
        DgnModelRef mr = ActiveModel;
        // The origin from the model info passes through To_MasterUnit before it is returned.
        return To_MasterUnit(mr.GetModelInfo().GlobalOrigin);
    }

    /// <summary>
    /// Liefert den Global Origin des Models.	////-
    /// </summary>
    //--------------------------------------------------------------------------------------

    public static DPoint3d Model_GO(DgnModel model)
    {
        DgnModelRef mr = model;
        return To_MasterUnit(mr.GetModelInfo().GlobalOrigin);
    }

    /// <summary>
    /// Liefert ElementsCollection des aktiven Models.	////-
    /// </summary>
    //--------------------------------------------------------------------------------------

    public static ModelElementsCollection Model_ElementsCollection()
    {
        ActiveModel.GetElements();
        return ActiveModel.GetElements();
    }

    /// <summary>
    /// Liefert das letzte grafische Element des Models.	////-
    /// </summary>
    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.Element Model_GetLastElement(DgnModel Model)
    {
        // Only graphic elements are considered; Last enumerates to the end of the collection.
        var erg = Model.GetGraphicElements();
        if (erg.IsEmpty == false)
        {
            return erg.Last();
        }
        // An empty graphic collection gives null.
        return null;
    }

    /// <summary>
    /// Liefert den Einheitenkörper des aktiven Models.            ////-
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static UnitDefinition Model_GetMasterUnit()
    {
        DgnModelRef mr = ActiveModel;
        return mr.GetModelInfo().GetMasterUnit();
    }

    /// <summary>
    /// Liefert den Einheitenteiler des aktiven Models.            ////-
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static UnitDefinition Model_GetSubUnit()
    {
        DgnModelRef mr = ActiveModel;
        return mr.GetModelInfo().GetSubUnit();
    }

    /// <summary>
    /// Liefert die Speichereinheit des aktiven Models.            ////-
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static UnitDefinition Model_GetStorageUnit()
    {
        DgnModelRef mr = ActiveModel;
        return mr.GetModelInfo().GetStorageUnit();
    }

    /// <summary>
    /// Liefert die UOR für Body und Teiler.            ////-
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static string Model_Units()
    {
        DgnModelRef mr = ActiveModel;
        ModelInfo mi = mr.GetModelInfo();

        UnitDefinition mu = mi.GetMasterUnit();
        UnitDefinition su = mi.GetSubUnit();
        UnitDefinition stu = mi.GetStorageUnit();

        var MuUor = stu.Base;
        var SuUor = su.Base;

        // UorPerMaster and UorPerSub are the values placed in the returned string; the Base values
        // read just above are not part of it.
        double mumaster = mi.UorPerMaster;
        double musub = mi.UorPerSub;

        // Produces label,label,uor,uor, for example m,mm,10000,10; the doubles use the current
        // culture's ToString.
        return mu.Label + "," + su.Label + "," + mumaster.ToString() + "," + musub.ToString();
    }
    public static string Model_Units(DgnModel model)
    {
        DgnModelRef mr = model;
        ModelInfo mi = mr.GetModelInfo();

        UnitDefinition mu = mi.GetMasterUnit();
        UnitDefinition su = mi.GetSubUnit();
        UnitDefinition stu = mi.GetStorageUnit();

        var MuUor = stu.Base;
        var SuUor = su.Base;

        double mumaster = mi.UorPerMaster;
        double musub = mi.UorPerSub;

        // Same format as the parameterless overload, built from the given model's info.
        return mu.Label + "," + su.Label + "," + mumaster.ToString() + "," + musub.ToString();
    }

    /// <summary>
    /// Liefert Skalierung der Linienstil-Definitionen: ACTIVEMODEL_STYLESCALE   ////-
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static double Model_LineStyleScale
    {
        get
        {
            // The scale is read fresh from the active model's info on every get.
            DgnModelRef mr = ActiveModel;
            ModelInfo mi = mr.GetModelInfo();
            return mi.LineStyleScale;
        }
    }

    /// <summary>
    /// Liefert den GCS des aktuellen Models - über GCS_Name.
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static string Model_GCS_Name()
    {
        Bentley.Interop.MicroStationDGN.GeographicCoordinateSystem MrGcs =
            Utilities.ComApp.ActiveModelReference.GetGCS(true);
        if (MrGcs != null)
        {
            return MrGcs.Name;
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Liefert den GCS des mr (Modelreference) - über GCS_Name.
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static string Model_GCS_Name(ModelReference mr)
    {
        // A null reference gives an empty string without touching GCS.
        if (mr == null)
        {
            return "";
        }
        try
        {
            Bentley.Interop.MicroStationDGN.GeographicCoordinateSystem MrGcs = mr.GetGCS(true);
            if (MrGcs != null)
            {
                return MrGcs.Name;
            }
        }
        catch { }
        return "";
    }

    /// <summary>
    /// Öffnet ein Model anhand des Modelnamens im aktiven File.
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static bool Model_Open(string model)
    {
        bool result = false;

        DesignFile ActiveDesign = Utilities.ComApp.ActiveDesignFile;
        foreach (ModelReference mr in ActiveDesign.Models)
        {
            // The first case-insensitive name match is activated; false means no model had that
            // name.
            if (mr.Name.ToUpper() == model.ToUpper())
            {
                mr.Activate();
                result = true;
                break;
            }
        }
        return result;
    }

    public static DgnModel[] DgnModels()
    {
        DgnFile df = ActiveDgnFile;
        var arrModelInfo = df.GetModelIndexCollection();
        List<DgnModel> Models = new List<DgnModel>();
        foreach (ModelIndex item in arrModelInfo)
        {
            StatusInt stat;
            // The load status is ignored and the result is added without a null check, unlike
            // Model_GetDefault, so entries follow the index collection one for one.
            var model = df.LoadRootModelById(out stat, item.Id);
            Models.Add(model);

        }

        return Models.ToArray();
    }

    public static string[] Model_NamesFromDGN(string filename)
    {
        List<string> ModelNames = new List<string>();

        // An empty filename lists the model names of the active interop design file instead of
        // opening a file.
        if (filename == "") //nimm alle im aktuellen DesignFile
        {
            Bentley.Interop.MicroStationDGN.DesignFile df = ActiveDesignFile;
            foreach (ModelReference model in df.Models)
            {
                ModelNames.Add(model.Name);
            }
            return ModelNames.ToArray();
        }
        DgnFile refDgnFile;

        // The other file is opened read-only and owned by refDesignOwner, which is disposed once
        // the names are collected.
        DgnFileOwner refDesignOwner = DgnFile.Create(DgnDocument.CreateForLocalFile(filename)
          , DgnFileOpenMode.ReadOnly);

        refDgnFile = refDesignOwner.DgnFile;
        StatusInt loadStat;
        // The load status is not checked; the model index collection is read regardless.
        refDgnFile.LoadDgnFile(out loadStat);
        var pModelIds = refDgnFile.GetModelIndexCollection();
        foreach (var item in pModelIds)
        {
            StatusInt stat;
            var model = refDgnFile.LoadRootModelById(out stat, item.Id);
            // Models that fail to load are left out, so the array may be shorter than the index
            // collection.
            if (model != null)
            {
                ModelNames.Add(model.ModelName);
            }
        }

        refDesignOwner.Dispose();
        return ModelNames.ToArray();
    }

    public static int Model_CountSelectedElements()
    {
        // Counts the selection by building an array of the selected elements of the active interop
        // model reference.
        return ActiveApplication.ActiveModelReference.GetSelectedElements().BuildArrayFromContents().Length;
    }

    public static System.DateTime Model_DateLastModified(out int id)
    {
        DateTime epoch = new DateTime(1900, 1, 1);
        // The model is not consulted; id is set to 0 and a constant DateTime is returned.
        id = 0;
        return epoch;
    }

    public static DateTime Model_DateLastModified()
    {
        // Returns the same constant as the overload with the out parameter.
        DateTime epoch = new DateTime(1900, 1, 1);
        return epoch;
    }

    #endregion
}
