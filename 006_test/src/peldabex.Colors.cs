using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;

using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.Interop.MicroStationDGN;

using Color = System.Drawing.Color;



public static partial class peldabex
{
  /// <summary>
  /// Gets the description of the active colortable  
  /// </summary>
  /// <returns></returns>
  public static string ColorTable_Description()
  {
    return DgnColorMap.GetColorTableDescription(ActiveDgnFile);
  }

  /// <summary>
  /// Gets all colors of the active colortable
  /// </summary>
  /// <returns></returns>
  public static string[] ColorTable_List()
  {

    DgnColorMap mca = ActiveDgnFile.GetColorMap();

    List<string> sl = new List<string>();
    // The table has 256 entries, indices 0 to 255, and each is formatted as "R:G:B", for example
    // "255:0:0".
    for (int x = 0; x < 256; x++)
    {
      RgbColorDef c = mca.GetColor(x);
      string sx = c.R.ToString() + ":" + c.G.ToString() + ":" + c.B.ToString();
      sl.Add(sx);
    }

    return sl.ToArray();

  }
  /// <summary>
  /// Gets all colors of the active colortable of a specific dgn file
  /// </summary>
  /// <param name="DGN"></param>
  /// <returns></returns>
  public static string[] ColorTable_List(DgnFile DGN)
  {
    List<string> sl = new List<string>();
    // A null file gives an empty array rather than an exception.
    if (DGN == null)
    {
      return sl.ToArray();
    }
    DgnColorMap mca = DGN.GetColorMap();


    for (int x = 0; x < 256; x++)
    {
      RgbColorDef c = mca.GetColor(x);
      string sx = c.R.ToString() + ":" + c.G.ToString() + ":" + c.B.ToString();
      sl.Add(sx);
    }

    return sl.ToArray();

  }

  /// <summary>
  /// Gets all colors of the active colortable of a specific dgn file
  /// </summary>
  /// <param name="extDGN"></param>
  /// <returns></returns>
  public static string[] ColorTable_ListBIM(string extDGN)
  {
    List<string> sl = new List<string>();
    if (!File.Exists(extDGN))
    {
      return sl.ToArray();
    }

    try
    {
      // Each colour returned by GetColors is unpacked by ExtractRGB and added as "R:G:B".
      foreach (int rgbLong in ActiveApplication.OpenDesignFileForProgram(extDGN, true).ExtractColorTable().GetColors())
      {
        int red = -1;
        int green = -1;
        int blue = -1;
        ExtractRGB(rgbLong, ref red, ref green, ref blue);

        string sx = red.ToString() + ":" + green.ToString() + ":" + blue.ToString();
        sl.Add(sx);
      }
    }
    catch
    {

    }
    return sl.ToArray();
  }

  /// <summary>
  /// Extracts RGB from RGBLong
  /// </summary>
  /// <param name="RGBLong"></param>
  /// <param name="r"></param>
  /// <param name="g"></param>
  /// <param name="b"></param>
  private static void ExtractRGB(int RGBLong, ref int r, ref int g, ref int b)
  {
    int i = RGBLong;
    // n is 256, so the packed integer is read as one byte per channel with red lowest. For example
    // 0x0000FF gives r=255, g=0, b=0.
    int n = Convert.ToInt32("100", 16);
    r = (int)i % n;
    i = i / n;
    g = (int)i % n;
    i = i / n;
    b = (int)i % n;
  }

  /// <summary>
  /// Gets all colors of the active colortable of a specific dgn file
  /// </summary>
  /// <param name="extDGN"></param>
  /// <returns></returns>
  public static string[] ColorTable_List(string extDGN)
  {
    List<string> sl = new List<string>();
    if (!File.Exists(extDGN))
    {
      return sl.ToArray();
    }

    DgnFile DGN = Bentley.DgnPlatformNET.DgnFile.Create
      (DgnDocument.CreateForLocalFile(extDGN),
                          DgnFileOpenMode.ReadOnly).DgnFile;

    StatusInt stI;
    // A load failure gives an empty array, the same result as a missing file.
    if (DGN.LoadDgnFile(out stI) != DgnFileStatus.Success)
    {
      return sl.ToArray();
    }

    DgnColorMap mca = DGN.GetColorMap();



    for (int x = 0; x < 256; x++)
    {
      RgbColorDef c = mca.GetColor(x);
      string sx = c.R.ToString() + ":" + c.G.ToString() + ":" + c.B.ToString();
      sl.Add(sx);
    }

    return sl.ToArray();

  }

