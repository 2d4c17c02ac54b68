using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using Element = Bentley.DgnPlatformNET.Elements.Element;
using TextElement = Bentley.Interop.MicroStationDGN.TextElement;
using DimensionElement = Bentley.DgnPlatformNET.Elements.DimensionElement;
using DimensionStyle = Bentley.DgnPlatformNET.DimensionStyle;

public static partial class peldabex
{
  /// <summary>
  /// Returns the margins of a text element or its textstyle
  /// </summary>
  /// <param name="e"></param>
  /// <returns></returns>
  public static Bentley.Interop.MicroStationDGN.Point2d Element_txBorderMargins(Element e)
  {
    // Zero margins are the result for every element that is not plain text; only text reads its
    // margins from the text style.
    Bentley.Interop.MicroStationDGN.Point2d p = new Bentley.Interop.MicroStationDGN.Point2d();
    p.X = 0;
    p.Y = 0;
    if (e.ElementType == MSElementType.Text)
    {
      return elementTextStyle(e).BorderMargins;
    }
    return p;
  }

  /// <summary>
  /// Returns the name of the font of a textstyle/textelement
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static string Element_FontName(Element Element)
  {
    // The element id is read here; a text node's sub-elements are picked by their type below.
    long ID = (long)Element.ElementId;
    Bentley.Interop.MicroStationDGN.Element elm = Element_GetInteropElement(Element);

    if (Element.ElementType == MSElementType.Text)
    {
      return ((TextElement)elm).TextStyle.Font.Name;
    }
    if (Element.ElementType == MSElementType.TextNode)
    {

      // A text node has no single font, so its sub-elements are walked and the first text element
      // supplies the font.
      Bentley.Interop.MicroStationDGN.ElementEnumerator elenum = elm.AsComplexElement().GetSubElements();
      while (elenum.MoveNext())
      {
        if (elenum.Current.IsTextElement())
        {
          // The first text sub-element ends the search; if none is found, control
          // falls through to the empty-string result at the end.
          return ((TextElement)elenum.Current.Clone()).TextStyle.Font.Name;
        }
      }
    }
    if (Element.ElementType == MSElementType.Attribute)
    {
      return elm.AsTagElement().Font.Name;
    }
    if (Element.ElementType == MSElementType.Dimension)
    {
      // The dimension style's font property is read, but an empty name is still returned for
      // dimensions.
      DimensionStyle ds = ((DimensionElement)Element).GetDimensionStyle();

      uint pValue = 0;

      ds.GetFontProp(out pValue, DimStyleProp.Text_Font);

      return "";
    }
    // Empty string means the element type carries no font name here.
    return "";
  }
  /// <summary>
  /// Gets the fonttype of a textelement/textstyle
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns> 
  public static int Element_FontType(Element Element)
  {
    long ID = (long)Element.ElementId;
    Bentley.Interop.MicroStationDGN.Element elm = Element_GetInteropElement(Element);

    // SharedCell serves as the starting value, but the result stays -1 unless one of the branches
    // below sets founded.
    MsdFontType foundFont = MsdFontType.SharedCell;
    bool founded = false;

    if (Element.ElementType == MSElementType.Text)
    {
      foundFont = ((TextElement)elm).TextStyle.Font.Type;
      founded = true;
    }

    if (Element.ElementType == MSElementType.TextNode)
    {
      Bentley.Interop.MicroStationDGN.ElementEnumerator elenum = elm.AsComplexElement().GetSubElements();
      while (elenum.MoveNext())
      {
        // Unlike the font-name lookup, this loop does not stop at the first match, so the last
        // text sub-element decides the type.
        if (elenum.Current.IsTextElement())
        {
          foundFont = ((TextElement)elenum.Current.Clone()).TextStyle.Font.Type;
          founded = true;
        }
      }
    }
    if (Element.ElementType == MSElementType.Attribute)
    {
      foundFont = elm.AsTagElement().Font.Type;
      founded = true;
    }
    if (Element.ElementType == MSElementType.Dimension)
    {
      foundFont = MsdFontType.SharedCell;
      founded = true;
    }

    // Result codes: 1 TrueType, 2 Rsc, 3 Shx, 0 for dimensions, and -1 for unsupported elements or
    // any other font type.
    if (founded)
    {
      if (foundFont == MsdFontType.TrueType)
      {
        return 1;
      }
      else
      {
        if (foundFont == MsdFontType.Rsc)
        {
          return 2;
        }
        else
        {
          if (foundFont == MsdFontType.Shx)
          {
            return 3;
          }
          else
          {
            if (foundFont == MsdFontType.SharedCell)
            {
              return 0;
            }
          }

        }
      }
    }
    return -1;
  }

