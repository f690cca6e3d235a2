using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// Ixvonex item data. CreateTestItem returns an int id, and DeleteTestItem and UpdateTestItem
    /// take an int id.
    /// </summary>
    public interface IItemIxvonexService : ICommonServiceBase
    {
        ItemIxvonexViewEntity GetItemDetail(int itemId);
        int CreateTestItem(ItemIxvonexViewEntity taobaoItemViewEntity);
        void DeleteTestItem(int testItemId);
        void UpdateTestItem(int testItemId);

        void UpdateItem(ItemIxvonexViewEntity itemIxvonexViewEntity, int itemId);
    }
}
