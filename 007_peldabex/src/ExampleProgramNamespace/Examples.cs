/*
 * Shows sample calls to the process-start helper overloads and to the message helper.
 */
using peldabex.Utilities;

namespace ExampleProgramNamespace
{
    internal class Examples
    {
        #region Public Methods

        /// <summary>
        /// The text is started first, then two starts use a fixed argument, and last a message with
        /// fixed details is shown.
        /// </summary>
        public void Hinweis(string text, peldabex.Enums.StatusEnum code)
        {
            // Prozess starten
            Tools.cc_ProcessStart(text, true);

            // Prozess mit Parameter starten
            Tools.cc_ProcessStart("huhu", "", out var outStdError, true);

            // Prozess starten und Dialog öffnen
            Tools.cc_ProcessStart("huhu", true);

            MessageHelper.ShowMessage(text, "details", true, peldabex.Enums.StatusEnum.Error);
        }
        #endregion Public Methods
    }
}
