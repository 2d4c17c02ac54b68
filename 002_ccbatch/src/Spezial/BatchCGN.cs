/*
 * Moves the contents of the active MicroStation model by a fixed offset, then assigns a coordinate
 * system and marks the file so each model is processed once. DoActiveModelreference drives the
 * run. It first refuses models that already have a GCS, read-only files, and models whose custom
 * file property records an earlier run. It then unlocks in-use locked levels and moves the model's
 * elements and attachments through the COM interop API. Finally it relocks those levels, sends the
 * GCS and save keyins, and writes the date property. Most of the static lists are replaced on each
 * call and hold the items of the latest run, while the other helpers work on raster frames and
 * elements through the DgnPlatformNET API.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Bentley.Interop.MicroStationDGN;
using peldabex;
using peldabex.Extensions;
using peldabex.Extensions.COM;
using peldabex.Extensions.FW;
using peldabex.Extensions.NET;
using peldabex.Utilities;
using peldabex.Utilities.COM;
using peldabex.Utilities.NET;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.MstnPlatformNET;
using Microsoft.Win32;
using Application = Bentley.MstnPlatformNET.Application;
using View = Bentley.DgnPlatformNET.View;
using IECProperty = Bentley.ECObjects.Instance.IECProperty;
using Element = Bentley.DgnPlatformNET.Elements.Element;

namespace cc_batch.Spezial
{
    public class BatchCGN
    {
        /// <summary>
        /// Returns a new point on every read, holding the same offset values that
        /// DoActiveModelreference builds locally for the interop move.
        /// </summary>
        public Bentley.GeometryNET.Point3d OffsetPointToMove => new Bentley.GeometryNET.Point3d() { X = 2500000, Y = 5600000, Z = 0 };

        public static List<Element> elements = new List<Element>();
        public static List<Bentley.Interop.MicroStationDGN.Element> elementsBim = new List<Bentley.Interop.MicroStationDGN.Element>();
        public static List<DgnAttachment> attachments = new List<DgnAttachment>();
        public static List<Bentley.Interop.MicroStationDGN.Raster> rasterAttachments = new List<Bentley.Interop.MicroStationDGN.Raster>();
        public static List<Bentley.Interop.MicroStationDGN.Attachment> attachmentsBim = new List<Bentley.Interop.MicroStationDGN.Attachment>();
        /// <summary>
        /// Names of levels that were in use and locked before the run, kept so SetLevelLock can
        /// lock them again once the move is done.
        /// </summary>
        public static List<string> geperrteEbenen = new List<string>();
        public Element[] Elemente {get;}

        /// <summary>
        /// Processes the active model and returns a short status text. isError is set true on each
        /// early refusal and false only after the full run, and all three checks come before any
        /// change, so a refused model is left untouched. Example: for a model named M, a successful
        /// run stores the property CGN-M with the date in yyyy.MM.dd form, and a second run returns
        /// schon behandelt: followed by that date.
        /// </summary>
        public static string DoActiveModelreference(ref bool isError)
        {


            var gcs = peldabex.Active.ModelReference.GetGCS();
            if (gcs != null)
            {
                MessageHelper.ShowMessage("cc_batch: Modell hat Geokoordinatensystem: " + gcs.Name, "wird nicht behandelt",false, peldabex.Enums.StatusEnum.Error);
                isError = true;
                return "GCS vorhanden";
            }

            //Test R/O
            if (peldabex.Active.DgnFile.IsReadOnly)
            {
                MessageHelper.ShowMessage("cc_batch: Datei ist schreibgeschützt! ", "wird nicht behandelt",false, peldabex.Enums.StatusEnum.Error);
                isError = true;
                return "DGN schreibgeschützt";
            }

            //Test ob schon behandelt
            string fileProp = "";
            // Any exception from reading the property or from ToString on its result is swallowed;
            // fileProp then stays empty and the model counts as not yet processed.
            try
            {
                fileProp = peldabex.Active.DesignFile.GetCustomProperty("CGN-" + peldabex.Active.DgnModel.ModelName).ToString();
            }
            catch (Exception)
            {

            }


            if (!string.IsNullOrEmpty(fileProp))
            {
                MessageHelper.ShowMessage("cc_batch: Datei ist schon behandelt: " + fileProp, "wird nicht behandelt",false, peldabex.Enums.StatusEnum.Error);
                isError = true;
                return "schon behandelt: " + fileProp;
            }
                                    


            var meldungList = new List<KeyValuePair<string, string>>();
            meldungList.Add(new KeyValuePair<string, string>("cc_batch: bearbeite Modell: ", peldabex.Active.ModelReference.Name));

            MessageHelper.ShowMessage("cc_batch: bearbeite Modell: "  + peldabex.Active.ModelReference.Name, "");


            // Locked levels that are in use are unlocked before anything moves, and their names
            // are remembered for the relock at the end.
            geperrteEbenen = GetLevelsLockAndSetWriteble(peldabex.Active.DesignFile);

            MessageHelper.ShowMessage("cc_batch: gesperrte Ebenen: " + geperrteEbenen.Count, String.Join("\n", geperrteEbenen.ToArray()));

            elementsBim = GetElementsBimFromModel(Active.ModelReference);


            rasterAttachments = GetAttachmentsRasterFromModel(Active.DgnModel);

            // The offset is built in the interop Point3d type, which the interop Move calls below
            // take by ref.
            var moveOffset = new Bentley.Interop.MicroStationDGN.Point3d();
            moveOffset.X = 2500000;
            moveOffset.Y = 5600000;
            moveOffset.Z = 0;

            //Alle Elemente verarbeiten
            ElementsProcessingBim(elementsBim, moveOffset);

            // Attachments are collected and moved only after all elements have been moved.
            attachmentsBim = GetAttachmentsBimFromModel(Active.ModelReference);
            AttachmentProcessingBim(attachmentsBim, moveOffset);

            //Attachments verarbeiten
            attachments = GetAttachmentsFromModel(Active.DgnModel);
            AttachmentsProcessing(attachments);


            // The original level locks are restored before the GCS assignment and save keyins are
            // sent.
            SetLevelLock(geperrteEbenen);
            //geocoordinate assign noquery DHDN/BeTA.Gauss3d-2
            BentleyHelper.SendKeyin("geocoordinate assign noquery DHDN/BeTA.Gauss3d-2");

            //save
            BentleyHelper.SendKeyin("filedesign");


            // The marker is written after the save keyin is sent. Its value is the current date in
            // yyyy.MM.dd form, and its presence is exactly what the already-processed check above
            // tests.
            var datum = DateTime.Now.ToString("yyyy.MM.dd");
            peldabex.Active.DesignFile.SetCustomProperty("CGN-" + peldabex.Active.DgnModel.ModelName, datum);

            isError = false;
            return "ok - " + datum;

            
        }


        /// <summary>
        /// Locks each named level again and skips names that are not found or levels that are
        /// already locked. Rewrite follows every single change, so each lock is written back
        /// immediately.
        /// </summary>
        private static void SetLevelLock(List<string> levelList)
        {
            foreach (var levelName in levelList)
            {
                var level = Active.DesignFile.Levels.Find(levelName, null);
                if (level != null)
                {
                    if (level.IsLocked==false)
                    {
                        level.IsLocked = true;
                        Active.DesignFile.Levels.Rewrite();
                    }
                }
            }
        }
        /// <summary>
        /// Unlocks every level that is both in use and locked, rewriting after each change, and
        /// returns those names. Levels that are unused or unlocked are neither touched nor
        /// reported.
        /// </summary>
        private static List<string> GetLevelsLockAndSetWriteble(DesignFile designFile)
        {
            var result = new List<string>();

            foreach (Level level in designFile.Levels)
            {
                if (level.IsInUse)
                {
                    if (level.IsLocked)
                    {
                        result.Add(level.Name);
                        level.IsLocked = false;
                        designFile.Levels.Rewrite();
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// ToList materializes the elements first, so the later moves iterate a fixed list rather
        /// than the live enumeration.
        /// </summary>
        private static List<Bentley.Interop.MicroStationDGN.Element> GetElementsBimFromModel(ModelReference modelReference)
        {
            var result = new List<Bentley.Interop.MicroStationDGN.Element>();

            result = modelReference.GetElements().ToList();

            return result;
        }

        /// <summary>
        /// Copies the attachments of Active.ModelReference into a list.
        /// </summary>
        private static List<Bentley.Interop.MicroStationDGN.Attachment> GetAttachmentsBimFromModel(ModelReference modelReference)
        {
            var result = new List<Bentley.Interop.MicroStationDGN.Attachment>();

            foreach (Bentley.Interop.MicroStationDGN.Attachment attachment in Active.ModelReference.Attachments)
            {
                result.Add(attachment);
            }

            return result;
        }

        /// <summary>
        /// Copies every raster listed by the application's RasterManager into a list.
        /// </summary>
        private static List<Bentley.Interop.MicroStationDGN.Raster> GetAttachmentsRasterFromModel(DgnModel dgnModel)
        {
            var result = new List<Bentley.Interop.MicroStationDGN.Raster>();

            foreach (Bentley.Interop.MicroStationDGN.Raster attachment in Active.Application.RasterManager.Rasters)
            {
                result.Add(attachment);
            }

            return result;
        }

        private static List<DgnAttachment> GetAttachmentsFromModel(DgnModel dgnModel)
        {
            var result = new List<DgnAttachment>();

            result = dgnModel.GetDgnAttachments().ToList();

            return result;
        }

        public static List<Element> GetElementsFromModel(DgnModel dgnModel)
        {
            var result = new List<Element>();
            result = dgnModel.GetGraphicElements().ToList();
            return result;
        }

        /// <summary>
        /// For each attachment, moves it by the offset with the second argument true and rewrites
        /// it. It then moves it by the point returned from Invert with the argument false and
        /// rewrites it again.
        /// </summary>
        private static void AttachmentProcessingBim(List<Bentley.Interop.MicroStationDGN.Attachment> attachments, Bentley.Interop.MicroStationDGN.Point3d moveOffset)
        {
            var invOffset = moveOffset.Invert();
            foreach (Bentley.Interop.MicroStationDGN.Attachment attachment in attachments)
            {
                attachment.Move(ref moveOffset, true);
                attachment.Rewrite();

                attachment.Move(ref invOffset, false);
                attachment.Rewrite();
            }
        }


        /// <summary>
        /// Moves each interop element by moveOffset. A locked element is unlocked for the move and
        /// locked again afterwards, with Rewrite after the move and again after the relock so both
        /// the new position and the restored lock are stored. The result lists raster frames,
        /// previously locked elements and the count; for example, three elements of which one is
        /// locked give one gesperrtes Element entry and Elemente = 3.
        /// </summary>
        private static List<KeyValuePair<string, string>> ElementsProcessingBim(List<Bentley.Interop.MicroStationDGN.Element> elementsBim, Bentley.Interop.MicroStationDGN.Point3d moveOffset)
        {
            var result = new List<KeyValuePair<string, string>>();
            var anzEle = 0;

            foreach (var ele in elementsBim)
            {
                string eleTypeString = ele.Type.ToString();


                var ms = new Bentley.Interop.MicroStationDGN.Point3d();
                ms.X = 1;
                ms.Y = 1;
                ms.Z = 1;

                // The type name is upper-cased, so the match ignores case. Raster frames are only
                // reported here and are still moved like any other element.
                if (ele.Type.ToString().ToUpper() == "RASTERFRAME")
                {
                    result.Add(new KeyValuePair<string, string>("RASTERFRAME", ele.Type.ToString() + " ID=" + ele.ID.ToString()));
                }

                var isLocked = ele.IsLocked;
                if (isLocked)
                {
                    ele.IsLocked = false;
                    result.Add(new KeyValuePair<string, string>(" gesperrtes Element ", ele.Type.ToString() + " ID=" + ele.ID.ToString()));
                }

                ele.Move(ref moveOffset);
                ele.Rewrite();

                if (isLocked)
                {
                    ele.IsLocked = true;
                }


                ele.Rewrite();
                anzEle++;
            }

            result.Add(new KeyValuePair<string, string>("Elemente", anzEle.ToString()));
            return result;
        }

        /// <summary>
        /// Sets custom georeference priority and turns off GCS inheritance on each
        /// RasterFrameElement, then writes it back with ReplaceInModel. Other elements are skipped,
        /// and only raster frames are counted.
        /// </summary>
        public static List<KeyValuePair<string, string>> RasterFrameElementsProcessing(List<Element> elementList, Bentley.Interop.MicroStationDGN.Point3d moveOffset)
        {
            var result = new List<KeyValuePair<string, string>>();
            var anzEle = 0;

            foreach (var ele in elementList)
            {

                if (ele is RasterFrameElement)
                {
                    ((RasterFrameElement)ele).GeoreferencePriority = GeoreferencePriority.Custom;
                    ((RasterFrameElement)ele).GCSInheritedFromModelState = false;

                    ele.ReplaceInModel(ele);
                    anzEle++;
                }
            }

            result.Add(new KeyValuePair<string, string>("RasterFrameElement", anzEle.ToString()));
            return result;
        }
        /// <summary>
        /// Moves each element by a DgnPlatformNET translation transform and writes it back with
        /// ReplaceInModel. Invisible and locked elements are listed in the result but are moved
        /// like the rest.
        /// </summary>
        public static List<KeyValuePair<string, string>> ElementsProcessing(List<Element> elementList, Bentley.Interop.MicroStationDGN.Point3d moveOffset)
        {
            var result = new List<KeyValuePair<string, string>>();
            var anzEle = 0;

            foreach (var ele in elementList)
            {
                if (ele.IsInvisible)
                {
                    result.Add(new KeyValuePair<string, string>("Unsichtbar", ele.TypeName + " (" + ele.ElementId + ")"));
                }

                if (ele.GetIsLocked())
                {
                    result.Add(new KeyValuePair<string, string>("gesperrt", ele.TypeName + " (" + ele.ElementId + ")"));
                }

                // Each component passes through cc_FromMasterUnit before the translation is built,
                // and the same converted values are applied to every element.
                var op = moveOffset;
                op.X = op.X.cc_FromMasterUnit();
                op.Y = op.Y.cc_FromMasterUnit();
                op.Z = op.Z.cc_FromMasterUnit();
                var transTransform = new TransformInfo(DTransform3d.FromTranslation(op.X, op.Y, op.Z));
                ele.ApplyTransform(transTransform);
                ele.ReplaceInModel(ele);

                anzEle++;
            }

            result.Add(new KeyValuePair<string, string>("Elemente", anzEle.ToString()));
            return result;
        }

        /// <summary>
        /// Creates a raster frame in the active model for the given file. The moniker uses the full
        /// path and the bare file name, and the frame gets an identity transform with the fixed
        /// scale below. Georeferencing is set to custom without GCS inheritance, and the raster is
        /// attached without read-write access before AddToModel.
        /// </summary>
        private static void RasterAttach(string fileName)
        {
            DTransform3d trans = DTransform3d.Identity;

            DPoint2d scale = new DPoint2d(1000000, 1000000);

            var df = Active.DgnFile;
            var dm = Active.DgnModel;

            DgnDocumentMoniker rasterDocumentMoniker = DgnDocumentMoniker.CreateFromFileName(Path.GetFullPath(fileName), Path.GetFileName(fileName));
            RasterFrameElement rasterFrameElement = new RasterFrameElement(dm, null, rasterDocumentMoniker, trans, scale);
            rasterFrameElement.GeoreferencePriority = GeoreferencePriority.Custom;
            rasterFrameElement.GCSInheritedFromModelState = false;
            rasterFrameElement.AttachDescription = "description";
            rasterFrameElement.LogicalName = "description";
            rasterFrameElement.OpenReadWrite = false;

            rasterFrameElement.AddToModel();
        }


        /// <summary>
        /// Attaches the raster file on a level named Raster. If that level is missing, it is
        /// created and the level cache written, and the handle is then fetched again so it carries
        /// the new LevelId.
        /// </summary>
        private static void RastersModify(string fileName)
        {
            DgnFile df = Active.DgnFile;
            DgnModel dm = Active.DgnModel;
            FileLevelCache fileLevelCache = df.GetLevelCache();
            LevelHandle rasterLevel = fileLevelCache.GetLevelByName("Raster");
            if (!rasterLevel.IsValid)
            {
                fileLevelCache.CreateLevel("Raster");
                fileLevelCache.Write();
                rasterLevel = fileLevelCache.GetLevelByName("Raster");
            }


            DTransform3d trans = DTransform3d.Identity;
            DPoint2d scale = new DPoint2d(800000, 800000);

            DgnDocumentMoniker rasterDocumentMoniker = DgnDocumentMoniker.CreateFromFileName(Path.GetFullPath(fileName), Path.GetFileName(fileName));
            RasterFrameElement rasterFrameElement = new RasterFrameElement(dm, null, rasterDocumentMoniker, trans, scale);
            // The level is applied to the frame before it is added to the model.
            ElementPropertiesSetter setter = new ElementPropertiesSetter();
	        setter.SetLevel(rasterLevel.LevelId);
	        setter.Apply(rasterFrameElement);

            rasterFrameElement.GeoreferencePriority = GeoreferencePriority.Default;
            rasterFrameElement.GCSInheritedFromModelState = false;
            rasterFrameElement.AttachDescription = "description";
            rasterFrameElement.LogicalName = "description";
            rasterFrameElement.OpenReadWrite = false;

            rasterFrameElement.GCSInheritedFromModelState = true;
            rasterFrameElement.AddToModel();


            // After AddToModel, the element is looked up again by its id, and its EC properties,
            // native ones included, are edited. The code assumes at least one instance comes back,
            // since an empty result throws at the index. WriteChanges stores the new values.
            Element r = dm.FindElementById(rasterFrameElement.ElementId);
            var modelInst = DgnECManager.Manager.GetElementProperties(r, ECQueryProcessFlags.IncludeNativeProperties);
            var instance = modelInst.ToArray()[0];
            instance["Geocoding.RasterGCSName"].StringValue = "EPSG:25832";
            instance["Geocoding.GCSInherited"].NativeValue = false;
            instance["GeoreferencePriority"].IntValue = 2;
            instance.WriteChanges();
        }

        private static void AttachmentsProcessing(List<DgnAttachment> attachments)
        {
        }



        /// <summary>
        /// Skaliert (Breite/Höhe) und dreht (degree) ein Element um den Fixpunkt und verschiebt es dann um den pntDistance
        /// </summary>
        /// <param name="ele"></param>
        /// <param name="dblAngle"></param>
        /// <param name="pntFixed"></param>
        /// <param name="pntDistance"></param>
        /// <param name="pntScaleFactors"></param>
        /// <param name="withTags"></param>
        public static void elementScaleRotateAndMove(Bentley.Interop.MicroStationDGN.Element ele, double dblAngle, Bentley.Interop.MicroStationDGN.Point3d pntFixed, Bentley.Interop.MicroStationDGN.Point3d pntDistance, Bentley.Interop.MicroStationDGN.Point3d pntScaleFactors, bool withTags = false)
        {
            // Builds a rotation about axis 2 from degrees (90 becomes PI/2) and multiplies it with
            // the scale matrix, so scaling acts before rotation. It fixes the product at pntFixed,
            // then puts the translation on the left so the move is applied after the
            // rotate-and-scale step.
            Bentley.Interop.MicroStationDGN.Application app = Active.Application;
            Bentley.Interop.MicroStationDGN.Matrix3d matrix1 = app.Matrix3dFromAxisAndRotationAngle(2, dblAngle * Math.PI / 180.0);
            Bentley.Interop.MicroStationDGN.Matrix3d matrix2 = app.Matrix3dFromScaleFactors(pntScaleFactors.X, pntScaleFactors.Y, pntScaleFactors.Z);
            var totalMatrix = app.Matrix3dFromMatrix3dTimesMatrix3d(matrix1, matrix2);
            Bentley.Interop.MicroStationDGN.Transform3d transformInline = app.Transform3dFromMatrix3dAndFixedPoint3d( totalMatrix, pntFixed);
            Bentley.Interop.MicroStationDGN.Transform3d transformDistance = app.Transform3dFromXYZ( pntDistance.X, pntDistance.Y, pntDistance.Z);
            Bentley.Interop.MicroStationDGN.Transform3d transformResult = app.Transform3dFromTransform3dTimesTransform3d( transformDistance, transformInline);

            ele.Transform(transformResult);
            ele.Rewrite();

            // Tags are transformed separately with the same transform. Each tag's hidden state is
            // read before and set back after its transform, and then the tag is rewritten.
            if (withTags)
            {
                var hidden = false;

                var tags = ele.GetTags();
                
                foreach (Bentley.Interop.MicroStationDGN.TagElement tag in tags)
                {
                    hidden = tag.IsHidden;
                    tag.Transform(transformResult);
                    tag.IsHidden = hidden;
                    tag.Rewrite();
                }
                
            }
        }
    }
}