  /// <summary>
  /// Gets the id of the font of a text element or its textstyle
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static int Element_FontId(Element Element)
  {
    long ID = (long)Element.ElementId;
    Bentley.Interop.MicroStationDGN.Element elm = Element_GetInteropElement(Element);

    if (Element.ElementType == MSElementType.Text)
    {
      return ((TextElement)elm).TextStyle.Font.ID;
    }
    if (Element.ElementType == MSElementType.TextNode)
    {

      Bentley.Interop.MicroStationDGN.ElementEnumerator elenum = elm.AsComplexElement().GetSubElements();
      while (elenum.MoveNext())
      {
        if (elenum.Current.IsTextElement())
        {
          return ((TextElement)elenum.Current.Clone()).TextStyle.Font.ID;
        }
      }
    }
    if (Element.ElementType == MSElementType.Attribute)
    {
      return elm.AsTagElement().Font.ID;
    }
    // Dimensions always give 0 here; the font property is read but not used.
    if (Element.ElementType == MSElementType.Dimension)
    {
      DimensionStyle ds = ((DimensionElement)Element).GetDimensionStyle();

      uint pValue = 0;

      ds.GetFontProp(out pValue, DimStyleProp.Text_Font);

      return 0;
    }
    // -1 marks an element type without a font id.
    return -1;

  }

  /// <summary>
  /// Returns if the text element or its textstyle has a background
  /// </summary>
  /// <param name="e"></param>
  /// <returns></returns>
  public static bool Element_txBackGround(Element e)
  {
    if (e.ElementType == MSElementType.Text)
    {
      return elementTextStyle(e).BorderAndBackgroundVisible;
    }
    return false;
  }

  /// <summary>
  /// Returns all levels in all the elements in a cell
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static string Element_LevelNamesInCellCellname(Element Element)
  {
    // Level names are kept in first-seen order with duplicates removed, so a cell whose children
    // use levels A, B, A yields "A,B".
    List<string> foundedNames = new List<string>();

    if (Element.ElementType == MSElementType.CellHeader)
    {
      // Only direct children are visited, and anything that is not a cell header gives an empty
      // string.
      foreach (var el in Element.GetChildren().ToArray())
      {
        string name = Element_Level_Name(el);
        if (!foundedNames.Contains(name))
        {
          foundedNames.Add(name);
        }
      }
    }

    return string.Join(",", foundedNames.ToArray());

  }

  /// <summary>
  /// Returns the cellname of a shared or unshared cell
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static string Element_Cellname(Element Element)
  {
    if (Element.ElementType == MSElementType.SharedCell)
    {
      return AsSharedCellElement(Element).CellName;
    }
    else
    {
      if (Element.ElementType == MSElementType.CellHeader)
      {
        // Only cells whose type name is "ZELLE" (compared case-insensitively) are read as a cell
        // element; any other cell header returns its type name instead.
        if (Element.TypeName.ToUpper() == "ZELLE")
        {
          return AsCellElement(Element).CellName;
        }
        else
        {
          return Element.TypeName;
        }

      }
    }
    return "";
  }

