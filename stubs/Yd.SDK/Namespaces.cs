// Stand-in for the Yd courier client SDK: namespaces that part 140's presenters import but take no type from;
// each holds one internal marker so that the namespace exists in the assembly.

namespace Yd.SDK.Request
{
    internal static class NamespaceMarker
    {
    }
}

namespace Yd.SDK.Response
{
    internal static class NamespaceMarker
    {
    }
}
