/*
 * Attaches one handler to the add-in's new-design-file event and detaches it later. The delegate
 * is kept in a static field so that ClearEventHandlers removes the same instance that was added.
 * The null check allows ClearEventHandlers to be called more than once, as AddInMain does on
 * unload.
 */
using Bentley.MstnPlatformNET;

namespace cc_menu
{
    internal sealed class BentleyEvents
    {
        // ----------------------------------------
        // Class Level Variables
        // ----------------------------------------
        private static AddIn.NewDesignFileEventHandler s_managedEventHandler;

        private static void MyAddin_NewDesignFileEvent(AddIn sender, AddIn.NewDesignFileEventArgs eventArgs)
        {
            string message = string.Format("MyAddin_NewDesignFileEvent: sender = {0}, file = '{1}' state = {2}", sender.ToString(), eventArgs.Name, eventArgs.WhenCode.ToString());
        }

        internal static void SetEventHandlers()
        {
            s_managedEventHandler = new AddIn.NewDesignFileEventHandler(MyAddin_NewDesignFileEvent);
            AddInMain.MyAddIn.NewDesignFileEvent += s_managedEventHandler;
        }

        internal static void ClearEventHandlers()
        {
            if (s_managedEventHandler == null) { return; }
            AddInMain.MyAddIn.NewDesignFileEvent -= s_managedEventHandler;
            s_managedEventHandler = null;
        }
    }
}