  /// <summary>
  /// Returns the scale of a shared or unshared cell
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static DPoint3d Element_CellScale(Element Element)
  {
    if (Element.ElementType == MSElementType.SharedCell)
    {
      return (DPoint3d)AsSharedCellElement(Element).Scale;
    }
    else
    {
      if (Element.ElementType == MSElementType.CellHeader)
      {
        if (Element.TypeName.ToUpper() == "ZELLE")
        {
          return (DPoint3d)AsCellElement(Element).Scale;
        }
      }
    }
    // The (0,0,0) scale stands for "not a cell", so the X/Y/Z helpers below return 0 for such
    // elements.
    return new DPoint3d(0, 0, 0);
  }

  /// <summary>
  /// Returns the cellscale-X value of a shared or unshared cell
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static double Element_CellScaleX(Element Element)
  {
    return Element_CellScale(Element).X;
  }

  /// <summary>
  /// Returns the cellscale-Y value of a shared or unshared cell
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static double Element_CellScaleY(Element Element)
  {
    return Element_CellScale(Element).Y;
  }
  /// <summary>
  /// Returns the cellscale-Z value of a shared or unshared cell
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static double Element_CellScaleZ(Element Element)
  {
    return Element_CellScale(Element).Z;
  }


  /// <summary>
  /// Returns the element-point(s) of a single non compexelement 
  /// or all elements of a complexelement
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static List<Bentley.Interop.MicroStationDGN.Point3d> Element_Points(Element Element)
  {
    // Cell headers are collected non-recursively and every other element recursively, so a cell
    // yields only its own points, not those of its children.
    if (Element.ElementType == MSElementType.CellHeader)
    {
      return Element_Points(
        new List<Bentley.Interop.MicroStationDGN.Element>() { Element_GetInteropElement(Element) }, false);
    }
    else
    {
      return Element_Points(
        new List<Bentley.Interop.MicroStationDGN.Element>() { Element_GetInteropElement(Element) }, true);
    }
  }


  /// <summary>
  /// Returns the points of the element-vertexes of the element
  /// If recursive (for complex elements), all point of the subelements are 
  /// also included
  /// </summary>
  /// <param name="Element"></param>
  /// <param name="recursive"></param>
  /// <returns></returns>
  public static List<Bentley.Interop.MicroStationDGN.Point3d> Element_Points(Element Element, bool recursive)
  {
    return Element_Points(new List<Bentley.Interop.MicroStationDGN.Element>() { Element_GetInteropElement(Element) }, recursive);
  }



  /// <summary>
  /// Moving element to the view
  /// N/S/O/W
  /// factor = 1 do nothing, 2 = +100%, 0.1 = -90%
  /// </summary>
  /// <param name="Element"></param>
  /// <param name="Factor"></param>
  /// <param name="SelectElement"></param>
  /// <returns></returns>
  public static bool Element_Zoom(Element Element, double Factor, bool SelectElement)
  {
    return Element_Zoom(Element_GetInteropElement(Element), Factor, SelectElement);
  }




