// Sub-namespaces of Renrafen.CommonUtil that callers import with a using directive but take no type from;
// each holds one internal marker so that the namespace exists in the assembly.
// (Renrafen.CommonUtil.DbUtil and Renrafen.CommonUtil.FileUtil are left out: those names are classes here.)

namespace Renrafen.CommonUtil.BaseInfo
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.CommonDll
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.CommonDll.Util
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Config
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Data
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.DbEntity
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Dto
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Encrypt
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Exception
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Export
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.GridPlus
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Helper
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Image
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.ImageExpand
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.ImageHelper
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.ImageHelper.Entity
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.NPOI
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Picture
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Pinyin
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Provider
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.RenrafenFileOperate
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Service
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.SmsSend
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.SqlHelper
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.SystemInterface
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Version
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.Winform
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.CommonUtil.TClient2
{
    internal static class NamespaceMarker
    {
    }
}
