/*
 * Declares native MicroStation entry points that are called through P/Invoke.
 * mdlSystem_setFunction is exposed under a new name, with a delegate type for new-design-file
 * callbacks. A delegate passed to native code must stay referenced by the caller for as long as it
 * is registered. Calling conventions and character sets differ per library and must match the
 * native exports.
 */
using System;
using System.Runtime.InteropServices;

namespace cc_menu
{
    internal sealed class Imports
    {
        internal const int SYSTEM_NEW_DESIGN_FILE = 1;

        internal delegate void HandleDesignFileEvent(string filename, int state);

        [DllImport("USTATION.DLL", EntryPoint = "mdlSystem_setFunction", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr mdlSystem_setNewDesignFileFunction(int functionType, HandleDesignFileEvent eventDelegate);

        [DllImport("USTATION.DLL", EntryPoint = "mdlSystem_getCurrMdlDesc", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr mdlSystem_getCurrMdlDesc();

        [DllImport("STDMDLBLTIN.DLL", EntryPoint = "mdlSystem_newDesignFileAndModel", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        internal static extern int mdlSystem_newDesignFileAndModel(string designFile, IntPtr modelName);

        [DllImport("STDMDLBLTIN.DLL", EntryPoint = "mdlCell_deleteInLibrary", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        internal static extern int mdlCell_deleteInLibrary(string cellName);
    }
}
