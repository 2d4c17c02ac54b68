// Stand-in for MicroStation's COM object model (Bentley.Interop.MicroStationDGN): classes that are views of the
// host's state (see Host.cs); only the members the built code calls.
namespace Bentley.Interop.MicroStationDGN
{
    /// <summary>The host application (InteropServices.Utilities.ComApp).</summary>
    public class Application
    {
    }
}
