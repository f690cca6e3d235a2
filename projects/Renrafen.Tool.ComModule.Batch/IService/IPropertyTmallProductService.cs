/*
 * Declares a Tmall product property contract that loads property rows and item names, maps item
 * and cp-item ids to shop and item ids, and reads and updates Cp_item records as lists.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IPropertyTmallProductService : ICommonServiceBase
    {
        IList<Property_ListTmallProductViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        IList<string> GetItemNames(IList<int> itemIdList);

        int GetShopIdByItemId(int itemId);

        int GetItemIdByCpitemId(int cpId);

        IList<Cp_item> GetCpItemById(IList<int> idList);

        void UpdateCpItem(IList<Cp_item> items);
    }
}
