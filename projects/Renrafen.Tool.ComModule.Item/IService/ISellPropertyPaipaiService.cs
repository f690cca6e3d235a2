/*
 * One child-property lookup by sort id, parent property id and parent value, returning a string.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface ISellPropertyPaipaiService : ICommonServiceBase
    {
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);
    }
}
