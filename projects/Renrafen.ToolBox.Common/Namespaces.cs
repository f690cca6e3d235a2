// The shell's files (163: Business/Presenter/Shop/*, IPresenter/IMainPresenter.cs, Business/Service/ToolServer/WM/DefaultWMClientExtendFactory.cs,
// IService/ToolServer/Taobao/DefaultTaobaoSecurityExtendFactory.cs) import these namespaces of the library but use no type from them;
// each holds an internal marker so that their using directives resolve.
namespace Renrafen.ToolBox.Common.Cache
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.ToolBox.Common.Exception
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.ToolBox.Common.Exceptions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Renrafen.ToolBox.Common.ToolServer.Security
{
    internal static class NamespaceMarker
    {
    }
}
