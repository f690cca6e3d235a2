// Namespace that a file of this part imports with a using directive but takes no type from;
// it holds one internal marker so that the namespace exists in the assembly.

namespace KSSDK.Xml
{
    internal static class NamespaceMarker
    {
    }
}
