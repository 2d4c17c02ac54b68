/*
 * Builds MicroStation text elements from the active file's text style, using a template element.
 * One path applies the caller's transform, with its translation replaced by the origin converted
 * through ToMasterUnit, and can add the result to the model. The other path splits the text at
 * newlines, appends each line to a block, and returns null for read-only models.
 */
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.MstnPlatformNET;
using peldabex.Extensions.NET;

namespace peldabex.Utilities.NET
{
    /// <summary>
    ///     Creating a text element.
    /// </summary>
    public static class TextHelper
    {
        /// <summary>
        /// Create text element.
        /// </summary>
        private static TextHandlerBase CreateTextElement(
            Element templateElement,
            string text,
            DPoint3d origin,
            DTransform3d transform3d,
            bool addToModel = false)
        {
            var textHandlerBase = CreateTextHandlerBase(templateElement, text, origin, transform3d);

            if (addToModel)
            {
                textHandlerBase.AddToModel();
            }

            return textHandlerBase;
        }


        /// <summary>
        /// Create text handler base.
        /// </summary>
        private static TextHandlerBase CreateTextHandlerBase(
            Element templateElement,
            string text,
            DPoint3d origin,
            DTransform3d transformInfo)
        {
            var dgnFile = Active.DgnFile;
            var dgnModel = Active.DgnModel;
            var textBlockProperties = new TextBlockProperties(dgnModel);
            textBlockProperties.IsViewIndependent = true;

            // Start paragraph:
            var paragraphProperties = new ParagraphProperties(dgnModel);
            // Justification and line spacing come from Settings and the active line spacing, not
            // from the template element.
            paragraphProperties.Justification = Settings.TextJustification;
            paragraphProperties.LineSpacingValue = Active.LineSpace;

            // Start run:
            var runProperties = new RunProperties(DgnTextStyle.GetSettings(dgnFile), dgnModel);


            var textBlock = new TextBlock(textBlockProperties, paragraphProperties, runProperties, dgnModel);

            textBlock.AppendText(text);

            var textElement = TextHandlerBase.CreateElement(templateElement, textBlock);

            // Only the translation of the given transform is replaced; its rotation and scale
            // parts are kept.
            transformInfo.Translation = (DPoint3d) new DVector3d(origin.ToMasterUnit(null));

            var test = new TransformInfo(transformInfo);
            textElement.ApplyTransform(test);

            return textElement;
        }

        /// <summary>
        /// Create text handler base.
        /// </summary>
        private static TextHandlerBase CreateTextHandlerBase(DgnModel dgnModel, Element templateElement,
            DgnTextStyle dgnTextStyle, string textCanHaveNewLines, bool addToModel = false)
        {
            // A read-only model yields null instead of an element, and a null style falls back to
            // the file's active text style.
            if (dgnModel.IsReadOnly) return null;

            if (dgnTextStyle == null) dgnTextStyle = DgnTextStyle.GetSettings(dgnModel.GetDgnFile());

            var textBlock = new TextBlock(dgnTextStyle, dgnModel);

            // Each piece gets a trailing newline, so "A\nB" appends "A\n" and then "B\n"; a '\r'
            // before a newline stays inside its line.
            var lines = textCanHaveNewLines.Split('\n');
            foreach (var line in lines)
            {
                textBlock.AppendText(line + "\n");
            }

            var text = TextHandlerBase.CreateElement(templateElement, textBlock);

            text.GetTransformOrigin(out _);

            if (addToModel)
            {
                text.AddToModel();
            }

            return text;
        }
    }
}
