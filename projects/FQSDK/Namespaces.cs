// Namespace that files of this part import with a using directive but take no type from;
// it holds one internal marker so that the namespace exists in the assembly.

namespace RenrafenCommonUtil
{
    internal static class NamespaceMarker
    {
    }
}
