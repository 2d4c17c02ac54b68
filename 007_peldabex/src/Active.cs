/*
 * Gives static shortcuts to the current MicroStation state. Each property is an expression that is
 * evaluated again on every access, so none of them stores a value. The properties draw on two
 * APIs: the .NET platform Session supplies the active model and file, and the COM Application
 * supplies the model reference, design file, settings, command state and workspace. Several
 * properties are built on others, for example LastViewActiveDepth reads LastView, which reads
 * Application.CommandState.
 */
using Bentley.DgnPlatformNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.MstnPlatformNET.XDataTree;
using peldabex.Extensions;

namespace peldabex
{
    public class Active
    {
        public static Session Session => Session.Instance;
        public static Application Application => Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;

        public static DgnModel DgnModel => Session.GetActiveDgnModel();

        public static ModelReference ModelReference => Application.ActiveModelReference;

        public static DgnFile DgnFile => Session.GetActiveDgnFile();

        public static DesignFile DesignFile => Application.ActiveDesignFile;

        public static Bentley.Interop.MicroStationDGN.Settings Settings => Application.ActiveSettings;

        /// <summary>
        /// The three text values read the platform's own Settings class, not the COM Settings
        /// property above, and pass null to the cc_ToMasterUnit conversion.
        /// </summary>
        public static double TextHeight => 
            Bentley.MstnPlatformNET.Settings.TextHeight.cc_ToMasterUnit(null);
        
        public static double TextWidth => 
            Bentley.MstnPlatformNET.Settings.TextWidth.cc_ToMasterUnit(null);

        public static double LineSpace => 
            Bentley.MstnPlatformNET.Settings.LineSpacing.cc_ToMasterUnit(null);

        public static bool IsFenceDefined => DesignFile.Fence.IsDefined;

        public static View LastView => Application.CommandState.LastView();


        /// <summary>
        /// LastView is queried again here, so the depth follows whichever view the command state
        /// reports at the moment of access.
        /// </summary>
        public static double LastViewActiveDepth => LastView.ActiveDepthDistanceFromGlobalOrigin;

        public static double MeasureResult1 => Application.CommandState.MeasureResult1;

        public static string ActiveElementTemplatePath => ElementTemplateMgr.ActiveElementTemplatePath;

        public static Workspace Workspace => Application.ActiveWorkspace;
    }
}
