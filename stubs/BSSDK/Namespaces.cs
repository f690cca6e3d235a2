// Stand-in for the BS courier client SDK: namespaces that part 140's presenters import but take no type from;
// each holds one internal marker so that the namespace exists in the assembly.

namespace BSSDK.Request
{
    internal static class NamespaceMarker
    {
    }
}

namespace BSSDK.Response
{
    internal static class NamespaceMarker
    {
    }
}
