/*
 * Loads a 256-entry palette from the first 768 bytes of a file, read as consecutive red, green and
 * blue triples, and returns it with the first entry moved to the end; a missing file gives an
 * empty array.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace peldabex.Utilities
{
  public class ColorHelper
  {
    public static Color[] GetCTBFileColorTable(string ctbFileName)
    {
      var colors = new List<Color>();

      if (!File.Exists(ctbFileName))
        return colors.ToArray();
      var backgroundColor = new Color();
      try
      {
        //read all byte from ctb file
        var bytes = File.ReadAllBytes(ctbFileName);
        // If the file holds fewer than 768 bytes, the index throws and the empty catch swallows
        // it, so only the colors read so far come back, without the background entry.
        for (var i = 0; i < 768; i += 3)
        {
          var r = bytes[i];
          var g = bytes[i + 1];
          var b = bytes[i + 2];
          var color = Color.FromArgb(r, g, b);
          //first color is background color
          if (i == 0)
          {
            backgroundColor = color;
            continue;
          }
          colors.Add(color);
        }
        colors.Add(backgroundColor);//add backgroundcolor as last!
      }
      catch
      {
      }
      return colors.ToArray();
    }

    // ReSharper disable once UnusedMember.Local
    private static int FindClosestColor(int rgbValue)
    {
      return Active.DesignFile.ExtractColorTable().FindClosestColor(rgbValue);
    }
  }
}
