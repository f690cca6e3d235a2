// Namespaces that callers import with a using directive but take no type from;
// each holds one internal marker so that the namespace exists in the assembly.

namespace Pelrenix.Api.Domain
{
    internal static class NamespaceMarker
    {
    }
}
