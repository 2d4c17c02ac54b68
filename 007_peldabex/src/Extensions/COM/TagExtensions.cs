/*
 * Extension methods over the MicroStation COM tag API: they find tag sets and tag definitions by
 * name, create tag sets in the active design file, read tag values with fallbacks, attach a tag
 * set to an element and fill in missing tags, and edit a tag's value, position, angle, style and
 * visibility. Most name comparisons use InvariantCultureIgnoreCase. An element's tag sets are
 * found through the tags already attached to it: GetTagSets resolves each tag's set, and GetTag,
 * HasTagSet and GetMissingTagDefinitions build on that. SetTag first calls SetTagSet so that the
 * requested tag exists, then edits it. Its overloads pass null, Int32.MinValue or a zero scale to
 * mean "leave unchanged".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Bentley.Interop.MicroStationDGN;

using peldabex.Enums;
using peldabex.Utilities;
using peldabex.Utilities.COM;



namespace peldabex.Extensions.COM
{
   public static class TagExtensions
   {
      /// <summary>
      /// Scans the collection linearly and ignores case, so "Pipe" matches "PIPE"; an empty
      /// collection gives false.
      /// </summary>
      public static bool Exists(this TagSets tagSets, string tagSetName)
      {
         foreach (TagSet ts in tagSets)
         {
            if (string.Compare(ts.Name, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0)
               return true;
         }

         return false;
      }


      public static List<string> GetTagSetNames(this TagSets tagSets)
      {
         return tagSets.Cast<TagSet>().Select(tagSet => tagSet.Name).ToList();
      }


      /// <summary>
      /// Names longer than TagSetNameMaxLength are cut to that length. An existing set with that
      /// name is reused, otherwise a new one is added. With no definition names the set is returned
      /// as it is.
      /// </summary>
      public static TagSet cc_CreateTagSet(this string tagSetName, string[] tagDefinitionNames = null)
      {
         if (tagSetName.Length > (int)Constants.TagSetNameMaxLength)
            tagSetName = tagSetName.Substring(0, (int)Constants.TagSetNameMaxLength);

         // Add tagset
         TagSet ts = Active.DesignFile.TagSets.Exists(tagSetName) ? Active.DesignFile.TagSets[tagSetName] : Active.DesignFile.TagSets.Add(tagSetName);
         if (tagDefinitionNames == null)
            return ts;

         // Add tag definitions
         foreach (var tdn in tagDefinitionNames)
         {
            // The name is copied so it can be shortened without touching the array entry. Two
            // names that share their first TagNameMaxLength characters become one definition,
            // because Find already locates the first one when the second is checked.
            string tagName = tdn;

            if (tagName.Length > (int)Constants.TagNameMaxLength)
               tagName = tdn.Substring(0, (int)Constants.TagNameMaxLength);

            // Definitions are added only when Find returns null, so calling this again with the
            // same names adds nothing. New definitions are character type and not constant.
            if (ts.TagDefinitions.Find(tagName) == null)
               ts.TagDefinitions.Add(tagName, MsdTagType.msdTagTypeCharacter).IsConstant = false;
         }

         return ts;
      }


      public static TagSet cc_GetTagSet(this string tagSetName)
      {
         return Active.DesignFile.GetTagSet(tagSetName);
      }


      public static bool ContainsTag(this TagSet ts, string tagName)
      {
         foreach (TagDefinition td in ts.TagDefinitions)
         {
            if (string.Compare(td.Name, tagName, StringComparison.InvariantCultureIgnoreCase) == 0)
               return true;
         }

         return false;
      }


      public static bool HasTag(this Element element, string tagSetName, string tagName)
      {
         // Get tag
         return GetTag(element, tagSetName, tagName) != null;
      }


      /// <summary>
      /// The set is looked up among the element's own attached tags, so an element with no tag of
      /// that set gives null before the COM GetTag runs. If the COM call throws because the tag is
      /// missing, that also becomes null.
      /// </summary>
      public static TagElement GetTag(this Element element, string tagSetName, string tagName)
      {
         // Get tag set
         TagSet tagSet = GetTagSet(element, tagSetName);
         if (tagSet == null)
            return null;


         // Get tag
         try
         {
            // NOTE: GetTag() throws an error if tag does not exist
            return element.GetTag(tagSet, tagName);
         }
         catch
         {
         }

         return null;
      }


      /// <summary>
      /// Returns an empty string when the tag is missing or reading it throws. Non-string values
      /// are converted with their own ToString.
      /// </summary>
      public static string GetTagValue(this Element element, string tagSetName, string tagName)
      {
         try
         {
            TagElement tag = GetTag(element, tagSetName, tagName);
            if (tag != null)
               return tag.Value.ToString();
         }
         catch
         {
         }

         return "";
      }


      public static double GetTagValueAsDouble(this Element element, string tagSetName, string tagName)
      {
         // TryParse uses the current culture. An empty or unparsable value leaves 0, so a missing
         // tag and a stored "0" give the same result.
         double.TryParse(element.GetTagValue(tagSetName, tagName), out double value);
         return value;
      }


      public static bool GetTagValueAsBool(this Element element, string tagSetName, string tagName)
      {
         // Only "true" or "false" (any case, surrounding spaces allowed) parse. "1", "yes" or a
         // missing tag all give false.
         bool.TryParse(element.GetTagValue(tagSetName, tagName), out bool value);
         return value;
      }


      /// <summary>
      /// Returns null when the element carries no tag of the set. Otherwise it returns only the
      /// tags whose TagSetName matches, which may be an empty array.
      /// </summary>
      public static TagElement[] GetTags(this Element element, string tagSetName)
      {
         if (!HasTagSet(element, tagSetName))
            return null;


         // There have been cases in the past where the second tagset lead to an exception,
         // this is why we need to filter for a specific tagset
         List<TagElement> tags = new List<TagElement>();

         foreach (TagElement tag in element.GetTags())
         {
            if (string.Compare(tag.TagSetName, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0)
               tags.Add(tag);
         }

         return tags.ToArray();

      }


      /// <summary>
      /// If the element is itself a tag, only that tag is formatted. Otherwise each attached tag is
      /// formatted, and an element without tags gives an empty array.
      /// </summary>
      public static string[] GetTagsFormatted(this Element element, string format)
      {
         // Determine tags
         List<string> strings = new List<string>();
         if (element.IsTagElement())
            strings.Add(Tools.PropertyToStringFormat(element.AsTagElement(), format));
         else
         {
            if (!element.HasAnyTags)
               return new string[0];

            foreach (TagElement tag in element.GetTags())
            {
               strings.Add(Tools.PropertyToStringFormat(tag, format));
            }
         }

         return strings.ToArray();
      }


      /// <summary>
      /// The rotation is added to the tag's current angle; SetAngleAboutZ sets an absolute one
      /// instead. The pivot is origin plus offset, the same point GetPosition returns. Rewrite
      /// stores the change in the file.
      /// </summary>
      public static void RotateTag(this Element element, string tagSetName, string tagName, double angle)
      {
         if (!element.HasTag(tagSetName, tagName))
            return;

         TagElement tag = GetTag(element, tagSetName, tagName);
         Point3d pivot = tag.Origin.Add(tag.Offset);
         tag.RotateAboutZ(ref pivot, angle);
         tag.Rewrite();
      }


      /// <summary>
      /// Undoes the current rotation and applies the target in one turn. For example, a current
      /// angle of 0.5 and a target of 1.2 rotate the tag by 0.7 about its position.
      /// </summary>
      public static void SetAngleAboutZ(this TagElement tagElement, double angle)
      {
         double tagRotationAboutZ = tagElement.GetRotationAboutZ();
         Point3d pivot = tagElement.Origin.Add(tagElement.Offset);
         tagElement.RotateAboutZ(ref pivot, -tagRotationAboutZ + angle);
         tagElement.Rewrite();
      }


      /// <summary>
      /// Moves the tag by the difference between target and current position. A tag at (10,5,0)
      /// sent to (12,5,0) is translated by (2,0,0).
      /// </summary>
      public static void SetPosition(this TagElement tagElement, Point3d tagPosition)
      {
         Point3d p = tagElement.GetPosition();
         double diffX = tagPosition.X - p.X;
         double diffY = tagPosition.Y - p.Y;
         double diffZ = tagPosition.Z - p.Z;
         Transform3d transform = Active.Application.Transform3dFromXYZ(diffX, diffY, diffZ);

         tagElement.Transform(ref transform);
         tagElement.Rewrite();
      }


      public static Point3d GetPosition(this TagElement tagElement)
      {
         return tagElement.Origin.Add(tagElement.Offset);
      }


      /// <summary>
      /// True only if at least one tag of that set is attached to the element.
      /// </summary>
      public static bool HasTagSet(this Element element, string tagSetName)
      {
         return element.GetTagSets().Any(ts => string.Compare(ts.Name, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0);
      }


      /// <summary>
      /// Gives null when the element has no tag of the set. Otherwise it returns each definition of
      /// that set that has no attached tag with the same set and definition name, ignoring case.
      /// </summary>
      public static TagDefinition[] GetMissingTagDefinitions(this Element element, string tagSetName)
      {
         // Get TS
         TagSet ts = GetTagSet(element, tagSetName);
         if (ts == null)
            return null;

         // Get all missing TDs
         List<TagDefinition> missingTD = new List<TagDefinition>();

         foreach (TagDefinition td in ts.TagDefinitions)
         {
            bool hasTD = false;
            foreach (TagElement tag in element.GetTags())
            {
               if (string.Compare(tag.TagSetName, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0 &&
                   string.Compare(tag.TagDefinitionName, td.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
               {
                  hasTD = true;
                  break;
               }
            }

            if (!hasTD)
               missingTD.Add(td);
         }

         return missingTD.ToArray();
      }


      /// <summary>
      /// Returns null for an empty name, a design file without tag sets, or a name not found in the
      /// active file. Otherwise it makes sure the element carries a tag for every definition and
      /// returns that set's tags.
      /// </summary>
      public static TagElement[] SetTagSet(this Element element, string tagSetName)
      {
         // Check if some name is given
         if (string.IsNullOrEmpty(tagSetName))
            return null;

         // Check if file has TagSets
         TagElement[] tags = null;
         TagSet ts = null;

         if (Active.DesignFile.TagSets == null)
            return null;

         foreach (TagSet tagSet in Active.DesignFile.TagSets)
         {
            if (string.Compare(tagSet.Name, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
               ts = tagSet;
               break;
            }
         }

         if (ts == null)
            return null;

         if (element.HasTagSet(tagSetName))
         {
            // -> Add missing tags
            tags = element.GetTags(tagSetName); // will return null if tagSet does not exist, so we check this early

            // Get origin of element to transform tag to correct location
            Point3d? elemOrigin = element.GetOrigin();

            // Get missing TD
            TagDefinition[] missingTD = element.GetMissingTagDefinitions(tagSetName);
            if (missingTD != null)
            {
               for (int j = 0; j < missingTD.Length; j++)
               {
                  try
                  {
                     // NOTE: to address "Element is in a locked or exclusive mode" we have to unlock the element (or disable lock), create the tag and lock it again afterwards
                     bool wasLocked = element.IsLocked;
                     element.IsLocked = false;

                     TagElement t = element.AddTag(missingTD[j]);
                     // A new tag is placed at the element's origin when the element has one. It
                     // takes its hidden flag from its definition and is rewritten to store these
                     // settings.
                     if (elemOrigin != null)
                        t.SetPosition(elemOrigin.Value);
                     t.IsHidden = missingTD[j].IsHidden;
                     t.Rewrite();

                     element.IsLocked = wasLocked;
                  }
                  catch (Exception e)
                  {
                     // A definition that fails is reported, and the loop goes on with the next
                     // one.
                     MessageHelper.ShowMessage("Fehler beim Anlegen des fehlenden Sachdatums [" + missingTD[j].Name + "] von Sachdatensatz [" + missingTD[j].TagSetName + "].", e.Message, false, StatusEnum.Error);
                  }
               }

               // Update tag definitions
               tags = element.GetTags(tagSetName);
            }
         }
         else
         {
            // -> Add tagset
            tags = element.AddTags(ts);
            Point3d? elemOrigin = element.GetOrigin();

            if (ts.TagDefinitions != null)
            {
               // Tags from AddTags are matched to definitions by exact, case-sensitive name. Each
               // match gets the element's origin and the definition's hidden flag.
               foreach (TagElement tag in tags)
               {
                  foreach (TagDefinition tagDef in ts.TagDefinitions)
                  {
                     if (tag.TagDefinitionName == tagDef.Name)
                     {
                        if (elemOrigin != null)
                        {
                           Point3d origin = (Point3d)elemOrigin;
                           tag.SetPosition(origin);
                        }

                        tag.IsHidden = tagDef.IsHidden;
                        tag.Rewrite();
                     }
                  }
               }
            }
         }

         return tags;
      }


      /// <summary>
      /// Edits only the first tag whose definition name matches, then returns; if none matches, a
      /// warning is shown. A null reference, Int32.MinValue colour, null justification, null
      /// isHidden, or a scale whose X or Y is not positive leaves that property unchanged.
      /// </summary>
      public static void SetTag(this Element element, string tagSetName, string tagName, string tagValue, Point3d? tagPosition, Level tagLevel, int tagColor, Font tagFont, MsdTextJustification? tagJustification, Point3d tagScale, double tagAngle, bool? isHidden)
      {
         if (string.IsNullOrEmpty(tagSetName))
            return;

         if (string.IsNullOrEmpty(tagName))
            return;


         TagElement[] tags = element.SetTagSet(tagSetName);
         if (tags == null)
         {
            MessageHelper.ShowMessage(string.Format(Localisation.Extensions_Message_SetTag_MissingTagSet, tagSetName), "", true, StatusEnum.Warning);
            return;
         }

         foreach (TagElement tag in tags)
         {
            bool tsNameIsOk = false;
            // Reading TagSetName serves as a probe. A tag whose property throws is skipped rather
            // than edited.
            try
            {
               _ = tag.TagSetName; // this is just to check if property will throw an error and to suppress warning "is assigned a value that is never used"
               tsNameIsOk = true;
            }
            catch
            {
            }

            if (tsNameIsOk && string.Compare(tag.TagDefinitionName, tagName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
               if (tagValue != null)
               {
                  MsdTagType? tageType = tag.GetTagType();
                  // For double-typed tags, commas become dots and the text is parsed with the
                  // invariant culture, so "1,5" stores 1.5. Text that does not parse stores 0.
                  if (tageType != null && ((MsdTagType)tageType == MsdTagType.msdTagTypeDouble))
                  {
                     // NOTE: additional check to make tag input work with international settings in Bentley -> if tag type is double Bentley will throw an error
                     double.TryParse(tagValue.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out double d);
                     tag.Value = d;
                  }
                  else
                  {
                     // All other tag types store the text with each backslash changed to a forward
                     // slash.
                     tag.Value = tagValue.Replace("\\", "/");
                  }
               }

               // The hidden flag is saved before resizing and moving and written back afterwards,
               // so those edits keep visibility as it was unless isHidden is given.
               bool hidden = tag.IsHidden;


               // Resize tag
               if (tagScale.X > 0 && tagScale.Y > 0)
               {
                  tag.Height = tagScale.Y;
                  tag.Width = tagScale.X;
               }


               // Move tag
               if (tagPosition != null)
               {
                  Point3d position = (Point3d)tagPosition;

                  // Forcing x, y and z to 0 as input will not reset the placement (TagSetData module will assign default)
                  bool isEqualTo0 = tagPosition.Value.IsSame(new Point3d());
                  // A position of (0,0,0) means "put the tag back at the element's origin". If the
                  // element has no origin, the tag stays where it is.
                  if (isEqualTo0)
                  {
                     Point3d? origin = element.GetOrigin();
                     if (origin != null)
                     {
                        tag.SetPosition(origin.Value);
                     }
                  }
                  else
                  {
                     tag.SetPosition(position);
                  }


                  // The absolute angle is applied whenever a position is given, even when the tag
                  // was not moved.
                  tag.SetAngleAboutZ(tagAngle);
               }


               // Change the rest
               if (tagLevel != null)
                  tag.Level = tagLevel;
               // Int32.MinValue is the "no colour given" marker, because 0 is a valid colour
               // index.
               if (tagColor != Int32.MinValue)
                  tag.Color = tagColor;
               if (tagFont != null)
                  tag.Font = tagFont;

               if (tagJustification != null)
                  tag.Justification = (MsdTextJustification)tagJustification;

               tag.IsHidden = hidden;

               if (isHidden != null)
                  tag.IsHidden = (bool)isHidden;

               tag.Rewrite();
               return;
            }
         }

         MessageHelper.ShowMessage(string.Format(Localisation.Extensions_Message_SetTag_MissingTag, tagName, tagSetName), "", true, StatusEnum.Warning);
      }


      /// <summary>
      /// Converts the text inputs through the helper lookups and turns the single scale into an
      /// equal X, Y, Z scale. It then forwards everything to the main overload.
      /// </summary>
      public static void SetTag(this Element element, string tagSetName, string tagName, string tagValue, Point3d? tagPosition, string level, string color, string font, string justification, double tagScale, double tagAngle, bool? isHidden)
      {
         element.SetTag(tagSetName, tagName, tagValue, tagPosition, BentleyHelper.GetLevel(level), color.cc_GetBentleyInternalColor(), BentleyHelper.GetFont(font), BentleyHelper.GetTextJustification(justification), BentleyHelper.GetPoint3d(tagScale, tagScale, tagScale), tagAngle, isHidden);
      }


      /// <summary>
      /// Changes only the value. A null position skips moving and rotating, and a zero scale skips
      /// resizing.
      /// </summary>
      public static void SetTagValue(this Element element, string tagSetName, string tagName, string tagValue)
      {
         element.SetTag(tagSetName, tagName, tagValue, null, null, Int32.MinValue, null, null, BentleyHelper.GetPoint3d(0.0, 0.0, 0.0), 0, null);
      }


      /// <summary>
      /// Passes a null value, so only the hidden flag changes.
      /// </summary>
      public static void SetTagVisibility(this Element element, string tagSetName, string tagName, bool isHidden)
      {
         element.SetTag(tagSetName, tagName, null, null, null, Int32.MinValue, null, null, BentleyHelper.GetPoint3d(0.0, 0.0, 0.0), 0, isHidden);
      }


      /// <summary>
      /// The italic flag is copied into Slant and the hidden flag is kept. Unlike the other setters
      /// here, it does not call Rewrite.
      /// </summary>
      public static void SetTextStyle(this TagElement tag, TextStyle textStyle)
      {
         bool hidden = tag.IsHidden;
         tag.Height = textStyle.Height;
         tag.Width = textStyle.Width;
         tag.Font = textStyle.Font;
         tag.Slant = textStyle.IsItalic;
         tag.IsHidden = hidden;
      }


      /// <summary>
      /// Prefers the design file of the tag's own model and falls back to the active file when that
      /// lookup throws.
      /// </summary>
      public static TagSet GetTagSet(this TagElement tagElement)
      {
         // NOTE: GetTagSet() might raise an error if requested tag set does not exist
         DesignFile design = Active.DesignFile;
         try
         {
            design = tagElement.ModelReference.DesignFile;
         }
         catch
         {
         }

         return design.GetTagSet(tagElement.TagSetName);
      }


      /// <summary>
      /// Stays null-safe: if the set is not found, GetTagDefinition on a null set returns null.
      /// </summary>
      public static TagDefinition GetTagDefinition(this TagElement tagElement)
      {
         return tagElement.GetTagSet().GetTagDefinition(tagElement.TagDefinitionName);
      }


      /// <summary>
      /// Null when the definition cannot be resolved.
      /// </summary>
      public static MsdTagType? GetTagType(this TagElement tagElement)
      {
         TagDefinition tagDefinition = tagElement.GetTagDefinition();
         return tagDefinition?.TagType;
      }


      /// <summary>
      /// Returns null if either the set or the definition is not found.
      /// </summary>
      public static TagDefinition GetTagDefinition(this DesignFile designFile, string tagSetName, string tagDefinitionName)
      {
         return designFile.GetTagSet(tagSetName).GetTagDefinition(tagDefinitionName);
      }


      /// <summary>
      /// Returns the first set whose name matches ignoring case, or null when nothing matches or
      /// the file is null.
      /// </summary>
      public static TagSet GetTagSet(this DesignFile designFile, string tagSetName)
      {
         if (designFile == null)
            return null;

         // NOTE: Everywhere else TagDefinitions should have same name and we can assume that only one TagSet holds our TagSetName, so we should be fine
         foreach (TagSet ts in designFile.TagSets)
         {
            foreach (TagSet tagSet in designFile.TagSets)
            {
               if (string.Compare(tagSet.Name, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0)
                  return tagSet;
            }
         }
         return null;
      }


      public static TagDefinition GetTagDefinition(this TagSet tagSet, string tagDefinitionName)
      {
         // Check fail
         if (tagSet == null)
            return null;

         foreach (TagDefinition td in tagSet.TagDefinitions)
         {
            if (string.Compare(td.Name, tagDefinitionName, StringComparison.InvariantCultureIgnoreCase) == 0)
               return td;
         }

         return null;
      }


      /// <summary>
      /// Collects the set of each attached tag in first-seen order and adds a set only when
      /// Contains does not already find it. An element without tags gives an empty list.
      /// </summary>
      public static List<TagSet> GetTagSets(this Element element)
      {
         List<TagSet> tagSets = new List<TagSet>();

         // Check Fail
         if (!element.HasAnyTags)
            return tagSets;

         // Get all TagSets from DGN File
         foreach (TagElement tag in element.GetTags())
         {
            TagSet tagSet = tag.GetTagSet();

            if (!tagSets.Contains(tagSet))
               tagSets.Add(tagSet);
         }

         return tagSets;
      }


      /// <summary>
      /// First set attached to the element whose name matches ignoring case, or null.
      /// </summary>
      public static TagSet GetTagSet(this Element element, string tagSetName)
      {
         return element.GetTagSets().FirstOrDefault(ts => string.Compare(ts.Name, tagSetName, StringComparison.InvariantCultureIgnoreCase) == 0);
      }
   }
}
