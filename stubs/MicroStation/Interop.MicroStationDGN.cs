// Stand-in for MicroStation's COM object model (Bentley.Interop.MicroStationDGN): classes that are views of the
// host's state (see Host.cs); only the members the built code calls. This file: the application object, the value
// types, enums, the active settings, the command state, key-in queue and transient display. The elements are in
// Interop.MicroStationDGN.Elements.cs, the design file, models and its tables in Interop.MicroStationDGN.DesignFile.cs.
// Coordinates of the COM API are master units, as stored in the design file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ustation;

namespace Bentley.Interop.MicroStationDGN
{
    public struct Point3d { public double X, Y, Z; }
    public struct Point2d { public double X, Y; }
    public struct Vector3d { public double X, Y, Z; }
    public struct Range3d { public Point3d Low, High; }
    public struct Matrix3d { public Point3d RowX, RowY, RowZ; }
    public struct Transform3d
    {
        public Point3d RowX, RowY, RowZ;
        public double TranslationX, TranslationY, TranslationZ;
    }

    public enum MsdElementType
    {
        msdElementTypeCellHeader = 2, msdElementTypeLine = 3, msdElementTypeLineString = 4, msdElementTypeShape = 6,
        msdElementTypeTextNode = 7, msdElementTypeCurve = 11, msdElementTypeComplexString = 12, msdElementTypeConic = 13,
        msdElementTypeComplexShape = 14, msdElementTypeEllipse = 15, msdElementTypeArc = 16, msdElementTypeText = 17,
        msdElementTypeCone = 23, msdElementTypeBsplineCurve = 27, msdElementTypeDimension = 33,
        msdElementTypeSharedCellDefinition = 34, msdElementTypeSharedCell = 35, msdElementTypeMultiLine = 36, msdElementTypeTag = 37,
    }

    public enum MsdTextJustification
    {
        msdTextJustificationLeftTop = 0, msdTextJustificationLeftCenter = 1, msdTextJustificationLeftBottom = 2,
        msdTextJustificationCenterTop = 6, msdTextJustificationCenterCenter = 7, msdTextJustificationCenterBottom = 8,
        msdTextJustificationRightTop = 12, msdTextJustificationRightCenter = 13, msdTextJustificationRightBottom = 14,
    }

    public enum MsdDimTextJustification { msdDimTextJustificationLeft = 1, msdDimTextJustificationCenter = 2, msdDimTextJustificationRight = 3 }

    public enum MsdDimAccuracy
    {
        msdDimAccuracy0 = 0, msdDimAccuracy1 = 1, msdDimAccuracy2 = 2, msdDimAccuracy3 = 3, msdDimAccuracy4 = 4,
        msdDimAccuracy5 = 5, msdDimAccuracy6 = 6, msdDimAccuracy7 = 7, msdDimAccuracy8 = 8, msdDimAccuracyHalf = 129,
        msdDimAccuracyQuarter = 130, msdDimAccuracyEighth = 132, msdDimAccuracy16th = 136, msdDimAccuracy32nd = 144,
        msdDimAccuracy64th = 160, msdDimAccuracyScientific1 = 64, msdDimAccuracyScientific2 = 65, msdDimAccuracyScientific3 = 66,
        msdDimAccuracyScientific4 = 67, msdDimAccuracyScientific5 = 68, msdDimAccuracyScientific6 = 69,
        msdDimAccuracyScientific7 = 70, msdDimAccuracyScientific8 = 71,
    }

    /// <summary>TrueType is the TrueType font of Windows (one kind under both names).</summary>
    public enum MsdFontType
    {
        msdFontTypeUnknown = -1, msdFontTypeMicroStation = 0, msdFontTypeSHX = 1, msdFontTypeWindowsTrueType = 2,
        msdFontTypeTrueType = 2, msdFontTypeWindows = 3, msdFontTypeDontCare = 4,
    }

