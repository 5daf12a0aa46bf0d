// Stand-in for Pathfinding (the path-finding plug-in): only its namespace, which the game imports but does not use.
namespace Pathfinding
{
    // A namespace needs a type to be seen from other assemblies.
    internal static class NamespaceAnchor
    {
    }
}
