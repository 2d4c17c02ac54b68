/*
 * Extension helpers for filling text templates, filtering distinct items by key, starting an
 * external program and capturing its output, showing an input box and drawing an image with
 * reduced opacity.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using peldabex.Enums;
using Microsoft.VisualBasic;

namespace peldabex.Utilities
{
  public static class Tools
  {
    public static string PropertyToStringFormat(this object o, string format)
    {
      // An object with Name "A" and Count 3 turns "$(Name)-$(Count)" into "A-3"; tokens that name
      // no public property stay as they are.
      var s = format;
      var type = o.GetType();
      var propInfos = type.GetProperties();
      foreach (var pi in propInfos)
      {
        // Replaces each "$(Name)" token with that property's value; a null property value becomes
        // an empty string.
        s = s.Replace("$(" + pi.Name + ")", pi.GetValue(o)?.ToString() ?? "");
      }

      return s;
    }

    public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source,
      Func<TSource, TKey> keySelector)
    {
      HashSet<TKey> seenKeys = new HashSet<TKey>();
      foreach (TSource element in source)
      {
        // HashSet.Add returns false for a key seen before, so only the first element for each key
        // is yielded, in source order and lazily as the caller enumerates.
        if (seenKeys.Add(keySelector(element)))
        {
          yield return element;
        }
      }
    }


    [Obsolete()]
    public static bool cc_ProcessStart(this string filename, bool withMessage = true)
    {
      // Runs with no arguments and discards the captured output.
      return cc_ProcessStart(filename, "", out string _, withMessage);
    }
    [Obsolete()]
    public static bool cc_ProcessStart(this string filename, string arguments, out string message, bool withMessage = true)
    {
      message = "";
      if (string.IsNullOrEmpty(filename))
        return false;
      // This accepts the "NAME:rest" form that ExpandConfigurationVariable resolves; an empty
      // expansion returns false.
      filename = ConfigurationHelper.ExpandConfigurationVariable(filename);
      if (string.IsNullOrEmpty(filename))
        return false;
      if (File.Exists(filename))
      {
        try
        {
          // All three streams are redirected and no window is created, so standard output becomes
          // the returned message.
          var processStartInfo = new ProcessStartInfo
          {
            FileName = filename,
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            Arguments = arguments,
            CreateNoWindow = true
          };
          var proc = new Process {StartInfo = processStartInfo};
          try
          {
            proc.Start();
            // Closing standard input lets a program that reads input see its end instead of
            // waiting.
            proc.StandardInput.Close();
            proc.BeginErrorReadLine();
            // Reads all of stdout and blocks until the process closes it; stderr is drained in the
            // background.
            message = proc.StandardOutput.ReadToEnd();
          }
          catch (Exception ex)
          {
            // A failure to start is recorded in the message, and the method returns false.
            message = ex.Message + Environment.NewLine + @"Datei: [" +
                      processStartInfo.FileName + @"]" + Environment.NewLine;
            // This inner failure returns false without showing a message, even when withMessage is
            // true.
            return false;
          }
        }
        catch (Exception ex)
        {
          // The outer catch covers failures outside starting and reading, and reports them through
          // MessageHelper when withMessage is set.
          message = message + @"Datei: [" + filename + @"] konnte nicht geöffnet werden!" +
                    Environment.NewLine + ex.Message;
          if (withMessage)
          {
            MessageHelper.ShowMessage("Datei: [" + filename + "] konnte nicht geöffnet werden!", ex.Message, true,
                                      StatusEnum.Error);
          }
          return false;
        }
      }
      else
      {
        message = message + @"Datei: [" + filename + @"] konnte nicht gefunden werden!" +
                  Environment.NewLine;
        if (withMessage)
        {
          MessageHelper.ShowMessage("Datei: [" + filename + "] konnte nicht gefunden werden!", "", true,
            StatusEnum.Error);
        }
        return false;

      }
      // True means the output was read to its end; the process is not waited for and its exit code
      // is not checked.
      return true;
    }


    [Obsolete()]
    public static string InputBox(string Prompt, string Title, string Default)
    {
      // Delegates to the modal Visual Basic input box.
      return Interaction.InputBox(Prompt, Title, Default);
    }

    public static System.Drawing.Image SetOpacity(System.Drawing.Image original, float opacity)
    {
      Bitmap bmp = new Bitmap(original.Width, original.Height);
      Graphics g = Graphics.FromImage(bmp);
      // Matrix33 scales the alpha channel, so opacity 0.5 halves each pixel's alpha and 1 keeps
      // it; the new bitmap belongs to the caller.
      System.Drawing.Imaging.ColorMatrix cmx = new System.Drawing.Imaging.ColorMatrix { Matrix33 = opacity };
      System.Drawing.Imaging.ImageAttributes iax = new System.Drawing.Imaging.ImageAttributes();
      iax.SetColorMatrix(cmx, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
      g.DrawImage(original, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, iax);
      g.Dispose();
      return bmp;
    }

  }

}
