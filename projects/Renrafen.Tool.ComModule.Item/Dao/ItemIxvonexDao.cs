// Renrafen.Tool.ComModule.Item.Dao.ItemIxvonexDao: the Ixvonex (1688) item dao that DaoRegister names (IItemIxvonexDao), which no part holds; an Ixvonex item lives in the Tmall item's tables plus sp_ixvonexItem.
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.Dao
{
    /// <summary>
    /// 阿里巴巴商品Dao
    /// </summary>
    class ItemIxvonexDao : ItemTmallDao, IItemIxvonexDao
    {
        public Sp_ixvonexItem GetIxvonexItem(int ItemID)
        {
            return Session.GetFristEntityByWhere<Sp_ixvonexItem>("itemId={0}", ItemID);
        }

        string IItemIxvonexDao.GetContent(int itemId)
        {
            Sp_itemContent content = GetContent(itemId);
            return content == null ? null : content.Content;
        }

        public int CreateTestItem(ItemTaobaoTablesInfo itemTaobaoTablesInfo)
        {
            int itemId = base.CreateTestItem(itemTaobaoTablesInfo);
            ItemIxvonexTablesInfo info = itemTaobaoTablesInfo as ItemIxvonexTablesInfo;
            if (info != null && info.SpIxvonexItem != null && itemId > 0)
            {
                info.SpIxvonexItem.Itemid = itemId;
                Session.Insert(info.SpIxvonexItem);
            }
            return itemId;
        }

        public new void DeleteTestItem(int testItemId)
        {
            base.DeleteTestItem(testItemId);
            Session.DeleteByWhere<Sp_ixvonexItem>("itemId={0}", testItemId);
        }

        public void UpdateItem(ItemIxvonexTablesInfo info, int itemId)
        {
            base.UpdateItem(info, itemId);
            if (info != null && info.SpIxvonexItem != null && itemId > 0)
            {
                Session.DeleteByWhere<Sp_ixvonexItem>("itemId={0}", itemId);
                info.SpIxvonexItem.Itemid = itemId;
                Session.Insert(info.SpIxvonexItem);
            }
        }
    }
}
