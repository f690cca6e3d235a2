// Namespaces that the shell's files import with a using directive but take no type from;
// each holds one internal marker so that the namespace exists in the assembly.

namespace BeltaRel.Request.Stock
{
    internal static class NamespaceMarker
    {
    }
}

namespace BeltaRel.Response.Stock
{
    internal static class NamespaceMarker
    {
    }
}

namespace BeltaRel.Response.SkuState
{
    internal static class NamespaceMarker
    {
    }
}
