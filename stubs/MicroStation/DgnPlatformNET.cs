// Stand-in for MicroStation's Bentley.DgnPlatformNET API: only the members the built code calls, on the host's
// state (see Host.cs).
using Ustation;

namespace Bentley.DgnPlatformNET
{
    /// <summary>Configuration variables: the host's, then the environment.</summary>
    public static class ConfigurationManager
    {
        public static bool IsVariableDefined(string name) { return Host.IsVariableDefined(name); }

        /// <summary>The variable's value, its embedded variables expanded ("" if not defined).</summary>
        public static string GetVariable(string name) { return Host.Expand(Host.GetVariable(name) ?? ""); }
    }
}
