using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface IPropertyTaobaoService : ICommonServiceBase
    {
        /// <summary>
        /// Only this lookup takes isTmall. GetDefaultValue has the same signature as in the Paipai
        /// and Ixvonex services.
        /// </summary>
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue, bool isTmall);
        string GetDefaultValue(int sortId, string propertyId, string value);

        bool GetTaobaoShopType(int shopId);
        string GetPropertyName(int id);
        IList<Cp_Brand> GetbrandByShopId(int shopId);
    }
}
