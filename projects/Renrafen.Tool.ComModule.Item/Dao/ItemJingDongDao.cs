// Renrafen.Tool.ComModule.Item.Dao.ItemJingDongDao: the JingDong item dao that DaoRegister names (IItemJingDongDao), which no part holds; a JingDong item lives in the Tmall item's tables plus sp_jdItem and sp_jdSkuPic.
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.Dao
{
    /// <summary>
    /// 京东商品Dao
    /// </summary>
    class ItemJingDongDao : ItemTmallDao, IItemJingDongDao
    {
        public Sp_jdItem GetSp_jdItem(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_jdItem>("itemId={0}", itemId);
        }

        public IList<int> GetSpShopSort(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_shopSort>("itemId={0}", itemId).Select(s => s.Shopsortid).ToList();
        }

        public IList<Sp_jdSkuPic> GetSp_jdSkuPicList(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_jdSkuPic>("itemId={0}", itemId);
        }

        Sp_sysSort IItemJingDongDao.GetSysSortId(int itemId)
        {
            return GetItemSysSort(itemId);
        }

        public IList<Sp_property> GetSpropertySellList(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_property>("itemId={0} and isSellPro=1", itemId);
        }

        public int CreateTestItem(ItemJingDongTablesInfo info)
        {
            int itemId = base.CreateTestItem(info);
            SaveJdRows(info, itemId);
            return itemId;
        }

        public new void DeleteTestItem(int testItemId)
        {
            base.DeleteTestItem(testItemId);
            DeleteJdRows(testItemId);
        }

        public void UpdateItem(ItemJingDongTablesInfo info, int itemId)
        {
            base.UpdateItem(info, itemId);
            if (info != null && itemId > 0)
            {
                DeleteJdRows(itemId);
                SaveJdRows(info, itemId);
            }
        }

        private void SaveJdRows(ItemJingDongTablesInfo info, int itemId)
        {
            if (info == null || itemId <= 0)
            {
                return;
            }
            Session session = Session;
            if (info.SpJdItem != null)
            {
                info.SpJdItem.Itemid = itemId;
                session.Insert(info.SpJdItem);
            }
            foreach (Sp_jdSkuPic pic in info.SpJdSkuPicList ?? new List<Sp_jdSkuPic>())
            {
                pic.Itemid = itemId;
                session.Insert(pic);
            }
        }

        private void DeleteJdRows(int itemId)
        {
            Session.DeleteByWhere<Sp_jdItem>("itemId={0}", itemId);
            Session.DeleteByWhere<Sp_jdSkuPic>("itemId={0}", itemId);
        }
    }
}
