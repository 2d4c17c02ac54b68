/*
 * Reads the symbology and text properties of MicroStation elements and reduces them to strings or
 * numbers. Most methods return an empty string for cell headers, non-graphic elements or types
 * they do not handle. Values come from two APIs: DgnPlatformNET getters such as
 * ElementPropertiesGetter and ElementColor, and COM interop elements obtained through
 * Element_GetInteropElement or looked up by id in the element's model reference. Color and weight
 * use UInt32.MaxValue as the by-level marker, and fill color uses -1 and -2. Such values come back
 * as cc_allgemein markers unless an effective value from Element_Level is requested.
 * Element_Weight_Set is the one method here that writes to the model; the rest only read.
 */
using System;
using System.Collections.Generic;
using Bentley.DgnPlatformNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.MicroStation.Com;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.Interop.MicroStationDGN.Settings;
using System.Windows.Media;
using Element = Bentley.Interop.MicroStationDGN.Element;
using DgnAttachment = Bentley.Interop.MicroStationDGN.DgnAttachment;
using DgnModel = Bentley.Interop.MicroStationDGN.DgnModel;
using Model = Bentley.Interop.MicroStationDGN.Model;
using ModelReference = Bentley.Interop.MicroStationDGN.ModelReference;
using SharedCellDefinition = Bentley.DgnPlatformNET.Elements.SharedCellDefinition;
using SharedCellOccurrenceReference = Bentley.Interop.MicroStationDGN.SharedCellReference;

