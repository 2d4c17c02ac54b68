/*
 * Reads a user preference flag through a COM C expression, true only for 1; writes go through
 * Tcb.SetCExpression, so write errors are swallowed there as well.
 */
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET.InteropServices;

namespace peldabex.Utilities
{
    public static class Upf
    {
        private static readonly Application ComApp = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;

        public static class Flags
        {
            public static bool KeepActiveLevelOffInViews
            {
                get => (int) ComApp.GetCExpressionValue("userPrefsP->flags.keepActiveLevelOffInViews") == 1;
                set => Tcb.SetCExpression("userPrefsP->flags.keepActiveLevelOffInViews", value ? 1 : 0);
            }
        }
    }
}
