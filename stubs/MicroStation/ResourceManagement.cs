// Stand-in for MicroStation's Bentley.ResourceManagement namespace, which the add-ins import but whose types
// they do not call.
namespace Bentley.ResourceManagement
{
    internal static class NamespaceOnly { }
}