public static partial class peldabex
{
    /// <summary>
    /// returns the name of the level of the given element
    /// </summary>
    /// <param name="ele"></param>
    /// <returns></returns>
    public static string Element_Level_Name(Bentley.DgnPlatformNET.Elements.Element ele)
    {
        // Non-graphic elements, cell headers and the type names listed below all return "" before
        // any level lookup is attempted.
        if (!ele.IsGraphics) { return ""; }
        // The enum name is upper-cased so that the string comparisons below match whatever casing
        // ToString produces.
        string typeName = ele.ElementType.ToString().ToUpper();
        if (ele.ElementType == MSElementType.CellHeader) return "";
        if (typeName == "MICROSTATION") return "";
        if (typeName == "RASTERHIERARCHY") return "";
        if (typeName == "RASTERREFERENCE") return "";
        if (typeName == "REFERENCEATTACHMENT") return "";
        // Text elements whose content, upper-cased by the DgnPlatform Element_Text overload,
        // equals "PATTERN CONTROL ELEMENT" are excluded as well.
        if (typeName == "TEXT")if (Element_Text(ele).ToUpper() == "PATTERN CONTROL ELEMENT") return "";
        ElementPropertiesGetter p = new ElementPropertiesGetter(ele);
        LevelHandle moeglicheAktiveEbene = null;
        // Any failure while reading the level id or resolving it is swallowed, which leaves the
        // handle null so that the method returns "".
        try
        {
            LevelId em = p.Level;
            // The level id is resolved through the level cache of the element's own model
            // reference, not through the active model.
            moeglicheAktiveEbene = ele.DgnModelRef.GetLevelCache().GetLevel(em);
        }
        catch { }
        if (ele.ElementType != MSElementType.CellHeader)
        {
            if (moeglicheAktiveEbene == null) return "";
            string moeglicherAktiverEbenenName = moeglicheAktiveEbene.Name;
            if (moeglicherAktiverEbenenName == "") 
                return "";
            return moeglicherAktiverEbenenName;
        }
        return "";
    }
    ///<summary>
    ///returns the typename of the element
    ///</summary>
    public static string Element_Type(Bentley.DgnPlatformNET.Elements.Element ele)
    {
        return ele.TypeName;
    }
    /// <summary>
    /// Maps a raw type number to a name through TypeNum2Name without needing an element.
    /// </summary>
    public static string Element_Type(int typNumber)
    {
        return TypeNum2Name(typNumber);
    }
    /// <summary>
    /// returns the type of the element (example: by default it returns "Line" for a line element)
    /// _T will be changed to the name of the Type; 
    /// _# will be changed to the integer number of the type; 
    /// _N will be changed to the MicroStation name of the type; 
    /// _D will be changed to the MicroStation description of the type.
    ///</summary>
    public static string Element_Type(Bentley.DgnPlatformNET.Elements.Element ele, string NameNumberTypeDescription)
    {
        string typName = ele.TypeName;
        int typNumber=(int)ele.ElementType;
        string typeNumberAsString = typNumber.ToString();
        string typeAsString = ele.ElementType.ToString();
        string typDescription = ele.Description;

        // An empty template gives the plain TypeName. Otherwise the tokens are replaced in the
        // order _N, _#, _T, _D, so "_N (_#)" on an element with TypeName "Line" and type number 3
        // yields "Line (3)". Text inserted by an earlier replacement is scanned by the later ones,
        // so a name containing "_D" would itself be replaced.
        if (NameNumberTypeDescription == "") return typName;
        string result = NameNumberTypeDescription;
        result = result.Replace("_N", typName);
        result = result.Replace("_#", typeNumberAsString);
        result = result.Replace("_T", typeAsString);
        result = result.Replace("_D", typDescription);

        return result;
    }
    ///<summary>
    ///returns the typenumber of the element
    ///</summary>
    public static int Element_TypeNr(Bentley.DgnPlatformNET.Elements.Element ele)
    {
        ElementPropertiesGetter p = new ElementPropertiesGetter(ele);
        // The returned number is the element type enum value cast to int.
        return (int)ele.ElementType;
    }
    ///<summary>
    ///returns the droppable state of the element
    ///</summary>
    public static bool Element_IsDroppableElement(Bentley.DgnPlatformNET.Elements.Element ele)
    {
        // The droppable, hidden, graphical and closed states are all read from the interop element
        // rather than from the DgnPlatform element.
        return Element_GetInteropElement(ele).IsDroppableElement();
    }
    ///<summary>
    ///returns the isHidden state of the element
    ///</summary>
    public static bool Element_IsHidden(Bentley.DgnPlatformNET.Elements.Element ele)
    {
        return Element_GetInteropElement(ele).IsHidden;
    }
    ///<summary>
    ///returns the IsGraphical state of the element
    ///</summary>
    public static bool Element_IsGraphical(Bentley.DgnPlatformNET.Elements.Element ele)
    {
        return Element_GetInteropElement(ele).IsGraphical;
    }
    ///<summary>
    ///returns the GraphicGroup (uint) of the element
    ///</summary>
    public static uint Element_GraphicGroup(Bentley.DgnPlatformNET.Elements.Element ele)
    {
        ElementPropertiesGetter p2 = new ElementPropertiesGetter(ele);
        return p2.GraphicGroup;
    }
    ///<summary>
    ///returns the IsClosedElement state of the element
    ///</summary>
    public static bool Element_IsClosedElement(Bentley.DgnPlatformNET.Elements.Element ele)
    {
        return Element_GetInteropElement(ele).IsClosedElement();
    }
    ///<summary>
    ///returns the ColorName of the element
    ///</summary>
    public static string Element_Color_Name(Bentley.DgnPlatformNET.Elements.Element ElementIn)
    {
        Bentley.DgnPlatformNET.Elements.Element Element = ElementIn;
        // Cell headers and non-graphic elements return "" without reading any color.
        if (Element.ElementType == MSElementType.CellHeader) return "";
        if (!Element.IsGraphics) return "";
        ElementColor m = new ElementColor(Element);
        m.Source.ToString();
        // The color source is checked first, so by-level and by-cell colors return the
        // cc_allgemein markers whatever index or RGB value is stored.
        ColorSource source = m.Source;
        if (source == ColorSource.ByLevel) return cc_allgemein.BYLEVEL;
        if (source == ColorSource.ByCell) return cc_allgemein.BYCELL;
        ColorType t = m.ElementColorType;
        if (t == ColorType.Undefined) return "";
        if (t == ColorType.ByIndex)
        {
            // Index 255 is reported as the background-color marker. Any other index comes back as
            // its number, so 7 gives "7".
            if (m.Index == 255) return cc_allgemein.BGCOLOR;
            return m.Index.ToString();
        }
        if (t == ColorType.ByGradient) return "GRADIENT";
        if (t == ColorType.ByRGB)
        {
            System.Drawing.Color rgb = m.Rgb;
            // For example, red 10, green 20 and blue 30 give "RGB:10:20:30", without the "[RGB]"
            // suffix that getRGBcolorStringFromInt adds.
            return "RGB:" + rgb.R + ":" + rgb.G + ":" + rgb.B;
        }
        // Book colors are reported as the book name and the color name joined by a colon.
        if (t == ColorType.ByBookColor) return m.BookName + ":" + m.ColorName;
        return "";
    }
  ///<summary>
    ///returns the ColorID of the element. If no Color was defined it can return the effective ColorID 
    ///</summary>
    public static string Element_Color_Name(Bentley.DgnPlatformNET.Elements.Element Element, bool withEffective)
    {
        // Unlike the one-argument overload, this reads the raw color number from
        // ElementPropertiesGetter and has no IsGraphics check.
        string colorIDStr = "";
        if (Element.ElementType == MSElementType.CellHeader) return "";
        ElementPropertiesGetter currentElementPropertiesGetter = new ElementPropertiesGetter(Element);
        try
        {
            colorIDStr = currentElementPropertiesGetter.Color.ToString();
        }
        catch (System.Exception x)
        {
            // A failing color read returns the exception message as the result, so callers can
            // receive arbitrary text here.
            colorIDStr = x.Message;
            return colorIDStr;
        }
        // UInt32.MaxValue, compared as the string "4294967295", marks a by-level color. When
        // withEffective is set, the level from Element_Level supplies its by-level color number
        // instead of the marker.
        if (colorIDStr == System.UInt32.MaxValue.ToString())
        {
            if (withEffective == false) return cc_allgemein.BYLEVEL;
           
            string effectiveColor = Convert.ToInt32( Element_Level(Element).GetByLevelColor().Color).ToString() ;
            return effectiveColor;
        }
        if (colorIDStr == "255") return cc_allgemein.BGCOLOR;
        // Values above 255 are treated as RGB and formatted by getRGBcolorStringFromInt, while 0
        // to 254 return their index text. A uint above Int32.MaxValue other than the by-level
        // marker makes Convert.ToInt32 throw OverflowException.
        int intColor2 = Convert.ToInt32(colorIDStr);
        if (intColor2 > 255)
        {
            return getRGBcolorStringFromInt((int)currentElementPropertiesGetter.Color);
        }
        return colorIDStr;
    }

