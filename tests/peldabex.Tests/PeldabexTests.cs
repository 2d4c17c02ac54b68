/*
 * Tests the peldabex library in-process with xUnit, against design files that the tests write as
 * plain-text table lines into their own temporary directory and then open through Host. Each
 * instance gets a fresh directory and points Console.Out at a StringWriter, so the prompts,
 * warnings and errors the library produces can be asserted as text. Dispose restores the console,
 * empties the static Host.Variables and Host.CExpressions, and deletes the directory. Console and
 * Host are shared by the whole process, so the assembly attribute turns off parallel test runs. A
 * test typically calls Dgn to build and open a file, then reaches its contents through El, P and
 * the Active accessors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Bentley.DgnPlatformNET;
using Bentley.Interop.MicroStationDGN;
using peldabex.Extensions;
using peldabex.Extensions.COM;
using peldabex.Extensions.NET;
using peldabex.Utilities;
using peldabex.Utilities.COM;
using peldabex.Utilities.NET;
using Ustation;
using Xunit;
using COM = peldabex.Extensions.COM.ElementExtensions;
using NET = peldabex.Extensions.NET.ElementExtensions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace peldabex.Tests
{
    /// <summary>The jobs of the library peldabex on design files the tests write, in the host stand-in (in-process).</summary>
    public class PeldabexTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format is 32 hex digits without hyphens, so each test instance works in
        /// a directory no other instance uses.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "peldabex_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Collects everything written to Console.Out while the test runs. The message tests split
        /// this text into lines and compare them.
        /// </summary>
        readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Taken when the instance is constructed, before the constructor redirects Console.Out, so
        /// Dispose can put back the real console.
        /// </summary>
        readonly TextWriter console = Console.Out;

        /// <summary>
        /// Written at the top of every file Dgn creates. Several tests depend on these values:
        /// Achsen has level number 5 and level id 2, Strich has line style number 8, Beschriftung
        /// has height 3.5, and the tag set Punkt holds Nummer and Hoehe. The uor=1000 makes one
        /// master unit 1000 units of resolution.
        /// </summary>
        static readonly string[] Tables =
        {
            "active model=Default level=Default text.height=2.5 text.width=2",
            "level id=1 name=Default number=0",
            "level id=2 name=Achsen number=5 color=1 weight=2",
            "font id=3 name=Arial number=1 type=2",
            "linestyle id=4 name=Strich number=8",
            "textstyle id=5 name=Beschriftung height=3.5 font=1",
            "tagset id=6 name=Punkt",
            "tagdef id=7 name=Nummer set=Punkt type=1",
            "tagdef id=8 name=Hoehe set=Punkt type=5",
            "model name=Default uor=1000",
        };

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own directory and its
        /// own capture writer.
        /// </summary>
        public PeldabexTests()
        {
            Directory.CreateDirectory(dir);
            // From here on, anything the library writes to the console lands in output.
            Console.SetOut(output);
        }

        public void Dispose()
        {
            // The console is restored first, so later cleanup steps cannot leave Console.Out
            // pointing at this instance's writer.
            Console.SetOut(console);
            // Host holds variables and expressions statically. Clearing them keeps values a test
            // set, such as PEL_DIR or MS_DGNLIBLIST, from reaching the next test.
            Host.Variables.Clear();
            Host.CExpressions.Clear();
            // Any exception while deleting is swallowed, so cleanup can never fail a test that
            // already passed.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>Writes a design file of the tables and the lines, and opens it in the host.</summary>
        string Dgn(params string[] lines)
        {
            // The number in the name is the count of .dgn files already present. The first call
            // writes test0.dgn and the second writes test1.dgn, so a test that calls Dgn twice
            // gets two separate files.
            string path = Path.Combine(dir, "test" + Directory.GetFiles(dir, "*.dgn").Length + ".dgn");
            // Lines are joined with '\n' and the shared Tables come first. A test's own lines
            // follow, such as an extra model or text style.
            File.WriteAllText(path, string.Join("\n", Tables.Concat(lines)));
            // Opening the file makes it the active design file, which El and the Active accessors
            // then read.
            Host.Open(path);
            return path;
        }

        static Point3d P(double x, double y, double z = 0) { return BentleyHelper.GetPoint3d(x, y, z); }
        /// <summary>
        /// Looks the element up by 64-bit id in the active model reference. The ids are the id=
        /// values in the lines given to Dgn.
        /// </summary>
        static Element El(long id) { return Active.ModelReference.TryGetElementById64(id); }

        [Fact]
        public void Active_FollowsTheOpenedFileAndModel()
        {
            string path = Dgn("model name=Plan uor=1");
            Assert.Equal(path, Active.DesignFile.FullName);
            Assert.Equal(path, Active.DgnFile.GetFileName());
            Assert.Equal("Default", Active.ModelReference.Name);
            // The text.height of 2.5 in Tables is read back after conversion through the model's
            // uor.
            Assert.Equal(2.5, Active.TextHeight, 9);           // 2500 units of resolution back in master units

            // Asking for "plan" opens the model declared as "Plan", so the lookup ignores case.
            Assert.True(Active.DesignFile.TryOpenModel("plan"));

            Assert.Equal("Plan", Active.ModelReference.Name);
            Assert.Equal("Plan", Active.DgnModel.ModelName);
            Assert.False(Active.IsFenceDefined);
        }

        [Fact]
        public void Messages_PromptsAndStatus_GoToTheMessageCenter()
        {
            // The caption and the detail text appear joined by " - ", and the status is shown in
            // brackets.
            MessageHelper.ShowMessage("Linie gesetzt", "3 Punkte", false, Enums.StatusEnum.Warning);
            MessageHelper.ShowPrompt("Punkt eingeben");
            MessageHelper.ShowCommand("Linie setzen");
            MessageHelper.ShowWarning("Ebene gesperrt");

            // Lines are split on '\n' with empty entries dropped, and '\r' is trimmed, so the
            // comparison works with either newline convention.
            Assert.Equal(new[] { "message [Warning]: Linie gesetzt - 3 Punkte", "prompt: Punkt eingeben", "command: Linie setzen", "warning: Ebene gesperrt" },
                         output.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')));
        }

        [Fact]
        public void Messages_RepeatWithin10sIsDropped_ErrorBoxIsADialog_EmptyCaptionClearsTheStatus()
        {
            // The dialog flag shows as "Dialog" next to the status. With an empty detail, no " - "
            // suffix is written.
            MessageHelper.ShowMessage("Doppelt", "", true, Enums.StatusEnum.Error);
            // This identical repeat produces no second line.
            MessageHelper.ShowMessage("Doppelt", "", true, Enums.StatusEnum.Error);
            // An empty caption with Info status writes only "status: ", which clears the status.
            MessageHelper.ShowMessage("", "", false, Enums.StatusEnum.Info);

            Assert.Equal(new[] { "message [Error, Dialog]: Doppelt", "status: " },
                         output.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')));
        }

        [Fact]
        public void Configuration_ExpandGetAndFindFiles()
        {
            File.WriteAllText(Path.Combine(dir, "a.cfg"), "");
            File.WriteAllText(Path.Combine(dir, "b.cfg"), "");
            // The trailing "/" lets file names be appended directly, so expansions keep this
            // separator.
            Host.Variables["PEL_DIR"] = dir + "/";
            // A ';'-separated list that holds a wildcard and a file that does not exist.
            Host.Variables["PEL_LIST"] = "$(PEL_DIR)*.cfg;$(PEL_DIR)fehlt.cfg";
            List<string> notFound;

            // The "VARIABLE:name" form is replaced by the variable's value followed by the name.
            Assert.Equal(dir + "/a.cfg", "PEL_DIR:a.cfg".ExpandConfigurationVariable());
            // An undefined variable gives an empty string, not null.
            Assert.Equal("", ConfigurationHelper.GetConfigurationVariable("PEL_NICHT_DEFINIERT"));
            // Passing true also expands the nested $(PEL_DIR) references inside the list.
            Assert.Equal(dir + "/*.cfg;" + dir + "/fehlt.cfg", ConfigurationHelper.GetConfigurationVariable("PEL_LIST", true));
            // The result has the Path.Combine form, while expanded variables keep the "/" from
            // PEL_DIR.
            Assert.Equal(Path.Combine(dir, "b.cfg"), ConfigurationHelper.FindFile("b.cfg", "PEL_DIR"));
            // The wildcard yields both files. Their order is not asserted, so the names are sorted
            // before comparing.
            Assert.Equal(new[] { "a.cfg", "b.cfg" }, ConfigurationHelper.GetFilesFromVariable("$(PEL_LIST)", out notFound).Select(Path.GetFileName).OrderBy(f => f));
            // The entry that matched no file comes back in notFound, already expanded.
            Assert.Equal(new[] { dir + "/fehlt.cfg" }, notFound);
            Assert.Equal("", ConfigurationHelper.FindFile("sub/b.cfg", "PEL_DIR"));     // only bare names are searched
        }

        [Fact]
        public void FindFile_WithAnUndefinedVariable_FindsNothing()
        {
            Assert.Equal("", ConfigurationHelper.FindFile("b.cfg", "PEL_NICHT_DEFINIERT"));
        }

        [Fact]
        public void TextToSymbology_WeightStyleLevelFontJustificationColour()
        {
            Dgn();

            // The by-level text maps to -1, and a plain number passes through unchanged.
            Assert.Equal(-1, BentleyHelper.GetLineWeight("nach ebene"));
            Assert.Equal(3, BentleyHelper.GetLineWeight("3"));
            // The lookup ignores case and finds Strich, number 8 in Tables.
            Assert.Equal(8, BentleyHelper.GetLineStyle("strich").Number);
            Assert.Equal(int.MaxValue, BentleyHelper.GetLineStyle("ByLevel").Number);
            // Passing true creates the missing level with color 3, weight 2 and line style Strich,
            // and stores it in the file's level table.
            Level created = BentleyHelper.GetLevel("Neu", true, 3, 2, "Strich");
            Assert.Same(created, Active.DesignFile.Levels.Find("Neu"));
            Assert.Equal(new[] { 3, 2, 8 }, new[] { created.ElementColor, created.ElementLineWeight, created.ElementLineStyle.Number });
            Assert.Equal("Arial", BentleyHelper.GetFont("Arial,2").Name);
            Assert.Equal(MsdTextJustification.msdTextJustificationRightTop, BentleyHelper.GetTextJustification("RT"));
            // The justification can be given either as its short code or as the enum member's
            // name, and cc_ToString turns it back into the short code.
            Assert.Equal("RT", BentleyHelper.GetTextJustification("msdTextJustificationRightTop").cc_ToString());
            Assert.Equal(3, "RGB:255:0:0".cc_GetBentleyInternalColor());
            // A bracketed color list round-trips to the same text without the brackets.
            Assert.Equal("1,2,3", "[1,2,3]".cc_GetBentleyInternalColor().cc_BentleyInternalColorAsString());
            Assert.Equal(-2, "by cell".cc_BentleyAttributeToInt());
        }

        [Fact]
        public void GetLevel_InvalidCharactersRemoved_MissingGivesTheActiveLevel_NumberOfAnotherLevelReported()
        {
            Dgn();

            // The dot is removed from the name before the level is created.
            Assert.Equal("AB", BentleyHelper.GetLevel("A.B", true).Name);
            // A different invalid character is removed the same way, and the cleaned name "AB"
            // finds the level created just above.
            Assert.Equal("AB", BentleyHelper.GetLevel("A/B").Name);                  // found under its cleaned name
            // Without the create flag, a missing level falls back to the active level Default and
            // is not created (see the next assertion).
            Assert.Equal("Default", BentleyHelper.GetLevel("Fehlt").Name);
            Assert.Null(Active.DesignFile.Levels.Find("Fehlt"));
            // Asks for number 5, which Achsen already holds in Tables.
            Level level = BentleyHelper.GetLevel("Zweite", true, 0, 0, "0", 5);      // 5 is the number of "Achsen"

            Assert.NotEqual(5, level.Number);
            // Both checks only look for the message text. The level is still created under another
            // number.
            Assert.Contains("Der Ebene [Zweite] konnte die Nummer 5 nicht gegeben werden.", output.ToString());
            Assert.Contains("Die Ebene [Fehlt] gibt es nicht, die aktive Ebene [Default] wird benutzt.", output.ToString());
        }

        [Fact]
        public void Tags_CreateSetReadAndFormat()
        {
            Dgn("element id=20 type=Line pts=\"0,0,0 10,0,0\"");
            Element line = El(20);

            // Creates the tag set Bauteil with the two tag definitions, in the given order.
            TagSet set = "Bauteil".cc_CreateTagSet(new[] { "Name", "Typ" });
            // The arguments give the level Achsen, color "3", font Arial, justification "CC" and
            // height 2.0. The backslash in the value is stored as a forward slash (see the next
            // assertions).
            line.SetTag("Bauteil", "Name", "Wand\\1", null, "Achsen", "3", "Arial", "CC", 2.0, 0, false);

            Assert.Equal(new[] { "Name", "Typ" }, set.TagDefinitions.Cast<TagDefinition>().Select(t => t.Name));
            Assert.Equal("Wand/1", line.GetTagValue("Bauteil", "Name"));
            TagElement tag = line.GetTag("Bauteil", "Name");
            Assert.Equal(new object[] { "Achsen", 3, "Arial", MsdTextJustification.msdTextJustificationCenterCenter, 2.0 },
                         new object[] { tag.Level.Name, tag.Color, tag.Font.Name, tag.Justification, tag.Height });
            // The placeholders are filled for each definition in the set. Typ was never set, so
            // its value is empty.
            Assert.Equal(new[] { "Name=Wand/1", "Typ=" }, line.GetTagsFormatted("$(TagDefinitionName)=$(Value)"));
            // With no template, the .NET element overload gives the name=value pairs joined by
            // "//".
            Assert.Equal("Name=Wand/1//Typ=", Active.DgnModel.GetElementById(20).GetTagsFormatted());
        }

        [Fact]
        public void SetTag_DoubleTagTakesACommaNumber_MissingTagSetOrTagOnlyWarns()
        {
            Dgn("element id=20 type=Line pts=\"0,0,0 10,0,0\"");
            Element line = El(20);

            // The comma decimal "12,5" is stored in the double tag Hoehe and read back as 12.5.
            line.SetTagValue("Punkt", "Hoehe", "12,5");
            // Neither a missing tag set nor a missing tag throws. Each only writes a warning, and
            // no tag set is attached for them (see the next assertion).
            line.SetTagValue("Fehlt", "Nummer", "1");
            line.SetTagValue("Punkt", "Fehlt", "1");

            Assert.Equal(12.5, line.GetTagValueAsDouble("Punkt", "Hoehe"));
            Assert.Equal(new[] { "Punkt" }, line.GetTagSets().Select(s => s.Name));
            Assert.Contains("Den Sachdatensatz [Fehlt] gibt es nicht.", output.ToString());
            Assert.Contains("Das Sachdatum [Fehlt] gibt es im Sachdatensatz [Punkt] nicht.", output.ToString());
        }

        [Fact]
        public void Inventories_ListTheTablesOfTheDesignFile()
        {
            // In the file, the template name is Linien\\Achse, with the backslash written twice.
            // Shared cell 25 has an empty name.
            Dgn("dimstyle id=20 name=DIN", "itemlibrary id=21 name=Bau types=Wand;Tuer", "mlinestyle id=22 name=Doppel",
                "template id=23 name=\"Linien\\\\Achse\"", "model name=Default",
                "element id=24 type=SharedCellDefinition name=Baum", "element id=25 type=SharedCellDefinition name=\"\"");
            DgnFile file = Active.DgnFile;

            Assert.Equal(new[] { "Beschriftung" }, file.GetTextStyleProperties());
            // The level ids come from Tables: Default is 1 and Achsen is 2.
            Assert.Equal(new[] { "Default=1", "Achsen=2" }, file.GetLevelProperties("$(Name)=$(LevelId)"));
            Assert.Equal(new[] { "Strich 8" }, file.GetLineStyleProperties("$(StyleName) $(StyleNumber)"));
            Assert.Equal(new[] { "DIN" }, file.GetDimensionStyleProperties());
            Assert.Equal(new[] { "Bau" }, file.GetItemTypeLibraryProperties());
            // Lists the item types of the first library, in file order.
            Assert.Equal(new[] { "Wand", "Tuer" }, file.GetItemTypeLibraries()[0].GetItemTypeProperties());
            Assert.Equal(new[] { "Doppel" }, file.GetMultiLinestyleProperties());
            Assert.Equal(new[] { "Linien\\Achse" }, file.GetTemplateProperties());
            // The unnamed shared cell is left out here. Passing true in the next call returns both
            // definitions.
            Assert.Equal(new[] { "Baum" }, file.GetSharedCellDefinitionProperties());
            Assert.Equal(2, file.GetSharedCellDefinitions(true).Length);
        }

        [Fact]
        public void OpenDgnFileForProgram_ReadsAnotherFile_AMissingOneGivesNullAndAnError()
        {
            // The first file, test0.dgn, adds a second text style. The next call opens test1.dgn,
            // which becomes the active file.
            string other = Dgn("textstyle id=30 name=Andere");
            Dgn();

            // Both helpers read the other file without making it active (see the next assertion).
            Assert.Equal(new[] { "Beschriftung", "Andere" }, DgnFileHelper.OpenDgnFileForProgram(other).GetTextStyleProperties());
            Assert.Equal(new[] { "Beschriftung", "Andere" }, DesignFileHelper.GetTextStyleNamesFromDgn(other));
            Assert.NotEqual(other, Active.DesignFile.FullName);
            // A missing file gives null and shows an error dialog message that ends with
            // "FileNotFound".
            Assert.Null(Active.Session.OpenDgnFileForProgram(Path.Combine(dir, "fehlt.dgn")));
            Assert.Contains("message [Error, Dialog]: Die Datei [" + Path.Combine(dir, "fehlt.dgn") + "] konnte nicht geöffnet werden. - FileNotFound", output.ToString());
            Assert.Null(Active.Application.TryOpenDesignFile(Path.Combine(dir, "fehlt.dgn"), true));
        }

        [Fact]
        public void GetModels_WithTheDefaultFlag_KeepsTheModelsAfterTheDefaultOne()
        {
            Dgn("model name=Plan uor=1");

            // With the Default flag, the default model comes first and the normal models follow.
            Assert.Equal(new[] { "Default", "Plan" }, Active.DgnFile.GetModels(Enums.IncludeDgnModelTypeEnum.Default | Enums.IncludeDgnModelTypeEnum.Normal).Select(m => m.ModelName));
        }

        [Fact]
        public void Levels_UsedInAnUnknownModel_IsFalse_AndALibraryLevelIsFromTheLibrary()
        {
            string lib = Path.Combine(dir, "bib.dgnlib");
            // A minimal library file that holds only the level Bibliothek.
            File.WriteAllText(lib, "level id=1 name=Bibliothek number=9\nmodel name=Default");
            // Points the library list at that file before Dgn opens the design file, so its levels
            // are available.
            Host.Variables["MS_DGNLIBLIST"] = lib;
            Dgn("element id=20 type=Line level=Achsen pts=\"0,0,0 1,0,0\"");

            Assert.True(LevelHelper.IsUsedInModel("Achsen", "Default"));
            // A model name that does not exist gives false instead of an exception.
            Assert.False(LevelHelper.IsUsedInModel("Achsen", "Fehlt"));
            Assert.True(LevelHelper.IsFromLibrary("Bibliothek"));
            Assert.False(LevelHelper.IsFromLibrary("Achsen"));
        }

        [Fact]
        public void ElementGeometryAndProperties()
        {
            // The cosine and sine of 30 degrees form the rotation matrix for text 23. The test
            // expects GetRotationAboutZ to return π/6.
            double c = Math.Cos(Math.PI / 6), s = Math.Sin(Math.PI / 6);
            Dgn("element id=20 type=Line pts=\"0,0,0 30,40,0\"",
                "element id=21 type=LineString pts=\"0,0,0 10,0,0 10,10,0\"",
                "element id=22 type=Shape pts=\"0,0,0 4,0,0 4,3,0 0,3,0\"",
                $"element id=23 type=Text text=Hallo pts=\"1,1,0\" font=1 height=2 width=1.5 just=7 rot=\"{c},{-s},0,{s},{c},0,0,0,1\"",
                "element id=24 type=CellHeader name=Baum scale=2,2,2 pts=\"5,5,0\"",
                "element id=25 type=Line parent=24 pts=\"4,5,0 6,5,0\"",
                "element id=26 type=Ellipse pts=\"0,0,0\" r1=2 r2=1",
                "element id=27 type=Line pts=\"0,10,0 10,0,0\"",
                "element id=28 type=Arc pts=\"0,0,0\" r1=10 sweep=3.141592653589793",
                "element id=29 type=Line pts=\"0,0,0 10,10,0\"",
                "element id=30 type=Text text=Name pts=\"0,0,0\" textstyle=Beschriftung");

            // The 3-4-5 triangle scaled by 10: sqrt(30² + 40²) = 50.
            Assert.Equal(50, El(20).Length());
            // A half circle of radius 10 is 10π long.
            Assert.Equal(10 * Math.PI, El(28).Length(), 9);
            // Along (0,0)→(10,0)→(10,10), the point (10,4) lies 10 + 4 = 14 from the start.
            Assert.Equal(14, El(21).DistanceAtPoint(P(10, 4)), 9);
            Assert.Equal(12, El(22).GetArea());
            // An ellipse with radii 2 and 1 has area π·2·1 = 2π.
            Assert.Equal(2 * Math.PI, El(26).GetArea(), 9);
            Assert.Equal(new[] { "0,0,0", "4,0,0", "4,3,0", "0,3,0" }, El(22).GetPoints().Select(p => p.cc_ToString()));
            Assert.Equal(new object[] { "Hallo", "Arial", "CC", 2.0, 1.5 },
                         new object[] { El(23).GetText(), El(23).GetFont().Name, El(23).GetTextJustification().cc_ToString(), El(23).GetTextHeight(), El(23).GetTextWidth() });
            Assert.Equal(Math.PI / 6, El(23).GetRotationAboutZ(), 9);
            // Text 30 takes its height from the text style Beschriftung in Tables. The .NET
            // property is returned as the string "3.5".
            Assert.Equal("3.5", El(30).GetElementNet().GetTextStyleProperty(TextStyleProperty.Height));
            Assert.Equal(2, El(24).GetCellScale().X);
            // Only the line declared with parent=24 is a component of the cell.
            Assert.Equal(new long[] { 25 }, El(24).GetSubElements().Select(e => e.ID64));
            // Rotating by 0 about axis 2 gives the identity matrix, used here as the top view.
            Matrix3d top = Active.Application.Matrix3dFromAxisAndRotationAngle(2, 0);
            // The lines y = x and x + y = 10 meet at (5,5).
            Assert.Equal(new[] { "5,5,0" }, COM.GetISPoints(El(29), El(27), ref top, false).Select(p => p.cc_ToString()));
            Point3d onA, onB;
            // The shape's corner (4,3) is the point nearest the line x + y = 10: |4 + 3 − 10| / √2
            // = 3/√2, with its foot at (4,3) + (1.5,1.5) = (5.5,4.5).
            Assert.Equal(3 / Math.Sqrt(2), COM.GetClosestPoints(El(22), El(27), out onA, out onB), 9);
            Assert.Equal("4,3,0 5.5,4.5,0", onA.cc_ToString() + " " + onB.cc_ToString());
            Assert.Equal(20L, (long)El(20).GetElementNet().ElementId);
            Assert.Equal("Hallo", Active.DgnModel.GetElementById(23).GetText());             // .NET element, read through COM
            Assert.Equal(25L, Active.DgnModel.GetElementById(25).GetElementCom().ID64);      // a component of the cell
            // 50 master units times the uor of 1000 gives 50000.
            Assert.Equal(50000, NET.GetLength(Active.DgnModel.GetElementById(20)));         // units of resolution
        }

        [Fact]
        public void GetParentIds_OfATag_IsItsHostElement()
        {
            Dgn("element id=20 type=Line pts=\"0,0,0 10,0,0\"", "element id=21 type=Tag host=20 set=Punkt name=Nummer value=1");

            Assert.Equal(new long[] { 20 }, El(21).GetParentIds());
        }

        [Fact]
        public void LineHelpers_OrthoLineAndRadius_FailOutsideTheToleranceOrNearTheEnd()
        {
            Dgn("element id=20 type=Line pts=\"0,0,0 10,0,0\"", "element id=21 type=Arc pts=\"0,0,0\" r1=5 sweep=1.5707963267948966");
            Point3d foot;
            double distance;
            LineElement tangent;

            // The point lies 0.05 off the x-axis line, so the foot is (4,0), 4 units from the
            // start. The 2 makes the ortho line reach 2 units to each side of the foot.
            LineElement ortho = El(20).GetOrthoLineAtLineElementPoint(P(4, 0.05), 2, out foot, out distance, out tangent);

            Assert.Equal("4,-2,0 4,2,0", ortho.StartPoint.cc_ToString() + " " + ortho.EndPoint.cc_ToString());
            Assert.Equal(4, distance, 9);
            // One unit off the line is outside the tolerance, so no line is returned.
            Assert.Null(El(20).GetOrthoLineAtLineElementPoint(P(4, 1), 2, out foot, out distance, out tangent));
            // A point at angle 0.7 on the quarter arc gives the radius 5, checked to 3 digits.
            Assert.Equal(5, El(21).RadiusAtPoint(P(5 * Math.Cos(0.7), 5 * Math.Sin(0.7))), 3);
            // (0,5) is the arc's end at π/2, and there the result is NaN.
            Assert.True(double.IsNaN(El(21).RadiusAtPoint(P(0, 5))));
        }

        [Fact]
        public void LevelTransparencyAndPriority_ThroughTheNativeFunctions_OutOfRangeRefused()
        {
            Dgn();
            Level level = Active.DesignFile.Levels.Find("Achsen");

            Assert.True(level.SetTransparency(40));
            Assert.True(level.SetDisplayPriority(-20));
            // The out-of-range values are refused, and the earlier 40 and -20 stay in place, as
            // the assertions below show.
            Assert.False(level.SetTransparency(140));
            Assert.False(level.SetDisplayPriority(900));

            Assert.Equal(40, level.GetTransparency());
            Assert.Equal(-20, level.GetDisplayPriority());
            // The .NET level cache of the same file sees the transparency set through COM.
            Assert.Equal(40, Active.DgnFile.GetLevelCache().GetLevelByName("Achsen").GetTransparency());
        }

        [Fact]
        public void CExpressions_TcbAndUpfReadWhatWasSet_AnUnknownOneThrows()
        {
            // Each setter stores a value that the matching getter below reads back.
            Tcb.DefaultSnapMode = 3;
            Tcb.ExtLocks.FillMode = MsdFillMode.msdFillModeFilledWithOutline;
            Tcb.Symbology.Weight = 4u;
            Upf.Flags.KeepActiveLevelOffInViews = true;

            Assert.Equal(3, Tcb.DefaultSnapMode);
            Assert.Equal(MsdFillMode.msdFillModeFilledWithOutline, Tcb.ExtLocks.FillMode);
            Assert.Equal(4u, Tcb.Symbology.Weight);
            Assert.True(Upf.Flags.KeepActiveLevelOffInViews);
            // HiliteColor was never set in this test, so reading it throws ArgumentException.
            Assert.Throws<ArgumentException>(() => Tcb.HiliteColor);
        }

        [Fact]
        public void TransientElements_HighlightTheAddedElementOnce()
        {
            Dgn("element id=20 type=Line weight=1 pts=\"0,0,0 10,0,0\"");
            // The type is looked up by name in the assembly of Tools. Activator is given nonPublic
            // true, so the constructor need not be public.
            Type type = typeof(Tools).Assembly.GetType("peldabex.Utilities.COM.TransientElements");
            object transients = Activator.CreateInstance(type, true);
            // Adds the element with highlighting on and the DynamicUpdate flag.
            Action<Element> add = e => type.GetMethod("AddElement").Invoke(transients, new object[] { e, true, MsdTransientFlags.DynamicUpdate });

            add(El(20));
            // The second add of the same element must not highlight again. Weight 1 becomes 3
            // after one highlight, not 5.
            add(El(20));

            Assert.Equal(3, El(20).LineWeight);
            Assert.Equal(Active.ModelReference.InternalColorFromString("0,255,0"), El(20).Color);
        }

        [Fact]
        public void ProcessStart_RunsTheFileWithItsArguments_AMissingFileIsReported()
        {
            string script = Path.Combine(dir, "echo.sh");
            File.WriteAllText(script, "#!/bin/sh\necho Hallo $1\n");
            // The wait makes sure the script is executable before it is run.
            Process.Start("chmod", "+x " + script).WaitForExit();
            Host.Variables["PEL_DIR"] = dir + "/";
            string message;

            // $(PEL_DIR) is expanded before the start. The script's standard output, "Hallo Welt",
            // comes back through message.
            Assert.True(Tools.cc_ProcessStart("$(PEL_DIR)echo.sh", "Welt", out message, false));
            Assert.Equal("Hallo Welt", message.Trim());
            // With true, the missing file is reported on the console as a message.
            Assert.False(Tools.cc_ProcessStart("$(PEL_DIR)fehlt.sh", true));
            Assert.Contains("Datei: [" + dir + "/fehlt.sh] konnte nicht gefunden werden!", output.ToString());
            File.WriteAllText(Path.Combine(dir, "text.txt"), "kein Programm\n");
            // A text file that is not a program fails, and the message names the file.
            Assert.False(Tools.cc_ProcessStart("$(PEL_DIR)text.txt", "", out message, false));
            Assert.Contains("Datei: [" + dir + "/text.txt]", message);
        }

        [Fact]
        public void ProcessStart_AProgramThatReadsStdinAndWritesMuchToStderr_Returns()
        {
            string script = Path.Combine(dir, "laut.sh");
            // Writes 200000 bytes to stderr, waits for a line on stdin, and only then prints
            // "fertig".
            File.WriteAllText(script, "#!/bin/sh\nhead -c 200000 /dev/zero >&2\nread x\necho fertig\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            string message = null;

            // Runs on a task so that a hang shows up as a failed 10-second wait instead of
            // blocking the test run.
            var run = System.Threading.Tasks.Task.Run(() => Tools.cc_ProcessStart(script, "", out message, false));
            // Passing requires that the large stderr output does not stall the process and that
            // "read x" does not wait forever on stdin.
            Assert.True(run.Wait(10000));
            Assert.True(run.Result);
            Assert.Equal("fertig", message.Trim());
        }
    }
}
