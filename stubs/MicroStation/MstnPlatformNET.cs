// Stand-in for MicroStation's Bentley.MstnPlatformNET API (add-in base class, session, message center, key-in
// attribute, active text settings, element templates): only the members the built code calls, working on the
// host's state (see Host.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET.XDataTree;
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
    public abstract class AddIn : Bentley.ResourceManagement.IMatchLifetime
    {
        readonly IntPtr mdlDesc;

        protected AddIn(IntPtr mdlDesc) { this.mdlDesc = mdlDesc; }

        /// <summary>The descriptor the host created the add-in with.</summary>
        public IntPtr GetMdlDescriptor() { return mdlDesc; }

        internal string TaskId;

        protected abstract int Run(string[] commandLine);

        protected virtual void OnUnloading(UnloadingEventArgs eventArgs) { }

        public event ReloadEventHandler ReloadEvent;
        public event UnloadedEventHandler UnloadedEvent;
        public event NewDesignFileEventHandler NewDesignFileEvent;
        public event BeforeNewDesignFileEventHandler BeforeNewDesignFileEvent;

        public delegate void ReloadEventHandler(AddIn sender, ReloadEventArgs eventArgs);
        public delegate void UnloadedEventHandler(AddIn sender, UnloadedEventArgs eventArgs);
        public delegate void NewDesignFileEventHandler(AddIn sender, NewDesignFileEventArgs eventArgs);
        public delegate void BeforeNewDesignFileEventHandler(AddIn sender, BeforeNewDesignFileEventArgs eventArgs);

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
        /// <summary>Raised before another design file is opened; Name is the one still open.</summary>
        public class BeforeNewDesignFileEventArgs : EventArgs
        {
            public string Name { get; internal set; }
        }

        internal void HostRun(string[] commandLine) { Run(commandLine); }

        internal void RaiseReload(string[] commandLine)
        {
            if (ReloadEvent != null) ReloadEvent(this, new ReloadEventArgs { CommandLine = commandLine });
        }

        internal void RaiseBeforeNewDesignFile(string name)
        {
            if (BeforeNewDesignFileEvent != null) BeforeNewDesignFileEvent(this, new BeforeNewDesignFileEventArgs { Name = name });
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

        /// <summary>The host opens a design file only after the last one is closed: never during an add-in's call.</summary>
        public bool IsMasterFileClosing { get { return false; } }

        /// <summary>The host has no workflows: empty.</summary>
        public string GetActiveWorkflowName() { return ""; }

        public static string ExpandEmbeddedVariables(string text) { return Host.Expand(text); }

        public DgnFile GetActiveDgnFile() { return DgnFile.Of(Host.Dgn); }

        public DgnModel GetActiveDgnModel() { return DgnModel.Of(Host.Dgn.ActiveModel); }

        /// <summary>The host keeps no deleted elements: compressing writes the design file.</summary>
        public void CompressDgnFile() { Host.Save(); }
    }

    public enum MessageType { Info, Warning, Error, OldStyle }

    /// <summary>The host shows no balloons or dialogs: every message goes to standard output.</summary>
    public enum MessageAlert { None, Balloon, Dialog }

    /// <summary>Messages go to standard output.</summary>
    public class MessageCenter
    {
        public static MessageCenter Instance { get; } = new MessageCenter();

        public void ShowMessage(MessageType messageType, string briefMessage, string detailedMessage, MessageAlert alert)
        {
            Host.Print("message [" + messageType + (alert == MessageAlert.None ? "" : ", " + alert) + "]: " + briefMessage
                       + (string.IsNullOrEmpty(detailedMessage) ? "" : " - " + detailedMessage));
        }

        string message, prompt, command, warning;
        public string StatusMessage { get { return message; } set { Host.Print("status: " + (message = value)); } }
        public string StatusPrompt { get { return prompt; } set { Host.Print("prompt: " + (prompt = value)); } }
        public string StatusCommand { get { return command; } set { Host.Print("command: " + (command = value)); } }
        public string StatusWarning { get { return warning; } set { Host.Print("warning: " + (warning = value)); } }
    }

    /// <summary>The active text settings in units of resolution of the active model (the design file's active
    /// text.height, text.width, text.linespacing are master units).</summary>
    public static class Settings
    {
        /// <summary>The attached cell library (the design file's active "celllib", key-in rc=).</summary>
        public static string CellLibraryName { get { return Host.Dgn.Active.Get("celllib", ""); } }

        static double Uor { get { return Host.Dgn.ActiveModel.Props.D("uor", 1); } }
        public static double TextHeight { get { return Host.Dgn.Active.D("text.height", 1) * Uor; } set { Host.Dgn.Active.Set("text.height", value / Uor); } }
        public static double TextWidth { get { return Host.Dgn.Active.D("text.width", 1) * Uor; } set { Host.Dgn.Active.Set("text.width", value / Uor); } }
        public static double LineSpacing { get { return Host.Dgn.Active.D("text.linespacing", 1) * Uor; } set { Host.Dgn.Active.Set("text.linespacing", value / Uor); } }
        public static TextElementJustification TextJustification
        {
            get { return (TextElementJustification)Host.Dgn.Active.I("text.just", 2); }
            set { Host.Dgn.Active.Set("text.just", (int)value); }
        }
    }

    /// <summary>Element templates: the design file's "template" entries (name = path with \ between the groups;
    /// level, color, weight, style the values they give an element); the active one is the active "template".</summary>
    public static class ElementTemplateMgr
    {
        public static string ActiveElementTemplatePath
        {
            get { return Host.Dgn.Active.Get("template", ""); }
            set { Host.Dgn.Active.Set("template", value); }
        }

        public static IEnumerable<SimpleDataTreeNode> GenerateTreeOfAvailableTemplates(DgnFile file)
        {
            return file.D.Entries("template").Select(e => new SimpleDataTreeNode(e)).ToList();
        }

        /// <summary>The template of the path (any case) in the active design file, null if there is none.</summary>
        public static SimpleDataTreeNode FindTemplateByPath(string path)
        {
            Entry e = Host.Dgn.Entries("template").FirstOrDefault(t => string.Equals(t.Name, path, StringComparison.OrdinalIgnoreCase));
            return e == null ? null : new SimpleDataTreeNode(e);
        }

        /// <summary>Gives the element the template's values (and the template's path if asked).</summary>
        public static bool ApplyTemplateDefaultsToElement(ref Bentley.DgnPlatformNET.Elements.Element element, SimpleDataTreeNode template, bool addTemplateReference)
        {
            if (element == null || template == null) return false;
            ElementData d = element.D;
            Dictionary<string, string> t = template.E.Props;
            d.Level = t.Get("level", d.Level);
            d.Color = t.I("color", d.Color);
            d.Weight = t.I("weight", d.Weight);
            d.Style = t.I("style", d.Style);
            if (addTemplateReference) d.Props.Set("template", template.E.Name);
            return true;
        }
    }
}

namespace Bentley.MstnPlatformNET.XDataTree
{
    /// <summary>A node of a data tree: an element template (its path is the entry's name).</summary>
    public class SimpleDataTreeNode
    {
        internal readonly Entry E;
        internal SimpleDataTreeNode(Entry e) { E = e; }

        public string Name { get { return E.Name.Split('\\').Last(); } }

        /// <summary>The path from the root, the names joined by the separator.</summary>
        public string FullPath(string separator) { return string.Join(separator, E.Name.Split('\\')); }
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
