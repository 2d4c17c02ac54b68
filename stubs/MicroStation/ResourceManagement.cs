// Stand-in for MicroStation's Bentley.ResourceManagement namespace: an add-in is an IMatchLifetime (the owner a
// tool settings panel is attached to).
namespace Bentley.ResourceManagement
{
    public interface IMatchLifetime { }
}