    public enum MsdFillMode { msdFillModeUseActive = -1, msdFillModeNotFilled = 0, msdFillModeFilled = 1, msdFillModeFilledWithOutline = 2 }
    public enum MsdTagType { msdTagTypeCharacter = 1, msdTagTypeBinary = 2, msdTagTypeShortInteger = 3, msdTagTypeLongInteger = 4, msdTagTypeDouble = 5, msdTagTypeWideCharacter = 6 }
    public enum MsdDimType { msdDimTypeAngleSize = 5 }
    public enum MsdDrawingMode { Normal = 0, Hilite = 2, Temporary = 5 }
    [Flags] public enum MsdTransientFlags { DynamicUpdate = 2 }
    public enum MsdV7Action { MsdV7ActionWorkmode = 2 }
    public enum MsdViewMask { All = 255 }
    public enum MsdModelType { Normal = 0, Sheet = 1 }
    public enum MsdMessageCenterPriority { msdMessageCenterPriorityError = 10, msdMessageCenterPriorityWarning = 11, msdMessageCenterPriorityInfo = 12 }
    /// <summary>0: the host took the key-in.</summary>
    public enum MsdCommandResult { msdCommandResultSuccess = 0 }
    public enum MsdMemberTraverseType { MemberChain }
    /// <summary>No member is called: the default (0) is any linkage.</summary>
    public enum MsdDatabaseLinkage { }

    /// <summary>Conversions between the COM value types and the stand-in's vectors.</summary>
    internal static class Conv
    {
        public static double[] A(this Point3d p) { return Geo.V(p.X, p.Y, p.Z); }
        public static double[] A(this Vector3d p) { return Geo.V(p.X, p.Y, p.Z); }
        public static Point3d P(this double[] a) { return a == null ? new Point3d() : new Point3d { X = a[0], Y = a[1], Z = a[2] }; }
        public static Vector3d Vec(this double[] a) { return new Vector3d { X = a[0], Y = a[1], Z = a[2] }; }
        public static double[] A(this Matrix3d m) { return new[] { m.RowX.X, m.RowX.Y, m.RowX.Z, m.RowY.X, m.RowY.Y, m.RowY.Z, m.RowZ.X, m.RowZ.Y, m.RowZ.Z }; }
        public static Matrix3d M(this double[] m)
        {
            return new Matrix3d { RowX = Geo.V(m[0], m[1], m[2]).P(), RowY = Geo.V(m[3], m[4], m[5]).P(), RowZ = Geo.V(m[6], m[7], m[8]).P() };
        }
        public static double[] A(this Transform3d t)
        {
            return new Matrix3d { RowX = t.RowX, RowY = t.RowY, RowZ = t.RowZ }.A().Concat(new[] { t.TranslationX, t.TranslationY, t.TranslationZ }).ToArray();
        }
        public static Transform3d T(this double[] t)
        {
            Matrix3d m = t.M();
            return new Transform3d { RowX = m.RowX, RowY = m.RowY, RowZ = m.RowZ, TranslationX = t[9], TranslationY = t[10], TranslationZ = t[11] };
        }
        public static Range3d R(this double[][] r) { return new Range3d { Low = r[0].P(), High = r[1].P() }; }
    }

    /// <summary>The host application (InteropServices.Utilities.ComApp).</summary>
    public class Application
    {
        public DesignFile ActiveDesignFile { get { return DesignFile.Of(Host.Dgn); } }
        public ModelReference ActiveModelReference { get { return ModelReference.Of(Host.Dgn.ActiveModel); } }
        public Settings ActiveSettings { get; } = new Settings();
        public Workspace ActiveWorkspace { get; } = new Workspace();
        public CadInputQueue CadInputQueue { get; } = new CadInputQueue();
        public CommandState CommandState { get; } = new CommandState();
        public RasterManager RasterManager { get; } = new RasterManager();
        public MessageCenter MessageCenter { get; } = new MessageCenter();
        public string Version { get { return "ustation stand-in " + typeof(Host).Assembly.GetName().Version; } }

