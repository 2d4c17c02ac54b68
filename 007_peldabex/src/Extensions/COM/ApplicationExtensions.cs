/*
 * Opens a design file through the MicroStation COM application and can then activate a named
 * model, turning any failure into a null result.
 */
using Bentley.Interop.MicroStationDGN;

namespace peldabex.Extensions.COM
{
    public static class ApplicationExtensions
    {
        public static DesignFile TryOpenDesignFile(this Application application, string filename, bool readOnly, string modelNameToOpen = "")
        {
            //Open File
            Application _app = application ?? Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;
            try
            {
                DesignFile dgn = _app.OpenDesignFile(filename, readOnly, MsdV7Action.MsdV7ActionWorkmode);

                //Open Model
                if (!string.IsNullOrEmpty(modelNameToOpen))
                {
                    // The model is looked up in the active design file by a case-insensitive name
                    // match, and a missing model is ignored.
                    _app.ActiveDesignFile.TryOpenModel(modelNameToOpen);
                }

                return dgn;
            }
            catch { }
            return null;
        }
    }
}
