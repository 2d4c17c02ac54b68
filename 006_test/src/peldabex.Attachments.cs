/*
 * Returns the active model's reference attachments as the platform collection, or checks the COM
 * interop attachment list of the active model reference for a given file.
 */
using System;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.MstnPlatformNET;
using Bentley.DgnPlatformNET;

public static partial class peldabex
{
    /// <summary>
    // Return Object: Attachments                    ////*
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static Bentley.DgnPlatformNET.DgnAttachmentCollection Attachments()
    {
        return ActiveModel.GetDgnAttachments();
    }

    /// <summary>
    /// Überprüft ob eine Datei bereits als Xref angehängt ist.
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static bool Attachment_Exists(string AttachmentFileName, string ModelName, string Logical_Name)
    {
        bool result = false;

        foreach (Attachment obj in Utilities.ComApp.ActiveModelReference.Attachments)
        {
            // Attachments whose file or model is missing are skipped; full paths are compared
            // upper-cased, so the match ignores case and the loop stops at the first hit.
            if ((!obj.IsMissingFile & !obj.IsMissingModel) && obj.DesignFile.FullName.ToUpper() == AttachmentFileName.ToUpper())
            {
                result = true;
                break;
            }
        }
        return result;
    }
}