        /// <summary>A new graphic group number: the design file's next one (active "nextgg"), counted up.</summary>
        public int UpdateGraphicGroupNumber()
        {
            int gg = Host.Dgn.Active.I("nextgg", 1);
            Host.Dgn.Active.Set("nextgg", gg + 1);
            return gg;
        }

        public double Degrees(double radians) { return radians * 180 / Math.PI; }
        public Matrix3d Matrix3dIdentity() { return Geo.Identity.M(); }

        /// <summary>An empty text node with the active text settings; AddTextLine gives it its lines.</summary>
        public TextNodeElement CreateTextNodeElement1(Element template, ref Point3d origin, ref Matrix3d rotation)
        {
            ElementData e = New(template, 7);
            e.Points.Add(origin.A());
            e.Props.Set("rot", rotation.A());
            foreach (var kv in Host.Dgn.Active.Where(kv => kv.Key.StartsWith("text."))) e.Props[kv.Key.Substring(5)] = kv.Value;
            return (TextNodeElement)Element.Of(e);
        }

        public EllipseElement CreateEllipseElement2(Element template, ref Point3d origin, double primaryRadius, double secondaryRadius, ref Matrix3d rotation, MsdFillMode fillMode)
        {
            ElementData e = New(template, 15);
            e.Points.Add(origin.A());
            e.Props.Set("rot", rotation.A()); e.Props.Set("r1", primaryRadius); e.Props.Set("r2", secondaryRadius); e.Props.Set("fill", (int)fillMode);
            return (EllipseElement)Element.Of(e);
        }

        /// <summary>A cell of the cell library (the design file's active "celllib": a model of that name) placed with its
        /// origin at origin; an unknown cell gives an error. A shared cell names the cell instead of holding its elements.</summary>
        public CellElement CreateCellElement3(string cellName, ref Point3d origin, bool trueScale)
        {
            ElementData e = CellOf(cellName, 2, origin);
            foreach (ElementData c in CellModel(cellName).Elements)
            {
                ElementData k = c.Copy();
                Geo.Transform(k, Geo.Identity.Concat(origin.A()).ToArray());
                k.Owner = e;
                e.Children.Add(k);
            }
            return (CellElement)Element.Of(e);
        }

        public SharedCellElement CreateSharedCellElement3(string cellName, ref Point3d origin, bool trueScale)
        {
            CellModel(cellName);
            return (SharedCellElement)Element.Of(CellOf(cellName, 35, origin));
        }

        static ElementData CellOf(string name, int type, Point3d origin)
        {
            ElementData e = New(null, type);
            e.Points.Add(origin.A());
            e.Props.Set("name", name);
            return e;
        }

