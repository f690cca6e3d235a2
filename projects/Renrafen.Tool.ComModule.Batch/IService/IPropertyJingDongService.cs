/*
 * Declares a JingDong property contract that loads property rows and item names for item ids,
 * saves a property view entity, and looks up a shop id by sort id and an Sp_item by id.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IPropertyJingDongService : ICommonServiceBase
    {
        IList<Property_ListJingDongViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        IList<string> GetItemNames(IList<int> itemIdList);

        void OnSaveChange(PropertyJingDongViewEntity viewEntity);

        int GetShopIdBySortId(int sortId);

        Sp_item GetItemById(int itemid);
    }
}
