/*
 * Declares a Tmall item property contract. It loads property rows and item names, maps between
 * item, cp-item, shop and sort ids, reads Cp_item records by a list of ids and updates them one at
 * a time, and updates properties from a view entity.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IPropertyTmallItemService : ICommonServiceBase
    {
        IList<Property_ListTmallItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        IList<string> GetItemNames(IList<int> itemIdList);

        int GetShopIdByItemId(int itemId);

        int GetItemIdByCpitemId(int cpId);

        IList<Cp_item> GetCpItemById(IList<int> idList);

        void UpdateCpItem(Cp_item item);

        Sp_item GetItem(int itemId);

        int GetItemIdBySortId(int sortId);

        void UpdateSpProperty(PropertyTmallItemViewEntity viewEntity);

        Sp_sysSort GetItemSysSort(int itemId);
    }
}