    private static string getRGBcolorStringFromInt(int color)
    {
        // Values up to 255 yield "". Both callers here pass only values above 255.
        if (color <=255) return "";
        RgbaColorDef newColor = new RgbaColorDef(color);
         string colorstr= newColor.ToString();
        // The components come from an RgbaColorDef built from the packed integer, and "[RGB]" is
        // appended, giving for example "RGB:10:20:30[RGB]".
        return "RGB:" + newColor.R.ToString() + ":" + newColor.G.ToString() + ":" + newColor.B.ToString() + "[RGB]";
    }
    ///<summary>
    ///returns the FillColor of the element
    ///</summary>
    public static string Element_FillColor_Name(Bentley.DgnPlatformNET.Elements.Element Element, bool withEffective = false)
    {
        if (!Element.IsGraphics) return "";
        ElementColor currentElementColor = new ElementColor(Element);
        // Only shapes, ellipses and complex shapes can report a fill. The non-short-circuit &
        // evaluates all three comparisons, which has no side effect here.
        if ((
            (Element.ElementType != MSElementType.Shape) & 
            (Element.ElementType != MSElementType.Ellipse) &
            (Element.ElementType != MSElementType.ComplexShape)
            ) ) return "";
        Bentley.Interop.MicroStationDGN.Element currentElement = Element_GetInteropElement(Element);
        
        // The fill is read through the interop ClosedElement, and an unfilled element returns "".
        if (currentElement.IsClosedElement())
        {
            ClosedElement CE = (ClosedElement)currentElement;
            MsdFillMode ColorIBG = CE.FillMode;

            if (CE.FillMode == MsdFillMode.NotFilled) { return ""; }
            int VBALC = CE.FillColor;
            // Fill color -1 means by level and -2 means by cell. 255 is the background marker,
            // values above 255 are RGB, and smaller values are indices. When withEffective is set,
            // -1 returns the level's by-level color number instead of the marker.
            switch (VBALC)
            {
                case -1:
                    if (withEffective == false) return cc_allgemein.BYLEVEL;
                    return Convert.ToInt32(Element_Level(Element).GetByLevelColor().Color).ToString();
                case -2:
                    return cc_allgemein.BYCELL;
                case 255:
                    return cc_allgemein.BGCOLOR;
                default:
                    if (VBALC > 255) return getRGBcolorStringFromInt(VBALC);
                    return VBALC.ToString();
                   
            }
        }
        return "";
    }
    ///<summary>
    ///returns the weight of the element - don't use
    ///</summary>
    public static uint? Element_Weight_uint(Bentley.DgnPlatformNET.Elements.Element Element)
    {

        // The result starts at 0, so cell headers and failed reads both return 0 rather than null.
        uint? result = 0;
        if (Element.ElementType == MSElementType.CellHeader) return result;
        ElementPropertiesGetter currentElementPropertiesGetter = new ElementPropertiesGetter(Element);
        try
        {
            result = currentElementPropertiesGetter.Weight;
        }
        catch
        {
            return result;
        }
        return result;

    }

