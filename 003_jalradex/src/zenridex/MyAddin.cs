/*
 * Declares design-file event hooks and native entry points for a MicroStation add-in.
 * BentleyEvents keeps one managed NewDesignFileEvent handler in a static field. SetEventHandlers
 * attaches it to MyAddin, and ClearEventHandlers later detaches that very delegate instance.
 * Imports binds functions from the MicroStation native libraries through P/Invoke, setting the
 * calling convention and string marshalling for each function.
 */
using System;
using System.Runtime.InteropServices;

namespace zenridex
{
    internal sealed class BentleyEvents
    {
        /// <summary>
        /// Holds the attached delegate, since removing an event handler needs the same instance;
        /// null marks that nothing is attached.
        /// </summary>
        private static Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler s_managedEventHandler;

        /// <summary>
        /// The signature matches Imports.HandleDesignFileEvent, the delegate type for the native
        /// new-design-file callback.
        /// </summary>
        private static void HandleMdlDesignFileEvent(string filename, int state)
        {
            String msg;

            msg = String.Format("HandleMdlDesignFileEvent: file = '{0}' state = {1}", filename, state);
        }

        private static void MyAddin_NewDesignFileEvent(Bentley.MstnPlatformNET.AddIn sender, Bentley.MstnPlatformNET.AddIn.NewDesignFileEventArgs eventArgs)
        {
            string msg = string.Format("MyAddin_NewDesignFileEvent: sender = {0}, file = '{1}' state = {2}", sender.ToString(), eventArgs.Name, eventArgs.WhenCode.ToString());
        }
        private static void VerifyMdlDescriptor()
        {
            IntPtr p;
            // Validate the current MDLDESC from the managed side
            p = MyAddin.GetMdlDescriptor();

            // And from the unmanaged side
            p = Imports.mdlSystem_getCurrMdlDesc();
        }
        /// <summary>
        /// Calling this twice without ClearEventHandlers in between overwrites the field, and only
        /// the latest delegate can then be detached.
        /// </summary>
        internal static void SetEventHandlers()
        {
            // Create the event handler
            s_managedEventHandler =
            new Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler(MyAddin_NewDesignFileEvent);

            // Attach the event handler
            zenridex.MyAddin.NewDesignFileEvent += s_managedEventHandler;
        }
        internal static void ClearEventHandlers()
        {
            if (null != s_managedEventHandler)
            {

                // Detach the event handler
                zenridex.MyAddin.NewDesignFileEvent -= s_managedEventHandler;
                // Clearing the field makes a second call a no-op.
                s_managedEventHandler = null;
            }
        }
    }
    internal sealed class Imports
    {
        internal const int SYSTEM_NEW_DESIGN_FILE = 1;
        /// <summary>
        /// A delegate of this type handed to native code must stay referenced by the caller for as
        /// long as native code may call it, because the garbage collector does not track native
        /// references.
        /// </summary>
        internal delegate void HandleDesignFileEvent(string filename, int state);
        /// <summary>
        /// Binds the native mdlSystem_setFunction under a managed name tied to its use with a
        /// design-file callback.
        /// </summary>
        [DllImport("USTATION.DLL", EntryPoint = "mdlSystem_setFunction", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr mdlSystem_setNewDesignFileFunction
     (int functionType, HandleDesignFileEvent eventDelegate);

        [DllImport("USTATION.DLL", EntryPoint = "mdlSystem_getCurrMdlDesc", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr mdlSystem_getCurrMdlDesc();

        /// <summary>
        /// CharSet.Ansi marshals designFile as a single-byte ANSI string, while the model name is
        /// passed as a raw pointer.
        /// </summary>
        [DllImport("STDMDLBLTIN.DLL", EntryPoint = "mdlSystem_newDesignFileAndModel", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        internal static extern Int32 mdlSystem_newDesignFileAndModel(string designFile, System.IntPtr modelName);

        /// <summary>
        /// Unlike the other string import here, the cell name is marshalled as UTF-16.
        /// </summary>
        [DllImport("STDMDLBLTIN.DLL", EntryPoint = "mdlCell_deleteInLibrary", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        internal static extern Int32 mdlCell_deleteInLibrary(string cellName);

        /// <summary>
        /// The Point3d structs are passed by reference, so native code can write into them. edP is
        /// passed as a 64-bit value, and both of these functions use Cdecl, unlike the StdCall
        /// imports above.
        /// </summary>
        [DllImport("stdmdlbltin.dll", EntryPoint = "mdlElmdscr_distanceAtPoint", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 mdlElmdscr_distanceAtPoint(ref Double distance, ref Bentley.Interop.MicroStationDGN.Point3d position,
            ref Bentley.Interop.MicroStationDGN.Point3d tangent, System.Int64 edP,
            ref Bentley.Interop.MicroStationDGN.Point3d inputPoint, Double inputTolerance);

        [DllImport("stdmdlbltin.dll", EntryPoint = "mdlElmdscr_pointAtDistance", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 mdlElmdscr_pointAtDistance(ref Bentley.Interop.MicroStationDGN.Point3d position, ref Bentley.Interop.MicroStationDGN.Point3d tangent,
            Double inputDistance, System.Int64 edP, Double inputTolerance);
    }
}
