/*
 * Dumps the settings of one DgnPlatform dimension style as text lines of the form Key=Value into a
 * list the caller supplies. The method writes the style's name and ID first. It then queries a
 * long fixed sequence of DimStyleProp keys, each through one typed getter on DimensionStyle, and
 * appends a line only when that getter returns StatusInt.Success. The key text in each line is
 * typed by hand to match the enum member it was read from, and the value uses the default ToString
 * of the out variable's type. Lines keep the order of the calls, and entries already in the list
 * are neither removed nor changed.
 */
using System.Collections.Generic;
using Bentley.DgnPlatformNET;
public static partial class peldabex {
/// <summary>
/// Both arguments must be non-null: a null ds throws on the first property access before anything
/// is added, and a null diList throws on the first Add. The method never assigns diList itself, so
/// the caller's own list object is the one filled. There is no try/catch, so an exception from any
/// getter propagates and leaves behind the lines already appended. Calling it twice on the same
/// list appends a second full set after the first.
/// </summary>
private static void dimensionStylePropertiesToList(DimensionStyle ds, ref List<string> diList)
        {
            // Name and ID are the only lines added without a status check, and they come first. A
            // caller can therefore rely on at least these two entries at the head of each dump
            // made by a call that does not throw.
            diList.Add("Name=" + ds.Name.ToString());
            // ID is formatted with its own ToString, and the result goes directly after Name.
            // Later lines come only from getters that report success, so their count varies from
            // style to style.
            diList.Add("ID=" + ds.ID.ToString());

            // These locals are shared scratch slots, one for each out type. Each getter overwrites
            // the slot that matches its out parameter, and a value left from an earlier key is
            // never printed, because every Add runs only after the call that just filled that slot
            // has reported success. The initial values are likewise never written to the list.
            int iValue = 0;
            // bool.ToString yields "True" or "False". Keys read through GetBooleanProp therefore
            // show words, while flags read through GetIntegerProp or GetDoubleProp show numbers.
            bool bValue = false;
            // double.ToString with no format argument uses the current culture. For example, 0.5
            // prints as "0.5" under a culture with a point separator and as "0,5" under one with a
            // comma, so a parser of these lines has to know the culture in effect.
            double dValue = 0;
            // This slot receives GetCharProp results. A ushort prints as its decimal number, so a
            // code unit of 65 appears as "65" and not as a letter.
            ushort ushortValue = 0;
            // Shared by GetColorProp, GetWeightProp and GetFontProp. Each value prints as a plain
            // unsigned decimal number with no hex or name formatting.
            uint uintValue = 0;
            // Filled only by GetLevelProp for the placement level. Its text comes from LevelId's
            // own ToString.
            LevelId levelID = (LevelId)0;
            // Filled only by GetStringProp for the style description. It is appended without
            // ToString, and C# string concatenation treats a null operand as empty, so a null
            // result would still give a line ending in "=".
            string stringValue = "";

            // Every following pair uses the same pattern: call a typed getter with a key, compare
            // the returned StatusInt with Success, and append "Key=" plus the value only on a
            // match. On any other status the line is skipped and no placeholder is written. For
            // example, if this call succeeds with 2, the line is
            // "BallAndChain_Alignment_INTEGER=2".
            if (ds.GetIntegerProp(out iValue, DimStyleProp.BallAndChain_Alignment_INTEGER) == StatusInt.Success)
                diList.Add("BallAndChain_Alignment_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.BallAndChain_ChainTerminator_INTEGER) == StatusInt.Success)
                diList.Add("BallAndChain_ChainTerminator_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.BallAndChain_ChainType_INTEGER) == StatusInt.Success)
                diList.Add("BallAndChain_ChainType_INTEGER=" + iValue.ToString());
            // Values read as doubles keep their fractional part. An elbow length of 0.25 prints as
            // "BallAndChain_ElbowLength_DOUBLE=0.25" under a point-decimal culture.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.BallAndChain_ElbowLength_DOUBLE) == StatusInt.Success)
                diList.Add("BallAndChain_ElbowLength_DOUBLE=" + dValue.ToString());
            // Keys ending in BOOLINT in this group go through GetIntegerProp, so each prints as a
            // number such as "=1" or "=0", not as True/False.
            if (ds.GetIntegerProp(out iValue, DimStyleProp.BallAndChain_IsActive_BOOLINT) == StatusInt.Success)
                diList.Add("BallAndChain_IsActive_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.BallAndChain_Mode_INTEGER) == StatusInt.Success)
                diList.Add("BallAndChain_Mode_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.BallAndChain_NoDockOnDimLine_BOOLINT) == StatusInt.Success)
                diList.Add("BallAndChain_NoDockOnDimLine_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.BallAndChain_ShowTextLeader_BOOLINT) == StatusInt.Success)
                diList.Add("BallAndChain_ShowTextLeader_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.BallAndChain_UseElbowLength_BOOLINT) == StatusInt.Success)
                diList.Add("BallAndChain_UseElbowLength_BOOLINT=" + iValue.ToString());
            // In the ExtensionLine group the getter differs from key to key. AngleChordAlign, Join
            // and Left go through GetBooleanProp and print True/False, while Right_TEMPLATEFLAG
            // and the Override and ShowAny keys go through GetIntegerProp and print numbers. Flags
            // of one group can therefore appear in the dump in two text forms.
            if (ds.GetBooleanProp(out bValue, DimStyleProp.ExtensionLine_AngleChordAlign_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("ExtensionLine_AngleChordAlign_TEMPLATEFLAG=" + bValue.ToString());
            // Colors come back in the uint slot and print as decimal, for example
            // "ExtensionLine_Color_COLOR=3" for a returned 3.
            if (ds.GetColorProp(out uintValue, DimStyleProp.ExtensionLine_Color_COLOR) == StatusInt.Success)
                diList.Add("ExtensionLine_Color_COLOR=" + uintValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.ExtensionLine_Extend_DOUBLE) == StatusInt.Success)
                diList.Add("ExtensionLine_Extend_DOUBLE=" + dValue.ToString());
            if (ds.GetBooleanProp(out bValue, DimStyleProp.ExtensionLine_Join_BOOLINT) == StatusInt.Success)
                diList.Add("ExtensionLine_Join_BOOLINT=" + bValue.ToString());
            if (ds.GetBooleanProp(out bValue, DimStyleProp.ExtensionLine_Left_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("ExtensionLine_Left_TEMPLATEFLAG=" + bValue.ToString());
            // GetLineStyleProp writes into the int slot, which is shared with GetIntegerProp. The
            // printed line style is a signed decimal number.
            if (ds.GetLineStyleProp(out iValue, DimStyleProp.ExtensionLine_LineStyle_LINESTYLE) == StatusInt.Success)
                diList.Add("ExtensionLine_LineStyle_LINESTYLE=" + iValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.ExtensionLine_Offset_DOUBLE) == StatusInt.Success)
                diList.Add("ExtensionLine_Offset_DOUBLE=" + dValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.ExtensionLine_OverrideColor_BOOLINT) == StatusInt.Success)
                diList.Add("ExtensionLine_OverrideColor_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.ExtensionLine_OverrideLineStyle_BOOLINT) == StatusInt.Success)
                diList.Add("ExtensionLine_OverrideLineStyle_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.ExtensionLine_OverrideWeight_BOOLINT) == StatusInt.Success)
                diList.Add("ExtensionLine_OverrideWeight_BOOLINT=" + iValue.ToString());
            // Unlike the Left flag above, which is read with GetBooleanProp, Right_TEMPLATEFLAG is
            // read with GetIntegerProp, so its value prints as a number.
            if (ds.GetIntegerProp(out iValue, DimStyleProp.ExtensionLine_Right_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("ExtensionLine_Right_TEMPLATEFLAG=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.ExtensionLine_ShowAny_BOOLINT) == StatusInt.Success)
                diList.Add("ExtensionLine_ShowAny_BOOLINT=" + iValue.ToString());
            // Weight uses the uint slot, the same one colors and fonts use. The line shows the raw
            // unsigned number.
            if (ds.GetWeightProp(out uintValue, DimStyleProp.ExtensionLine_Weight_WEIGHT) == StatusInt.Success)
                diList.Add("ExtensionLine_Weight_WEIGHT=" + uintValue.ToString());
            // The General group starts here and runs in alphabetical key order, mixing integer,
            // double, color, string, font, line style, boolean and weight getters.
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_Alignment_INTEGER) == StatusInt.Success)
                diList.Add("General_Alignment_INTEGER=" + iValue.ToString());
            // CenterMarkSize is a DISTANCE key but is read with GetDoubleProp, so it prints with
            // culture-dependent decimal formatting like the other doubles.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.General_CenterMarkSize_DISTANCE) == StatusInt.Success)
                diList.Add("General_CenterMarkSize_DISTANCE=" + dValue.ToString());
            if (ds.GetColorProp(out uintValue, DimStyleProp.General_Color_COLOR) == StatusInt.Success)
                diList.Add("General_Color_COLOR=" + uintValue.ToString());
            // The dimension scale is printed exactly as the double formats it. A scale of 1 prints
            // as "1" with no trailing ".0".
            if (ds.GetDoubleProp(out dValue, DimStyleProp.General_DimensionScale_DOUBLE) == StatusInt.Success)
                diList.Add("General_DimensionScale_DOUBLE=" + dValue.ToString());
            // The only GetStringProp call in the method. The description is appended verbatim, so
            // an embedded "=" or line break in the text is written into the line unchanged.
            if (ds.GetStringProp(out stringValue, DimStyleProp.General_DimStyleDescription_MSWCHAR) == StatusInt.Success)
                diList.Add("General_DimStyleDescription_MSWCHAR=" + stringValue);
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_ExtendDimLineUnderText_BOOLINT) == StatusInt.Success)
                diList.Add("General_ExtendDimLineUnderText_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_FitInclinedTextBox_BOOLINT) == StatusInt.Success)
                diList.Add("General_FitInclinedTextBox_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_FitOption_INTEGER) == StatusInt.Success)
                diList.Add("General_FitOption_INTEGER=" + iValue.ToString());
            // Fonts are returned in the uint slot and printed as numbers. The font's name is not
            // looked up.
            if (ds.GetFontProp(out uintValue, DimStyleProp.General_Font_FONT) == StatusInt.Success)
                diList.Add("General_Font_FONT=" + uintValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_FrozenInSharedCell_BOOLINT) == StatusInt.Success)
                diList.Add("General_FrozenInSharedCell_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_IgnoreLevelSymbology_BOOLINT) == StatusInt.Success)
                diList.Add("General_IgnoreLevelSymbology_BOOLINT=" + iValue.ToString());
            if (ds.GetLineStyleProp(out iValue, DimStyleProp.General_LineStyle_LINESTYLE) == StatusInt.Success)
                diList.Add("General_LineStyle_LINESTYLE=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_OverrideColor_BOOLINT) == StatusInt.Success)
                diList.Add("General_OverrideColor_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_OverrideLineStyle_BOOLINT) == StatusInt.Success)
                diList.Add("General_OverrideLineStyle_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_OverrideWeight_BOOLINT) == StatusInt.Success)
                diList.Add("General_OverrideWeight_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_PushTextRight_BOOLINT) == StatusInt.Success)
                diList.Add("General_PushTextRight_BOOLINT=" + iValue.ToString());
            // RadialMode is an INTEGER key. The printed number is the raw value the getter
            // returns, with no mapping to a name.
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_RadialMode_INTEGER) == StatusInt.Success)
                diList.Add("General_RadialMode_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_RelativeDimLine_BOOLINT) == StatusInt.Success)
                diList.Add("General_RelativeDimLine_BOOLINT=" + iValue.ToString());
            // ShowCenterMark and Stacked go through GetBooleanProp, so they print True/False,
            // while the neighbouring BOOLINT keys print numbers.
            if (ds.GetBooleanProp(out bValue, DimStyleProp.General_ShowCenterMark_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("General_ShowCenterMark_TEMPLATEFLAG=" + bValue.ToString());
            if (ds.GetBooleanProp(out bValue, DimStyleProp.General_Stacked_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("General_Stacked_TEMPLATEFLAG=" + bValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_SuppressUnfitTerminators_BOOLINT) == StatusInt.Success)
                diList.Add("General_SuppressUnfitTerminators_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_TightFitTextAbove_BOOLINT) == StatusInt.Success)
                diList.Add("General_TightFitTextAbove_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.General_UseMinLeader_BOOLINT) == StatusInt.Success)
                diList.Add("General_UseMinLeader_BOOLINT=" + iValue.ToString());
            if (ds.GetWeightProp(out uintValue, DimStyleProp.General_Weight_WEIGHT) == StatusInt.Success)
                diList.Add("General_Weight_WEIGHT=" + uintValue.ToString());
            // DimStyleProp.Invalid is queried like any other key. A line "Invalid=..." appears
            // only if GetBooleanProp returns Success for it.
            if (ds.GetBooleanProp(out bValue, DimStyleProp.Invalid) == StatusInt.Success)
                diList.Add("Invalid=" + bValue.ToString());
            // The MLNote group begins. Its doubles (elbow length, frame scale, margins) use the
            // double slot, and the rest use GetIntegerProp.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.MLNote_ElbowLength_DOUBLE) == StatusInt.Success)
                diList.Add("MLNote_ElbowLength_DOUBLE=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.MLNote_FrameScale_DOUBLE) == StatusInt.Success)
                diList.Add("MLNote_FrameScale_DOUBLE=" + dValue.ToString());
            // FrameType, HorAttachment and Justification print the raw integers the getter
            // returns.
            if (ds.GetIntegerProp(out iValue, DimStyleProp.MLNote_FrameType_INTEGER) == StatusInt.Success)
                diList.Add("MLNote_FrameType_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.MLNote_HorAttachment_INTEGER) == StatusInt.Success)
                diList.Add("MLNote_HorAttachment_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.MLNote_Justification_INTEGER) == StatusInt.Success)
                diList.Add("MLNote_Justification_INTEGER=" + iValue.ToString());
            // LeaderType carries a BOOLINT suffix and is read as an integer, so it prints 0, 1 or
            // whatever other integer is returned.
            if (ds.GetIntegerProp(out iValue, DimStyleProp.MLNote_LeaderType_BOOLINT) == StatusInt.Success)
                diList.Add("MLNote_LeaderType_BOOLINT=" + iValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.MLNote_LeftMargin_DOUBLE) == StatusInt.Success)
                diList.Add("MLNote_LeftMargin_DOUBLE=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.MLNote_LowerMargin_DOUBLE) == StatusInt.Success)
                diList.Add("MLNote_LowerMargin_DOUBLE=" + dValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.MLNote_ScaleFrame_BOOLINT) == StatusInt.Success)
                diList.Add("MLNote_ScaleFrame_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.MLNote_ShowLeader_BOOLINT) == StatusInt.Success)
                diList.Add("MLNote_ShowLeader_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.MLNote_TextRotation_INTEGER) == StatusInt.Success)
                diList.Add("MLNote_TextRotation_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.MLNote_VerLeftAttachment_INTEGER) == StatusInt.Success)
                diList.Add("MLNote_VerLeftAttachment_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.MLNote_VerRightAttachment_INTEGER) == StatusInt.Success)
                diList.Add("MLNote_VerRightAttachment_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.MLNote_VerticalJustification_INTEGER) == StatusInt.Success)
                diList.Add("MLNote_VerticalJustification_INTEGER=" + iValue.ToString());
            // The Placement group begins with the annotation scale as a double. For example, 0.5
            // prints as "Placement_AnnotationScale_DOUBLE=0.5" under a point-decimal culture.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Placement_AnnotationScale_DOUBLE) == StatusInt.Success)
                diList.Add("Placement_AnnotationScale_DOUBLE=" + dValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Placement_CompatibleV3_BOOLINT) == StatusInt.Success)
                diList.Add("Placement_CompatibleV3_BOOLINT=" + iValue.ToString());
            // The one GetLevelProp call. The level is printed through LevelId.ToString, and the
            // line is skipped if the getter does not report success.
            if (ds.GetLevelProp(out levelID, DimStyleProp.Placement_LevelLevel) == StatusInt.Success)
                diList.Add("Placement_LevelLevel=" + levelID.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Placement_OverrideLevel_BOOLINT) == StatusInt.Success)
                diList.Add("Placement_OverrideLevel_BOOLINT=" + iValue.ToString());
            // TextPosition prints the raw integer the getter returns.
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Placement_TextPosition_INTEGER) == StatusInt.Success)
                diList.Add("Placement_TextPosition_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Placement_UseReferenceScale_BOOLINT) == StatusInt.Success)
                diList.Add("Placement_UseReferenceScale_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Placement_UseStyleAnnotationScale_BOOLINT) == StatusInt.Success)
                diList.Add("Placement_UseStyleAnnotationScale_BOOLINT=" + iValue.ToString());
            // The first pass over the Symbol keys uses the getter that matches each suffix: CHAR
            // through GetCharProp, FONT through GetFontProp, INTEGER through GetIntegerProp and
            // TEMPLATEFLAG through GetBooleanProp. Character keys print as decimal code unit
            // numbers.
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_DiameterChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_DiameterChar_CHAR=" + ushortValue.ToString());
            if (ds.GetFontProp(out uintValue, DimStyleProp.Symbol_DiameterFont_FONT) == StatusInt.Success)
                diList.Add("Symbol_DiameterFont_FONT=" + uintValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Symbol_DiameterType_INTEGER) == StatusInt.Success)
                diList.Add("Symbol_DiameterType_INTEGER=" + iValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_LowerPrefixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_LowerPrefixChar_CHAR=" + ushortValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_LowerSuffixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_LowerSuffixChar_CHAR=" + ushortValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_MainPrefixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_MainPrefixChar_CHAR=" + ushortValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_MainSuffixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_MainSuffixChar_CHAR=" + ushortValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_PlusMinusChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_PlusMinusChar_CHAR=" + ushortValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Symbol_PlusMinusType_INTEGER) == StatusInt.Success)
                diList.Add("Symbol_PlusMinusType_INTEGER=" + iValue.ToString());
            // Prefix and Suffix TEMPLATEFLAG are read here with GetBooleanProp and print
            // True/False. The same keys are read again further down with a different getter.
            if (ds.GetBooleanProp(out bValue, DimStyleProp.Symbol_Prefix_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Symbol_Prefix_TEMPLATEFLAG=" + bValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_PrefixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_PrefixChar_CHAR=" + ushortValue.ToString());
            if (ds.GetFontProp(out uintValue, DimStyleProp.Symbol_PrefixFont_FONT) == StatusInt.Success)
                diList.Add("Symbol_PrefixFont_FONT=" + uintValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Symbol_PrefixType_INTEGER) == StatusInt.Success)
                diList.Add("Symbol_PrefixType_INTEGER=" + iValue.ToString());
            if (ds.GetBooleanProp(out bValue, DimStyleProp.Symbol_Suffix_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Symbol_Suffix_TEMPLATEFLAG=" + bValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_SuffixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_SuffixChar_CHAR=" + ushortValue.ToString());
            if (ds.GetFontProp(out uintValue, DimStyleProp.Symbol_SuffixFont_FONT) == StatusInt.Success)
                diList.Add("Symbol_SuffixFont_FONT=" + uintValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Symbol_SuffixType_INTEGER) == StatusInt.Success)
                diList.Add("Symbol_SuffixType_INTEGER=" + iValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_TolPrefixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_TolPrefixChar_CHAR=" + ushortValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_TolSuffixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_TolSuffixChar_CHAR=" + ushortValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_UpperPrefixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_UpperPrefixChar_CHAR=" + ushortValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Symbol_UpperSuffixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_UpperSuffixChar_CHAR=" + ushortValue.ToString());
            // The Terminator group begins. Characters, fonts, integer types, colors, line styles,
            // weights and doubles are each read with their own typed getter.
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Terminator_ArrowChar_CHAR) == StatusInt.Success)
                diList.Add("Terminator_ArrowChar_CHAR=" + ushortValue.ToString());
            if (ds.GetFontProp(out uintValue, DimStyleProp.Terminator_ArrowFont_FONT) == StatusInt.Success)
                diList.Add("Terminator_ArrowFont_FONT=" + uintValue.ToString());
            // Arrowhead and ArrowType print the raw integers the getter returns.
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_Arrowhead_INTEGER) == StatusInt.Success)
                diList.Add("Terminator_Arrowhead_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_ArrowType_INTEGER) == StatusInt.Success)
                diList.Add("Terminator_ArrowType_INTEGER=" + iValue.ToString());
            if (ds.GetColorProp(out uintValue, DimStyleProp.Terminator_Color_COLOR) == StatusInt.Success)
                diList.Add("Terminator_Color_COLOR=" + uintValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_DimLineThruArrow_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_DimLineThruArrow_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_DimLineThruDot_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_DimLineThruDot_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_DimLineThruOrigin_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_DimLineThruOrigin_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_DimLineThruStroke_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_DimLineThruStroke_BOOLINT=" + iValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Terminator_DotChar_CHAR) == StatusInt.Success)
                diList.Add("Terminator_DotChar_CHAR=" + ushortValue.ToString());
            if (ds.GetFontProp(out uintValue, DimStyleProp.Terminator_DotFont_FONT) == StatusInt.Success)
                diList.Add("Terminator_DotFont_FONT=" + uintValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_DotType_INTEGER) == StatusInt.Success)
                diList.Add("Terminator_DotType_INTEGER=" + iValue.ToString());
            // First, Joint, Left and Right use GetBooleanProp, while the DimLineThru and
            // NoLineThru BOOLINT keys use GetIntegerProp. The two kinds of flag therefore print in
            // different forms.
            if (ds.GetBooleanProp(out bValue, DimStyleProp.Terminator_First_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Terminator_First_TEMPLATEFLAG=" + bValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Terminator_Height_DOUBLE) == StatusInt.Success)
                diList.Add("Terminator_Height_DOUBLE=" + dValue.ToString());
            if (ds.GetBooleanProp(out bValue, DimStyleProp.Terminator_Joint_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Terminator_Joint_TEMPLATEFLAG=" + bValue.ToString());
            if (ds.GetBooleanProp(out bValue, DimStyleProp.Terminator_Left_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Terminator_Left_TEMPLATEFLAG=" + bValue.ToString());
            // GetLineStyleProp writes into the int slot, and the terminator line style prints as a
            // signed number.
            if (ds.GetLineStyleProp(out iValue, DimStyleProp.Terminator_LineStyle_LINESTYLE) == StatusInt.Success)
                diList.Add("Terminator_LineStyle_LINESTYLE=" + iValue.ToString());
            // MinLeader is a double and prints with culture-dependent decimal formatting.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Terminator_MinLeader_DOUBLE) == StatusInt.Success)
                diList.Add("Terminator_MinLeader_DOUBLE=" + dValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_Mode_INTEGER) == StatusInt.Success)
                diList.Add("Terminator_Mode_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_NoLineThruArrow_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_NoLineThruArrow_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_NoLineThruDot_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_NoLineThruDot_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_NoLineThruOrigin_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_NoLineThruOrigin_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_NoLineThruStroke_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_NoLineThruStroke_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_Note_INTEGER) == StatusInt.Success)
                diList.Add("Terminator_Note_INTEGER=" + iValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Terminator_NoteChar_CHAR) == StatusInt.Success)
                diList.Add("Terminator_NoteChar_CHAR=" + ushortValue.ToString());
            if (ds.GetFontProp(out uintValue, DimStyleProp.Terminator_NoteFont_FONT) == StatusInt.Success)
                diList.Add("Terminator_NoteFont_FONT=" + uintValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_NoteType_INTEGER) == StatusInt.Success)
                diList.Add("Terminator_NoteType_INTEGER=" + iValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Terminator_OriginChar_CHAR) == StatusInt.Success)
                diList.Add("Terminator_OriginChar_CHAR=" + ushortValue.ToString());
            if (ds.GetFontProp(out uintValue, DimStyleProp.Terminator_OriginFont_FONT) == StatusInt.Success)
                diList.Add("Terminator_OriginFont_FONT=" + uintValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_OriginType_INTEGER) == StatusInt.Success)
                diList.Add("Terminator_OriginType_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_OverrideColor_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_OverrideColor_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_OverrideLineStyle_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_OverrideLineStyle_BOOLINT=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_OverrideWeight_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_OverrideWeight_BOOLINT=" + iValue.ToString());
            if (ds.GetBooleanProp(out bValue, DimStyleProp.Terminator_Right_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Terminator_Right_TEMPLATEFLAG=" + bValue.ToString());
            if (ds.GetCharProp(out ushortValue, DimStyleProp.Terminator_StrokeChar_CHAR) == StatusInt.Success)
                diList.Add("Terminator_StrokeChar_CHAR=" + ushortValue.ToString());
            if (ds.GetFontProp(out uintValue, DimStyleProp.Terminator_StrokeFont_FONT) == StatusInt.Success)
                diList.Add("Terminator_StrokeFont_FONT=" + uintValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_StrokeType_INTEGER) == StatusInt.Success)
                diList.Add("Terminator_StrokeType_INTEGER=" + iValue.ToString());
            if (ds.GetIntegerProp(out iValue, DimStyleProp.Terminator_UniformCellScale_BOOLINT) == StatusInt.Success)
                diList.Add("Terminator_UniformCellScale_BOOLINT=" + iValue.ToString());
            // Weight and Width close the Terminator group. The weight is a uint and the width is a
            // double, so their formatting differs.
            if (ds.GetWeightProp(out uintValue, DimStyleProp.Terminator_Weight_WEIGHT) == StatusInt.Success)
                diList.Add("Terminator_Weight_WEIGHT=" + uintValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Terminator_Width_DOUBLE) == StatusInt.Success)
                diList.Add("Terminator_Width_DOUBLE=" + dValue.ToString());
            // In the Text group every key is read through GetDoubleProp, whatever its suffix, so
            // flags, colors, integers and styles all print as doubles. A returned 1 prints as "1",
            // and a fractional value uses the current culture's separator. A line appears only for
            // keys where GetDoubleProp reports Success.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_ArcLengthSymbol_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Text_ArcLengthSymbol_TEMPLATEFLAG=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_AutoLift_BOOLINT) == StatusInt.Success)
                diList.Add("Text_AutoLift_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Box_BOOLINT) == StatusInt.Success)
                diList.Add("Text_Box_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Capsule_BOOLINT) == StatusInt.Success)
                diList.Add("Text_Capsule_BOOLINT=" + dValue.ToString());
            // Text_Color_COLOR goes through the double slot, not GetColorProp, so a successful
            // read prints in double format, unlike the uint color lines in the other groups.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Color_COLOR) == StatusInt.Success)
                diList.Add("Text_Color_COLOR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_DecimalComma_BOOLINT) == StatusInt.Success)
                diList.Add("Text_DecimalComma_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Embed_BOOLINT) == StatusInt.Success)
                diList.Add("Text_Embed_BOOLINT=" + dValue.ToString());
            // Text_Font_BOOLINT is read as a double, like the rest of this group.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Font_BOOLINT) == StatusInt.Success)
                diList.Add("Text_Font_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_FrameType_INTEGER) == StatusInt.Success)
                diList.Add("Text_FrameType_INTEGER=" + dValue.ToString());
            // Text_Height_DISTANCE prints as a double. For example, 2.5 gives
            // "Text_Height_DISTANCE=2.5" under a point-decimal culture and "2,5" under a
            // comma-decimal one.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Height_DISTANCE) == StatusInt.Success)
                diList.Add("Text_Height_DISTANCE=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_HorizontalMargin_DOUBLE) == StatusInt.Success)
                diList.Add("Text_HorizontalMargin_DOUBLE=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Horizontal_BOOLINT) == StatusInt.Success)
                diList.Add("Text_Horizontal_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_InlineTextLift_DOUBLE) == StatusInt.Success)
                diList.Add("Text_InlineTextLift_DOUBLE=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Justification_INTEGER) == StatusInt.Success)
                diList.Add("Text_Justification_INTEGER=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_LeadingZero_BOOLINT) == StatusInt.Success)
                diList.Add("Text_LeadingZero_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Location_INTEGER) == StatusInt.Success)
                diList.Add("Text_Location_INTEGER=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_NoFitVertical_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Text_NoFitVertical_TEMPLATEFLAG=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_OmitLeadingDelimiter_BOOLINT) == StatusInt.Success)
                diList.Add("Text_OmitLeadingDelimiter_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_OverrideColor_BOOLINT) == StatusInt.Success)
                diList.Add("Text_OverrideColor_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_OverrideHeight_BOOLINT) == StatusInt.Success)
                diList.Add("Text_OverrideHeight_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_OverrideStackedFractions_BOOLINT) == StatusInt.Success)
                diList.Add("Text_OverrideStackedFractions_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_OverrideUnderline_BOOLINT) == StatusInt.Success)
                diList.Add("Text_OverrideUnderline_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_OverrideWeight_BOOLINT) == StatusInt.Success)
                diList.Add("Text_OverrideWeight_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_OverrideWidth_BOOLINT) == StatusInt.Success)
                diList.Add("Text_OverrideWidth_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_SecLeadingZero_BOOLINT) == StatusInt.Success)
                diList.Add("Text_SecLeadingZero_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_ShowSecondary_BOOLINT) == StatusInt.Success)
                diList.Add("Text_ShowSecondary_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_StackedFractionAlignment_INTEGER) == StatusInt.Success)
                diList.Add("Text_StackedFractionAlignment_INTEGER=" + dValue.ToString());
            // StackedFractionScale is a DOUBLE key, so here the getter matches the suffix. Its
            // neighbours in this group still go through GetDoubleProp whatever their suffix.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_StackedFractionScale_DOUBLE) == StatusInt.Success)
                diList.Add("Text_StackedFractionScale_DOUBLE=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_StackedFractions_BOOLINT) == StatusInt.Success)
                diList.Add("Text_StackedFractions_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_StackedFractionType_INTEGER) == StatusInt.Success)
                diList.Add("Text_StackedFractionType_INTEGER=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_SuperscriptMode_INTEGER) == StatusInt.Success)
                diList.Add("Text_SuperscriptMode_INTEGER=" + dValue.ToString());
            // TextStyleID and TextStyle are both read through GetDoubleProp, and any successful
            // result prints as a number.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_TextStyleID_INTEGER) == StatusInt.Success)
                diList.Add("Text_TextStyleID_INTEGER=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_TextStyle_TEXTSTYLE) == StatusInt.Success)
                diList.Add("Text_TextStyle_TEXTSTYLE=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Underline_BOOLINT) == StatusInt.Success)
                diList.Add("Text_Underline_BOOLINT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_VerticalMargin_DOUBLE) == StatusInt.Success)
                diList.Add("Text_VerticalMargin_DOUBLE=" + dValue.ToString());
            // VerticalOpts and Vertical TEMPLATEFLAG keys are read as doubles and print numbers,
            // not True/False.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_VerticalOpts_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Text_VerticalOpts_TEMPLATEFLAG=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Vertical_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Text_Vertical_TEMPLATEFLAG=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Weight_WEIGHT) == StatusInt.Success)
                diList.Add("Text_Weight_WEIGHT=" + dValue.ToString());
            // Width is the last Text key. Any successful result prints as a double, like the rest
            // of the group.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Text_Width_DISTANCE) == StatusInt.Success)
                diList.Add("Text_Width_DISTANCE=" + dValue.ToString());
            // Tolerance_Accuracy_ACCURACY is read with GetDoubleProp, and any successful result
            // prints as a double.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Tolerance_Accuracy_ACCURACY) == StatusInt.Success)
                diList.Add("Tolerance_Accuracy_ACCURACY=" + dValue.ToString());
            // From here the Symbol keys already read above with GetCharProp, GetFontProp,
            // GetIntegerProp or GetBooleanProp are queried again through GetDoubleProp, with the
            // same key text. When both reads succeed for a key, the list holds two lines with the
            // same name, the typed value first and the double form later, so a consumer that
            // builds a key-to-value map keeps only whichever entry it takes last.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_DiameterChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_DiameterChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_DiameterFont_FONT) == StatusInt.Success)
                diList.Add("Symbol_DiameterFont_FONT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_DiameterType_INTEGER) == StatusInt.Success)
                diList.Add("Symbol_DiameterType_INTEGER=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_LowerPrefixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_LowerPrefixChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_LowerSuffixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_LowerSuffixChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_MainPrefixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_MainPrefixChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_MainSuffixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_MainSuffixChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_PlusMinusChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_PlusMinusChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_PlusMinusType_INTEGER) == StatusInt.Success)
                diList.Add("Symbol_PlusMinusType_INTEGER=" + dValue.ToString());
            // PrefixCellName_MSWCHAR and SuffixCellName_MSWCHAR appear only in this double pass.
            // Any value printed for them comes from GetDoubleProp, not from GetStringProp.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_PrefixCellName_MSWCHAR) == StatusInt.Success)
                diList.Add("Symbol_PrefixCellName_MSWCHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_PrefixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_PrefixChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_PrefixFont_FONT) == StatusInt.Success)
                diList.Add("Symbol_PrefixFont_FONT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_PrefixType_INTEGER) == StatusInt.Success)
                diList.Add("Symbol_PrefixType_INTEGER=" + dValue.ToString());
            // Symbol_Prefix_TEMPLATEFLAG appears a second time here. The earlier line shows
            // True/False, while this one shows a number if GetDoubleProp succeeds.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_Prefix_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Symbol_Prefix_TEMPLATEFLAG=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_SuffixCellName_MSWCHAR) == StatusInt.Success)
                diList.Add("Symbol_SuffixCellName_MSWCHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_SuffixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_SuffixChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_SuffixFont_FONT) == StatusInt.Success)
                diList.Add("Symbol_SuffixFont_FONT=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_SuffixType_INTEGER) == StatusInt.Success)
                diList.Add("Symbol_SuffixType_INTEGER=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_Suffix_TEMPLATEFLAG) == StatusInt.Success)
                diList.Add("Symbol_Suffix_TEMPLATEFLAG=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_TolPrefixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_TolPrefixChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_TolSuffixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_TolSuffixChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_UpperPrefixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_UpperPrefixChar_CHAR=" + dValue.ToString());
            if (ds.GetDoubleProp(out dValue, DimStyleProp.Symbol_UpperSuffixChar_CHAR) == StatusInt.Success)
                diList.Add("Symbol_UpperSuffixChar_CHAR=" + dValue.ToString());
            // ExtensionLine_LineStyle_LINESTYLE was first read with GetLineStyleProp near the top
            // and is read again here with GetDoubleProp. Up to two lines can carry this key, and
            // this is the last line the method can append.
            if (ds.GetDoubleProp(out dValue, DimStyleProp.ExtensionLine_LineStyle_LINESTYLE) == StatusInt.Success)
                diList.Add("ExtensionLine_LineStyle_LINESTYLE=" + dValue.ToString());
        }
      
   
   
}