        static ModelData CellModel(string name)
        {
            string lib = Host.Dgn.Active.Get("celllib");
            ModelData m = lib != null && System.IO.File.Exists(lib) ? DgnData.Load(lib).Models.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)) : null;
            if (m == null) throw new ArgumentException("the cell library holds no cell " + name);
            return m;
        }

        // The host's symbology values for "by level" and "by cell"
        public int ByLevelColor() { return -1; }
        public int ByCellColor() { return -2; }
        public int ByLevelLineWeight() { return -1; }
        public int ByCellLineWeight() { return -2; }
        public LineStyle ByLevelLineStyle() { return LineStyle.Of(Host.Dgn, int.MaxValue); }
        public LineStyle ByCellLineStyle() { return LineStyle.Of(Host.Dgn, int.MaxValue - 1); }

        /// <summary>Opens the file as the active design file.</summary>
        public DesignFile OpenDesignFile(string fileName, bool readOnly, MsdV7Action v7Action)
        {
            if (!System.IO.File.Exists(fileName)) throw new System.IO.FileNotFoundException("design file not found", fileName);
            Host.Open(fileName);
            Host.Dgn.ReadOnly = readOnly;
            return ActiveDesignFile;
        }

        /// <summary>Opens the file for program use, beside the active one; Close writes it unless it is read-only.</summary>
        public DesignFile OpenDesignFileForProgram(string fileName, bool readOnly)
        {
            if (!System.IO.File.Exists(fileName)) throw new System.IO.FileNotFoundException("design file not found", fileName);
            DgnData d = DgnData.Load(fileName);
            d.ReadOnly = readOnly;
            return DesignFile.Of(d);
        }

        // C expressions: the host keeps their values by expression (see Host.CExpressions)
        public object GetCExpressionValue(string cExpression, string mdlApplicationName = "")
        {
            object value;
            if (!Host.CExpressions.TryGetValue(cExpression.Trim(), out value))
                throw new ArgumentException("the host holds no value for the C expression " + cExpression);
            return value;
        }

        public void SetCExpressionValue(string cExpression, object value, string mdlApplicationName = "")
        {
            Host.CExpressions[cExpression.Trim()] = value;
        }

        // Element creation: new elements take the template's symbology (or the active settings) and are in no model
        static ElementData New(Element template, int type)
        {
            var e = new ElementData { Type = type };
            if (template != null)
            {
                e.Level = template.D.Level; e.Color = template.D.Color; e.Weight = template.D.Weight; e.Style = template.D.Style;
            }
            else
            {
                Dictionary<string, string> a = Host.Dgn.Active;
                e.Level = a.Get("level", "Default"); e.Color = a.I("color"); e.Weight = a.I("weight"); e.Style = a.I("style");
            }
            return e;
        }

        public LineElement CreateLineElement1(Element template, ref Point3d[] vertices)
        {
            ElementData e = New(template, vertices.Length == 2 ? 3 : 4);
            e.Points = vertices.Select(p => p.A()).ToList();
            return (LineElement)Element.Of(e);
        }

        public LineElement CreateLineElement1(Element template, Point3d[] vertices) { return CreateLineElement1(template, ref vertices); }

        public LineElement CreateLineElement2(Element template, ref Point3d startPoint, ref Point3d endPoint)
        {
            Point3d[] v = { startPoint, endPoint };
            return CreateLineElement1(template, ref v);
        }

        public LineElement CreateLineElement2(Element template, Point3d startPoint, Point3d endPoint)
        {
            return CreateLineElement2(template, ref startPoint, ref endPoint);
        }

        /// <summary>The arc from start over middle to end; points on one line give an error.</summary>
        public ArcElement CreateArcElement3(Element template, ref Point3d startPoint, ref Point3d middlePoint, ref Point3d endPoint)
        {
            double[] centre, rot;
            double radius, sweep;
            if (!Geo.Circle(startPoint.A(), middlePoint.A(), endPoint.A(), out centre, out rot, out radius, out sweep))
                throw new ArgumentException("the three points lie on a line");
            ElementData e = New(template, 16);
            e.Points.Add(centre);
            e.Props.Set("rot", rot); e.Props.Set("r1", radius); e.Props.Set("r2", radius); e.Props.Set("start", 0); e.Props.Set("sweep", sweep);
            return (ArcElement)Element.Of(e);
        }

        /// <summary>A complex string of copies of the elements, which must join within the tolerance.</summary>
        public ComplexStringElement CreateComplexStringElement2(ref ChainableElement[] elements, double tolerance)
        {
            for (int i = 1; i < elements.Length; i++)
                if (Geo.Dist(elements[i - 1].EndPoint.A(), elements[i].StartPoint.A()) > tolerance)
                    throw new ArgumentException("the elements do not join within the tolerance");
            ElementData e = New(elements.FirstOrDefault(), 12);
            foreach (ChainableElement c in elements) { ElementData k = c.D.Copy(); k.Owner = e; e.Children.Add(k); }
            return (ComplexStringElement)Element.Of(e);
        }

        /// <summary>A text with the active text style.</summary>
        public TextElement CreateTextElement1(Element template, string text, ref Point3d origin, ref Matrix3d rotation)
        {
            ElementData e = New(template, 17);
            e.Text = text;
            e.Points.Add(origin.A());
            e.Props.Set("rot", rotation.A());
            foreach (var kv in Host.Dgn.Active.Where(kv => kv.Key.StartsWith("text."))) e.Props[kv.Key.Substring(5)] = kv.Value;
            return (TextElement)Element.Of(e);
        }

        public TextElement CreateTextElement1(Element template, string text, Point3d origin, Matrix3d rotation)
        {
            return CreateTextElement1(template, text, ref origin, ref rotation);
        }

        public TransientElementContainer CreateTransientElementContainer1(Element element, MsdTransientFlags flags, MsdViewMask views, MsdDrawingMode drawMode)
        {
            var c = new TransientElementContainer();
            if (element != null) c.AppendCopyOfElement1(element, true);
            return c;
        }

        /// <summary>The stand-in computes no region booleans: it refuses.</summary>
        public ElementEnumerator GetRegionUnion(ref Element[] regions1, ref Element[] regions2, Element template, MsdFillMode fillMode)
        {
            throw new NotSupportedException("the host stand-in computes no region unions");
        }

        /// <summary>The host draws nothing, so there is nothing to redraw.</summary>
        public void RedrawAllViews(MsdDrawingMode drawMode) { }

        /// <summary>The prompt goes to standard output (MessageCenter.StatusPrompt).</summary>
        public void ShowPrompt(string prompt) { Bentley.MstnPlatformNET.MessageCenter.Instance.StatusPrompt = prompt; }

        // Geometry
        public Matrix3d Matrix3dFromAxisAndRotationAngle(int axis, double radians) { return Geo.Rotation(axis, radians).M(); }
        public Matrix3d Matrix3dFromScaleFactors(double x, double y, double z) { return new[] { x, 0, 0, 0, y, 0, 0, 0, z }.M(); }
        public Matrix3d Matrix3dFromMatrix3dTimesMatrix3d(ref Matrix3d a, ref Matrix3d b) { return Geo.Mul(a.A(), b.A()).M(); }

        /// <summary>True if the matrix is scale * Rz * Ry * Rx; gives the angles (radians) and the scale.</summary>
        public bool Matrix3dIsXRotationYRotationZRotationScale(ref Matrix3d matrix, ref double xRotation, ref double yRotation, ref double zRotation, ref double scale)
        {
            double[] m = matrix.A();
            scale = Math.Pow(Math.Abs(Geo.Det(m)), 1 / 3.0);
            if (scale == 0) return false;
            double s = scale;
            double[] r = m.Select(c => c / s).ToArray();
            xRotation = Math.Atan2(r[7], r[8]);
            yRotation = Math.Atan2(-r[6], Math.Sqrt(r[7] * r[7] + r[8] * r[8]));
            zRotation = Math.Atan2(r[3], r[0]);
            double[] back = Geo.Mul(Geo.Rotation(2, zRotation), Geo.Mul(Geo.Rotation(1, yRotation), Geo.Rotation(0, xRotation)));
            return back.Zip(r, (a, b) => Math.Abs(a - b)).Max() < 1e-9;
        }

        public Point3d Point3dAdd(Point3d a, Point3d b) { return Geo.Add(a.A(), b.A()).P(); }
        public Point3d Point3dAdd(ref Point3d a, ref Point3d b) { return Point3dAdd(a, b); }
        public Point3d Point3dAddScaled(Point3d a, Point3d b, double scale) { return Geo.Add(a.A(), Geo.Scale(b.A(), scale)).P(); }
        public Point3d Point3dCrossProduct(ref Point3d a, ref Point3d b) { return Geo.Cross(a.A(), b.A()).P(); }
        public double Point3dDotProduct(ref Point3d a, ref Point3d b) { return Geo.Dot(a.A(), b.A()); }
        public Point3d Point3dFromTransform3dTimesPoint3d(Transform3d t, Point3d p) { return Geo.ApplyT(t.A(), p.A()).P(); }
        public Vector3d Vector3dSubtractPoint3dPoint3d(Point3d a, Point3d b) { return Geo.Sub(a.A(), b.A()).Vec(); }
        public Vector3d Vector3dNormalize(Vector3d v) { return Geo.Unit(v.A()).Vec(); }
        public Range3d Range3dFromPoint3d(Point3d p) { return new Range3d { Low = p, High = p }; }

        public Range3d Range3dFromRange3dMargin(Range3d r, double margin)
        {
            double[] m = Geo.V(margin, margin, margin);
            return new Range3d { Low = Geo.Sub(r.Low.A(), m).P(), High = Geo.Add(r.High.A(), m).P() };
        }

        public Transform3d Transform3dFromXYZ(double x, double y, double z) { return Geo.Identity.Concat(new[] { x, y, z }).ToArray().T(); }
        public Transform3d Transform3dFromMatrix3dAndFixedPoint3d(ref Matrix3d m, ref Point3d fixedPoint) { return Geo.Transform(m.A(), fixedPoint.A(), Geo.V(0, 0, 0)).T(); }
        /// <summary>The matrix, then the translation by the point.</summary>
        public Transform3d Transform3dFromMatrix3dPoint3d(ref Matrix3d m, ref Point3d translation) { return m.A().Concat(translation.A()).ToArray().T(); }
        public Transform3d Transform3dInverse(ref Transform3d t) { return Geo.InverseT(t.A()).T(); }
        public Transform3d Transform3dFromTransform3dTimesTransform3d(ref Transform3d a, ref Transform3d b) { return Geo.MulT(a.A(), b.A()).T(); }

        /// <summary>A cell of the cell library (see CreateCellElement3), its elements scaled, rotated and placed at origin.</summary>
        public CellElement CreateCellElement2(string cellName, ref Point3d origin, ref Point3d scale, bool trueScale, ref Matrix3d rotation)
        {
            ElementData e = CellOf(cellName, 2, new Point3d());
            e.Props.Set("scale", Geo.V(1, 1, 1));
            foreach (ElementData c in CellModel(cellName).Elements) { ElementData k = c.Copy(); k.Owner = e; e.Children.Add(k); }
            Geo.Transform(e, Geo.Mul(rotation.A(), new[] { scale.X, 0, 0, 0, scale.Y, 0, 0, 0, scale.Z }).Concat(origin.A()).ToArray());
            return (CellElement)Element.Of(e);
        }
    }

    /// <summary>The active settings: views of the design file's active record (Host.Dgn.Active).</summary>
    public class Settings
    {
        static Dictionary<string, string> A { get { return Host.Dgn.Active; } }

        public Level Level
        {
            get { return Level.Of(Host.Dgn, Host.Dgn.Entries("level").FirstOrDefault(l => l.Name == A.Get("level", "Default")) ?? Host.Dgn.Entries("level").First()); }
            set { A["level"] = value.Name; }
        }

        public int Color { get { return A.I("color"); } set { A.Set("color", value); } }
        public int LineWeight { get { return A.I("weight"); } set { A.Set("weight", value); } }
        public LineStyle LineStyle { get { return LineStyle.Of(Host.Dgn, A.I("style")); } set { A.Set("style", value.Number); } }
        public Font Font { get { return TextStyle.Font; } set { TextStyle.Font = value; } }
        /// <summary>The active text settings (keys text.*); setting it takes over the given style's values.</summary>
        public TextStyle TextStyle { get { return new TextStyle(Host.Dgn, A, "text.", null); } set { value.CopyTo(A, "text."); } }
        /// <summary>The active angle (radians) and scale.</summary>
        public double Angle { get { return A.D("angle"); } set { A.Set("angle", value); } }
        public Point3d Scale { get { return (A.V("scale") ?? Geo.V(1, 1, 1)).P(); } set { A.Set("scale", value.A()); } }
        public bool FenceClip { get { return A.B("fence.clip"); } set { A.Set("fence.clip", value); } }
        public bool FenceOverlap { get { return A.B("fence.overlap"); } set { A.Set("fence.overlap", value); } }
        public bool FenceVoid { get { return A.B("fence.void"); } set { A.Set("fence.void", value); } }
        /// <summary>The active cell (key-in ac=).</summary>
        public string CellName { get { return A.Get("cell", ""); } set { A.Set("cell", value); } }
    }

    /// <summary>The host's workspace: its configuration variables.</summary>
    public class Workspace
    {
        public string ExpandConfigurationVariable(string text) { return Host.Expand(text); }
        public void AddConfigurationVariable(string name, string value, bool locked = false) { Host.Variables[name] = value; }
        public bool IsConfigurationVariableDefined(string name) { return Host.IsVariableDefined(name); }
    }

    /// <summary>Messages go to standard output.</summary>
    public class MessageCenter
    {
        public void AddMessage(string message, string detailedMessage, MsdMessageCenterPriority priority, bool openAlertBox = false)
        {
            Host.Print("message [" + priority.ToString().Replace("msdMessageCenterPriority", "") + "]: " + message
                       + (string.IsNullOrEmpty(detailedMessage) ? "" : " - " + detailedMessage));
        }
    }

    /// <summary>Key-ins sent by the program go to the host (Host.Keyin).</summary>
    public class CadInputQueue
    {
        public void SendCommand(string command, bool treatLikeKeyboardInput = false)
        {
            Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.CommandState.CommandResult = 0;
            Host.Keyin(command);
        }
    }

    /// <summary>A view; the host draws none. Its active depth is the design file's active "depth".</summary>
    public class View
    {
        internal View(int index) { Index = index; }
        internal int Index { get; private set; }
        /// <summary>The host has one open view, view 1.</summary>
        public bool IsOpen { get { return Index == 1; } }
        public double ActiveDepthDistanceFromGlobalOrigin { get { return Host.Dgn.Active.D("depth"); } }

        /// <summary>Centres the view on the point and zooms by the factor: the design file's active "view1.center" and
        /// "view1.zoom" (the product of the factors).</summary>
        public void ZoomAboutPoint(ref Point3d point, double factor)
        {
            string k = "view" + Index + ".";
            Host.Dgn.Active.Set(k + "center", point.A());
            Host.Dgn.Active.Set(k + "zoom", Host.Dgn.Active.D(k + "zoom", 1) * factor);
        }

        /// <summary>The host draws nothing.</summary>
        public void Redraw() { }
    }

    public interface ILocateCommandEvents
    {
        void Accept(Element element, ref Point3d point, View view);
        void Cleanup();
        void Dynamics(ref Point3d point, View view, MsdDrawingMode drawMode);
        void LocateFailed();
        void LocateFilter(Element element, ref Point3d point, ref bool accepted);
        void LocateReset();
        void Start();
    }

    public interface IPrimitiveCommandEvents
    {
        void Cleanup();
        void DataPoint(ref Point3d point, View view);
        void Dynamics(ref Point3d point, View view, MsdDrawingMode drawMode);
        void Keyin(string keyin);
        void Reset();
        void Start();
    }

    public class LocateCriteria { }

    /// <summary>The running command. A primitive, locate or measure command becomes the host's active command: the key-ins
    /// xy= and reset go to it (a locate offers every element whose range is within 1 unit of the point).</summary>
    public class CommandState
    {
        IPrimitiveCommandEvents primitive;
        ILocateCommandEvents locate;

        public string CommandName { get; set; }
        public MsdCommandResult CommandResult { get; internal set; }
        /// <summary>What the key-in `measure distance points` measured: the sum of the segments between its data points
        /// since it started or since the last reset; kept after the reset.</summary>
        public double MeasureResult1 { get; private set; }

        public View LastView() { return new View(1); }
        public LocateCriteria CreateLocateCriteria(bool replaceCurrent) { return new LocateCriteria(); }
        public void SetLocateCriteria(LocateCriteria criteria) { }
        public void SetLocateCursor() { }
        /// <summary>The host has no snaps and draws no dynamics.</summary>
        public void EnableAccuSnap() { }
        public void StartDynamics() { }
        public void StopDynamics() { }

        public void StartPrimitive(IPrimitiveCommandEvents command, bool wantKeyins = false)
        {
            Stop();
            primitive = command;
            Host.ActiveCommand = new Runner(this);
            command.Start();
        }

        public void StartLocate(ILocateCommandEvents command)
        {
            Stop();
            locate = command;
            Host.ActiveCommand = new Runner(this);
            command.Start();
        }

        public void StartDefaultCommand() { Stop(); }

        /// <summary>The key-in `measure distance points`: the data points that follow are measured.</summary>
        internal void StartMeasure()
        {
            Stop();
            Host.ActiveCommand = new Measure(this);
        }

        void Stop()
        {
            var p = primitive; var l = locate;
            primitive = null; locate = null;
            Host.ActiveCommand = null;
            if (p != null) p.Cleanup();
            if (l != null) l.Cleanup();
        }

        class Runner : IActiveCommand
        {
            readonly CommandState s;
            public Runner(CommandState s) { this.s = s; }

            public void DataPoint(double x, double y, double z)
            {
                var p = new Point3d { X = x, Y = y, Z = z };
                var view = new View(1);
                if (s.primitive != null) { s.primitive.Dynamics(ref p, view, MsdDrawingMode.Temporary); s.primitive.DataPoint(ref p, view); return; }
                if (s.locate == null) return;
                ILocateCommandEvents l = s.locate;
                foreach (ElementData e in Host.Dgn.ActiveModel.Elements.ToList())
                {
                    double[][] r = Geo.Range(e);
                    if (r[0] == null || x < r[0][0] - 1 || x > r[1][0] + 1 || y < r[0][1] - 1 || y > r[1][1] + 1) continue;
                    bool accepted = true;
                    l.LocateFilter(Element.Of(e), ref p, ref accepted);
                    if (accepted) { l.Accept(Element.Of(e), ref p, view); return; }
                    if (s.locate != l) return;
                }
                l.LocateFailed();
            }

            public void Reset()
            {
                if (s.primitive != null) s.primitive.Reset();
                else if (s.locate != null) s.locate.LocateReset();
            }
        }

        class Measure : IActiveCommand
        {
            readonly CommandState s;
            double[] last;
            public Measure(CommandState s) { this.s = s; }

            public void DataPoint(double x, double y, double z)
            {
                double[] p = Geo.V(x, y, z);
                s.MeasureResult1 = last == null ? 0 : s.MeasureResult1 + Geo.Dist(last, p);
                last = p;
            }

            /// <summary>The result stays; the next data point starts a new measurement.</summary>
            public void Reset() { last = null; }
        }
    }

    /// <summary>Elements shown for a while; the host draws nothing, it holds the copies until Reset.</summary>
    public class TransientElementContainer
    {
        internal readonly List<Element> Elements = new List<Element>();

        public void AppendCopyOfElement1(Element element, bool isHighlighted = false) { Elements.Add(element.Clone()); }

        public void Reset() { Elements.Clear(); }
    }

    /// <summary>The raster references of the active design file (entries "raster", file=...).</summary>
    public class RasterManager
    {
        public IEnumerable<Raster> Rasters
        {
            get { return Host.Dgn.Entries("raster").Select(e => new Raster { RasterInformation = new RasterInformation { FullName = e.Props.Get("file", e.Name) } }).ToList(); }
        }
    }

    public class Raster { public RasterInformation RasterInformation { get; internal set; } }
    public class RasterInformation { public string FullName { get; internal set; } }

    /// <summary>A geographic coordinate system; the host has none.</summary>
    public class GeographicCoordinateSystem { }
}
