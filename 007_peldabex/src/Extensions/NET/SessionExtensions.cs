/*
 * Lets a Session open a DGN file for program use by passing the file name and open mode
 * (read-write by default) to DgnFileHelper.
 */
using System;

using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;

using peldabex.Utilities.NET;

namespace peldabex.Extensions.NET
{
    public static class SessionExtensions
    {
        public static DgnFile OpenDgnFileForProgram(this Session session, String filename, DgnFileOpenMode openMode = DgnFileOpenMode.ReadWrite)
        {
            return DgnFileHelper.OpenDgnFileForProgram(filename, openMode);
        }
    }
}
