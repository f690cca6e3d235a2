/*
 * Same child-property lookup signature as the Paipai sale-property service.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface ISellPropertyTaobaoService : ICommonServiceBase
    {
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);
    }
}
