// Stand-in for the CAD host MicroStation: a plain host program (ustation.exe), not a rebuilt MicroStation.
//
// What it stands in for: the program that loads the add-ins (cc_menu, cc_batch, jalradex, norlera) and the
// API they and the helper library peldabex call. The API lives in the other files of this folder, one file per
// Bentley namespace or area; each holds only the members that the built code calls:
//   MstnPlatformNET.cs (AddIn, Session, MessageCenter, key-in attribute, InteropServices.Utilities, Settings,
//     ElementTemplateMgr, XDataTree), MstnPlatformNET.WinForms.cs (Adapter), Windowing.cs (WindowManager),
//   DgnPlatformNET.cs (ConfigurationManager, DgnFile, DgnModel, level cache, text/dimension/line styles, item
//     types, named groups, design libraries, attachments, copy context, text blocks), DgnPlatformNET.Elements.cs
//     (the .NET elements), DgnEC.cs (EC properties of elements), GeometryNET.cs (Bentley.GeometryNET values),
//   Interop.MicroStationDGN.cs (the COM application, value types, enums, active settings, command state, key-in
//     queue, message center, transient elements), Interop.MicroStationDGN.Elements.cs (the COM elements, scans),
//     Interop.MicroStationDGN.DesignFile.cs (the COM design file, models, attachments, levels, line styles, fonts,
//     text styles, tag sets, named groups, dimension styles, colour table, fence, views),
//   Geometry.cs (the geometry the API needs, on the stored points), MdlBridge.cs (the MDL functions of
//     USTATION.DLL/stdmdlbltin.dll: C stand-ins in stubs/native/ustation forward to callbacks registered there).
//
// State: one active design file in memory (DesignFileState.cs: models, levels, line styles, fonts, tag sets,
//   named groups and other table entries, elements with id, type, symbology, points, text, tags). Its file format
//   is the stand-in's own plain text (described in DesignFileState.cs), read at start and written by the key-in
//   `filedesign` and at `exit`. A cell library is such a file too (its models are the cells). The COM objects
//   (Bentley.Interop.MicroStationDGN) and the .NET objects (Bentley.DgnPlatformNET...) are views of this one state:
//   they hold a reference to a DgnData/ModelData/ElementData (or an element id) and read and write it there, so
//   an element has one id in both. Nothing is drawn. The COM API works in master units, the .NET API in units of
//   resolution (master units times the model's "uor", 1 if not given). Native code gets handles (Handles, in
//   MdlBridge.cs) for elements and models. The session also holds the values of C expressions (CExpressions, what
//   SetCExpressionValue wrote; reading another one is an error) and the selection set (Selection).
// Not done by the host: drawing (DrawToEnhancedMetafile refuses), region booleans (GetRegionUnion refuses),
//   geographic coordinate systems (there are none), line style geometry (the line styles have no components).
//
// Start: mono ustation.exe [designfile] [-s<keyin file>]
//   Opens the design file (a missing one is created at the first save), runs the key-ins of the -s file, then
//   reads key-ins from standard input, one a line, on the WinForms UI thread, until `exit` (or the end of input).
// Key-ins (Host.Keyin; Session.Keyin of an add-in comes here too; every key-in is kept in Host.Keyins):
//   mdl load NAME [args]  finds NAME.dll beside this program or in a folder of MS_ADDINPATH, creates its [AddIn]
//                         class with an IntPtr and calls Run with {dll path, NAME, args...} (the add-ins read their
//                         start parameters from index 2 on); loading a loaded add-in again raises its ReloadEvent.
//   mdl unload NAME       OnUnloading, then UnloadedEvent; its key-ins are unbound.
//   xy=x,y[,z] / reset    a data point / a reset to the active primitive or locate command (Host.ActiveCommand; a
//                         locate offers the elements whose range is within 1 unit of the point, one after another).
//   filedesign            saves the design file.   exit: unloads the add-ins, saves the design file and ends.
//   rc=FILE / ac=NAME     attaches the cell library (a design file; the active "celllib") / makes its model NAME the
//                         active cell (the active "cell"); one that is not there gives a command result other than 0.
//   clipboard copy        writes the selected elements of the active model, with their tags, to $(MS_TMP)clipboard.dgn.
//   rf=FILE,MODEL,LOGICAL attaches the model of FILE to the active model (an "attachment" entry).
//   reference merge LOG   copies the elements of the attachment LOG into the active model and detaches it.
//   expand keyin TEXT     runs TEXT with its $(...) variables expanded.
//   measure distance points  the data points that follow are measured: CommandState.MeasureResult1 is the sum of the
//                         segments between them; reset keeps it, and the next data point starts a new measurement.
//   TASK NAME [text]      a method of a loaded add-in marked [KeyinCommand("TASK","NAME")], called with the text.
//   Every other key-in is printed as `keyin: TEXT` (the host does not run it).
// Configuration variables: those set in Host.Variables (AddConfigurationVariable), then the environment (as on
//   Windows, a name is also looked up in upper case), so `CC_DEF=/x/ mono ustation.exe` works. The design
//   libraries are the files of MS_DGNLIBLIST; the cell library is the design file's active "celllib".
// Messages, prompts and status are printed on standard output. Panels (WinForms.Adapter, a Form) are shown as
//   ordinary windows; a tool settings panel gets at least its minimum size. Opening another design file raises
//   the add-ins' BeforeNewDesignFileEvent, then their NewDesignFileEvent. The active angle and scale of the COM
//   settings are the active record's "angle" (radians) and "scale" (x,y,z).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bentley.MstnPlatformNET;

