// Stand-in for MicroStation's Bentley.MstnPlatformNET API (add-in base class, session, message center, key-in
// attribute): only the members the built code calls, working on the host's state (see Host.cs).
using System;
using Ustation;

namespace Bentley.MstnPlatformNET
{
    /// <summary>Marks the add-in class that `mdl load` creates.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddInAttribute : Attribute
    {
        public string MdlTaskID { get; set; }
    }

    /// <summary>Binds a static method (string unparsed) to the key-in "TASK NAME".</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class KeyinCommandAttribute : Attribute
    {
        public KeyinCommandAttribute(string task, string name) { Keyin = task + " " + name; }
        public string Keyin { get; private set; }
    }

    /// <summary>Base class of an add-in; the host calls Run after creating it, OnUnloading at `mdl unload`.</summary>
    public abstract class AddIn
    {
        protected AddIn(IntPtr mdlDesc) { }

        internal string TaskId;

        protected abstract int Run(string[] commandLine);

        protected virtual void OnUnloading(UnloadingEventArgs eventArgs) { }

        public event ReloadEventHandler ReloadEvent;
        public event UnloadedEventHandler UnloadedEvent;
        public event NewDesignFileEventHandler NewDesignFileEvent;

        public delegate void ReloadEventHandler(AddIn sender, ReloadEventArgs eventArgs);
        public delegate void UnloadedEventHandler(AddIn sender, UnloadedEventArgs eventArgs);
        public delegate void NewDesignFileEventHandler(AddIn sender, NewDesignFileEventArgs eventArgs);

        public class UnloadingEventArgs : EventArgs { }
        public class UnloadedEventArgs : EventArgs { }
        public class ReloadEventArgs : EventArgs
        {
            public string[] CommandLine { get; internal set; }
        }
        public class NewDesignFileEventArgs : EventArgs
        {
            public enum When { BeforeDesignFileClose, AfterDesignFileOpen }
            public string Name { get; internal set; }
            public When WhenCode { get; internal set; }
        }

        internal void HostRun(string[] commandLine) { Run(commandLine); }

        internal void RaiseReload(string[] commandLine)
        {
            if (ReloadEvent != null) ReloadEvent(this, new ReloadEventArgs { CommandLine = commandLine });
        }

        internal void RaiseNewDesignFile(string name)
        {
            if (NewDesignFileEvent != null)
                NewDesignFileEvent(this, new NewDesignFileEventArgs { Name = name, WhenCode = NewDesignFileEventArgs.When.AfterDesignFileOpen });
        }

        internal void HostUnload()
        {
            OnUnloading(new UnloadingEventArgs());
            if (UnloadedEvent != null) UnloadedEvent(this, new UnloadedEventArgs());
        }
    }

    /// <summary>The running host session.</summary>
    public class Session
    {
        public static Session Instance { get; } = new Session();

        /// <summary>Sends a key-in to the host.</summary>
        public void Keyin(string keyin) { Host.Keyin(keyin); }

        public string GetActiveFileName() { return Host.Dgn.Path ?? ""; }

        public string GetMasterFileName() { return Host.Dgn.Path ?? ""; }

        /// <summary>The host has no workflows: empty.</summary>
        public string GetActiveWorkflowName() { return ""; }

        public static string ExpandEmbeddedVariables(string text) { return Host.Expand(text); }
    }

    public enum MessageType { Info }

    public enum MessageAlert { None }

    /// <summary>Messages go to standard output.</summary>
    public class MessageCenter
    {
        public static MessageCenter Instance { get; } = new MessageCenter();

        public void ShowMessage(MessageType messageType, string briefMessage, string detailedMessage, MessageAlert alert)
        {
            Host.Print("message [" + messageType + "]: " + briefMessage + (string.IsNullOrEmpty(detailedMessage) ? "" : " - " + detailedMessage));
        }
    }
}

namespace Bentley.MstnPlatformNET.InteropServices
{
    public static class Utilities
    {
        /// <summary>The host's COM application object.</summary>
        public static Bentley.Interop.MicroStationDGN.Application ComApp { get; } = new Bentley.Interop.MicroStationDGN.Application();
    }
}
