/*
 * Same shape as the other platform item services: detail load by item id, test-item creation
 * returning an int id that delete and update take, and save by item id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface IItemPaipaiService : ICommonServiceBase
    {
        ItemPaipaiViewEntity GetItemDetail(int itemId);
        int CreateTestItem(ItemPaipaiViewEntity taobaoItemViewEntity);
        void DeleteTestItem(int testItemId);
        void UpdateTestItem(int testItemId);
        void UpdateItem(ItemPaipaiViewEntity itemPaipaiViewEntity, int itemId);
    }
}