namespace Ustation
{
    /// <summary>The active primitive or locate command: the key-ins xy= and reset go to it.</summary>
    public interface IActiveCommand
    {
        void DataPoint(double x, double y, double z);
        void Reset();
    }

    public static class Host
    {
        /// <summary>The active design file.</summary>
        public static DgnData Dgn = DgnData.New(null);
        /// <summary>Every key-in the host received, in order.</summary>
        public static readonly List<string> Keyins = new List<string>();
        /// <summary>Configuration variables defined in the host (before the environment).</summary>
        public static readonly Dictionary<string, string> Variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Loaded add-ins by their MdlTaskID.</summary>
        public static readonly Dictionary<string, AddIn> AddIns = new Dictionary<string, AddIn>(StringComparer.OrdinalIgnoreCase);
        public static IActiveCommand ActiveCommand;
        /// <summary>Values of C expressions (tcb->..., userPrefsP->...) that GetCExpressionValue reads and
        /// SetCExpressionValue writes; the host holds them for the session, with their type.</summary>
        public static readonly Dictionary<string, object> CExpressions = new Dictionary<string, object>();
        /// <summary>The selection set.</summary>
        public static readonly List<ElementData> Selection = new List<ElementData>();

        static Host() { MdlBridge.Register(); }

        // key-in "task name" of a loaded add-in -> its method and the task that bound it
        static readonly List<Tuple<string, MethodInfo, string>> commands = new List<Tuple<string, MethodInfo, string>>();
        static Control ui;
        static bool ended;

        [STAThread]
        public static int Main(string[] args)
        {
            string script = args.Where(a => a.StartsWith("-s")).Select(a => a.Substring(2)).LastOrDefault();
            Open(args.FirstOrDefault(a => !a.StartsWith("-")));
            ui = new Control();
            ui.CreateControl();
            IntPtr handle = ui.Handle;
            var reader = new Thread(() =>
            {
                if (script != null) foreach (string line in File.ReadAllLines(script)) Post(line);
                string l;
                while ((l = Console.ReadLine()) != null) Post(l);
                Post("exit");
            });
            reader.IsBackground = true;
            reader.Start();
            System.Windows.Forms.Application.Run();
            return 0;
        }

        static void Post(string line)
        {
            if (ended) return;
            try { ui.Invoke((Action)(() => { try { Keyin(line); } catch (Exception ex) { Print("error: " + ex); } })); }
            catch (Exception) { }
        }

        public static void Print(string text)
        {
            Console.WriteLine(text);
        }

        /// <summary>Makes the design file at path the active one (a missing file starts empty).</summary>
        public static void Open(string path)
        {
            foreach (AddIn a in AddIns.Values.ToList()) a.RaiseBeforeNewDesignFile(Dgn.Path ?? "");
            MdlBridge.DesignFileChanged(Dgn.Path, 0);
            Dgn = path != null && File.Exists(path) ? DgnData.Load(path) : DgnData.New(path);
            Selection.Clear();
            foreach (AddIn a in AddIns.Values.ToList()) a.RaiseNewDesignFile(Dgn.Path ?? "");
            MdlBridge.DesignFileChanged(Dgn.Path, 1);
        }

