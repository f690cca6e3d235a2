// Renrafen.Tool.ComModule.Item.Dao.ItemTaobaoDao: the Taobao item dao that DaoRegister names (IItemTaobaoDao), which no part holds; a Taobao item lives in the same tables as a Tmall item, so it is the Tmall item dao under the Taobao interface.
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.Dao
{
    /// <summary>
    /// 淘宝商品Dao（商品及其描述、图片、类目、属性、销售属性、食品安全各表）
    /// </summary>
    class ItemTaobaoDao : ItemTmallDao, IItemTaobaoDao
    {
        public int CreateTestItem(ItemTaobaoTablesInfo itemTaobaoTablesInfo)
        {
            return base.CreateTestItem(itemTaobaoTablesInfo);
        }

        public void UpdateItem(ItemTaobaoTablesInfo itemTaobaoTablesInfo, int itemId)
        {
            base.UpdateItem(itemTaobaoTablesInfo, itemId);
        }
    }
}
