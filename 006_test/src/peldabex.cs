/*
 * Reads and writes MicroStation element properties, bridging the COM interop `Element` and the
 * DgnPlatformNET `Element` (aliased `DgnElement`). Most getters return display strings, where
 * non-graphical or unsupported elements yield "" or 0 and by-level or by-cell values become the
 * `cc_allgemein` markers. The setters guard the element first, assign the property, then call
 * `Rewrite` so the change is written back. `DgnElement` overloads usually convert to the interop
 * element by ID through `Element_GetInteropElement`, or read through a new
 * `ElementPropertiesGetter`. Lookups by ID run against the active model or model reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bentley.Interop.MicroStationDGN;
using System.Drawing.Imaging;
using Bentley.DgnPlatformNET;
using Bentley.GeometryNET;
using Bentley.MstnPlatformNET.XDataTree;

using ElementType = Bentley.Interop.MicroStationDGN.MsdElementType;
using Element = Bentley.Interop.MicroStationDGN.Element;
using DgnElement = Bentley.DgnPlatformNET.Elements.Element;
using DisplayableElement = Bentley.DgnPlatformNET.Elements.DisplayableElement;

public static partial class peldabex
{
    public const int AttributeByLevelInt = 0x7FFFFFFF;//2147483647;
    public const int AttributeByCellInt = 0x7FFFFFFE;//2147483646;
    public const int AttributeInvalidLinestyleInt = 0x7FFFFE00;//2147483392;
    public const int AttributeMinLineCode = 0;
    public const int AttributeMaxLineCode = 7;

    public static int Element_Class(Element ele)
    {
        return (int)ele.Class;
    }

    /// <summary>
    /// A tag element gives its own "definition=value". Any other element joins every attached tag
    /// as "name=value\", then trims the trailing backslashes: tags A=1 and B=2 give "A=1\B=2". The
    /// trim removes all trailing backslashes, so one that ends the last value is dropped as well.
    /// An element without tags returns `cc_allgemein.NOTAGS`.
    /// </summary>
    public static string Element_Tags(Element ele)
    {
        if (ele.Type == ElementType.Tag)
        {
            return ele.AsTagElement().TagDefinitionName + "=" + ele.AsTagElement().Value;
        }
        string tout = "";
        if (ele.HasAnyTags)
        {
            foreach (TagElement item in ele.GetTags())
            {
                // `Convert.ToString` turns a null tag value into an empty string, so the pair
                // still appears as "name=".
                string val = Convert.ToString(item.Value);
                tout = tout + item.TagDefinitionName + "=" + val + @"\";
            }
        }
        else
        {
            return cc_allgemein.NOTAGS;
        }
        tout = tout.TrimEnd(new char[] { '\\' });
        return tout;
    }


    public static string Element_Template(Element ele)
    {
        return "Template???";
    }

    public static string ActiveElementTemplate()
    {
        return ElementTemplateMgr.ActiveElementTemplatePath;
    }

    /// <summary>
    /// Returns false when the element is not displayable, when no template exists at the path, or
    /// when the library reports that applying the defaults failed.
    /// </summary>
    public static bool ApplyElementTemplate(string elementTemplatePath, DgnElement element, bool addTemplateReference)
    {
        DisplayableElement de = element as DisplayableElement;
        if (de == null)
            return false;
        Bentley.DgnPlatformNET.XDataTree.XDataTreeNode elementTemplateNode = ElementTemplateMgr.FindTemplateByPath(elementTemplatePath);

        return elementTemplateNode != null && element != null && ElementTemplateMgr.ApplyTemplateDefaultsToElement(ref element, elementTemplateNode, addTemplateReference);
    }

    /// <summary>
    /// For a tag this returns the ID of the element the tag is attached to, not `ParentID`. Any
    /// exception during the lookup yields "".
    /// </summary>
    public static string Element_ParentID(Element ele)
    {
        try
        {
            if (ele.Type == ElementType.Tag)
            {
                return ele.AsTagElement().BaseElement.ID.ToString();
            }

            return ele.ParentID.ToString();
        }
        catch { return ""; }
    }

    /// <summary>
    /// Walks up the parent chain and prepends each ID, so the outermost parent comes first. An
    /// element whose parent has ID 5, which in turn sits in ID 3, gives "3,5". An empty separator
    /// falls back to ",". The loop stops when looking up the next parent fails, which
    /// `GetElementOrNull` turns into null. The final `Substring` removes the separator that was
    /// appended after the last ID.
    /// </summary>
    public static string Element_ParentIDs(Element ele, string Seperator)
    {
        string tout = "";
        string T2 = Seperator;
        if (T2 == "")
        {
            T2 = ",";
        }
        long parentId = ele.ParentID;
        Element parent = GetElementOrNull(ele.ModelReference, parentId);
        while (parent != null)
        {
            tout = parent.ID + T2 + tout;
            parentId = parent.ParentID;
            parent = GetElementOrNull(parent.ModelReference, parentId);
        }
        if (tout != "")
        {
            tout = tout.Substring(0, tout.Length - T2.Length);
        }
        return tout;
    }

    /// <summary>
    /// `GetElementByID` takes the ID by ref. Every exception from the lookup becomes null, and the
    /// parent walk above depends on this to end.
    /// </summary>
    private static Element GetElementOrNull(ModelReference mr, long id)
    {
        try
        {
            return mr.GetElementByID(ref id);
        }
        catch { return null; }
    }

    /// <summary>
    /// Cell headers and non-graphical elements return "" instead of a level name.
    /// </summary>
    public static string Element_Level_Name(Element ele)
    {
        if (!ele.IsGraphical)
        {
            return "";
        }
        if (ele.Type == ElementType.CellHeader)
        {
            return "";
        }
        return ele.Level.Name;
    }

    public static string Element_Type(Element ele)
    {
        return TypeNum2Name(ele);
    }

    public static int Element_TypeNr(Element ele)
    {
        return (int)ele.Type;
    }

    /// <summary>
    /// Looks the element up in the active model with no try block, so a failed lookup reaches the
    /// caller. `Element_Exists` handles the same failure as false.
    /// </summary>
    public static bool Element_IsGraphical(long id)
    {
        return ActiveApplication.ActiveModelReference.GetElementByID64(id).IsGraphical;
    }

    public static bool Element_HasGraphicGroupNumber(long id)
    {
        return ActiveApplication.ActiveModelReference.GetElementByID64(id).GraphicGroup > 0;
    }

    /// <summary>
    /// The interop graphic group is read as an int and cast to uint.
    /// </summary>
    public static uint Element_GraphicGroup(Element ele)
    {
        return (uint)ele.GraphicGroup;
    }

    public static int Element_GraphicGroupFromId(long id)
    {
        return ActiveApplication.ActiveModelReference.GetElementByID64(id).GraphicGroup;
    }

    /// <summary>
    /// Existence is decided only by whether the ID lookup in the active model throws.
    /// </summary>
    public static bool Element_Exists(long id)
    {
        try
        {
            ActiveApplication.ActiveModelReference.GetElementByID64(id);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// An empty model name checks the active model. Otherwise the name is compared
    /// case-insensitively through `ToUpper`, and the first matching model is searched. Any
    /// exception, including a failed lookup, returns false.
    /// </summary>
    public static bool Element_Exists(long id, string Modell)
    {
        if (Modell == "")
        {
            return peldabex.Element_Exists(id);
        }
        try
        {
            if (peldabex.Model_Exists(Modell) == false)
            {
                return false;
            }
            foreach (ModelReference model in ActiveApplication.ActiveDesignFile.Models)
            {
                if (model.Name.ToUpper() == Modell.ToUpper())
                {
                    model.GetElementByID64(id);
                    return true;
                }
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    public static string Element_Color_Name(Element Element)
    {
        if (!Element.IsGraphical)
        {
            return "";
        }
        // -1 and -2 are the interop by-level and by-cell colour codes; indices up to 255 return the
        // index, RGB values only the "RGB:::" marker.
        if (Element.Color == -1)
        {
            return cc_allgemein.BYLEVEL;
        }
        if (Element.Color == -2)
        {
            return cc_allgemein.BYCELL;
        }
        if (Element.Color > 255)
        {
            return "RGB:::";
        }
        return Element.Color + "";
    }

    /// <summary>
    /// Only shapes, ellipses and complex shapes report a fill colour. Unfilled ones return "".
    /// Index 255 maps to `cc_allgemein.BGCOLOR` here, while `Element_Color_Name` returns "255" for
    /// the same index.
    /// </summary>
    public static string Element_FillColor_Name(Element Element)
    {
        if (!(Element.Type == ElementType.Shape || Element.Type == ElementType.Ellipse || Element.Type == ElementType.ComplexShape))
        {
            return "";
        }
        if (Element.IsClosedElement())
        {
            ClosedElement ce = (ClosedElement)Element;
            if (ce.FillMode == MsdFillMode.NotFilled)
            {
                return "";
            }
            int F_color = ce.FillColor;
            if (F_color == -1)
            {
                return cc_allgemein.BYLEVEL;
            }
            if (F_color == -2)
            {
                return cc_allgemein.BYCELL;
            }
            if (F_color == 255)
            {
                return cc_allgemein.BGCOLOR;
            }
            if (F_color > 255)
            {
                return "RGB:::";
            }
            return F_color + "";
        }
        return "";
    }

    /// <summary>
    /// Cells and non-graphical elements return "". -1 and -2 map to the by-level and by-cell
    /// markers, and any other weight is returned as its number.
    /// </summary>
    public static string Element_Weight(Element Element)
    {
        if (!Element.IsGraphical)
        {
            return "";
        }
        else if (Element.IsCellElement())
        {
            return "";
        }
        int Weight = Element.LineWeight;
        if (Weight == -1)
        {
            return cc_allgemein.BYLEVEL;
        }
        if (Weight == -2)
        {
            return cc_allgemein.BYCELL;
        }
        return Weight + "";
    }

    public static string Element_Model_Name(Element Element)
    {
        return Element.ModelReference.Name;
    }

    public static string Element_LineStyle_Name(Element Element)
    {
        if (!Element.IsGraphical)
        {
            return "";
        }
        return Element.LineStyle.Name;
    }

    public static double Element_LineStyle_Scale(Element Element)
    {
        return 0;
    }

    public static double Element_Scale(Element Element)
    {
        return 0;
    }

    /// <summary>
    /// Text returns its text style name, multilines the fixed marker "&lt;NC&gt;", and dimensions
    /// their dimension style name. Every other type returns "".
    /// </summary>
    public static string Element_Style(Element e)
    {
        if (e.Type == ElementType.Text)
        {
            return peldabex.Element_TextStyle(e);
        }
        if (e.Type == ElementType.MultiLine)
        {
            e.AsMultiLineElement();
            return "<NC>";
        }

        if (e.Type == ElementType.Dimension)
        {
            return e.AsDimensionElement().DimensionStyle.Name;
        }
        return "";
    }

    /// <summary>
    /// Text reads its style height, tags their own height, and dimensions the dimension style text
    /// height. Other types, including a text node without a text child, return 0.
    /// </summary>
    public static double Element_TextHeight(Element e)
    {
        long id = e.ID;
        if (e.Type == ElementType.Text)
        {
            TextElement te = (TextElement)e;
            return te.TextStyle.Height;
        }
        else if (e.Type == ElementType.TextNode)
        {
            ElementEnumerator ee = e.AsComplexElement().GetSubElements();
            Element iee;
            while (ee.MoveNext() == true)
            {
                iee = ee.Current;
                // The first text component of the node supplies the value; a node without one
                // falls through and returns 0.
                if (iee.Type == ElementType.Text)
                {
                    TextElement te = (TextElement)iee.Clone();
                    return te.TextStyle.Height;
                }
            }
        }
        else if (e.Type == ElementType.Tag)
        {
            TagElement te = e.AsTagElement();
            return te.Height;
        }
        else if (e.Type == ElementType.Dimension)
        {
            DimensionElement de = e.AsDimensionElement();
            return de.DimensionStyle.TextHeight;
        }
        return 0;
    }

    public static string Element_TextStyle(Element Element)
    {
        if (Element.Type == ElementType.Text)
        {
            return Element.AsTextElement().TextStyle.Name;
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Uses the same type dispatch as `Element_TextHeight`, but reads widths.
    /// </summary>
    public static double Element_TextWidth(Element e)
    {
        long id = e.ID;
        if (e.Type == ElementType.Text)
        {
            TextElement te = (TextElement)e;
            return te.TextStyle.Width;
        }
        else if (e.Type == ElementType.TextNode)
        {
            ElementEnumerator ee = e.AsComplexElement().GetSubElements();
            Element iee;
            while (ee.MoveNext() == true)
            {
                iee = ee.Current;
                if (iee.Type == ElementType.Text)
                {
                    TextElement te = (TextElement)iee.Clone();
                    return te.TextStyle.Width;
                }
            }
        }
        else if (e.Type == ElementType.Tag)
        {
            TagElement te = e.AsTagElement();
            return te.Width;
        }
        else if (e.Type == ElementType.Dimension)
        {
            DimensionElement de = e.AsDimensionElement();
            return de.DimensionStyle.TextWidth;
        }
        return 0;
    }

    /// <summary>
    /// Only a plain `Text` element qualifies; every other type, text nodes included, returns null.
    /// The value is read from the interop element found by ID.
    /// </summary>
    public static int? Element_NodeLineLength(DgnElement Element)
    {
        if (Element.ElementType != MSElementType.Text)
        {
            return null;
        }
        return Element_GetInteropElement(Element).AsTextElement().TextStyle.NodeLineLength;
    }

    /// <summary>
    /// This is the reverse of `Element_NodeLineLength`: only text nodes qualify, and all other
    /// types return null.
    /// </summary>
    public static double? Element_NodeLineSpacing(DgnElement Element)
    {
        if (Element.ElementType != MSElementType.TextNode)
        {
            return null;
        }
        return Element_GetInteropElement(Element).AsTextNodeElement().TextStyle.NodeLineSpacing;
    }

    /// <summary>
    /// Uses the same dispatch as the height and width getters. Dimensions report their style's
    /// overall font, and unsupported types return "".
    /// </summary>
    public static string Element_FontName(Element e)
    {
        long id = e.ID;
        if (e.Type == ElementType.Text)
        {
            TextElement te = (TextElement)e;
            return te.TextStyle.Font.Name;
        }
        else if (e.Type == ElementType.TextNode)
        {
            ElementEnumerator ee = e.AsComplexElement().GetSubElements();
            Element iee;
            while (ee.MoveNext() == true)
            {
                iee = ee.Current;
                if (iee.Type == ElementType.Text)
                {
                    TextElement te = (TextElement)iee.Clone();
                    return te.TextStyle.Font.Name;
                }
            }
        }
        else if (e.Type == ElementType.Tag)
        {
            TagElement te = e.AsTagElement();
            return te.Font.Name;
        }
        else if (e.Type == ElementType.Dimension)
        {
            DimensionElement de = e.AsDimensionElement();
            return de.DimensionStyle.OverallFont.Name;
        }
        return "";
    }

    /// <summary>
    /// Only normal cell headers and shared cells have a name; everything else returns "".
    /// </summary>
    public static string Element_Cellname(Element Element)
    {
        if (Element.Type == ElementType.CellHeader)
        {
            return Element.AsCellElement().Name;
        }
        if (Element.Type == ElementType.SharedCell)
        {
            return Element.AsSharedCellElement().Name;
        }
        return "";
    }

    /// <summary>
    /// Converts by 64-bit ID and always searches `ActiveModel`, whatever model the interop element
    /// belongs to. A lookup exception gives null.
    /// </summary>
    public static DgnElement Element_GetElement(Element bim_element)
    {
        var ele_id = bim_element.ID64;
        ElementId ei = new ElementId(ref ele_id);
        DgnModel mr = ActiveModel;
        try
        {
            var ele = mr.FindElementById(ei);
            return ele;
        }
        catch { return null; }
    }

    /// <summary>
    /// Finds the interop element by ID in the active model reference. If the lookup returns a text
    /// node or cell header while the `DgnElement` is not of that type, the direct children are
    /// searched for the same ID. A matching text node child is cast to `TextElement`, and null is
    /// returned when no child matches. The single `&amp;` evaluates both sides, which gives the
    /// same result as `&amp;&amp;` here.
    /// </summary>
    public static Element Element_GetInteropElement(DgnElement ele)
    {
        ModelReference active_mr = peldabex.ActiveApplication.ActiveModelReference;
        long eleId = (long)ele.ElementId;
        Element rbim = active_mr.GetElementByID(ref eleId);
        if (rbim.Type == ElementType.TextNode && ele.ElementType != MSElementType.TextNode)
        {
            ElementEnumerator ee = rbim.AsComplexElement().GetSubElements();
            Element iee;
            while (ee.MoveNext())
            {
                iee = ee.Current;
                if (iee.ID == eleId)
                {
                    return (TextElement)iee;
                }
            }
        }
        else if (rbim.Type == ElementType.CellHeader & ele.ElementType != MSElementType.CellHeader)
        {
            ElementEnumerator ee = rbim.AsComplexElement().GetSubElements();
            Element iee;
            while (ee.MoveNext())
            {
                iee = ee.Current;
                if (iee.ID == eleId)
                {
                    return iee;
                }
            }
        }
        else
        {
            return rbim;
        }
        return null;
    }

    /// <summary>
    /// Uses a non-recursive point list and takes its first entry. For a text node, or any type the
    /// switch in `Element_Points` does not handle, the list is empty and a default `Point3d` with
    /// all coordinates zero is returned.
    /// </summary>
    public static Point3d Element_Origin(Element Element)
    {
        List<Point3d> all_points = Element_Points(new List<Element>() { Element }, false);
        if (all_points.Count == 0)
        {
            return new Point3d();
        }
        return all_points[0];
    }

    public static List<Point3d> Element_Points(Element Element, bool recursive)
    {
        return Element_Points(new List<Element>() { Element }, recursive);
    }

    public static List<Point3d> Element_Points(Element Element)
    {
        return Element_Points(new List<Element>() { Element }, true);
    }

    /// <summary>
    /// `firstPointAdded` is true only while the element being processed is the first in the list.
    /// Chainable types (line, arc, line string, shape) add their start point only in that case;
    /// later ones add only their end or later vertices, as if each continued the previous one. Two
    /// lines (0,0)-(1,0) and (1,0)-(2,0) give [(0,0),(1,0),(2,0)]. Types not listed in the switch
    /// add nothing.
    /// </summary>
    public static List<Point3d> Element_Points(List<Element> Elements, bool recursive)
    {
        bool firstPointAdded = true;
        List<Point3d> points = new List<Point3d>();
        foreach (Element files2 in Elements)
        {
            // Each recursive call over the sub-elements starts with its own flag set to true. If
            // expanding the complex element throws, the exception is swallowed and the element
            // adds no points.
            if (files2.IsComplexElement() & recursive)
            {
                try
                {
                    Element[] complE = files2.AsComplexElement().GetSubElements().BuildArrayFromContents();
                    points.AddRange(Element_Points(complE.ToList(), recursive));
                }
                catch
                {
                }
            }
            else
            {
                switch (files2.Type)
                {
                    case ElementType.Text:
                        points.Add(((TextElement)(files2)).Origin);
                        break;
                    case ElementType.CellHeader:
                        points.Add(((CellElement)(files2)).Origin);
                        break;
                    case ElementType.SharedCell:
                        points.Add(((SharedCellElement)files2).Origin);
                        break;

                    case ElementType.Ellipse:
                        points.Add(((EllipseElement)(files2)).CenterPoint);
                        break;
                    case ElementType.Arc:
                        if (firstPointAdded)
                        {
                            points.Add(((ChainableElement)(files2.AsArcElement())).StartPoint);
                        }
                        firstPointAdded = false;
                        points.Add(((ChainableElement)(files2.AsArcElement())).EndPoint);
                        break;
                    case ElementType.Tag:
                        points.Add(((TagElement)(files2)).Origin);
                        break;
                    case ElementType.Line:
                        if (firstPointAdded)
                        {
                            points.Add(((LineElement)(files2)).StartPoint);
                        }
                        points.Add(((LineElement)(files2)).EndPoint);
                        break;
                    case ElementType.LineString:
                        // Vertex 0 is added only for the first element of the list; every other
                        // vertex is always added.
                        Point3d[] verticesLine = files2.AsVertexList().GetVertices();
                        for (int i = 0; i < verticesLine.Length; i++)
                        {
                            if (i == 0)
                            {
                                if (firstPointAdded)
                                {
                                    points.Add(verticesLine[i]);
                                }
                                firstPointAdded = false;
                            }
                            else
                            {
                                points.Add(verticesLine[i]);
                            }
                        }
                        break;
                    case ElementType.Shape:
                        Point3d[] vertices = ((ShapeElement)(files2)).GetVertices();
                        for (int i = 0; i < vertices.Length; i++)
                        {
                            if (i == 0)
                            {
                                if (firstPointAdded)
                                {
                                    points.Add(vertices[i]);
                                }
                                firstPointAdded = false;
                            }
                            else
                            {
                                points.Add(vertices[i]);
                            }
                        }
                        break;
                }
            }
            // Clearing the flag after every element makes only the first element contribute a
            // start point, even for cases such as `Line` that do not clear it themselves.
            firstPointAdded = false;
        }
        return points;
    }

    /// <summary>
    /// Shared cells and cell headers return their scale; all other elements return the zero vector
    /// (0,0,0).
    /// </summary>
    public static DPoint3d Element_CellScale(Element Element)
    {
        if (Element.Type == ElementType.SharedCell)
        {
            return AsPoint3d(Element.AsSharedCellElement().Scale);
        }

        if (Element.Type == ElementType.CellHeader)
        {
            return AsPoint3d(Element.AsCellElement().Scale);
        }

        return new DPoint3d(0, 0, 0);
    }

    /// <summary>
    /// Splits the element's rotation matrix into X, Y and Z rotations plus a scale through the
    /// application, and returns only the Z part.
    /// </summary>
    public static double Element_RotZ(Element e)
    {
        Matrix3d Rotation = Element_GetRotation(e);
        double X_rotations = 0;
        double Y_Rotation = 0;
        double Z_Rotation = 0;
        double Scale = 0;
        ActiveApplication.Matrix3dIsXRotationYRotationZRotationScale(ref Rotation, ref X_rotations, ref Y_Rotation, ref Z_Rotation, ref Scale);
        return Z_Rotation;
    }

    /// <summary>
    /// Types without a rotation, and any exception while reading one, fall back to the identity
    /// matrix.
    /// </summary>
    public static Matrix3d Element_GetRotation(Element e)
    {
        Matrix3d Rotation = new Matrix3d();
        Rotation = ActiveApplication.Matrix3dIdentity();
        try
        {
            switch (e.Type)
            {
                case ElementType.Ellipse:
                    return e.AsEllipticalElement().Rotation;
                case ElementType.CellHeader:
                    try
                    {
                        var rot = e.AsCellElement().Rotation;
                        return e.AsCellElement().Rotation;
                    }
                    catch { return Rotation; }
                case ElementType.Conic:
                    return e.AsConeElement().Rotation;
                case ElementType.Text:
                    return e.AsTextElement().Rotation;
                case ElementType.TextNode:
                    return e.AsTextNodeElement().Rotation;
                case ElementType.SharedCell:
                    return e.AsSharedCellElement().Rotation;
                case ElementType.SharedCellDefinition:
                    return e.AsSharedCellDefinitionElement().Rotation;
                case ElementType.Tag:
                    return e.AsTagElement().Rotation;
                default:
                    return Rotation;
            }
        }
        catch (Exception)
        {
            return Rotation;
        }
    }

    /// <summary>
    /// The element is looked up in the active model without a try block. With the second argument
    /// true, the `Metafile` owns the enhanced-metafile handle and releases it when disposed, so the
    /// caller should dispose the image.
    /// </summary>
    public static Image Element_GetPicture(long ElementID, int Width, int Height, bool DrawBackGround)
    {
        Element aa = peldabex.ActiveApplication.ActiveModelReference.GetElementByID64(ElementID);
        return new Metafile(new IntPtr(aa.DrawToEnhancedMetafile(Width, Height, DrawBackGround)), true);
    }

    //------------------Set Properties---------------------------------
    public static bool setElementLevel(Element element, System.Object lv)
    {
        // `lv` must not be null, because `ToString` runs before the try block. The guards leave
        // the element unchanged and return false when it is not graphical, is locked, or belongs
        // to a model whose name differs from the active one.
        if (lv.ToString() == "")
        {
            return false;
        }
        if (!element.IsGraphical)
        {
            return false;
        }
        if (element.IsLocked)
        {
            return false;
        }
        if (element.ModelReference.Name != ActiveModelReference().Name)
        {
            return false;
        }
        System.Type LevelType = lv.GetType();
        try
        {
            // An int selects the level by number and a string selects it by name. Any other type,
            // or an exception during lookup or rewrite, returns false.
            if (LevelType.Equals(typeof(int)))
            {
                element.Level = peldabex.ActiveDesignFile.Levels.FindByNumber((int)lv);
                element.Rewrite();
                return true;
            }
            else if (LevelType.Equals(typeof(string)))
            {
                element.Level = peldabex.ActiveDesignFile.Levels.Find((string)lv, null);
                element.Rewrite();
                return true;
            }
        }
        catch (Exception)
        {
        }
        return false;
    }

    public static bool setElementColor(Element element, System.Object co)
    {
        if (co.ToString() == "")
        {
            return false;
        }
        if (!element.IsGraphical)
        {
            return false;
        }
        if (element.IsLocked)
        {
            return false;
        }
        if (element.ModelReference.Name != ActiveModelReference().Name)
        {
            return false;
        }
        System.Type ColorType = co.GetType();
        try
        {
            // `Convert.ToInt32` accepts both numbers and numeric strings. Values from -1 to 256
            // are written, so "300" returns false while "-1" is applied. A non-numeric string
            // throws and returns false.
            int colorvalue = Convert.ToInt32(co);
            if (colorvalue < -1 | colorvalue > 256)
            {
                return false;
            }
            element.Color = colorvalue;
            element.Rewrite();
            return true;
        }
        catch (Exception)
        {
        }
        return false;
    }

    public static bool setElementLinestyle(Element element, System.Object ls)
    {
        if (ls.ToString() == "")
        {
            return false;
        }
        if (!element.IsGraphical)
        {
            return false;
        }
        if (element.IsLocked)
        {
            return false;
        }
        if (element.ModelReference.Name != ActiveModelReference().Name)
        {
            return false;
        }
        System.Type LinestyleType = ls.GetType();
        try
        {
            // Only a string line style name is applied; any other argument type returns false.
            if (LinestyleType.Equals(typeof(string)))
            {
                element.LineStyle = peldabex.ActiveDesignFile.LineStyles.Find((string)ls, null);
                element.Rewrite();
                return true;
            }
        }
        catch (Exception)
        {
        }
        return false;
    }

    public static bool setElementWeight(Element element, System.Object wt)
    {
        if (wt.ToString() == "")
        {
            return false;
        }
        if (!element.IsGraphical)
        {
            return false;
        }
        if (element.IsLocked)
        {
            return false;
        }
        if (element.ModelReference.Name != ActiveModelReference().Name)
        {
            return false;
        }
        System.Type WeightType = wt.GetType();
        try
        {
            // The `(string)` cast throws for any argument that is not a string, and the catch
            // turns that into false. Weights outside -1 to 32 are rejected before anything is
            // written.
            int LineWeight = cc_allgemein.cc_ToInt((string)wt);
            if (LineWeight < -1 | LineWeight > 32)
            {
                return false;
            }
            if (WeightType.Equals(typeof(string)))
            {
                element.LineWeight = LineWeight;
                element.Rewrite();
                return true;
            }
        }
        catch (Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Example: Math.PI gives 180.
    /// </summary>
    public static double Rad2Deg(double c)
    {
        return c * 180 / (Math.PI);
    }

    public static double Deg2Rad(double c)
    {
        return c * (Math.PI) / 180;
    }

    /// <summary>
    /// Uses a fixed tolerance of 0.000001. The comparison is strict, so a difference exactly equal
    /// to the precision counts as unequal.
    /// </summary>
    public static bool IsEqual(this double d, double d2)
    {
        return IsEqual(d, d2, 0.000001);
    }

    public static bool IsEqual(this double d, double d2, double precision)
    {
        return (Math.Abs(d - d2) < precision);
    }

    /// <summary>
    /// Rounds to the nearest 1/fraction with `Math.Round`, which sends midpoints to the even
    /// neighbour, then splits off the whole part. For 2.3 with 4: 9.2 rounds to 9, giving 2.25, so
    /// the whole part is 2 and 0.25/0.25 = 1, which yields "2 1/4". The fraction is not reduced:
    /// 2.5 with 4 gives "2 2/4". A whole result prints only the integer.
    /// </summary>
    public static string ConvertToFraction(this double d, int fraction)
    {
        double number = Math.Round(d * fraction) / fraction;

        double intpart = Math.Truncate(number);

        double decpart = (number - intpart) / (1d / fraction);

        if (decpart == 0)
            return intpart.ToString("0");
        else
            return intpart.ToString("0 ") + decpart.ToString("0") + "/" + Convert.ToString(fraction);
    }

    /// <summary>
    /// Cell headers return -3 and `uint.MaxValue` returns -1. Other values are reinterpreted bit
    /// for bit, so a colour above `int.MaxValue` comes back negative.
    /// </summary>
    public static int Element_Color_int(DgnElement ele)
    {
        if (ele.ElementType == MSElementType.CellHeader)
        {
            return -3;
        }
        var elep = new ElementPropertiesGetter(ele);
        var color = elep.Color;
        if (color == uint.MaxValue)
            return -1;
        return unchecked((int)color);
    }

    /// <summary>
    /// Maps the class enum by its name to 0 through 6, for example `Construction` gives 2. Any
    /// other name returns -1.
    /// </summary>
    public static int Element_Class(DgnElement ele)
    {
        var elep = new ElementPropertiesGetter(ele);
        DgnElementClass ec = elep.ElementClass;
        switch (ec.ToString())
        {
            case "Primary":
                return 0;
            case "PatternComponent":
                return 1;
            case "Construction":
                return 2;
            case "Dimension":
                return 3;
            case "PrimaryRule":
                return 4;
            case "LinearPatterned":
                return 5;
            case "ConstructionRule":
                return 6;
        }
        return -1;
    }

    /// <summary>
    /// Resolves the interop element by ID first; the tag string is then built exactly as in the
    /// interop overload.
    /// </summary>
    public static string Element_Tags(DgnElement ele)
    {
        return Element_Tags(Element_GetInteropElement(ele));
    }

    public static double Element_Transparency(DgnElement ele)
    {
        return new ElementPropertiesGetter(ele).Transparency;
    }

    public static int Element_DisplayPriority(DgnElement ele)
    {
        return new ElementPropertiesGetter(ele).DisplayPriority;
    }

    /// <summary>
    /// Returns how many elements `GetChildren` yields, which is 0 for an element without children.
    /// </summary>
    public static int Element_inCell(DgnElement ele)
    {
        return ele.GetChildren().ToArray().Length;
    }

    public static bool Element_IsCapped(DgnElement ele)
    {
        return new ElementPropertiesGetter(ele).IsCapped;
    }

    public static DVector3d Element_Thickness(DgnElement ele)
    {
        return new ElementPropertiesGetter(ele).Thickness;
    }

    public static bool Element_IsLocked(DgnElement ele)
    {
        return new ElementPropertiesGetter(ele).IsLocked;
    }

    public static DgnElement Element_from_Id(long IDl)
    {
        ElementId ID = new ElementId(ref IDl);
        DgnModel mr = ActiveModel;
        try
        {
            return mr.FindElementById(ID);
        }
        catch { return null; }
    }

    public static DgnElement Element_from_Id(ElementId id)
    {
        DgnModel mr = ActiveModel;
        try
        {
            return mr.FindElementById(id);
        }
        catch { return null; }
    }

    public static DgnElement Element_from_Id(ElementId id, DgnModel mr)
    {
        return mr.FindElementById(id);
    }

    public static double Element_Area(DgnElement ele)
    {
        return Element_Area(Element_GetInteropElement(ele));
    }

    /// <summary>
    /// Line and line string lengths are read through `LineElement.Length`, while shapes and
    /// ellipses use their perimeter. Other types return 0. If the interop lookup returns null,
    /// reading `Type` throws.
    /// </summary>
    public static double Element_Length(DgnElement ele)
    {
        Element bim_ele = Element_GetInteropElement(ele);
        switch (bim_ele.Type)
        {
            case ElementType.Line:
                return ((LineElement)bim_ele).Length;
            case ElementType.Shape:
                var shape_ele = bim_ele.AsShapeElement();
                return shape_ele.Perimeter();
            case ElementType.LineString:
                return ((LineElement)bim_ele).Length;
            case ElementType.Ellipse:
                return ((EllipseElement)bim_ele).Perimeter();
        }
        return 0;
    }

    /// <summary>
    /// Returns null for non-graphical elements, cell headers, and levels whose name is empty.
    /// </summary>
    public static LevelHandle Element_Level(DgnElement ele)
    {
        if (!ele.IsGraphics)
        {
            return null;
        }
        if (ele.ElementType == MSElementType.CellHeader)
        {
            return null;
        }
        var elep = new ElementPropertiesGetter(ele);
        var llid = elep.Level;
        var llh = ele.DgnModelRef.GetLevelCache().GetLevel(llid);
        if (ele.ElementType != MSElementType.CellHeader)
        {
            if (llh.Name == "")
            {
                return null;
            }
            else
            {
                return llh;
            }
        }
        else
        {
            return null;
        }
    }

    public static string Element_ID(DgnElement ele)
    {
        return ele.ElementId + "";
    }

    /// <summary>
    /// Returns "" when the element has no parent.
    /// </summary>
    public static string Element_ParentID(DgnElement ele)
    {
        string tout = "";
        if (ele.ParentElement != null)
        {
            tout = ele.ParentElement.ElementId.ToString();
        }

        return tout;
    }

    /// <summary>
    /// Follows `ParentElement` upward and prepends each ID, so the outermost parent comes first.
    /// Parents 7 and then 2 with separator ";" give "2;7". An empty separator falls back to ",".
    /// </summary>
    public static string Element_ParentIDs(DgnElement ele, string Seperator)
    {
        string tout = "";
        string T2 = Seperator;
        if (T2 == "")
        {
            T2 = ",";
        }

        DgnElement parent = ele.ParentElement;
        while (parent != null)
        {
            tout = parent.ElementId + T2 + tout;
            parent = parent.ParentElement;
        }

        if (tout != "")
        {
            tout = tout.Substring(0, tout.Length - T2.Length);
        }
        return tout;
    }
}