        /// <summary>Runs one key-in as described at the top of this file.</summary>
        public static void Keyin(string text)
        {
            text = (text ?? "").Trim();
            if (text == "" || ended) return;
            Keyins.Add(text);
            string[] w = text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string first = w[0].ToLowerInvariant();
            if (first == "mdl" && w.Length > 2 && w[1].ToLowerInvariant() == "load") Load(w[2], w.Skip(3).ToArray());
            else if (first == "mdl" && w.Length > 2 && w[1].ToLowerInvariant() == "unload") Unload(w[2]);
            else if (first.StartsWith("xy=")) DataPoint(text.Substring(3));
            else if (first == "reset") { if (ActiveCommand != null) ActiveCommand.Reset(); }
            else if (first == "filedesign") Save();
            else if (first.StartsWith("rc=") || first.StartsWith("ac=")) Cell(first.Substring(0, 2), text.Substring(3).Trim());
            else if (first == "expand" && w.Length > 2 && w[1].ToLowerInvariant() == "keyin") Keyin(Expand(text.Substring(text.IndexOf(w[1]) + 5)));
            else if (first == "clipboard" && w.Length > 1 && w[1].ToLowerInvariant() == "copy") ClipboardCopy();
            else if (first.StartsWith("rf=")) Attach(text.Substring(3).Split(','));
            else if (first == "reference" && w.Length > 2 && w[1].ToLowerInvariant() == "merge") Merge(w[2]);
            else if (string.Join(" ", w).ToLowerInvariant() == "measure distance points") Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.CommandState.StartMeasure();
            else if (first == "exit") Exit();
            else if (!RunCommand(text)) Print("keyin: " + text);
        }

        static void DataPoint(string coords)
        {
            double[] p = coords.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            if (ActiveCommand == null) Print("xy: no active command");
            else ActiveCommand.DataPoint(p[0], p[1], p.Length > 2 ? p[2] : 0);
        }

        /// <summary>rc=FILE attaches the cell library, ac=NAME makes a cell of it the active cell; a library or a cell that
        /// is not there leaves the setting as it was, and the command result is not success.</summary>
        static void Cell(string kind, string value)
        {
            string lib = kind == "rc" ? Expand(value) : Dgn.Active.Get("celllib");
            if (File.Exists(lib) && (kind == "rc" || DgnData.Load(lib).Models.Any(m => string.Equals(m.Name, value, StringComparison.OrdinalIgnoreCase))))
                Dgn.Active[kind == "rc" ? "celllib" : "cell"] = kind == "rc" ? Path.GetFullPath(lib) : value;
            else
            {
                Print(kind + "=: " + value + " not found");
                Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.CommandState.CommandResult = (Bentley.Interop.MicroStationDGN.MsdCommandResult)1;
            }
        }

        /// <summary>`clipboard copy`: the selected elements of the active model, with their tags, into $(MS_TMP)clipboard.dgn.</summary>
        static void ClipboardCopy()
        {
            DgnData clip = DgnData.New(Expand("$(MS_TMP)clipboard.dgn"));
            CopyWithTags(Dgn.ActiveModel, Selection.Where(e => e.Model == Dgn.ActiveModel), clip, clip.Models[0]);
            clip.Save(clip.Path);
        }

        /// <summary>`rf=FILE,MODEL,LOGICAL,...`: attaches the model of the file to the active model.</summary>
        static void Attach(string[] f)
        {
            Entry e = Dgn.Add(new Entry { Kind = "attachment", Name = f.Length > 2 ? f[2] : "" });
            e.Props["file"] = f[0].Trim('"');
            e.Props["model"] = f.Length > 1 && f[1] != "" ? f[1] : DgnData.Load(f[0].Trim('"')).Models[0].Name;
            e.Props["logical"] = e.Name;
            e.Props["parent"] = Dgn.ActiveModel.Name;
        }

        /// <summary>`reference merge LOGICAL`: copies the elements of the attachment into the active model and detaches it.</summary>
        static void Merge(string logical)
        {
            Entry e = Dgn.Entries("attachment").FirstOrDefault(a => a.Props.Get("logical") == logical && a.Props.Get("parent", Dgn.ActiveModel.Name) == Dgn.ActiveModel.Name);
            if (e == null) { Print("reference merge: no attachment " + logical); return; }
            ModelData m = DgnData.Load(e.Props["file"]).Models.First(x => x.Name == e.Props["model"]);
            CopyWithTags(m, m.Elements, Dgn, Dgn.ActiveModel);
            Dgn.Table.Remove(e);
        }

        /// <summary>Copies the elements into the model, each with the tags that name it as their host.</summary>
        static void CopyWithTags(ModelData from, IEnumerable<ElementData> elements, DgnData to, ModelData into)
        {
            foreach (ElementData e in elements.Where(x => x.Type != 37).ToList())
            {
                ElementData c = to.Add(into, e.Copy());
                foreach (ElementData t in from.Elements.Where(t => t.Type == 37 && t.Props.Get("host") == e.Id.ToString()).ToList())
                {
                    ElementData k = t.Copy();
                    k.Props.Set("host", c.Id);
                    to.Add(into, k);
                }
            }
        }

