/*
 * Gives static shortcuts to the COM MicroStation application and its active design file, model
 * reference and command state, all reached through Utilities.ComApp. It also declares one native
 * entry point from stdmdlbltin.dll and calls it with fixed arguments.
 */
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using System.Runtime.InteropServices;

namespace test
{
    internal static class peldabex_interop
    {
        /// <summary>
        /// A P/Invoke declaration; the native function is looked up in stdmdlbltin.dll when it is
        /// first called.
        /// </summary>
        [DllImport("stdmdlbltin.dll")]
        extern private static void mdlDimStyle_setBoolIntProp(int dgnDimStyleP, int valueIn, int iProperty);


        public static void gogogo()
        {
            // Every argument is a fixed literal, so each call does the same thing.
            mdlDimStyle_setBoolIntProp(dgnDimStyleP: 0, valueIn: 1, iProperty: 211);
        }

        // MicroStation objects
        public static Bentley.Interop.MicroStationDGN.Application ActiveApplication
        {
            // Every property below reads through ComApp on each access, so it returns whatever is
            // active at that moment.
            get { return Utilities.ComApp; }
        }
        public static Bentley.Interop.MicroStationDGN.DesignFile ActiveDesignfile
        {
            get { return ActiveApplication.ActiveDesignFile; }
        }
        public static Bentley.Interop.MicroStationDGN.ModelReference ActiveModelReference
        {
            get { return ActiveApplication.ActiveModelReference; }
        }
        public static string ActiveDesignFile_Name
        {
            get
            {
                return ActiveApplication.ActiveDesignFile.FullName;
            }
        }
        public static string ActiveDesignFile_Name2()
        {
                // Same value as ActiveDesignFile_Name, exposed as a method instead of a property.
                return ActiveApplication.ActiveDesignFile.FullName;
        }


        public static double CommandState_MeasureResult2()
        {
            // Reads the command state's MeasureResult2 from the COM application at the time of the
            // call.
            return ActiveApplication.CommandState.MeasureResult2;
        }
        public static bool CommandState_MessagesEnabled()
        {
            return ActiveApplication.CommandState.MessagesEnabled;
        }

        }
}