    ///<summary>
    ///set the weight of the element - don't use
    ///</summary>
    public static bool Element_Weight_Set(Bentley.DgnPlatformNET.Elements.Element Element, uint newWT)
    {
        // The copy is created from the same native element reference, given the new weight, and
        // then written over the original with ReplaceInModel. The weight must be applied before
        // the replace, or the stored element keeps its old weight.
        IntPtr elementRef = Element.GetNativeElementRef();
        ElementPropertiesSetter changeWtElementProperties = new ElementPropertiesSetter();
        changeWtElementProperties.SetWeight(newWT);
        Bentley.DgnPlatformNET.Elements.Element newCopy = Bentley.DgnPlatformNET.Elements.Element.GetFromElementRef((IntPtr)elementRef);
        changeWtElementProperties.Apply(newCopy);
        StatusInt replaceStatus = newCopy.ReplaceInModel(Element);

        // The copy is disposed after the replace whether or not the replace succeeded.
        newCopy.Dispose();


        // The result reports the status of the replacement.
        return (replaceStatus == StatusInt.Success);
    }
    ///<summary>
    ///returns the weight of the element - don't use
    ///</summary>
    public static string Element_Weight(Bentley.DgnPlatformNET.Elements.Element Element, bool withEffective = false)
    {

        // These header, table, view group and cell header types return "" before any weight is
        // read.
        switch (Element.ElementType)
        {
            case MSElementType.CellHeader:
            case MSElementType.DgnFileHeader:
            case MSElementType.DgnStoreHeader:
            case MSElementType.MicroStation:
            case MSElementType.Table:
            case MSElementType.ViewGroup:
                return "";
        }
        uint? currentActiveElementWeight = Element_Weight_uint(Element);
        string currentweight = "";
        if (currentActiveElementWeight.HasValue)
        {
            currentweight = currentActiveElementWeight.ToString();
        }

        // The weight is compared as text, and UInt32.MaxValue marks a by-level weight. When
        // withEffective is set, the marker is swapped for the level's ByLevelWeight number.
        if (currentweight == System.UInt32.MaxValue.ToString())
        {
            if (withEffective == false) return cc_allgemein.BYLEVEL;
            return Convert.ToInt32( Element_Level(Element).ByLevelWeight).ToString();
        }
        return currentweight;
    }
    public static LineStyleParameters Element_LineStyle(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        ElementPropertiesGetter p = new ElementPropertiesGetter(Element);
        // Any exception raised while reading the line style parameters yields null.
        try
        {
            return p.LineStyle;
        }
        catch
        {
            return null;
        }
    }
    ///<summary>
    ///returns the name of the model of the element
    ///</summary>
    public static string Element_Model_Name(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        return Element.DgnModel.ModelName;
    }
    public static LsMapEntry Element_LineStyleEntry(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        // Cell headers return null. Otherwise the active file's line style map is scanned linearly
        // for the entry whose StyleNumber equals the element's LineStyleId, and any exception also
        // yields null.
        if (Element.ElementType == MSElementType.CellHeader) return null;
        ElementPropertiesGetter p = new ElementPropertiesGetter(Element);
        try
        {
            foreach (LsMapEntry entr in ActiveDgnFile.GetLineStyleMap().GetLsMapEntries())
            {
                if (entr.StyleNumber == p.LineStyleId) return entr;
            }
        }
        catch
        {
            return null;
        }
        return null;
    }
    public static string Element_LineStyle_Name(Bentley.DgnPlatformNET.Elements.Element Element, Dictionary<int, string> Linestyles)
    {
        string LineStyleName = "";
        ElementPropertiesGetter currentElementPropertiesGetter = new ElementPropertiesGetter(Element);
        try
        {
            // TryGetValue sets LineStyleName to null when the id is not a key, so an unknown id
            // returns null, not "". Only an exception resets the name to "".
            Linestyles.TryGetValue(currentElementPropertiesGetter.LineStyleId, out LineStyleName);
        }
        catch
        {
            LineStyleName = "";
        }
        return LineStyleName;
    }
    public static string Element_LineStyle_Name(Bentley.DgnPlatformNET.Elements.Element Element, bool withEffective = false)
    {
        string currentElementLineStyle = "";
        // This excludes the same header, table, view group and cell header types as
        // Element_Weight.
        switch (Element.ElementType)
        {
            case MSElementType.CellHeader:
            case MSElementType.DgnFileHeader:
            case MSElementType.DgnStoreHeader:
            case MSElementType.MicroStation:
            case MSElementType.Table:
            case MSElementType.ViewGroup:
                return "";
        }
        ElementPropertiesGetter currentElementPropertiesGetter = new ElementPropertiesGetter(Element);
        currentElementLineStyle = currentElementPropertiesGetter.LineStyleId.ToString();
        int currentLineStyle = Convert.ToInt32(currentElementLineStyle);
        // The style id is compared as text with AttributeByLevelInt to detect a by-level style.
        if (currentElementLineStyle == AttributeByLevelInt.ToString())
        {
            if (withEffective == false) return cc_allgemein.BYLEVEL;
            //hole den effektiven Style
            LevelDefinitionLineStyle st = Element_Level(Element).GetByLevelLineStyle();

            // A negative by-level style is looked up by number in the active file's line style map
            // and returned by name. If no entry matches, or the style is not negative, its number
            // is returned as text.
            if (st.Style < 0)
            {
                //den anderen Style suchen
                foreach (LsMapEntry entr in ActiveDgnFile.GetLineStyleMap().GetLsMapEntries())
                {
                    if (entr.StyleNumber == st.Style) return entr.StyleName;
                }
            }
            currentElementLineStyle = st.Style.ToString();
            return currentElementLineStyle;
        }
        // Ids 0 to 7 are returned as the number in angle brackets, so 3 gives "<3>". The
        // non-short-circuit & evaluates both comparisons.
        if (currentLineStyle > -1 & currentLineStyle < 8) return "<" + currentElementLineStyle + ">";
        try
        {
            // Other ids are matched against the line style map by StyleNumber and returned by
            // name. No match gives "<? n?>", for example "<? 12?>" for id 12, and an exception
            // gives "?" followed by its message.
            foreach (LsMapEntry entr in ActiveDgnFile.GetLineStyleMap().GetLsMapEntries())
            {
                if (entr.StyleNumber == currentElementPropertiesGetter.LineStyleId) return entr.StyleName;
            }
            currentElementLineStyle = "<? " + currentLineStyle.ToString() + "?>";
        }
        catch (System.Exception x)
        {
            currentElementLineStyle = "?" + x.Message;
            return currentElementLineStyle;
        }
        return currentElementLineStyle;
    }
    public static double Element_LineStyle_Scale(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        ElementPropertiesGetter currentElementPropertiesGetter = new ElementPropertiesGetter(Element);
        // There is no exception handling here, unlike in Element_LineStyle, so a failing read
        // propagates to the caller.
        return currentElementPropertiesGetter.LineStyle.Scale;
    }
    public static string Element_Style(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        Bentley.Interop.MicroStationDGN.Element currElement = Element_GetInteropElement(Element);
        // Text, multiline and dimension elements each take their style from a different source,
        // and every other type returns "".
        if (Element.ElementType == MSElementType.Text) return Element_TextStyle(Element);
        if (Element.ElementType == MSElementType.MultiLine)
        {
            Bentley.DgnPlatformNET.MultilineStyle ms = null;
            // The multiline style is read at index 0, and its name is returned.
            ms = AsMultilineElement(Element).GetStyle(ms, 0);
            return ms.GetName();
        }
        if (Element.ElementType == MSElementType.Dimension) return Element_DimensionStyle(Element).Name;
        return "";
    }
    public static string Element_Text(Element Element)
    {
        // This overload works on interop elements, whose type enum is MsdElementType. The
        // DgnPlatform overload below covers the same kinds of element.
        if (Element.Type == MsdElementType.Text)
        {
            return Element.AsTextElement().Text;
        }
        else if (Element.Type == MsdElementType.TextNode)
        {
            Bentley.Interop.MicroStationDGN.TextNodeElement tn = Element.AsTextNodeElement();
            string text = "";
            string lf = "\n";
            // Interop text lines are 1-based, and each line, including the last, is followed by
            // "\n". Lines "A" and "B" therefore give "A\nB\n".
            for (int tlline = 1; tlline <= tn.TextLinesCount; tlline++)
            {
                text = text + tn.get_TextLine(tlline) + lf;
            }
            return text;
        }
        else if (Element.Type == MsdElementType.Tag)
        {
            return Element.AsTagElement().Value.ToString();
        }
        else if ( Element.Type== MsdElementType.Dimension)
        {
            string currentDimText = "";
            Bentley.Interop.MicroStationDGN.DimensionElement currentDimElement = Element.AsDimensionElement();
            // Dimension segments are 1-based. The first actual value is formatted with
            // cc_allgemein.cc_ToString and later values with plain ToString, joined by commas, so
            // values 1.5 and 2 give cc_ToString(1.5) + ",2".
            for (int i = 1; i <= currentDimElement.SegmentsCount; i++)
            {
                if (currentDimText == "")
                {currentDimText=cc_allgemein.cc_ToString(currentDimElement.get_ActualValue(i));
                }
                else
                {
                    currentDimText = currentDimText + "," + currentDimElement.get_ActualValue(i).ToString();
                }
            }
            return currentDimText;
        }
        else
        {
            return "";
        }
    }
    public static string Element_Text(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        string text = "";
        if (Element.ElementType == MSElementType.Text)
        {
            // Empty parts are skipped, and field support is not required, when the text parts are
            // enumerated.
            TextQueryOptions query = new TextQueryOptions();
            query.ShouldIncludeEmptyParts = false;
            query.ShouldRequireFieldSupport = false;
            Bentley.DgnPlatformNET.Elements.TextElement te2 = (Bentley.DgnPlatformNET.Elements.TextElement)Element;
            foreach (TextPartId partId in te2.GetTextPartIds(query))
            {
                TextBlock tb2 = te2.GetTextPart(partId);
                if (text == "")
                {
                    text = tb2.ToString();
                    return text;
                }
                text = text + "\n" + tb2.ToString();
            }
            return text;
        }
        else
        {
            // Non-text types are read through the interop element with the same id in the
            // element's own model reference.
            ModelReference mr = ActiveApplication.MdlGetModelReferenceFromModelRefP((long)Element.DgnModelRef.GetNative());
            // The element id is read as a 64-bit value so that GetElementByID64 finds the same
            // element in that model reference.
            long id = (long)Element.ElementId;
            Bentley.Interop.MicroStationDGN.Element currElement = mr.GetElementByID64(id);

            if (Element.ElementType == MSElementType.TextNode)
            {
                Bentley.Interop.MicroStationDGN.TextNodeElement tn = currElement.AsTextNodeElement();
                string lf = "\n";
                for (int tlline = 1; tlline <= tn.TextLinesCount; tlline++)
                {
                    text = text + tn.get_TextLine(tlline) + lf;
                }
                return text;
            }
            else if (Element.ElementType == MSElementType.Attribute)
            {
                // Attribute elements are read through the interop tag element, and its Value is
                // returned as text.
                return currElement.AsTagElement().Value.ToString();
            }
            else if (Element.ElementType == MSElementType.Dimension)
            {
                string currentDimText = "";
                // Dimension text is built from the segment values in the same way as in the
                // interop overload.
                Bentley.Interop.MicroStationDGN.DimensionElement currentDimElement = currElement.AsDimensionElement();
                for (int i = 1; i <= currentDimElement.SegmentsCount; i++)
                {
                    if (currentDimText == "")
                    {
                        currentDimText = cc_allgemein.cc_ToString(currentDimElement.get_ActualValue(i));
                    }
                    else
                    {
                        currentDimText = currentDimText + "," + currentDimElement.get_ActualValue(i).ToString();
                    }
                }
                return currentDimText;
            }
            else
            {
                return "";
            }
        }
    }
    public static double Element_TextHeight(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        long elementIDd = (long)Element.ElementId;
        Bentley.Interop.MicroStationDGN.Element currElement = Element_GetInteropElement(Element);
        // Text height comes from the interop text style, and attributes use the tag's Height.
        // Types without a branch here return 0.
        if (Element.ElementType == MSElementType.Text)
        {
            return ((Bentley.Interop.MicroStationDGN.TextElement)currElement).TextStyle.Height;
        }
        else if (Element.ElementType == MSElementType.TextNode)
        {
            ComplexElement complexElement = (ComplexElement)currElement.AsComplexElement();
            ElementEnumerator En = complexElement.GetSubElements();
            while (En.MoveNext())
            {
                // The first text sub-element gives the height. If there is none, the loop ends and
                // 0 is returned.
                if (En.Current.IsTextElement())
                {
                    // The sub-element is cloned before it is cast to an interop text element and
                    // its style is read.
                    return ((Bentley.Interop.MicroStationDGN.TextElement)En.Current.Clone()).TextStyle.Height;
                }
            }
        }
        else if (Element.ElementType == MSElementType.Attribute)
        {
            return currElement.AsTagElement().Height;
        }
        else if (Element.ElementType == MSElementType.Dimension)
        {
            Bentley.DgnPlatformNET.DimensionStyle theStyle = ((Bentley.DgnPlatformNET.Elements.DimensionElement)Element).GetDimensionStyle();
            uint value = 0;
            theStyle.GetFontProp(out value, DimStyleProp.Text_SHX_Font);
        }
        return 0;
    }
    public static string TextStyle_Property(Bentley.DgnPlatformNET.Elements.Element Element,TextStyleProperty prop)
    {
        // Only text elements are examined, and other types return "".
        if (Element.ElementType == MSElementType.Text)
        {
            Bentley.DgnPlatformNET.Elements.TextElement te = (Bentley.DgnPlatformNET.Elements.TextElement)Element;
            TextQueryOptions query = new TextQueryOptions();
            query.ShouldIncludeEmptyParts = false;
            query.ShouldRequireFieldSupport = false;
            foreach (TextPartId partId in te.GetTextPartIds(query))
            {
                TextBlock tb = te.GetTextPart(partId);
                // Each text part's style id is matched against the styles of the active file. The
                // first match returns the requested font property as text, and if no part's style
                // is found the result is "".
                UInt32 textSTyleID = tb.GetProperties().TextStyleId;
                foreach (DgnTextStyle Style in ActiveDgnFile.GetTextStyles())
                {
                    if ((long)textSTyleID == (long)Style.Id)
                    {
                        return Style.GetFontProperty(prop).ToString();
                    }
                }
            }
        }
        return "";
    }
    public static string Element_TextStyle(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        string text = "";
        // The cast throws InvalidCastException for anything that is not a text element, so callers
        // must pass text. Element_Style checks the type before calling.
        Bentley.DgnPlatformNET.Elements.TextElement te = (Bentley.DgnPlatformNET.Elements.TextElement)Element;
        TextQueryOptions query = new TextQueryOptions();
        query.ShouldIncludeEmptyParts = false;
        query.ShouldRequireFieldSupport = false;
        foreach (TextPartId partId in te.GetTextPartIds(query))
        {
            TextBlock tb = te.GetTextPart(partId);
            TextBlockProperties tbp = tb.GetProperties();
            // A part without a text style ends the whole method with "", which discards any names
            // gathered from earlier parts.
            if (!tbp.AsDgnTextStyleApplyable().HasTextStyle)
            {
                return "";
            }
            UInt32 textSTyleID = tbp.AsDgnTextStyleApplyable().TextStyleId;
            foreach (DgnTextStyle Style in TextStyleCollection_FromDGN())
            {
                // Matching style names from all parts are joined with tabs, so two parts that
                // share style "A" give "A\tA".
                if ((long)Style.Id == textSTyleID)
                {
                    if (text == "")
                    {
                        text = Style.Name;
                    }
                    else
                    {
                    text = text + "\t" + Style.Name;
                    }

                }
            }
        }
        return text;
    }
    public static double? Element_TextCharSpace(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        long elementIDd = (long)Element.ElementId;
        Bentley.Interop.MicroStationDGN.Element currElement = Element_GetInteropElement(Element);
        // Character spacing is read for text and attribute elements, and other types return NaN
        // rather than null.
        if (Element.ElementType == MSElementType.Text)
        {
            return ((Bentley.Interop.MicroStationDGN.TextElement)currElement).TextStyle.InterCharacterSpacing;
        }
        else if (Element.ElementType == MSElementType.Attribute)
        {
            return currElement.AsTagElement().InterCharacterSpacing;
        }
        return Double.NaN;
    }
    public static double Element_TextWidth(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        long elementIDd = (long)Element.ElementId;
        Bentley.Interop.MicroStationDGN.Element currElement = Element_GetInteropElement(Element);
        if (Element.ElementType == MSElementType.Text)
        {
            // Width follows the same rules as Element_TextHeight: text uses the interop style, a
            // text node uses its first text sub-element, attributes use the tag width, and other
            // types return 0.
            return ((Bentley.Interop.MicroStationDGN.TextElement)currElement).TextStyle.Width;
        }
        else if (Element.ElementType == MSElementType.TextNode)
        {
            ComplexElement complexElement = (ComplexElement)currElement.AsComplexElement();
            ElementEnumerator En = complexElement.GetSubElements();
            while (En.MoveNext())
            {
                if (En.Current.IsTextElement())
                {
                    return ((Bentley.Interop.MicroStationDGN.TextElement)En.Current.Clone()).TextStyle.Width;
                }
            }
        }
        else if (Element.ElementType == MSElementType.Attribute)
        {
            return currElement.AsTagElement().Width;
        }
        else if (Element.ElementType == MSElementType.Dimension)
        {
            Bentley.DgnPlatformNET.DimensionStyle theStyle = ((Bentley.DgnPlatformNET.Elements.DimensionElement)Element).GetDimensionStyle();
            uint value = 0;
            theStyle.GetFontProp(out value, DimStyleProp.Text_SHX_Font);
        }
        return 0;
    }
    public static string Element_FontJustificationGerman(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        long elementIDd = (long)Element.ElementId;
        Bentley.Interop.MicroStationDGN.Element currElement = Element_GetInteropElement(Element);
        if (Element.ElementType == MSElementType.Text)
        {
            Bentley.Interop.MicroStationDGN.TextElement textElement = (Bentley.Interop.MicroStationDGN.TextElement)currElement;
            int value = (int)textElement.TextStyle.Justification;

            // The justification enum is formatted by cc_allgemein.cc_ToString with the extra true
            // argument, and non-text elements return "".
            return cc_allgemein.cc_ToString(textElement.TextStyle.Justification,true);
        }
        return "";
    }
    public static Bentley.Interop.MicroStationDGN.TextStyle elementTextStyle(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        long elementIDd = (long)Element.ElementId;
        Bentley.Interop.MicroStationDGN.Element currElement = Element_GetInteropElement(Element);
        // A style is returned only for text elements, and all others get null.
        // Element_txAttributes and Element_txSlant call this only after their own text checks.
        if (Element.ElementType == MSElementType.Text)
        {
            Bentley.Interop.MicroStationDGN.TextElement textElement = (Bentley.Interop.MicroStationDGN.TextElement)currElement;
            return textElement.TextStyle;
        }
        return null;
    }
    public static int? Element_FontJustificationInt(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        long elementIDd = (long)Element.ElementId;
        Bentley.Interop.MicroStationDGN.Element currElement = Element_GetInteropElement(Element);
        // The justification is returned as its integer enum value: a text node gives its first
        // sub-element's, an attribute gives the tag's, and a dimension gives its first segment's.
        // A text node without sub-elements, a dimension without segments, or any other type
        // returns null.
        if (Element.ElementType == MSElementType.Text)
        {
            Bentley.Interop.MicroStationDGN.TextElement textElement = (Bentley.Interop.MicroStationDGN.TextElement)currElement;
            int value = (int)textElement.TextStyle.Justification;

            return (int)textElement.TextStyle.Justification;
        }
        else if (Element.ElementType == MSElementType.TextNode)
        {
            ComplexElement complexElement = (ComplexElement)currElement.AsComplexElement();
            ElementEnumerator En = complexElement.GetSubElements();
            while (En.MoveNext())
            {
                Bentley.Interop.MicroStationDGN.TextElement textElement = (Bentley.Interop.MicroStationDGN.TextElement)En.Current.Clone();
                return (int)textElement.TextStyle.Justification;
            }
        }
        else if (Element.ElementType == MSElementType.Attribute)
        {
            return (int)currElement.AsTagElement().Justification;
        }
        else if (Element.ElementType == MSElementType.Dimension)
        {
            Bentley.Interop.MicroStationDGN.DimensionElement dimElement = (Bentley.Interop.MicroStationDGN.DimensionElement)currElement;
            for (int i = 1; i <= dimElement.SegmentsCount; i++)
            {
                return (int)dimElement.get_TextJustificationPerSegment(i);
            }
        }
        return null;
    }
    public static string Element_FontJustification(Bentley.DgnPlatformNET.Elements.Element Element)
    {
        long elementIDd = (long)Element.ElementId;
        Bentley.Interop.MicroStationDGN.Element currElement = Element_GetInteropElement(Element);
        if (Element.ElementType == MSElementType.Text)
        {
            Bentley.Interop.MicroStationDGN.TextElement textElement = (Bentley.Interop.MicroStationDGN.TextElement)currElement;
            int value = (int)textElement.TextStyle.Justification;
            return cc_allgemein.cc_ToString(textElement.TextStyle.Justification);
        }
        else if (Element.ElementType == MSElementType.TextNode)
        {
            // Each sub-element's justification is formatted and followed by a comma, and the
            // trailing comma is trimmed, so "a,b," becomes "a,b".
            ComplexElement complexElement = (ComplexElement)currElement.AsComplexElement();
            ElementEnumerator En = complexElement.GetSubElements();
            string OutS = "";
            while (En.MoveNext())
            {
                Bentley.Interop.MicroStationDGN.TextElement textElement = (Bentley.Interop.MicroStationDGN.TextElement)En.Current.Clone();
                OutS = OutS +cc_allgemein.cc_ToString( textElement.TextStyle.Justification) + ",";
            }
            OutS = OutS.TrimEnd(',');
            return OutS;
        }
        else if (Element.ElementType == MSElementType.Attribute)
        {
            return cc_allgemein.cc_ToString(currElement.AsTagElement().Justification);
        }
        else if (Element.ElementType == MSElementType.Dimension)
        {
            string OutS = "";
            Bentley.Interop.MicroStationDGN.DimensionElement dimElement = (Bentley.Interop.MicroStationDGN.DimensionElement)currElement;
            // Dimension segments are 1-based and produce one justification per segment, joined in
            // the same way.
            for (int i = 1; i <= dimElement.SegmentsCount; i++)
            {
                OutS = OutS + cc_allgemein.cc_ToString(dimElement.get_TextJustificationPerSegment(i))+ ",";
            }
            OutS = OutS.TrimEnd(',');
            return OutS;
        }
        return "";
    }
    public static string Element_txAttributes(Bentley.DgnPlatformNET.Elements.Element e, char delimiter)
    { if (e.ElementType == MSElementType.Text) {
            return txAttributes(elementTextStyle(e), delimiter);
         }
        return "";
    }

