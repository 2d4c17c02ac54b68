// Beispiel zu peldabex: ein Add-In, das für die aktive Zeichnungsdatei einige Ergebnisse der Bibliothek ausgibt
// (Ebenen, Textstile, Linienstile, die Elemente mit Länge, Fläche, Text und Sachdaten, eine Konfigurationsvariable).
// Start: siehe README (mdl load peldabex_example im Host).
using System;
using System.Linq;
using Bentley.MstnPlatformNET;
using peldabex;
using peldabex.Extensions;
using peldabex.Extensions.COM;
using peldabex.Extensions.NET;
using peldabex.Utilities;

namespace peldabex_example
{
    [AddIn(MdlTaskID = "peldabex_example")]
    internal sealed class Beispiel : AddIn
    {
        Beispiel(IntPtr mdlDesc) : base(mdlDesc) { }

        protected override int Run(string[] commandLine)
        {
            Console.WriteLine("Datei:       " + Active.DesignFile.FullName);
            // Each level's result from the pattern "$(Name)" goes into one comma-separated line.
            Console.WriteLine("Ebenen:      " + string.Join(", ", Active.DgnFile.GetLevelProperties("$(Name)")));
            Console.WriteLine("Textstile:   " + string.Join(", ", Active.DgnFile.GetTextStyleProperties()));
            Console.WriteLine("Linienstile: " + string.Join(", ", Active.DgnFile.GetLineStyleProperties()));
            // Goes through the active model reference's elements, printing one line each.
            foreach (var element in Active.ModelReference.GetElements())
            {
                // Each optional part is appended only when it applies: no length when Length()
                // gives NaN, no area when GetArea() is 0, no text when GetText() is empty, no tags
                // when HasAnyTags is false. Length and area use the pattern "0.###", so 3.14159
                // prints as "3.142" and 12.5 as "12.5".
                Console.WriteLine("Element " + element.ID + ": " + element.Type.TypeName()
                                  + ", Ebene " + element.GetLevelName()
                                  + (double.IsNaN(element.Length()) ? "" : ", Länge " + element.Length().cc_ToString("0.###"))
                                  + (element.GetArea() == 0 ? "" : ", Fläche " + element.GetArea().cc_ToString("0.###"))
                                  + (element.GetText() == "" ? "" : ", Text \"" + element.GetText() + "\"")
                                  + (element.HasAnyTags ? ", Sachdaten " + string.Join(" ", element.GetTagsFormatted("$(TagDefinitionName)=$(Value)")) : ""));
            }
            // Prints the variable's name as it stands, then the value ExpandConfigurationVariable
            // gives for it.
            Console.WriteLine("$(CC_DEF):   " + "$(CC_DEF)".ExpandConfigurationVariable());
            // Returns 0 whatever the file holds.
            return 0;
        }
    }
}