  /// <summary>
  /// Gets all colors of a ctb-file 
  /// </summary>
  /// <param name="CTB_File"></param>
  /// <returns></returns>
  public static string[] ColorTable_List(string CTB_File, bool ExternCTB)
  {
    List<string> sl = new List<string>();


    if (!File.Exists(CTB_File))
    {
      return sl.ToArray();
    }
    bool erster = true;
    string ersterWert = "";
    try
    {

      byte[] bytes = File.ReadAllBytes(CTB_File);



      // The first 768 bytes are read as 256 RGB triplets. A shorter file throws inside the try,
      // and the colours gathered so far are returned without the first entry appended.
      for (int x = 0; x < 256 * 3; x = x + 3)
      {
        string s_Red = bytes[x].ToString();
        string s_Green = bytes[x + 1].ToString();
        string s_Blue = bytes[x + 2].ToString();
        string s_Rgb = s_Red + ":" + s_Green + ":" + s_Blue;
        if (erster)
        {
          ersterWert = s_Rgb;
          erster = false;
        }
        else
        {
          sl.Add(s_Rgb);
        }

      }
      // The first triplet is moved to the end, so entry i of the result comes from file triplet
      // i+1. For example, file entries [c0, c1, ..., c255] become [c1, ..., c255, c0].
      sl.Add(ersterWert);

    }
    catch
    {
    }


    return sl.ToArray();

  }






  /// <summary>
  /// Gets closest color in the actual colortable of a specific rgb
  /// </summary>
  /// <param name="rgbValue"></param>
  /// <returns></returns>
  private static int ColorTable_FindClosestColour(int rgbValue)
  {
    Bentley.Interop.MicroStationDGN.ColorTable ct = ActiveApplication.ActiveDesignFile.ExtractColorTable();

    return ct.FindClosestColor(rgbValue);
  }

  /// <summary>
  /// Converts a color to rgb
  /// in a int-value
  /// </summary>
  /// <param name="colour"></param>
  /// <returns></returns>
  public static int Color_ToRgb_int(System.Drawing.Color colour)
  {
    // Alpha is forced to 255, so the result is the packed ARGB value with full opacity, e.g. pure
    // red gives 0xFFFF0000 as a negative int.
    return Color.FromArgb(colour.R, colour.G, colour.B).ToArgb();
  }

  /// <summary>
  /// Gets a int-color from e
  ///   <SylavioUtilitiesCS.BARTUtilitiesCS.DBColor>
  /// system color
  /// </summary>
  /// <param name="input"></param>
  /// <returns></returns>
  public static int GetColor(string input)
  {
    try
    {
      // A bracketed "[r,g,b]" input returns a packed ARGB int. BYLAYER, BYLEVEL and "NACH EBENE"
      // give -1, BYCELL gives -2, and other text is parsed as a colour index.
      if (input.Contains("["))
      {
        byte red = Byte.Parse(input.Replace("[", "").Replace("]", "").Split(',')[0]);
        byte green = Byte.Parse(input.Replace("[", "").Replace("]", "").Split(',')[1]);
        byte blue = Byte.Parse(input.Replace("[", "").Replace("]", "").Split(',')[2]);



        Color c = Color.FromArgb(red, green, blue);
        return c.ToArgb();
      }
      else
      {
        if (input.Contains("|"))
        {
          // Input containing "|" always yields 0.
          return 0;
        }
        else
        {
          if (input.ToUpper() == "BYLAYER" || input.ToUpper() == "BYLEVEL" || input.ToUpper() == "NACH EBENE")
          {
            return -1;
          }
          else
          {
            if (input.ToUpper() == "BYCELL")
            {
              return -2;
            }
            else
            {
              return int.Parse(input);
            }

          }
        }
      }



    }
    catch
    {
    }

    // Parse failures also land here, so 0 cannot be told apart from a real colour index of 0.
    return 0;
  }



}
