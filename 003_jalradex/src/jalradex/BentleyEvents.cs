using Bentley.MstnPlatformNET;
using System;
using System.Runtime.InteropServices;

namespace jalradex
{
    /// <summary>
    /// The BentleyEvents class demonstrates developers' options for handling Bentley MicroStation Events via the .NET API.
    /// </summary>
    /// <example>
    /// <code>
    /// // the pinvoke equivalent is
    /// mdlSystem_setNewDesignFileFunction( MDLSYS_NEWDESIGNFILEEVENT, MyNewDesignEventHandler );
    /// </code>
    /// </example>
    internal sealed class BentleyEvents
    {
        /// <summary>
        /// The Verify ModelDescriptor utility will retrieve the current modelDescriptor.
        /// </summary>
        private static void VerifyMdlDescriptor()
        {
            // Only the second assignment survives; the first result is overwritten.
            System.IntPtr fileDesc;
            fileDesc  = zenridex.MyAddin.GetMdlDescriptor();
            fileDesc = Imports.mdlSystem_getCurrMdlDesc();
        }

        /// <summary>
        /// The event handler delegate used to handle the Bentley MicroStation new DesignFile event.
        /// </summary>
        private static Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler s_managedEventHandler   = null;

        /// <summary>
        /// The message is built but not passed on, so this handler has no visible effect.
        /// </summary>
        private static void HandleMdlDesignFileEvent(String filename, int state)
        {
            String msg = String.Format("HandleMdlDesignFileEvent: file = '{0}' state = {1}", filename, state);
        }

        private static void MyAddin_NewDesignFileEvent(AddIn sender, AddIn.NewDesignFileEventArgs eventArgs)
        {
            String msg = String.Format("MyAddin_NewDesignFileEvent: sender = {0}, file = '{1}' state = {2}", sender.ToString(), eventArgs.Name, eventArgs.WhenCode.ToString());
        }

        /// <summary>
        /// This method instantiates the managed delegate and registers it with the new DesignFile event method.
        /// </summary>
        internal static void SetEventHandlers()
        {
            // The delegate is kept in a static field so the same instance can be removed later
            // with -=.
            s_managedEventHandler = new Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler(MyAddin_NewDesignFileEvent);
            zenridex.MyAddin.NewDesignFileEvent += s_managedEventHandler;
        }

        /// <summary>
        /// This method removes the registered delegate and clears the managed delegate.
        /// </summary>
        internal static void ClearEventHandlers()
        {
            // Guards against a second call or a call before SetEventHandlers.
            if (s_managedEventHandler == null)
                return;
            // Unsubscribing needs the same delegate instance that was added.
            zenridex.MyAddin.NewDesignFileEvent -= s_managedEventHandler;
            s_managedEventHandler = null;
        }
    }

    /// <summary>
    /// Provides a sample implementation to utilize MSDL pinvokes for unmanaged event callback registration.
    /// </summary>
    internal sealed unsafe class Imports
    {
        /// <summary>
        /// Function type passed to mdlSystem_setFunction to select the new-design-file callback.
        /// </summary>
        internal const int SYSTEM_NEW_DESIGN_FILE = 1;
        // Common EventHandler Delegate Definition
        //
        // MSDL equivalent (MDLSYS_NEWDESIGNFILEEVENT)
        // typedef void (*NewDesignFileEventHandler) ( const WChar *, SystemStateEvent);
        internal delegate void HandleDesignFileEvent(string filename, int state);

        //DllImport for SetNewDesignFileFunction method
        [DllImport(@"USTATION.DLL", CallingConvention = CallingConvention.Cdecl, EntryPoint = "mdlSystem_setFunction")]
        internal static extern IntPtr mdlSystem_setNewDesignFileFunction(int functionType,
                                                                        HandleDesignFileEvent eventDelegate);

        /// <summary>
        /// Both USTATION.DLL imports use Cdecl, while the STDMDLBLTIN.DLL ones declare StdCall; the
        /// convention must match the native export.
        /// </summary>
        [DllImport(@"USTATION.DLL", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "mdlSystem_getCurrMdlDesc")]
        internal static extern IntPtr mdlSystem_getCurrMdlDesc();

        /// <summary>
        /// The model name is passed as a raw pointer, so the caller owns its memory and encoding.
        /// </summary>
        [DllImport("STDMDLBLTIN.DLL", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern int mdlSystem_newDesignFileAndModel(string designFile, IntPtr modelName);

        /// <summary>
        /// CharSet.Unicode marshals the cell name as a wide string, unlike the Ansi import above.
        /// </summary>
        [DllImport("STDMDLBLTIN.DLL", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        internal static extern int mdlCell_deleteInLibrary(string cellName);

        // ---------------------------------------------------------------------
        //  returns the distance at a point in the 1D or 2D 
        // ---------------------------------------------------------------------
        [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int mdlElmdscr_distanceAtPoint(
            ref double distance, 
            ref Bentley.Interop.MicroStationDGN.Point3d position, 
            ref Bentley.Interop.MicroStationDGN.Point3d tangent, 
            long edP, 
            ref Bentley.Interop.MicroStationDGN.Point3d inputPoint, 
            double inputTolerance);

        // ---------------------------------------------------------------------
        //  returns the point at a distance in the 1D or 2D 
        // ---------------------------------------------------------------------
        [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int mdlElmdscr_pointAtDistance(
            ref Bentley.Interop.MicroStationDGN.Point3d position,
            ref Bentley.Interop.MicroStationDGN.Point3d tangent,
            double inputDistance, 
            long edP, 
            double inputTolerance);
    }
}
