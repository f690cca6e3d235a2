/*
 * Same two string lookups, keyed by sort id, with signatures identical to the Ixvonex property
 * service.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface IPropertyPaipaiService : ICommonServiceBase
    {
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);
        string GetDefaultValue(int sortId, string propertyId, string value);
    }
}
