/*
 * Internal, since it has no access modifier. It has the same load, test-item and save methods as
 * the other platform item services, plus a system sort lookup and OnClearWire, both by item id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    interface IItemTmallService : ICommonServiceBase
    {
        ItemTmallViewEntity GetItemDetail(int itemId);
        int CreateTestItem(ItemTmallViewEntity TmallItemViewEntity);
        void DeleteTestItem(int testItemId);
        void UpdateTestItem(int testItemId);
        void UpdateItem(ItemTmallViewEntity itemTmallViewEntity, int itemId);
        Sp_sysSort GetItemSysSort(int itemId);
        void OnClearWire(int itemId);
    }
}
