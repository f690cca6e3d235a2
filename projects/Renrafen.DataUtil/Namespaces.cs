// Sub-namespaces of Renrafen.DataUtil that callers import with a using directive but take no type from;
// each holds one internal marker so that the namespace exists in the assembly.

namespace Renrafen.DataUtil.DataEngine
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.DataEntity
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.DbFactory
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.Dto
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.Exp
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.IDao
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.Interface
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.ManageData
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.Query
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.Request.TaobaoService
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.Response.Domain
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.Response.TaobaoService
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.Sql
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.SqlID
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.Sysconfig
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.ToolBox.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.ToolBox.Dao
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.ToolBox.Entity
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.YdhdError
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.DataUtil.bzd
{
    internal static class NamespaceMarker
    {
    }
}
