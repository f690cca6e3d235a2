// Renrafen.Tool.ComModule.PicMove.Dao.PicMoveDao: the items and descriptions that the picture move reads and rewrites in the tool's database (missing from the part), written from IPicMoveDao.
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IDao;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.PicMove.Dao
{
    public class PicMoveDao : IPicMoveDao
    {
        public string ToolCode { get; set; }

        private Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new System.Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.SqlServer, ToolServer.GetDbConnString(ToolCode));
            }
        }

        public Sp_itemContent GetItemContent(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
        }

        /// <summary>
        /// 商品所属网店（没有该商品时为0），sysId为网店平台
        /// </summary>
        public int GetItemShopId(int itemId, out int sysId)
        {
            Sp_item item = GetItem(itemId);
            sysId = item == null ? 0 : item.Sysid;
            return item == null ? 0 : item.Shopid;
        }

        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return new List<Sp_item>();
            }
            return Session.GetEntityListByWhere<Sp_item>("id in (" + string.Join(",", itemIds.Select(i => i.ToString()).ToArray()) + ") order by id");
        }

        public void UpdateItemContent(Sp_itemContent itemContent)
        {
            Session.UpdateByWhere(itemContent, "itemId={0}", itemContent.Itemid);
        }

        public Sp_item GetItem(int itemId)
        {
            return Session.GetEntityByKey<Sp_item>(itemId);
        }

        public void UpdateItem(Sp_item spItem)
        {
            Session.UpdateByKey(spItem);
        }
    }
}