    public static string txAttributes(Bentley.Interop.MicroStationDGN.TextStyle ts )
    { 
        // The single-argument overload separates the flags with a space.
        return txAttributes(ts, ' ');
    }
    public static string txAttributes(Bentley.Interop.MicroStationDGN.TextStyle ts, char delimiter)
    {
        string r= "";
        // Set flags are appended in a fixed order, each followed by the delimiter, and Trim
        // removes the trailing one. Bold and italic with ';' give "BOLD;ITALIC", and no flags give
        // "".
        if (ts.IsBold) r = r + "BOLD" + delimiter;
        if (ts.IsItalic) r = r + "ITALIC" + delimiter;
        if (ts.IsUnderlined) r = r + "UNDERLINED" + delimiter;
        if (ts.IsOverlined) r = r + "OVERLINED" + delimiter;
        if (ts.IsFractions) r = r + "FRACTIONS" + delimiter;
        if (ts.IsFixedSpacing) r = r + "FIXEDSPACING" + delimiter;
        if (ts.IsSuperscript) r = r + "SUPERSCRIPT" + delimiter;
        if (ts.IsSubscript) r = r + "SUBSCRIPT" + delimiter;
        r = r.Trim(delimiter);
        return r;
    }
    public static double Element_txSlant(Bentley.DgnPlatformNET.Elements.Element e)
    {
        if (e.ElementType == MSElementType.Text)
        {
            // The slant is converted from radians to degrees, so π/6 gives 30. Non-text elements
            // return 0.
            return  elementTextStyle(e).Slant*180/Math.PI;
        }
        return 0;
    }
}
