/*
 * Two string lookups by sort id: child properties under a parent property and value, and a default
 * value.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface IPropertyIxvonexService : ICommonServiceBase
    {
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);
        string GetDefaultValue(int sortId, string propertyId, string value);
    }
}
