/*
 * Loads and saves item view entities by item id. CreateTestItem returns an int id, which
 * DeleteTestItem and UpdateTestItem then take.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface IItemTaobaoService : ICommonServiceBase
    {
        ItemTaobaoViewEntity GetItemDetail(int itemId);
        int CreateTestItem(ItemTaobaoViewEntity taobaoItemViewEntity);
        void DeleteTestItem(int testItemId);
        void UpdateTestItem(int testItemId);

        void UpdateItem(ItemTaobaoViewEntity itemTaobaoViewEntity, int itemId);
    }
}
