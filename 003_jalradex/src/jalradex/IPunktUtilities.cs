/*
 * Reads point elements from a MicroStation model and edits them through their tags. PointsScan
 * walks either the fence contents or all graphical elements of a model. It keeps those carrying a
 * tag set named in the current settings profile and copies their tag values A to Z into
 * ipunktElement records. It publishes the records in the shared static punkte array and stores the
 * highest point number in the user settings. The point helpers then rename points, write single
 * tag values with type conversion and write position and rotation back into tags, working on each
 * record's cached tagElementeAktuell list. Other helpers apply per-field display defaults parsed
 * from "Name=p0,p1,..." strings and transform elements and tag elements with composed rotation,
 * scale and move transforms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;

using calmeno.Dialogs;

using peldabex;
using peldabex.Enums;
using peldabex.Utilities;
using peldabex.Extensions.COM;
using peldabex.Extensions;

using jalradex.Settings;



namespace jalradex
{
    /// <summary>
    /// Holds only static members, so every caller shares and overwrites the same scan result and
    /// the same settings profile.
    /// </summary>
    public class IPunktUtilities
    {
        public static Bentley.Interop.MicroStationDGN.Element[] elemente;

        /// <summary>
        /// Result of the most recent PointsScan, replaced as a whole at the end of every scan,
        /// including a cancelled or failed one that publishes its partial list; pointExists
        /// searches it, so a scan must have run before that is called.
        /// </summary>
        public static ipunktElement[] punkte;

        /// <summary>
        /// Looks the element up again by its ID in the model it came from, so callers get the
        /// element as the model currently holds it rather than the reference captured during the
        /// scan; pointAttachTagSet treats a null result as failure.
        /// </summary>
        public static Bentley.Interop.MicroStationDGN.Element ipunktGetElement(ipunktElement iEle)
        {
            long id = iEle.element.ID;
            return iEle.element.ModelReference.GetElementByID(ref id);
        }
        /// <summary>
        /// Collects point records from model, leaves them in punkte and returns their count; any
        /// exception inside the loop ends the scan early, but the records gathered so far are still
        /// published and counted.
        /// </summary>
        public static int PointsScan(Bentley.Interop.MicroStationDGN.ModelReference model)
        {

            // Stays -1 when no accepted element has an N tag, and that -1 is then written to
            // TempMaxPointNumber.
            int maxPointNo = -1;

            List<ipunktElement> pointList = new List<ipunktElement>();

            Bentley.Interop.MicroStationDGN.ElementEnumerator ee = null;

            // The fence is used only when one is defined and the scanned model is the active one,
            // compared by name ignoring case; any other model is scanned in full.
            if ((peldabex.Active.IsFenceDefined) && (String.Compare(model.Name, peldabex.Active.ModelReference.Name, StringComparison.InvariantCultureIgnoreCase) == 0))
            {
                var fenceSettings = peldabex.Active.Settings;
                // Void off with overlap on lets the fence pick elements lying inside it as well as
                // those crossing its boundary.
                fenceSettings.FenceVoid = false;
                fenceSettings.FenceOverlap = true;

                ee = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.Fence.GetContents(false, true);


                peldabex.Utilities.MessageHelper.ShowMessage("jalradex: Zauninhalt durchsucht!", "", false, StatusEnum.Ok);

            }
            else
            {
                Bentley.Interop.MicroStationDGN.ElementScanCriteria scanCrit = new Bentley.Interop.MicroStationDGN.ElementScanCriteriaClass();
                // Non-graphical elements are left out so only drawable elements reach the tag
                // check below.
                scanCrit.ExcludeNonGraphical();

                ee = model.Scan(scanCrit);
            }

            // The array only supplies the total for the progress bar; the loop below reads the
            // elements through ee itself.
            Bentley.Interop.MicroStationDGN.Element[] elements = ee.BuildArrayFromContents();

            // Progress dialog whose single button is relabelled as cancel; the loop treats the
            // dialog becoming invisible as the cancel request.
            var dlg = new NorvidexMessageBox(300, 200);
            dlg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            dlg.SetText("Punkte suchen...");
            dlg.SetCaption("jalradex");
            dlg.ProgressBarVisible(true);
            dlg.ProgressBarValue(0);
            dlg.button_OK_Visible(true);
            dlg.button_OK_text("Abbruch");

            dlg.TopMost = true;
            dlg.Show();
            dlg.Update();

            int gesamt = elements.Count();

            // Refresh interval for the dialog, taken from the remainder of the total by 1000 and
            // clamped to 1..100. Examples: 3000 elements give remainder 0, so every element
            // refreshes; 1042 give 42; 2500 give 500, clamped to 100.
            int updateCountsFlag = gesamt % 1000;
            if (updateCountsFlag == 0) updateCountsFlag = 1;
            if (updateCountsFlag > 100) updateCountsFlag = 100;
            
            
            if (dlg != null)
            {
                // The bar's range is the element count, matching the zaehler values passed below.
                dlg.ProgressBarSize(gesamt);                                
            }

            int zaehler = 0;

            try
            {

                while (ee.MoveNext())
                {
                    // Progressbar anpassen

                    if ((zaehler % updateCountsFlag == 0) && (dlg != null))
                    {
                        
                            // Runs on elements 0, n, 2n and so on of the interval above; DoEvents
                            // lets the dialog repaint and handle its button while this otherwise
                            // blocking loop runs.
                            dlg.ProgressBarValue(zaehler);

                            dlg.SetText("untersuche Elemente: \n" + zaehler.ToString() + " von \n" + gesamt.ToString() + "\n\ngefunden: " + pointList.Count().ToString() + " Punkte");
                            System.Windows.Forms.Application.DoEvents();

                            //Excape Button (Abbruch) gedrückt?
                            if (!dlg.Visible)
                            {
                                // On cancel the partial list and the maximum found so far are
                                // published as at a normal end, but the method returns here
                                // without closing the dialog.
                                punkte = pointList.ToArray<ipunktElement>();
                                SettingsManager.User.Data.TempMaxPointNumber = maxPointNo;
                                return pointList.Count;
                            }
                    }

                    // Counted before the element is examined, so the progress text reports
                    // elements started, tagged or not.
                    zaehler++;


                    // Elements without any tags are skipped without creating a record.
                    if (ee.Current.HasAnyTags)
                    {
                        bool includeCurrentElement = false;

                        ipunktElement iEle = new ipunktElement();
                        
                        // Every field starts at its placeholder, so a letter with no matching tag
                        // keeps "<null>" or 0 in the record.
                        pointDatasInit(ref iEle);

                        Bentley.Interop.MicroStationDGN.TagElement[] tageles = ee.Current.GetTags();

                        // Letters still left in this string after the tag loop are the fields the
                        // element lacks; each matched definition name is removed from it with
                        // Replace.
                        string allowedTags = @"ABCDEFGHIJKLMNOPQRSTUVWXYZ";

                        // A count other than 26 is recorded as text, for example 24 tags give "24
                        // Sachdatenfelder"; the element is still processed.
                        if (tageles.Length != 26)
                        {
                            iEle.actionResult =  tageles.Length + " Sachdatenfelder";

                        }


                        // nach Alphabet sortieren
                        SortTagElesByDefinitionName(ref tageles);


                        iEle.element = ee.Current;



                        foreach (Bentley.Interop.MicroStationDGN.TagElement te in tageles)
                        {

                            bool includeCurrentTagSet = false;
                            // Upper-cased once here, and this upper-case form is what ends up in
                            // tagSetName.
                            string teTagDefinitionNameUpper = te.TagSetName.ToUpper();

                            // The profile may list several tag set names separated by commas; each
                            // entry, upper-cased, is tested against the tag's set name and the
                            // first hit ends the search.
                            foreach (string iptName in SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name.ToUpper().Split(','))
                            {
                                if (cc_tools.WildcardDoubleCheck(iptName, teTagDefinitionNameUpper, RegexOptions.IgnoreCase))
                                {
                                    includeCurrentTagSet = true;
                                    break;
                                }
                            }



                            // Tags of other sets are ignored entirely; when tags from several
                            // accepted sets occur, tagSetName ends up with the set of the last
                            // accepted tag in sorted order.
                            if (includeCurrentTagSet)
                            {
                                iEle.tagSetName = teTagDefinitionNameUpper;

                                includeCurrentElement = true;



                                string teValueString = te.Value.ToString();

                                // Sachdatenfeld gefunden, aus AllowedTags entfernen
                                allowedTags = allowedTags.Replace(te.TagDefinitionName.ToUpper(), "");

                                try
                                {
                                    // The definition name picks the field ignoring case; names
                                    // outside A to Z match no case and only shorten allowedTags.
                                    // H, R, W, X, Y and Z go through cc_ToDouble, and N also feeds
                                    // the maximum point number.
                                    switch (te.TagDefinitionName.ToUpper())
                                    {
                                        case "A":
                                            iEle.data.A = teValueString;
                                            break;
                                        case "B":
                                            iEle.data.B = teValueString;
                                            break;
                                        case "C":
                                            iEle.data.C = teValueString;
                                            break;
                                        case "D":
                                            iEle.data.D = teValueString;
                                            break;
                                        case "E":
                                            iEle.data.E = teValueString;
                                            break;
                                        case "F":
                                            iEle.data.F = teValueString;
                                            break;
                                        case "G":
                                            iEle.data.G = teValueString;
                                            break;
                                        case "H":
                                            iEle.data.H = teValueString.cc_ToDouble();
                                            break;
                                        case "I":
                                            iEle.data.I = teValueString;
                                            break;
                                        case "J":
                                            iEle.data.J = teValueString;
                                            break;
                                        case "K":
                                            iEle.data.K = teValueString;
                                            break;
                                        case "L":
                                            iEle.data.L = teValueString;
                                            break;
                                        case "M":
                                            iEle.data.M = teValueString;
                                            break;
                                        case "N":
                                            iEle.data.N = teValueString;

                                            // pointAnalyze also adds the point's prefix and suffix
                                            // to the profile lists when they are new, so scanning
                                            // changes CurrentSettingsProfile as a side effect.
                                            int tempPointNumber = pointAnalyze(teValueString);
                                            if (tempPointNumber > maxPointNo)
                                            {
                                                maxPointNo = tempPointNumber;
                                            }

                                            break;
                                        case "O":
                                            iEle.data.O = teValueString;
                                            break;
                                        case "P":
                                            iEle.data.P = teValueString;
                                            break;
                                        case "Q":
                                            iEle.data.Q = teValueString;
                                            break;
                                        case "R":
                                            iEle.data.R = teValueString.cc_ToDouble();

                                            
                                            break;
                                        case "S":
                                            iEle.data.S = teValueString;
                                            break;
                                        case "T":
                                            iEle.data.T = teValueString;
                                            break;
                                        case "U":
                                            iEle.data.U = teValueString;
                                            break;
                                       case "V":
                                            iEle.data.V = teValueString;
                                            break;
                                        case "W":
                                            iEle.data.W = teValueString.cc_ToDouble();
                                            break;
                                        case "X":
                                            iEle.data.X = teValueString.cc_ToDouble();
                                            break;
                                        case "Y":
                                            iEle.data.Y = teValueString.cc_ToDouble();
                                            break;
                                        case "Z":
                                            iEle.data.Z = teValueString.cc_ToDouble();
                                            break;
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A failed conversion is appended to problems and the element
                                    // still counts as included; the remaining tags are read
                                    // normally.
                                    iEle.problems += "FEHLER: " + e.Message;
                                }



                            } // if tagset exsits

                            // nächstes Tagfeld

                        } // foreach TagElement


                        // Only elements with at least one tag from an accepted set become records.
                        if (includeCurrentElement)
                        {
                            iEle.isFromAttachment = ee.Current.IsFromAttachment;
                            // Cells are labelled by their cell name; for other elements the empty
                            // name is replaced by a type description from GetTypeInfo.
                            iEle.symbol = ee.Current.GetCellName();
                            if (iEle.symbol == "")
                            {
                                iEle.symbol = ee.Current.GetTypeInfo("_T (_#)");
                            }
                            // w keeps the raw GetRotationAboutZ value, without the degree
                            // conversion done in pointSetTagValuesRHZWfromElement.
                            iEle.p = ee.Current.GetOrigin().Value;
                            iEle.w = ee.Current.GetRotationAboutZ();

                            // Missing letters replace whatever problems held, so a conversion
                            // error text from above is overwritten when any letter is missing.
                            // Example: tags A to Y present gives problems = "Z".
                            if (allowedTags.Length > 0)
                            {
                                iEle.problems = allowedTags;
                            }

                            pointList.Add(iEle);
                        }

                    } // if hastags

                } // while point gefundenen

            }
            catch (Exception ex)
            {
                // Any failure inside the loop ends the scan. It is shown as an error, and the
                // partial list is still published below.
                var anzahl = pointList.Count;
                MessageHelper.ShowMessage("jalradex: Punktsuche abgebrochen, " + anzahl.ToString() + " Punkte gelesen!", ex.Message, true, StatusEnum.Error);
            }

            // Reached after normal completion or after the catch; the dialog is closed only on
            // this path.
            punkte = pointList.ToArray<ipunktElement>();
            dlg.Close();
            dlg = null;

            // Highest numeric part of any N tag seen, or -1 if none, kept in the user settings for
            // later numbering.
            SettingsManager.User.Data.TempMaxPointNumber = maxPointNo;
            return pointList.Count;
        }

        /// <summary>
        /// Orders the tags by definition name with string.CompareTo, which compares
        /// culture-sensitively, so the fields are visited alphabetically and tagSetName reflects
        /// the last accepted set in that order.
        /// </summary>
        private static void SortTagElesByDefinitionName(ref Bentley.Interop.MicroStationDGN.TagElement[] tageles)
        {
            Array.Sort(tageles, delegate (Bentley.Interop.MicroStationDGN.TagElement tag1, Bentley.Interop.MicroStationDGN.TagElement tag2)
            {
                return (tag1.TagDefinitionName).CompareTo(tag2.TagDefinitionName);
            });
        }

        /// <summary>
        /// Resets every field to its placeholder: "&lt;null&gt;" for the text fields and 0 for the
        /// numeric fields H, R, W, X, Y and Z.
        /// </summary>
        public static void pointDatasInit(ref ipunktElement point)
        {
            point.data.A = "<null>";
            point.data.B = "<null>";
            point.data.C = "<null>";
            point.data.D = "<null>";
            point.data.E = "<null>";
            point.data.F = "<null>";
            point.data.G = "<null>";
            point.data.H = 0;
            point.data.I = "<null>";
            point.data.J = "<null>";
            point.data.K = "<null>";
            point.data.L = "<null>";
            point.data.M = "<null>";
            point.data.N = "<null>";
            point.data.O = "<null>";
            point.data.P = "<null>";
            point.data.Q = "<null>";
            point.data.R = 0;
            point.data.S = "<null>";
            point.data.T = "<null>";
            point.data.U = "<null>";
            point.data.V = "<null>";
            point.data.W = 0;
            point.data.X = 0;
            point.data.Y = 0;
            point.data.Z = 0;
        }

        

        /// <summary>
        /// Splits a point name with pointSplit, registers unseen prefixes and suffixes in the
        /// current profile and returns the numeric part. Example: "P105a" gives prefix "P", digits
        /// "105", suffix "a" and returns 105. An empty prefix or suffix is registered like any
        /// other.
        /// </summary>
        public static int pointAnalyze(string val)
        {
            // Punkt analysieren aufteilen in 
            // prefix, digits, suffix mit de;

            string pre, dig, suf;
            pre = "";
            dig = "";
            suf = "";
            
            pointSplit(val, out pre, out dig, out suf);

            bool found = false;

            for (int i = 0; i <SettingsManager.Program.Data.CurrentSettingsProfile.PointPrefix.Length; i++)
            {
                // Exact, case-sensitive comparison, so "P" and "p" become separate entries.
                if (pre == SettingsManager.Program.Data.CurrentSettingsProfile.PointPrefix[i])
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                List<string> prefixes = SettingsManager.Program.Data.CurrentSettingsProfile.PointPrefix.ToList<string>();

                prefixes.Add(pre);
                // The array is rebuilt and reassigned on the profile held by SettingsManager; no
                // save happens in this method.
                SettingsManager.Program.Data.CurrentSettingsProfile.PointPrefix = prefixes.ToArray<string>();
            }

            // jetzt das Gleiche für die suffixe
            found = false;
            for (int j = 0; j < SettingsManager.Program.Data.CurrentSettingsProfile.PointSuffix.Length; j++)
            {
                if (suf == SettingsManager.Program.Data.CurrentSettingsProfile.PointSuffix[j])
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                List<string> suffixList = SettingsManager.Program.Data.CurrentSettingsProfile.PointSuffix.ToList<string>();
                suffixList.Add(suf);
                SettingsManager.Program.Data.CurrentSettingsProfile.PointSuffix = suffixList.ToArray<string>();
            }

            //wert in int konvertieren

            int digits = dig.cc_ToInt();

            return digits;
        }


        /// <summary>
        /// Returns the digit part plus one, ignoring prefix and suffix; "P105a" returns 106. Unlike
        /// pointAnalyze it leaves the profile untouched.
        /// </summary>
        public static int pointGetNextNumber(string val)
        {
            string pre, dig, suf;
            pre = "";
            dig = "";
            suf = "";
            
            pointSplit(val, out pre, out dig, out suf);

            int digits = dig.cc_ToInt();
            int nextNumber = digits + 1;
            return nextNumber;
        }

        /// <summary>
        /// Case-insensitive search over the last scan result; the name "&lt;null&gt;" matches any
        /// record whose N tag was missing, since that placeholder stays in data.N.
        /// </summary>
        public static bool pointExists(string PointName)
        {
            foreach (ipunktElement p in IPunktUtilities.punkte)
            {
                if (p.data.N.ToUpper() == PointName.ToUpper())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the new name into the record first, then into the N tag. If the record has no
        /// cached N tag, the element's model is activated when it differs by name from the active
        /// one, and the record's tag set is attached to obtain an N tag. It returns false when the
        /// model is missing or still no N tag exists. data.N is changed even when false is
        /// returned.
        /// </summary>
        public static bool pointRename(ref jalradex.ipunktElement iEle, String NewPointName)
        {
            iEle.data.N = NewPointName;
            Point3d pc;
            pc.X  = 0;
            pc.Y = 0;
            pc.Z = 0;


            Bentley.Interop.MicroStationDGN.TagElement tag = pointGetTagElement(ref iEle, "N");

            if (tag == null)
            {
                if (peldabex.Active.ModelReference.Name != iEle.element.ModelReference.Name)
                {
                    string modelName = iEle.element.ModelReference.Name;
                    if (peldabex.Extensions.COM.DesignFileExtensions.ModelExist(peldabex.Active.DesignFile, modelName))
                    {
                        peldabex.Active.DesignFile.Models[modelName].Activate();
                    }
                    else
                    {
                        MessageHelper.ShowMessage("Modell \"" + modelName + "\" nicht gefunden!", " ", true, StatusEnum.Error);
                        return false;
                    }
                }

                // SetTagSet yields the tag elements of the attached set; the last one named N,
                // ignoring case, is used.
                foreach (TagElement te in iEle.element.SetTagSet(iEle.tagSetName))
                {

                    if (te.TagDefinitionName.ToUpper() == "N")
                    {
                        tag = te;
                    }
                }

                if (tag == null)
                {
                    return false;
                }
            }

            // Only the value is changed, and Rewrite stores the tag back into the design file.
            tag.Value = NewPointName;
            tag.Rewrite();

            return true;
        }


        /// <summary>
        /// Copies the element's origin and rotation into the tags R, H, Z and W and into the
        /// record: R takes X, H takes Y, Z takes Z only in 3D models, and W takes the rotation in
        /// degrees. Returns without any change when the element has no origin.
        /// </summary>
        public static void pointSetTagValuesRHZWfromElement(ref ipunktElement ie)
        {

            Point3d? p = ie.element.GetOrigin();
            if (!p.HasValue)
            {
                return;
            }
            Double dw = 0;

            // The rotation is then multiplied by 180/π, so π/2 becomes 90.
            dw = ie.element.GetRotationAboutZ();

            // Umrechnung Rad -> Grad
            dw = dw * 57.29577951308232;

            // TagElementListe anpassen
            Bentley.Interop.MicroStationDGN.TagElement[] tea = ie.tagElementeAktuell;
            for (int i = 0; i < tea.Length; i++)
            {
                if (tea[i].TagDefinitionName.ToUpper() == "R")
                {
                    // Each coordinate passes through formatieren with its field letter and is
                    // parsed back, so the tag holds the value as formatted for that field, while
                    // the record below keeps the unformatted coordinate.
                    tea[i].Value = Extensions.formatieren(p.Value.X, "R").cc_ToDouble();
                }

                if (tea[i].TagDefinitionName.ToUpper() == "H")
                {
                    tea[i].Value = Extensions.formatieren(p.Value.Y, "H").cc_ToDouble();
                }

                if ((tea[i].TagDefinitionName.ToUpper() == "Z") && (ie.element.ModelReference.Is3D))
                {
                    tea[i].Value = Extensions.formatieren(p.Value.Z, "Z").cc_ToDouble();
                }

                if (tea[i].TagDefinitionName.ToUpper() == "W")
                {
                    tea[i].Value = dw;
                }

                // Every cached tag is rewritten, including those that none of the four checks
                // touched.
                tea[i].Rewrite();
            }



            // ipunktElement anpassen
            ie.data.R = p.Value.X;
            // The record gets the raw values; data.Z is set from the origin even in 2D models,
            // where the Z tag was left alone.
            ie.data.H = p.Value.Y;
            ie.data.Z = p.Value.Z;
            ie.data.W = dw;
        }
        /// <summary>
        /// Finds the first cached tag whose definition name matches ignoring case; null when the
        /// cache is absent or holds no such tag.
        /// </summary>
        public static Bentley.Interop.MicroStationDGN.TagElement pointGetTagElement(ref ipunktElement iEle, string TagDefinitionName)
            // Gibt aus der vorliegenden iEle das TagElement mit dem angegebenen TagDefinitionName zurück
            // bzw. null
        {
            if (iEle.tagElementeAktuell == null)
            {
                return null;
            }

            foreach (Bentley.Interop.MicroStationDGN.TagElement te in iEle.tagElementeAktuell)
            {
                if (te.TagDefinitionName.ToUpper() == TagDefinitionName.ToUpper())
                {
                    return te;
                }
            }
            return null;
        }


        /// <summary>
        /// Same lookup as pointGetTagElement but without the null check on the cache; it returns
        /// the tag element itself, not its value.
        /// </summary>
        public static Bentley.Interop.MicroStationDGN.TagElement pointGetTagElementValue(ref ipunktElement iEle, string TagDefinitionName)
            // Gibt aus der vorliegenden iEle das TagElement mit dem angegebenen TagDefinitionName zurück
            // bzw. null
        {
            foreach (Bentley.Interop.MicroStationDGN.TagElement te in iEle.tagElementeAktuell)
            {
                if (te.TagDefinitionName.ToUpper() == TagDefinitionName.ToUpper())
                {
                    return te;
                }
            }
            return null;
        }

        /// <summary>
        /// Forwards the tag's value as a string, so the numeric branches of the other overload
        /// parse it instead of taking it as a number.
        /// </summary>
        public static bool pointSetTagElement(ref ipunktElement iEle, string TagDefinitionName, Bentley.Interop.MicroStationDGN.TagElement te)
        {
            return pointSetTagElement(ref iEle, TagDefinitionName, te.Value.ToString());
        }

        /// <summary>
        /// Writes val into the first cached tag with the given definition name, converting it to
        /// the tag's defined type, then rewrites the tag. Returns false when no tag matches, the
        /// type cannot be determined or the tag is binary.
        /// </summary>
        public static bool pointSetTagElement(ref ipunktElement iEle, string TagDefinitionName, object val)
            // setzt in einer iEl das TagElement mit TagDefinitionName auf den Wert val
        {
            foreach (Bentley.Interop.MicroStationDGN.TagElement te in iEle.tagElementeAktuell)
            {

                // The definition type is looked up for every tag visited, not only for the one
                // whose name matches.
                MsdTagType? tagType = TagExtensions.GetTagDefinition(te.ModelReference.DesignFile, te.TagSetName, te.TagDefinitionName).TagType;

                if (te.TagDefinitionName.ToUpper() == TagDefinitionName.ToUpper())
                {

                    if (!tagType.HasValue) return false;


                    switch (tagType.Value)
                    {
                        case MsdTagType.msdTagTypeCharacter:
                        // The enum value 6 takes the same text path as character tags.
                        case (MsdTagType)6:

                            string ty = te.GetTagDefinition().TagType.ToString();
                            te.Value = val.ToString();

                            // The value is read back and compared as text; a mismatch throws
                            // instead of returning false, so callers must handle the exception.
                            if (te.Value.ToString() != val.ToString())
                            {
                                throw new Exception(string.Format("Fehler beim Schreiben des Sachdatums {0} mit Wert {1}", TagDefinitionName, val));
                            }

                            string str = ((string)te.Value).ToString();
                            string typ = ((object)te.Value).GetType().ToString();
                            break;

                        case MsdTagType.msdTagTypeDouble:

                            string ty2 = val.ToString();

                            // Strings are parsed with commas turned into dots under invariant
                            // culture, so "12,5" becomes 12.5, and unparsable text writes 0.0. A
                            // val that is neither double nor string fails the string cast with
                            // InvalidCastException.
                            System.Double result = 0;

                            if (val is System.Double)
                            {
                                te.Value = Convert.ToDouble(val);
                            }
                            else if (Double.TryParse(((string)val).Replace(",", "."), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
                            {
                                te.Value = result;
                            }
                            else
                            {
                                te.Value = 0.0;
                            }

                            break;

                        case MsdTagType.msdTagTypeShortInteger:
                        case MsdTagType.msdTagTypeLongInteger:

                            // Only a boxed Int32 is written as it is; a string is parsed with
                            // invariant culture, and unparsable text writes 0.
                            if (val is System.Int32)
                            {
                                te.Value = val;
                            }
                            else
                            {
                                int result2 = 0;

                                if (int.TryParse((string)val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result2))
                                {
                                    te.Value = result2;
                                }
                                else
                                {
                                    te.Value = 0;
                                }
                            }

                            break;

                        case MsdTagType.msdTagTypeBinary:
                            // Binary tags are left unchanged and reported as not written.
                            return false;
                    }


                    // Tag types not named in the switch get no new value but are still rewritten
                    // and reported as success.
                    te.Rewrite();
                    te.Rewrite();
                    return true;

                } // if tagdef == tagdef
            }

            return false;
        }

        /// <summary>
        /// Re-reads the element by ID and attaches the named tag set to it; false when the element
        /// is not found or SetTagSet returns null. The record's cached tag list is not refreshed
        /// here.
        /// </summary>
        public static bool pointAttachTagSet(ref ipunktElement iEle, string TagSetName)
        // attacht ein Tagset an den girigen Punkt, das das entsprechende Tagset, dann werden die
        // Attribute gesetzt
        {
            Element ele = IPunktUtilities.ipunktGetElement(iEle);

            if (ele == null) return false;

            // Tagset anhängen
            if (ele.SetTagSet(TagSetName) == null)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Walks the name character by character: characters before the first digit form the
        /// prefix, digits form the digit part, and once a non-digit follows a digit every later
        /// character also goes to the suffix. Digits after that point land in both digits and
        /// suffix. Example: "AB12C3" gives prefix "AB", digits "123", suffix "C3".
        /// </summary>
        private static void pointSplit(string inputPointName, out string prefix, out string digits, out string suffix)
        {
            bool prefixFlag = true;
            bool suffixFlag = false;
            bool digitFlag = false;

            prefix = "";
            digits = "";
            suffix = "";
            for (int i = 0; i < inputPointName.Length; i++)
            {
                string c = inputPointName.Substring(i, 1);

                // Only the ASCII characters 0 to 9 count as digits.
                if ("0123456789".Contains(c))
                {
                    digitFlag = true;
                    prefixFlag = false;
                }
                else
                {
                    digitFlag = false;

                    // evtl. erst hier das suffix markieren
                    if (!prefixFlag)
                    {
                        suffixFlag = true;
                    }
                }

                // Teile dem passenden String zuordnen

                if (digitFlag) digits += c;
                if (prefixFlag) prefix += c;
                if (suffixFlag) suffix += c;

            }

            return;
        }

        /// <summary>
        /// Sachdatenfelder vom gegebenen Sachdatenset zurücksetzen
        /// Sachdatenset aus der Settings-Datei angwendet
        /// </summary>
        public static void tagSetSetDefaultAttributesAll(ref Bentley.Interop.MicroStationDGN.TagSet tagset, String[] ParameterForTagFields)
        {
            // Each entry has the form Name=Prompt,Visible,Type,Constant,...,Default; only
            // positions 0, 1, 2, 3 and 6 are used here. An entry without '=' still names a
            // definition and gets empty parameters.
            foreach (string s in ParameterForTagFields)
            {
                string[] ws = s.Split('=');
                string name = ws[0];

                // Parameter holen
                string param = "";
                if (ws.Length > 1) param = ws[1];

                // Tag-Definition ermitteln
                Bentley.Interop.MicroStationDGN.TagDefinition td = null;
                foreach (TagDefinition t in tagset.TagDefinitions)
                {
                    // With no break, the last definition whose name matches ignoring case is the
                    // one used.
                    if (t.Name.ToUpper() == name.ToUpper())
                    {
                        td = t;
                    }
                }

                // tagDefPara = Tag-Definition-Parameter

                string[] tagDefPara = param.Split(',');

                // Tag-Typen

                MsdTagType? tagType = null;

                // The type comes from position 2; when it is absent or cc_ToMsdTagType yields no
                // value, character is used.
                if (tagDefPara.Length > 2) tagType = tagDefPara[2].cc_ToMsdTagType();

                if (!tagType.HasValue) tagType = MsdTagType.msdTagTypeCharacter;

                MsdTagType tt = tagType.Value;



                // Default-Value ermitteln

                object defaultValue = "";
                // The default stays a string unless the type is double and the text parses with
                // comma as decimal separator: "1,5" becomes 1.5, while "abc" stays the text "abc".
                if (tagDefPara.Length > 6) defaultValue = tagDefPara[6];


                if (tt == MsdTagType.msdTagTypeDouble)
                {
                    System.Double result = 0;

                    if (Double.TryParse(((string)defaultValue).Replace(",", "."), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
                    {
                        defaultValue = result;
                    }
                    // ansonsten keine Änderung (da defaultValue auf "" gesetzt wird)
                }


                // Wenn kein entsprechendes td gefunden wurde, evtl. im Sachdatenset hinzufügen
                if (td == null)
                {

                    // A definition the set lacks is created with the resolved type, so the set
                    // ends up with every named field.
                    td = tagset.TagDefinitions.Add(name, tt);
                }

                // Attribute setzen
                if (td != null)
                {

                    // "Prompt" ist der 1. Parameter

                    if (tagDefPara.Length != 0)
                    {
                        // String.Split always returns at least one element, so the prompt is
                        // position 0, which is empty when the entry has no parameters.
                        td.Prompt = tagDefPara[0];
                    }
                    else
                    {
                        td.Prompt = "";
                    }


                    // "Visible" ist der 2. Parameter
                    if ((tagDefPara.Length > 1) && (tagDefPara[1] != ""))
                    {
                        // Visible is inverted into IsHidden; an empty or absent value leaves the
                        // field visible.
                        td.IsHidden = !tagDefPara[1].isTrueFalse();
                    }
                    else
                    {
                        td.IsHidden = false;
                    }


                    // "Constant" ist der 4. Parameter

                    if ((tagDefPara.Length > 3) && (tagDefPara[3] != ""))
                    {
                        // Position 3 is read as the Variable flag by getIpunktDefaultAttributes,
                        // and IsConstant is set to its negation; an empty or absent value makes
                        // the field non-constant.
                        td.IsConstant = !tagDefPara[3].isTrueFalse();
                    }
                    else
                    {
                        td.IsConstant = false;
                    }


                    // "DefaultValue" ist der  7. Parameter
                    // ist schon oben ermittelt worden

                    td.DefaultValue = (object)defaultValue;
                }

            }
        }

        /// <summary>
        /// Applies the display parameters of one field to every cached tag with that definition
        /// name: level, colour, line style, weight, justification, font, text size, angle, position
        /// relative to the element origin and visibility. A parameter left empty keeps the tag's
        /// current value, except angle and position, which are always set.
        /// </summary>
        public static void punktSetDefaultAttributesOneField(jalradex.ipunktElement ipunktElement, string[] ParameterForTagFields, string TagDefinitionName)
        // Setzt die Defaultattribute für eine IPunkt-Element und Definitionsnamen

        {

            if (TagDefinitionName == "")
                return;


            // Für jedes Element aus Punkteliste Format
            Bentley.Interop.MicroStationDGN.TagElement[] teList = ipunktElement.tagElementeAktuell;
            for (int i = 0; i < teList.Length; i++)
            {
                Bentley.Interop.MicroStationDGN.Application app = zenridex.ComApp;


                // Datafield mit gesuchtem Namen gefunden -->
                if (TagDefinitionName.ToUpper() == teList[i].TagDefinitionName.ToUpper())
                {

                    ipunktDefaultAttributes para = getIpunktDefaultAttributes(teList[i].TagDefinitionName, ParameterForTagFields);

                    // Saved here and restored after the edits below, in the same way the transform
                    // helpers keep IsHidden.
                    bool hideIt = teList[i].IsHidden;

                    // Level
                    if (para.lv != "")
                    {
                        // The level is assigned only when the named level exists and the tag is
                        // not already on it.
                        Level lv = app.ActiveDesignFile.Levels.Find(para.lv, null);

                        if (lv != null)
                        {
                            if (teList[i].Level == null || teList[i].Level.Name != lv.Name)
                            {
                                teList[i].Level = lv;
                            }
                        }
                    }

                    // Farbe
                    if (para.co != "")
                    {
                        // Colour is the only attribute rewritten at once; all others are stored by
                        // the final Rewrite.
                        teList[i].Color = para.co.cc_ToInt();
                        teList[i].Rewrite();
                    }


                    // Linestyle
                    if (para.lc != "")
                    {
                        LineStyle style = app.ActiveDesignFile.LineStyles.Find(para.lc, null);
                        if (style != null)
                        {
                            teList[i].LineStyle = style;

                        }
                    }


                    // Linienstärke
                    if (para.wt != "")
                    {
                        teList[i].LineWeight = para.wt.cc_ToInt();
                    }


                    // Alignment
                    if (para.txj != null) teList[i].Justification = para.txj.Value;

                    // Font
                    if (para.ft != "")
                    {
                        // The font is looked up by name as TrueType, then SHX, then MicroStation
                        // resource font; the first match wins, and when none exists the font stays
                        // as it is.
                        Font fnt = null;

                        // erst True Type

                        fnt = app.ActiveDesignFile.Fonts.Find(MsdFontType.msdFontTypeTrueType, para.ft, null);

                        if (fnt == null)
                        {
                            // dann Ms Shapes

                             fnt = app.ActiveDesignFile.Fonts.Find(MsdFontType.msdFontTypeSHX, para.ft, null);
                            
                        }

                        if (fnt == null)
                        {
                            // Dann Rsc Fonts

                            fnt = app.ActiveDesignFile.Fonts.Find(MsdFontType.msdFontTypeMicroStation, para.ft, null);

                        }


                        // Font setzen (wenn gefunden)
                        if (fnt != null)
                        {

                            teList[i].Font = fnt;

                        }
                    }

                    // Höhe
                    double hight = 0;
                    // Height and width apply only when they parse to a positive number, so 0 or a
                    // negative value keeps the current size.
                    if (para.th != "")
                    {
                        hight = para.th.cc_ToDouble();
                        if (hight > 0)
                        {
                            teList[i].Height = hight;
                        }
                    }

                    // Breite
                    if (para.tw != "")
                    {
                        hight = para.tw.cc_ToDouble();
                        if (hight > 0)
                        {
                            teList[i].Width = hight;
                        }
                    }


                    // Winkel
                    teList[i].SetAngleAboutZ(para.aa.cc_Deg2Rad());


                    // Distanz wird noch benötigt.

                    Point3d dist;
                    // The offset is added to the parent element's origin: origin (100, 200, 0)
                    // with dx 2 and dy -1.5 places the tag at (102, 198.5, 0). The angle set just
                    // above comes from degrees in the settings and is 0 when absent.
                    dist.X = para.dx;
                    dist.Y = para.dy;
                    dist.Z = para.dz;

                    // Versatzpunkt berechnen
                    dist = Extensions.Add(ipunktElement.element.GetOrigin().Value, dist);

                    teList[i].SetPosition(dist);


                    // keep IsHidden ...
                    teList[i].IsHidden = hideIt;


                    // When an entry matched, getIpunktDefaultAttributes always assigns Visible, so
                    // the restored state survives only while Visible is still null.
                    if (para.fieldAttr.Visible != null)
                    {
                        teList[i].IsHidden = !(para.fieldAttr.Visible.Value);
                    }




                    // Stores every change made above except the colour, which was already written.
                    teList[i].Rewrite();

                }

            }



        }

        /// <summary>
        /// Runs the single-field routine once per cached tag name; because that routine scans the
        /// whole list again, a definition name that occurs twice is processed twice.
        /// </summary>
        public static void punktSetDefaultAttributesAll(jalradex.ipunktElement ipunktElement, string[] ParameterForTagFields)

        {

            Bentley.Interop.MicroStationDGN.TagElement[] teList = ipunktElement.tagElementeAktuell;
            for (int i = 0; i < teList.Length; i++)
            {

                punktSetDefaultAttributesOneField(ipunktElement, ParameterForTagFields, teList[i].TagDefinitionName);
            }



        }

        /// <summary>
        /// Matches the whole Tagset_Name setting against the design file's tag sets, ignoring case,
        /// and returns null when none matches. Unlike PointsScan it does not split on commas, so a
        /// setting such as "S1,S2" matches only a set with exactly that name.
        /// </summary>
        public static Bentley.Interop.MicroStationDGN.TagSet getTagSetfromCurrentSettings()
        {
            string currentTagsetName = SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name;

            foreach (TagSet ts in peldabex.Active.DesignFile.TagSets)
            {
                if (ts.Name.ToUpper() == currentTagsetName.ToUpper())
                {
                    return ts;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the display parameters for one field from entries of the form Name=p0,...,p18: 0
        /// prompt, 1 visible, 2 type, 3 variable, 4 confirm, 5 standard, 6 standard value, 7 font,
        /// 8 height, 9 width, 10 justification, 11 to 13 offset x, y, z, 14 angle, 15 level, 16
        /// colour, 17 weight, 18 line style. Missing positions get empty or neutral values.
        /// </summary>
        public static ipunktDefaultAttributes getIpunktDefaultAttributes(string tagDefinitionName, string[] tagsets)
        {
            // vorhanden sind tagNames wie "LV", "TW", "TX", "A", "B",... Für diese Feld bzw. Tag sollen die Parameter gesucht werden

            // eigenelich sollte der Default Constructor die Werte auch initialisieren

            ipunktDefaultAttributes retVal = new ipunktDefaultAttributes();


            foreach (string s in tagsets)
            {
                string[] ws = s.Split('=');

                // Entries with no '=' or with more than one are skipped; when several entries name
                // the same field, the last one wins.
                if (ws.Length == 2)
                {
                    if (ws[0].ToUpper() == tagDefinitionName.ToUpper())
                    {
                        retVal.fieldAttr.Field = ws[0];

                        string[] paras = ws[1].Split(',');

                        if (paras.Length != 0) retVal.fieldAttr.Prompt = paras[0];
                        else retVal.fieldAttr.Prompt = "";

                        // A missing visible flag means false, while missing confirm and standard
                        // flags mean true.
                        if (paras.Length > 1) retVal.fieldAttr.Visible = paras[1].isTrueFalse();
                        else retVal.fieldAttr.Visible = false;

                        if (paras.Length > 2) retVal.fieldAttr.Type = paras[2].cc_ToMsdTagType();
                        else retVal.fieldAttr.Type = null;

                        if (paras.Length > 3) retVal.fieldAttr.Variable = paras[3];
                        else retVal.fieldAttr.Variable = "";

                        if (paras.Length > 4) retVal.fieldAttr.Confirm = paras[4].isTrueFalse();
                        else retVal.fieldAttr.Confirm = true;


                        if (paras.Length > 5) retVal.fieldAttr.Standard = paras[5].isTrueFalse();
                        else retVal.fieldAttr.Standard = true;

                        if (paras.Length > 6) retVal.fieldAttr.StandardValue = paras[6];
                        else retVal.fieldAttr.StandardValue = "";


                        if (paras.Length > 7) retVal.ft = paras[7];
                        else retVal.ft = "";

                        if (paras.Length > 8) retVal.th = paras[8];
                        else retVal.th = "";

                        if (paras.Length > 9) retVal.tw = paras[9];
                        else retVal.tw = "";

                        if (paras.Length > 10) retVal.txj = paras[10].cc_ToMsdTextJustification();
                        else retVal.txj = "".cc_ToMsdTextJustification();

                        if (paras.Length > 11) retVal.dx = paras[11].cc_ToDouble();
                        else retVal.dx = 0;

                        if (paras.Length > 12) retVal.dy = paras[12].cc_ToDouble();
                        else retVal.dy = 0;

                        if (paras.Length > 13) retVal.dz = paras[13].cc_ToDouble();
                        else retVal.dz = 0;

                        if (paras.Length > 14) retVal.aa = paras[14].cc_ToDouble();
                        else retVal.aa = 0;

                        if (paras.Length > 15) retVal.lv = paras[15];
                        else retVal.lv = "";

                        if (paras.Length > 16) retVal.co = paras[16];
                        else retVal.co = "";

                        if (paras.Length > 17) retVal.wt = paras[17];
                        else retVal.wt = "";

                        if (paras.Length > 18) retVal.lc = paras[18];
                        else retVal.lc = "";

                    }
                }

            }

            return retVal;
        }

        /// <summary>
        /// Rotates about the Z axis and scales around pntFixed, then moves by pntDistance. The
        /// matrix is rotation times scale, so scaling applies before rotation. Example with scale
        /// 1: angle π/2 around (10, 0, 0) turns (11, 0, 0) into (10, 1, 0), and a move of (5, 0, 0)
        /// puts it at (15, 1, 0).
        /// </summary>
        public static void elementScaleRotateAndMove(Bentley.Interop.MicroStationDGN.Element ele, System.Double dblAngle,
            Point3d pntFixed,
            Point3d pntDistance, Point3d pntScaleFactors, bool withTags = false)
        {
            
            Application app = zenridex.ComApp;


            // Rotationsmatrix bestimmen (Achse Z)
            Matrix3d matRotate = app.Matrix3dFromAxisAndRotationAngle(2, dblAngle);

            // Scalierungsmatrix bestimmen
            Matrix3d matScalieren = app.Matrix3dFromScaleFactors(pntScaleFactors.X, pntScaleFactors.Y, pntScaleFactors.Z);

            // Multiplizieren
            Matrix3d matTransfrom = app.Matrix3dFromMatrix3dTimesMatrix3d(ref matRotate, ref matScalieren);

            // Transformationsmatrix bestimmen
            Transform3d transScaleRotate = app.Transform3dFromMatrix3dAndFixedPoint3d(ref matTransfrom, ref pntFixed);

            // Jetzt noch die Verschiebung: 
            Transform3d transMove = app.Transform3dFromXYZ(pntDistance.X, pntDistance.Y, pntDistance.Z);

            // Move times scale-rotate applies the fixed-point transform first, so the fixed point
            // itself ends up shifted by exactly pntDistance.
            Transform3d tran = app.Transform3dFromTransform3dTimesTransform3d(ref transMove, ref transScaleRotate);


            // Elementtransformation
            ele.Transform(ref tran);

            ele.Rewrite();


            // Tags get the same transform separately; each tag's IsHidden is saved and set back
            // before its rewrite.
            if (withTags)
            {
                bool hide = false;
                
                foreach (TagElement t in ele.GetTags())
                {

                    hide = t.IsHidden;

                    t.Transform(ref tran);
                    t.IsHidden = hide;
                    t.Rewrite();
                }
            }
        }

        /// <summary>
        /// Scales about pntFixed only: factor 2 in X moves a point at (12, 0, 0) around fixed (10,
        /// 0, 0) to (14, 0, 0).
        /// </summary>
        public static void elementScale(Bentley.Interop.MicroStationDGN.Element ele, Point3d pntFixed, Point3d pntScaleFactors, bool withTags = false)
        {
            // Elementtransformation
            Application app = zenridex.ComApp;


            // Scalierungsmatrix bestimmen
            Matrix3d matScalieren = app.Matrix3dFromScaleFactors(pntScaleFactors.X, pntScaleFactors.Y, pntScaleFactors.Z);


            // Transformationsmatrix bestimmen
            Transform3d transScaleRotate = app.Transform3dFromMatrix3dAndFixedPoint3d(ref matScalieren, ref pntFixed);
            ele.Transform(ref transScaleRotate);
            ele.Rewrite();


            if (withTags)
            {

                bool hide = false;

                foreach (TagElement t in ele.GetTags())
                {

                    hide = t.IsHidden;

                    t.Transform(ref transScaleRotate);
                    t.IsHidden = hide;
                    t.Rewrite();
                }
            }

        }

        /// <summary>
        /// Rotates by dblAngle about the Z axis through pntFixed; tags follow with their hidden
        /// state kept when withTags is set.
        /// </summary>
        public static void elementRotate(Bentley.Interop.MicroStationDGN.Element ele, System.Double dblAngle, Point3d pntFixed, bool withTags = false)
        {
            Application app = zenridex.ComApp;

            // Rotationsmatrix bestimmen (Achse Z)
            Matrix3d matRotate = app.Matrix3dFromAxisAndRotationAngle(2, dblAngle);

            // Transformationsmatrix bestimmen
            Transform3d transScaleRotate = app.Transform3dFromMatrix3dAndFixedPoint3d(ref matRotate, ref pntFixed);
            ele.Transform(ref transScaleRotate);
            ele.Rewrite();

            if (withTags)
            {
                bool hide = false;

                foreach (TagElement t in ele.GetTags())
                {

                    hide = t.IsHidden;

                    t.Transform(ref transScaleRotate);
                    t.IsHidden = hide;
                    t.Rewrite();
                }
            }
        }





        /// <summary>
        /// A tag's visible position is its origin plus its offset; origin (40, 45, 0) and offset
        /// (2, 3, 0) give (42, 48, 0).
        /// </summary>
        public static Point3d TagGetPosition(TagElement tagElement)
        {
            Point3d tagPoint = Extensions.Add(tagElement.Origin, tagElement.Offset);

            return tagPoint;
        }


        /// <summary>
        /// Pure translation by the negated offset, with angle 0 and unit scale, so the fixed point
        /// has no effect; offset (2, 3, 0) moves the tag by (-2, -3, 0).
        /// </summary>
        public static void tagElementMoveToParent(TagElement tagElement)
        {
            double dblAngle = 0;
            Point3d pntFixed = tagElement.GetOrigin().Value;
            Point3d pntDistance;
            Point3d pntScaleFactors;

            pntScaleFactors.X = 1;
            pntScaleFactors.Y = 1;
            pntScaleFactors.Z = 1;

            pntDistance.X = -tagElement.Offset.X;
            pntDistance.Y = -tagElement.Offset.Y;
            pntDistance.Z = -tagElement.Offset.Z;


            elementScaleRotateAndMove(tagElement, dblAngle, pntFixed, pntDistance, pntScaleFactors, false);
            tagElement.Rewrite();
        }


        /// <summary>
        /// Shifts the tag by the wanted offset minus its current offset; current (2, 3, 0) and
        /// wanted (5, 0, 0) shift it by (3, -3, 0).
        /// </summary>
        public static void tagElementMoveToOffset(TagElement tagElement, Point3d pointDistance)
        {

            double dblAngle = 0;
            Point3d pntFixed = tagElement.GetOrigin().Value;
            Point3d pntDistance;
            Point3d pntScaleFactors;

            pntScaleFactors.X = 1;
            pntScaleFactors.Y = 1;
            pntScaleFactors.Z = 1;

            pntDistance.X = pointDistance.X - tagElement.Offset.X;
            pntDistance.Y = pointDistance.Y - tagElement.Offset.Y;
            pntDistance.Z = pointDistance.Z - tagElement.Offset.Z;


            elementScaleRotateAndMove(tagElement, dblAngle, pntFixed, pntDistance, pntScaleFactors, false);


            tagElement.Rewrite();
        }

        /// <summary>
        /// Shifts the tag by the target minus its current origin-plus-offset position, as
        /// TagGetPosition computes it; target (50, 50, 0), origin (40, 45, 0) and offset (2, 3, 0)
        /// give a shift of (8, 2, 0).
        /// </summary>
        public static void tagElementMoveToAbsolut(TagElement tagElement, Point3d pointAbsolut)
        {

            double dblAngle = 0;
            Point3d pntFixed = tagElement.GetOrigin().Value;
            Point3d pntDistance;
            Point3d pntScaleFactors;

            pntScaleFactors.X = 1;
            pntScaleFactors.Y = 1;
            pntScaleFactors.Z = 1;

            pntDistance.X = pointAbsolut.X - (tagElement.Origin.X + tagElement.Offset.X);
            pntDistance.Y = pointAbsolut.Y - (tagElement.Origin.Y + tagElement.Offset.Y);
            pntDistance.Z = pointAbsolut.Z - (tagElement.Origin.Z + tagElement.Offset.Z);


            elementScaleRotateAndMove(tagElement, dblAngle, pntFixed, pntDistance, pntScaleFactors, false);
            tagElement.Rewrite();
        }
    }

}
