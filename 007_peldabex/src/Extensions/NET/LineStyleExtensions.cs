/*
 * Declares a class in this namespace that has no members.
 */
namespace peldabex.Extensions.NET
{
    public class LineStyleExtensions
    {
    }
}
