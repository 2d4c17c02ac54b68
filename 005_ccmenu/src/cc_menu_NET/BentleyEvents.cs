/*
 * Subscribes a handler to the add-in's NewDesignFileEvent that writes the file name and event code
 * to debug output. SetEventHandlers keeps the delegate in a static field so that
 * ClearEventHandlers can remove that same instance. Imports declares native MicroStation entry
 * points and a delegate type for design-file notifications.
 */
using Bentley.DgnPlatformNET;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace cc_menu_NET
{
    /// <summary>
    /// This class subscribes to MicroStation events 
    /// </summary>
    internal sealed class BentleyEvents
    {
        /// <summary>
        /// Stores the subscribed delegate so it can be removed later; null means nothing is
        /// subscribed.
        /// </summary>
        private static Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler s_managedEventHandler;

        /// <summary>
        /// Its signature matches Imports.HandleDesignFileEvent, the callback type for native
        /// design-file notifications.
        /// </summary>
        private static void HandleMdlDesignFileEvent(string filename, int state)
        {
            string msg =
            string.Format(
                "HandleMdlDesignFileEvent: file = '{0}' state = {1}", filename, state);
            Debug.WriteLine(msg);
        }

        /// <summary>
        /// Debug.WriteLine is conditional on the DEBUG symbol, so release builds write nothing
        /// here.
        /// </summary>
        private static void MyAddin_NewDesignFileEvent(Bentley.MstnPlatformNET.AddIn sender, Bentley.MstnPlatformNET.AddIn.NewDesignFileEventArgs eventArgs)
        {
            string eventmessage =
                string.Format("MyAddin_NewDesignFileEvent: sender = {0}, file = '{1}' state = {2}",
                    sender.ToString(), eventArgs.Name, eventArgs.WhenCode.ToString());
            Debug.WriteLine(eventmessage);
        }

        private static void VerifyMdlDescriptor()
        {
            AddInMain.MyAddin.GetMdlDescriptor();
            Imports.mdlSystem_getCurrMdlDesc();
        }

        internal static void SetEventHandlers()
        {
            // Calling this twice subscribes twice, but the field keeps only the later delegate, so
            // one ClearEventHandlers call removes just that one.
            s_managedEventHandler = new Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler(MyAddin_NewDesignFileEvent);
            AddInMain.MyAddin.NewDesignFileEvent += s_managedEventHandler;
        }

        internal static void ClearEventHandlers()
        {
            // When nothing is stored, the method returns at once, so a second call does nothing.
            if (s_managedEventHandler == null) return;

            AddInMain.MyAddin.NewDesignFileEvent -= s_managedEventHandler;
            s_managedEventHandler = null;
        }
    }

    internal sealed class Imports
    {
        internal const int SYSTEM_NEW_DESIGN_FILE = 1;

        // Delegate to handle design file state notifications
        internal delegate void HandleDesignFileEvent(String filename, int state);

        /// <summary>
        /// Binds the native mdlSystem_setFunction under a different managed name. A delegate passed
        /// here must stay referenced while it is registered, or the runtime may collect it.
        /// </summary>
        [DllImport("USTATION.DLL", EntryPoint = "mdlSystem_setFunction", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr mdlSystem_setNewDesignFileFunction(int functionType, HandleDesignFileEvent eventDelegate);

        [DllImport("USTATION.DLL", CharSet = CharSet.Ansi, EntryPoint="mdlSystem_getCurrMdlDesc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr mdlSystem_getCurrMdlDesc();

        /// <summary>
        /// Marshals designFile as ANSI, while mdlCell_deleteInLibrary below marshals its name as
        /// Unicode.
        /// </summary>
        [DllImport("stdmdlbltin.dll", CharSet = CharSet.Ansi)]
        internal static extern int mdlSystem_newDesignFileAndModel(string designFile, IntPtr modelName);      

        [DllImport("stdmdlbltin.dll", CharSet = CharSet.Unicode)]
        internal static extern int mdlCell_deleteInLibrary(string cellName);
    }
}
