// Stand-in for the YTO courier client SDK: namespaces that part 140's presenters import but take no type from;
// each holds one internal marker so that the namespace exists in the assembly.

namespace YTOSDK.Request.WayBill
{
    internal static class NamespaceMarker
    {
    }
}

namespace YTOSDK.Response
{
    internal static class NamespaceMarker
    {
    }
}

namespace YTOSDK.Response.WayBill
{
    internal static class NamespaceMarker
    {
    }
}

namespace YTOSDK.Response.WareHouse
{
    internal static class NamespaceMarker
    {
    }
}