        static bool RunCommand(string text)
        {
            var hit = commands.Where(c => text.StartsWith(c.Item1, StringComparison.OrdinalIgnoreCase)
                                          && (text.Length == c.Item1.Length || char.IsWhiteSpace(text[c.Item1.Length])))
                              .OrderByDescending(c => c.Item1.Length).FirstOrDefault();
            if (hit == null) return false;
            hit.Item2.Invoke(null, new object[] { text.Substring(hit.Item1.Length).Trim() });
            return true;
        }

        /// <summary>The key-in `mdl load NAME args`.</summary>
        public static void Load(string name, params string[] args)
        {
            string dll = FindAddIn(name);
            if (dll == null) { Print("mdl load: " + name + " not found"); return; }
            Assembly asm = Assembly.LoadFrom(dll);
            Type type = asm.GetTypes().FirstOrDefault(t => typeof(AddIn).IsAssignableFrom(t) && t.GetCustomAttribute<AddInAttribute>() != null);
            if (type == null) { Print("mdl load: " + dll + " holds no add-in"); return; }
            string task = type.GetCustomAttribute<AddInAttribute>().MdlTaskID ?? name;
            string[] commandLine = new[] { dll, name }.Concat(args).ToArray();
            AddIn loaded;
            if (AddIns.TryGetValue(task, out loaded)) { loaded.RaiseReload(commandLine); return; }
            var addIn = (AddIn)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                                                        null, new object[] { IntPtr.Zero }, null);
            addIn.TaskId = task;
            AddIns[task] = addIn;
            foreach (MethodInfo m in asm.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                foreach (KeyinCommandAttribute k in m.GetCustomAttributes<KeyinCommandAttribute>())
                    commands.Add(Tuple.Create(k.Keyin, m, task));
            addIn.HostRun(commandLine);
        }

        static string FindAddIn(string name)
        {
            string file = name.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) ? name : name + ".dll";
            if (File.Exists(file) && Path.IsPathRooted(file)) return file;
            var dirs = new List<string> { Path.GetDirectoryName(new Uri(typeof(Host).Assembly.CodeBase).LocalPath) };
            if (IsVariableDefined("MS_ADDINPATH")) dirs.AddRange(GetVariable("MS_ADDINPATH").Split(';').Where(d => d != ""));
            return dirs.Select(d => Path.Combine(d, file)).FirstOrDefault(File.Exists);
        }

        /// <summary>The key-in `mdl unload NAME`.</summary>
        public static void Unload(string task)
        {
            AddIn addIn;
            if (!AddIns.TryGetValue(task, out addIn)) { Print("mdl unload: " + task + " not loaded"); return; }
            AddIns.Remove(task);
            commands.RemoveAll(c => c.Item3 == addIn.TaskId);
            addIn.HostUnload();
        }

        /// <summary>The key-in `filedesign`: writes the design file (an untitled one is not written).</summary>
        public static void Save()
        {
            if (Dgn.Path != null) Dgn.Save(Dgn.Path);
        }

        /// <summary>The key-in `exit`: unloads every add-in, saves the design file and ends the program.</summary>
        public static void Exit()
        {
            foreach (string task in AddIns.Keys.Reverse().ToList()) Unload(task);
            Save();
            ended = true;
            System.Windows.Forms.Application.Exit();
        }

        public static bool IsVariableDefined(string name)
        {
            return GetVariable(name) != null;
        }

        /// <summary>A configuration variable: the host's own, then the environment; null if it is not defined.</summary>
        public static string GetVariable(string name)
        {
            string value;
            if (Variables.TryGetValue(name, out value)) return value;
            return Environment.GetEnvironmentVariable(name) ?? Environment.GetEnvironmentVariable(name.ToUpperInvariant());
        }

        /// <summary>Replaces each $(NAME) by the variable's value, also in the values; an undefined one by "".</summary>
        public static string Expand(string text)
        {
            for (int depth = 0; depth < 32 && text != null; depth++)
            {
                int start = text.IndexOf("$(", StringComparison.Ordinal);
                int end = start < 0 ? -1 : text.IndexOf(')', start);
                if (end < 0) break;
                text = text.Substring(0, start) + (GetVariable(text.Substring(start + 2, end - start - 2)) ?? "") + text.Substring(end + 1);
            }
            return text;
        }
    }
}
