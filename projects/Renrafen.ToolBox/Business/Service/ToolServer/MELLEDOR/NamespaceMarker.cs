// Business/Service/Shop/ShopFCCService.cs imports this namespace but uses no type from it; its own files
// (Business/Service/ToolServer/MELLEDOR/*.cs) are not built yet, so this internal marker lets the using directive resolve.
namespace Renrafen.ToolBox.Business.Service.ToolServer.MELLEDOR
{
    internal static class NamespaceMarker
    {
    }
}
