/*
 * Binds key-ins in the cc_batch group to static handlers. One starts the add-in, two only show
 * example message boxes, two start text placement commands with the raw key-in argument, and one
 * opens the about dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace cc_batch
{
    class KeyinCommands
    {
        /// <summary>
        /// Startet cc_batch
        /// </summary>
        /// <param name="unparsed"></param>
        [Bentley.MstnPlatformNET.KeyinCommand("cc_batch", "Starten")]

        public static void Start(String unparsed)
        {
            // The whole argument string becomes a single list entry, so a key-in argument "-SET
            // -VAR" reaches StartAddin as the one parameter "-SET -VAR" and matches neither switch
            // there.
            cc_batch.StartAddin(new List<string> { unparsed });
        }

        [Bentley.MstnPlatformNET.KeyinCommand("cc_batch", "BspFunctionA")]
        /// <summary>
        /// Beispiel Key-in Funktion
        /// </summary>
        /// <param name="unparsed"></param>
        public static void BspFunctionA(String unparsed)
        {
            System.Windows.Forms.MessageBox.Show("Bsp cc_batch Funktion A");
        }

        [Bentley.MstnPlatformNET.KeyinCommand("cc_batch", "BspFunctionB")]
        /// <summary>
        /// Beispiel Key-in Funktion
        /// </summary>
        /// <param name="unparsed"></param>
        public static void BspFunctionB(String unparsed)
        {
            System.Windows.Forms.MessageBox.Show("Bsp cc_batch Funktion B");
        }

        [Bentley.MstnPlatformNET.KeyinCommand("cc_batch", "LocatePlaceText")]
        public static void locate_place(String unparsed)
        {
            cc_TS_AddIn_LocateElement_PlaceText.TS_LocateElement_PlaceText.StartPlacementCommand(true, unparsed);
        }

        [Bentley.MstnPlatformNET.KeyinCommand("cc_batch", "PlaceText")]
        public static void place_text(String unparsed)
        {
            // Passes the unparsed text through unchanged, just as the locate variant above does.
            cc_TS_AddIn_PlaceText.TS_PlaceText.StartPlacementCommand(true, unparsed);
        }

        [Bentley.MstnPlatformNET.KeyinCommand("cc_batch", "About")]
        /// <summary>
        /// Öffenet aboutbox
        /// </summary>
        /// <param name="unparsed"></param>
        public static void About(String unparsed)
        {
            Views.AboutView.Show();
        }
    }
}
