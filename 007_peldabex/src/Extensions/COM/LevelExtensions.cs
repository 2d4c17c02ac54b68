/*
 * Reads and writes level transparency and display priority through native MDL calls. Each call is
 * made in the given model, or in the active model when none is passed.
 */
using Bentley.Interop.MicroStationDGN;

namespace peldabex.Extensions.COM
{
    public static class LevelExtensions
    {
        public static double GetTransparency(this Level level, ModelReference model = null)
        {
            if (model == null)
                model = Active.ModelReference;
            
            // The status of the native call is ignored, so 0 is returned unless the call writes a
            // value.
            double tranparency = 0;
            MdlImports.mdlLevel_getTransparency(ref tranparency, model.MdlModelRefP(), level.ID);
            return tranparency;
        }

        public static bool SetTransparency(this Level level,double transparency, ModelReference model = null)
        {
            if (model == null)
                model = Active.ModelReference;

            // Success means the native call returned a zero status.
            return MdlImports.mdlLevel_setTransparency(model.MdlModelRefP(), level.ID, transparency) == 0;
        }

        public static int GetDisplayPriority(this Level level, ModelReference model = null)
        {
            if (model == null)
                model = Active.ModelReference;

            int dispPriority = 0;
            // As with transparency, the status is ignored and the initial 0 stands unless the call
            // writes a value.
            MdlImports.mdlLevel_getDisplayPriority(ref dispPriority, model.MdlModelRefP(), level.ID);
            return dispPriority;
        }

        public static bool SetDisplayPriority(this Level level, int priority, ModelReference model = null)
        {
            if (model == null)
                model = Active.ModelReference;

            // Returns true only when the native call reports a zero status.
            return MdlImports.mdlLevel_setDisplayPriority(model.MdlModelRefP(), level.ID, priority) == 0;
        }
    }
}