  /// <summary>
  /// Changes attributes of elements who are selected, like 
  /// LV=<level>, 
  /// CO=<color>, 
  /// WT=<width>
  /// WT = 0 = MarkAsPlotOnly
  /// LC = <Linestyle>
  ///  change style;dx=0
  /// LINESTYLESCALE = change linestyle scale
  /// </summary>
  /// <param name="KeyInCommand"></param>
  /// <returns></returns>
  public static bool ElementsSelected_ChangeAttributes(string KeyInCommand)
  {
    bool result = true;
    // "mark" runs before the selection check, so it is keyed in even when the method then returns
    // false because nothing is selected.
    Session.Instance.Keyin("mark");

    if (Model_CountSelectedElements() == 0)
    {
      return false;
    }

    // Each line holds one KEY=value setting, and keys are matched case-insensitively. Unknown keys
    // are ignored, and a failing line shows a message box but does not stop the remaining lines.
    foreach (string command in KeyInCommand.Split('\n'))
    {
      string[] c = command.Split('=');

      if (c.Length > 0)
      {
        switch (c[0].ToUpper())
        {
          case "LV":
            if (SendKeyin(command) != 0)
            {
              System.Windows.Forms.MessageBox.Show
                ("Fehler beim Setzen der EBENE: \"" + command + "\"", "Eigenschaften ändern");
              result = false;
            }
            else
            {
              Session.Instance.Keyin("change level;dx=0");
            }
            break;
          case "CO":
            if (SendKeyin(command) != 0)
            {
              System.Windows.Forms.MessageBox.Show
                ("Fehler beim Setzen der Farbe: \"" + command + "\"", "Eigenschaften ändern");
              result = false;
            }
            else
            {
              Session.Instance.Keyin("change color element;dx=0");
            }
            break;
          case "LC":
            // The angle brackets are stripped from the line-style command only, so "LC=<Dashed>"
            // is sent as "LC=Dashed".
            if (SendKeyin(command.Replace("<", "").Replace(">", "")) != 0)
            {
              System.Windows.Forms.MessageBox.Show
                ("Fehler beim Setzen der LINIENART: \"" + command + "\"", "Eigenschaften ändern");
              result = false;
            }
            else
            {
              Session.Instance.Keyin("change style;dx=0");
            }
            // "dx=0" is sent for LC whether or not the style was set.
            SendKeyin("dx=0");
            break;
          case "WT":
            if (SendKeyin(command) != 0)
            {
              System.Windows.Forms.MessageBox.Show
                ("Fehler beim Setzen der STÄRKE: \"" + command + "\"", "Eigenschaften ändern");
              result = false;
            }
            else
            {
              Session.Instance.Keyin("change weight;dx=0");
            }
            break;
          case "LINESTYLESCALE":
            // A line that is exactly "LINESTYLESCALE" with no "=" makes c[1] go out of range.
            if (SendKeyin("change linestyle scale " + c[1]) != 0)
            {
              System.Windows.Forms.MessageBox.Show
                ("Fehler beim Setzen der LINIEN-SKALIERUNG: \"change linestyle scale" + c[1] + "\"",
                                  "Eigenschaften ändern");
              result = false;
            }
            else
            {
              SendKeyin("dx=0");
            }
            break;
          default:
            break;
        }
      }
    }
    return result;
  }

  /// <summary>
  /// Returns the roation of a shape or elipse element
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static double Element_RotZ(Element Element)
  {
    Bentley.Interop.MicroStationDGN.Element elm = Element_GetInteropElement(Element);
    double angle = 0;
    double x = 0;
    double y = 0;
    double s = 0;

    try
    {
      Matrix3d rm = Element_GetRotation(elm);
      // Any failure while decomposing the matrix is swallowed, and the angle then stays 0.
      ActiveApplication.Matrix3dIsXRotationYRotationZRotationScale(ref rm, ref x, ref y, ref angle, ref s);
    }
    catch (Exception er) { string m = er.Message; }
    return angle;

  }

