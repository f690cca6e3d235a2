/*
 * Loads and saves item rows and item content rows by key, each call going through a new session
 * from the base class. GetItemList and GetItemShopId load only the id, name, sysId and shopId
 * columns, so the other fields of those entities are not filled. GetItem loads the whole row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.ToTaoBaoDataPackage.IDao;
using Renrafen.DataUtil.Interface;
using Renrafen.DataUtil;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.Dao
{
    public class PicMoveDao : CommonBaseDao, IPicMoveDao
    {
        public Sp_itemContent GetItemContent(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}",itemId);
        }

        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> listItem = new List<Sp_item>();
            // A null or empty id list gives an empty list.
            if (itemIds == null || itemIds.Count<=0)
            {
                return listItem;
            }
            foreach (int item in itemIds)
            {
                Sp_item spItem = Session.GetEntityByKey<Sp_item>(item, new string[] { "id", "name", "sysId", "shopId" });

                // Ids with no row, or whose entity has an id of 0 or less, are skipped. The result
                // can therefore be shorter than the input, but it keeps the input order.
                if (spItem != null && spItem.Id > 0)
                {
                    listItem.Add(spItem);
                }
            }
            return listItem;
        }

        public void UpdateItemContent(Sp_itemContent itemContent)
        {
            try
            {
                Session.UpdateByKey<Sp_itemContent>(itemContent);
            }
            catch (Exception)
            {
                
                throw ;
            }
        }

        public int GetItemShopId(int itemId, out int sysId)
        {
            int shopId = 0;
            // When no item is found, the defaults are returned: shop id 0 and sysId 1.
            sysId = 1;
            Sp_item spItem = Session.GetEntityByKey<Sp_item>(itemId, new string[] { "id", "name", "sysId","shopId" });
            
            if(spItem!=null)
            {
                shopId=spItem.Shopid;
                sysId = spItem.Sysid;
            }
            return shopId;
        }

        public Sp_item GetItem(int itemId)
        {
            return Session.GetEntityByKey<Sp_item>(itemId);
        }


        public void UpdateItem(Sp_item spItem)
        {
            Session.UpdateByKey<Sp_item>(spItem);
        }
    }
}
