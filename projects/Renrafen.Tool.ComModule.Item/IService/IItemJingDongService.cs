/*
 * Loads item detail as a view entity and saves edits by item id. It creates a test item and
 * returns its int id, which the delete and update methods take.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface IItemJingDongService : ICommonServiceBase
    {
        ItemJingDongViewEntity GetItemDetail(int itemId);
        int CreateTestItem(ItemJingDongViewEntity jingDongItemViewEntity);
        void DeleteTestItem(int testItemId);
        void UpdateTestItem(int testItemId);
        void UpdateItem(ItemJingDongViewEntity itemJingDongViewEntity, int itemId);
    }
}