  /// <summary>
  /// Returns the Rotation-Point (x,y,z) of the element
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static DPoint3d Element_Rot(Element Element)
  {
    Bentley.Interop.MicroStationDGN.Element elm = Element_GetInteropElement(Element);

    Matrix3d rm = Element_GetRotation(elm);
    double x = 0;
    double y = 0;
    double z = 0;
    double s = 0;
    // Unlike Element_RotZ, this call is not guarded, so a decomposition failure propagates to the
    // caller.
    ActiveApplication.Matrix3dIsXRotationYRotationZRotationScale(ref rm, ref x, ref y, ref z, ref s);
    return new DPoint3d() { X = x, Y = y, Z = z };

  }
  /// <summary>
  /// Returns the rotation-atrix of the element
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static Bentley.GeometryNET.DMatrix3d Element_GetRotation(Element Element)
  {
    Bentley.Interop.MicroStationDGN.Element elm = Element_GetInteropElement(Element);

    Matrix3d matrix3d = new Matrix3d();
    // Element types without a rotation get the identity matrix from the default branch.
    matrix3d = ActiveApplication.Matrix3dIdentity();

    switch (elm.Type)
    {
      case MsdElementType.Ellipse:
        return elm.AsEllipticalElement().Rotation.DMatrix3d_from_Matrix3d();

      case MsdElementType.CellHeader:
        return elm.AsCellElement().Rotation.DMatrix3d_from_Matrix3d();

      case MsdElementType.Conic:
        return elm.AsConeElement().Rotation.DMatrix3d_from_Matrix3d();

      case MsdElementType.Text:
        return elm.AsTextElement().Rotation.DMatrix3d_from_Matrix3d();

      case MsdElementType.TextNode:
        return elm.AsTextNodeElement().Rotation.DMatrix3d_from_Matrix3d();

      case MsdElementType.SharedCell:
        return elm.AsSharedCellElement().Rotation.DMatrix3d_from_Matrix3d();

      case MsdElementType.SharedCellDefinition:
        return elm.AsSharedCellDefinitionElement().Rotation.DMatrix3d_from_Matrix3d();

      case MsdElementType.Tag:
        return elm.AsTagElement().Rotation.DMatrix3d_from_Matrix3d();

      default:
        return matrix3d.DMatrix3d_from_Matrix3d();
    }
  }


  /// <summary>
  /// Returns the lastsaved datetime of a element
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static DateTime Element_Date(Element Element)
  {
    // Non-graphic elements and elements with ID64 0 both yield default(DateTime) rather than a
    // modification date.
    if (!Element.IsGraphics)
    {
      return new DateTime();
    }

    Bentley.Interop.MicroStationDGN.Element elm = Element_GetInteropElement(Element);
    if (elm.ID64 == 0)
    {
      return new DateTime();
    }
    return elm.DateLastModified;
  }

  /// <summary>
  /// Deletes the element
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static bool Element_delete(Element Element)
  {
    if (Element.DeleteFromModel() == StatusInt.Error)
    {
      return false;
    }
    return true;
  }




  /// <summary>
  /// Returns the dimensionstyle of a dimensionelement
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static DimensionStyle Element_DimensionStyle(Element Element)
  {
    if (Element.ElementType == MSElementType.Dimension)
    {
      return AsDimensionElement(Element).GetDimensionStyle();
    }
    return null;
  }

  /// <summary>
  /// Returns the DimensionStyle of a DimensionElement 
  /// (Copy for Access)
  /// </summary>
  /// <param name="Element"></param>
  /// <returns></returns>
  public static DimensionStyle Element_DimensionStyleC(Element Element)
  {
    if (Element.ElementType == MSElementType.Dimension)
    {
      return AsDimensionElement(Element).GetDimensionStyle();
    }
    return null;
  }





  /// <summary>
  /// Makes a screenshot of the element
  /// in width and height
  /// returns it as a image assigned by the return value
  /// </summary>
  /// <param name="Element"></param>
  /// <param name="Width"></param>
  /// <param name="Height"></param>
  /// <param name="DrawBackGround"></param>
  /// <returns></returns>
  public static System.Drawing.Image Element_GetPicture(Element Element, int Width, int Height, bool DrawBackGround)
  {
    Bentley.Interop.MicroStationDGN.Element elm = Element_GetInteropElement(Element);
    // The native enhanced-metafile handle is wrapped with deleteEmf set to true, so the Metafile
    // owns it and deletes it when disposed.
    return new System.Drawing.Imaging.Metafile(new System.IntPtr(elm.DrawToEnhancedMetafile(Width, Height, DrawBackGround)), true);


  }
}
