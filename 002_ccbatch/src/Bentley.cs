using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// P/Invoke namespaces
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;
using Bentley.DgnPlatformNET;

namespace cc_batch
{
    /// <summary>
    /// Static class with static variables for event-handling
    /// </summary>
    internal sealed class BentleyEvents
    {
        // A static class with static method is the way to declare
        // that there will be just one instance of the event
        // for the entire lifetime of the AddIn.
        // The Microstation AddInRuntime will maintain the event 
        // handler as long as the AddIn is loaded

        private static AddIn.NewDesignFileEventHandler s_managedEventHandler = null;

        /// <summary>
        /// Formats the data of a design file event.
        /// </summary>
        private static void HandleMdlDesignFileEvent(string filename, int state)
        {
            // The formatted text is built but never returned or shown.
            string argsStr = $"{nameof(HandleMdlDesignFileEvent)}: file = '{filename}' state = {state}";
        }

        static void MyAddin_NewDesignFileEvent(AddIn sender, AddIn.NewDesignFileEventArgs eventArgs)
        {
            string s = $"{nameof(MyAddin_NewDesignFileEvent)}: sender = {sender.ToString()}, file = '{eventArgs.Name}' state = {eventArgs.WhenCode.ToString()}";
        }


        /// <summary>
        /// Retrieves the MDL descriptor of the AddIn and the current MDL descriptor.
        /// </summary>
        private static void VerifyMdlDescriptor()
        {
            var descr = cc_batch.MyAddin.GetMdlDescriptor();

            var cPtr = Imports.mdlSystem_getCurrMdlDesc();
        }

        /// <summary>
        /// Set the managed .NET event handler that will be cast into a  unmanaged Mdl or native function
        /// </summary>
        internal static void SetEventHandlers()
        {
            // Create the eventHandler as a "closure", so that there will be 
            // just one instance of the eventhandler for the entire lifetime of the AddIn.
            // This is necessary since the eventhandler wil be cast to an unmanaged function,
            // and the garbage collector would free up the managed object.
            //
            // If you create several addins for different Bentley applications, 
            // you should use a different prefix for theses event handler methods 
            // and objects to avoid name conflicts
            s_managedEventHandler =
                new AddIn.NewDesignFileEventHandler(MyAddin_NewDesignFileEvent);

            // SetEventHandlers creates a new delegate without removing an earlier one, so calling
            // it twice leaves the first subscription attached and no longer reachable for removal.
            cc_batch.MyAddin.NewDesignFileEvent += s_managedEventHandler;
        }

        /// <summary>
        /// Clear the manager .NET event handler
        /// </summary>
        internal static void ClearEventHandlers()
        {
            // Returning here makes ClearEventHandlers safe to call twice or before
            // SetEventHandlers.
            if (s_managedEventHandler == null)
                return;

            cc_batch.MyAddin.NewDesignFileEvent -= s_managedEventHandler;

            s_managedEventHandler = null;
        }
    }

    /// <summary>
    /// Static class with static externals for unmanaged functions needed
    /// from the MicroStation DLL's
    /// </summary>
    internal sealed class Imports
    {
        /// <summary>
        /// The managed name differs from the exported entry point; each call passes a delegate that
        /// must be kept alive by the caller for as long as the native side may call it.
        /// </summary>
        [DllImport("USTATION.DLL", CallingConvention = CallingConvention.Cdecl, EntryPoint = "mdlSystem_setFunction")]
        internal static extern IntPtr mdlSystem_setNewDesignFileFunction(int functionType, HandleDesignFileEvent eventDelegate);

        internal delegate void HandleDesignFileEvent(string filename, int state);
        /// <summary>
        /// The function-type code passed to mdlSystem_setNewDesignFileFunction to register a
        /// new-design-file callback.
        /// </summary>
        internal const int SYSTEM_NEW_DESIGN_FILE = 1;

        [DllImport("USTATION.DLL", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "mdlSystem_getCurrMdlDesc")]
        internal static extern IntPtr mdlSystem_getCurrMdlDesc();

        /// <summary>
        /// Creates a new design file and model with the specified name.
        /// </summary>
        /// <param name="designFile">Name of the new design file.</param>
        /// <returns>Handle to the new model or NULL on error</returns>
        [DllImport("STDMDLBLTIN.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        internal static extern int mdlSystem_newDesignFileAndModel(string designFile, IntPtr modelName);


        /// <summary>
        /// Deletes a cell from its library.
        /// </summary>
        /// <param name="cellName">Name of cell to delete</param>
        /// <returns>Returns SUCCESS if named cell is deleted.</returns>
        [DllImport("STDMDLBLTIN.DLL", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        internal static extern int mdlCell_deleteInLibrary(string cellName);

        /// <summary>
        /// distanceAtPoint and pointAtDistance pass the element descriptor as a 64-bit long; the
        /// call in Accept hands over the value of MdlElementDescrP(false) for it.
        /// </summary>
        [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int mdlElmdscr_distanceAtPoint(ref double distance, ref Point3d position, ref Point3d tangent, long edP, ref Point3d inputPoint, double inputTolerance);

        /// <summary>
        /// https://communities.bentley.com/products/developer_tools/microstation_development/f/microstation-forum/161743/determine-of-line-and-direction-of-line
        /// </summary>
        [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int mdlElmdscr_pointAtDistance(ref Point3d position, ref Point3d tangent, double inputDistance, long edP, double inputTolerance);



    }
}
