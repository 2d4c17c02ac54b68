/*
 * Connects the add-in to design-file events and to native host functions. BentleyEvents subscribes
 * a managed handler to AddInMain.MyAddIn's NewDesignFileEvent and later removes it, keeping the
 * delegate in a static field between those two calls. Imports declares P/Invoke entry points into
 * the host's native DLLs.
 */
using Bentley.MstnPlatformNET;
using System.Runtime.InteropServices;

namespace norlera
{
  sealed class BentleyEvents
  {
    /// <summary>
    /// Holds the exact delegate instance that was subscribed, so that ClearEventHandlers can remove
    /// that same instance again.
    /// </summary>
    static Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler s_managedEventHandler;

    static void
    HandleMdlDesignFileEvent (string filename, int state)
      {
      string message;
      message = string.Format("HandleMdlDesignFileEvent: file = '{0}' state = {1}", filename, state);
      }
    static void
    MyAddin_NewDesignFileEvent (Bentley.MstnPlatformNET.AddIn sender, Bentley.MstnPlatformNET.AddIn.NewDesignFileEventArgs eventArgs)
      {
      string message;
      message = string.Format("MyAddin_NewDesignFileEvent: sender = {0}, file = '{1}' state = {2}", sender.ToString (), eventArgs.Name, eventArgs.WhenCode.ToString ());
      return;
      }
    static void
    VerifyMdlDescriptor ()
      {
      AddInMain.MyAddIn.GetMdlDescriptor ();
      Imports.mdlSystem_getCurrMdlDesc ();
      }
    internal static void SetEventHandlers ()
      {
      //  Get an event delegate
      s_managedEventHandler = new Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler (MyAddin_NewDesignFileEvent);

      //  Register for the Eventhandler
      AddInMain.MyAddIn.NewDesignFileEvent += s_managedEventHandler;
      }
    internal static void ClearEventHandlers ()
      {
      // When no handler is stored, for example before SetEventHandlers has run or after a second
      // clear, the method returns without touching the event.
      if (s_managedEventHandler == null)
        {
        return;
        }
      AddInMain.MyAddIn.NewDesignFileEvent -= s_managedEventHandler;
      // Resetting the field to null makes any later call a no-op until SetEventHandlers runs
      // again.
      s_managedEventHandler = null;
      }
    }

  sealed class Imports
    {
    internal const int SYSTEM_NEW_DESIGN_FILE = 1;

    internal delegate void HandleDesignFileEvent (string filename, int state);


    /// <summary>
    /// The native mdlSystem_setFunction is bound here under a different managed name. The delegate
    /// is marshaled as a function pointer, and the marshaler does not keep it alive, so the caller
    /// must hold a reference for as long as native code may call it.
    /// </summary>
    [DllImport ("USTATION.DLL", EntryPoint = "mdlSystem_setFunction", CallingConvention = CallingConvention.Cdecl)]
    internal static extern System.IntPtr mdlSystem_setNewDesignFileFunction (int functionType, HandleDesignFileEvent eventDelegate);
    [DllImport ("USTATION.DLL", EntryPoint = "mdlSystem_getCurrMdlDesc", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    internal static extern System.IntPtr mdlSystem_getCurrMdlDesc ();
    /// <summary>
    /// This import marshals the file name as ANSI and uses StdCall, while the USTATION.DLL imports
    /// use Cdecl.
    /// </summary>
    [DllImport ("STDMDLBLTIN.DLL", EntryPoint = "mdlSystem_newDesignFileAndModel", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    internal static extern int mdlSystem_newDesignFileAndModel (string designFile, System.IntPtr modelName);
    /// <summary>
    /// Unlike the import above, the cell name is marshaled as UTF-16.
    /// </summary>
    [DllImport ("STDMDLBLTIN.DLL", EntryPoint = "mdlCell_deleteInLibrary", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    internal static extern int mdlCell_deleteInLibrary (string cellName);
    }
  }
