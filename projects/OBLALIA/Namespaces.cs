// Namespaces that files of this part import with a using directive but take no type from;
// each holds one internal marker so that the namespace exists in the assembly.

namespace RenrafenCommonUtil
{
    internal static class NamespaceMarker
    {
    }
}

// Declared without a marker: a CommonUtil namespace in this assembly would clash with the alias
// "using CommonUtil = Renrafen.CommonUtil;" of the files that reference it (part 140).
namespace CommonUtil
{
}

namespace OBLALIA.Response.Order
{
    internal static class NamespaceMarker
    {
    }
}

namespace SzgCommon.Util
{
    internal static class NamespaceMarker
    {
    }
}

namespace PDD.Response
{
    internal static class NamespaceMarker
    {
    }
}

namespace OBLALIA.response.pcc.hold_super_store
{
    internal static class NamespaceMarker
    {
    }
}

namespace OBLALIA.Entry
{
    internal static class NamespaceMarker
    {
    }
}

namespace OBLALIA.Response.report
{
    internal static class NamespaceMarker
    {
    }
}
