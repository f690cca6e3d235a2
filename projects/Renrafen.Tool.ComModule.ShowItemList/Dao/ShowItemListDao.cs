// Renrafen.Tool.ComModule.ShowItemList.Dao.ShowItemListDao: the item list's data access on the tool's database (items of a task, the query conditions of ProductListQuery, pictures, contents, properties, transfer records), written from IShowItemListDao and its callers, which no part holds.
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ShowItemList.Dao
{
    public class ShowItemListDao : CommonBaseDao, IShowItemListDao
    {
        /// <summary>
        /// 任务中未删除的商品，名称或货号含serarchName（空时全部），按完整性排序
        /// </summary>
        public IList<ShowItemListViewEntity> GetShowItemListItemViewEntityList(Sp_task spTask, string serarchName)
        {
            return GetShowItemListItemViewEntityList(spTask, serarchName, -1);
        }

        /// <summary>
        /// 同上，integrity 不为 -1 时只取该完整性的商品
        /// </summary>
        public IList<ShowItemListViewEntity> GetShowItemListItemViewEntityList(Sp_task spTask, string serarchName, int integrity)
        {
            List<object> parms = new List<object> { spTask.Id };
            string where = "taskid={0} and del=0";
            if (!string.IsNullOrEmpty(serarchName))
            {
                parms.Add("%" + serarchName + "%");
                where += " and (name like {1} or code like {1})";
            }
            if (integrity != -1)
            {
                parms.Add(integrity);
                where += " and integrity={" + (parms.Count - 1) + "}";
            }
            return ToViewEntityList(Session.GetEntityListByWhere<Sp_item>(where + " order by integrity asc", parms.ToArray()));
        }

        public IList<ShowItemListViewEntity> GetShowItemListItemViewEntityList(IList<int> itemIds, Sp_task spTask)
        {
            return ToViewEntityList(GetItems(itemIds));
        }

        /// <summary>
        /// sql：服务拼好的 sp_item 条件和排序
        /// </summary>
        public IList<ShowItemListViewEntity> GetShowItemList(string sql, Sp_task spTask)
        {
            return ToViewEntityList(Session.GetEntityListByWhere<Sp_item>(sql));
        }

        /// <summary>
        /// 删除标记（del=1），商品留在表中，列表不再显示
        /// </summary>
        public void OnDeleteItem(IList<int> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count == 0)
            {
                return;
            }
            object[] parms;
            Session.UpdateByWhere<Sp_item>(new Sp_item { Del = 1 }, InWhere("id", itemIdList, out parms), parms);
        }

        public IList<Sp_pictures> GetItemPictures(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_pictures>("itemid={0} order by picindex asc", itemId);
        }

        public void UpdateSpPicture(Sp_pictures spPicture)
        {
            Session.InsertOrUpdateByKey<Sp_pictures>(spPicture);
        }

        public Sp_item GetItem(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
        }

        public Sp_item GetSpitemById(int itemId)
        {
            return GetItem(itemId);
        }

        public void UpdateSpItem(Sp_item spItem)
        {
            Session.UpdateByKey<Sp_item>(spItem);
        }

        public IList<Sp_item> GetItemByItemIdList(List<int> itemIdList)
        {
            return GetItems(itemIdList);
        }

        public IList<Sp_sysSort> GetItemSysSortByItemIdList(List<int> itemIdList)
        {
            return GetByItemIds<Sp_sysSort>(itemIdList, string.Empty);
        }

        public IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds)
        {
            return GetByItemIds<Sp_sysSort>(itemIds, string.Empty);
        }

        /// <summary>
        /// 商品的基本属性（非销售属性）
        /// </summary>
        public IList<Sp_property> GetItemBasePropertiesByItemIdList(List<int> itemIdList)
        {
            return GetByItemIds<Sp_property>(itemIdList, " and issellpro=0");
        }

        public IList<Sys_sysEnumItem> GetEnumDt(string code, int sysId)
        {
            return ToolServer.BaseData.GetEnumItemByCode(sysId, code);
        }

        public IList<Sys_shopSort> GetShopSortDt(int shopId)
        {
            return ToolServer.ShopData.GetShopSortsByShopId(shopId);
        }

        public Sys_sysSort GetSortById(int sortId)
        {
            return ToolServer.ProductData.GetSortById(sortId);
        }

        /// <summary>
        /// 检查结果写入商品的修改信息
        /// </summary>
        public void UpdateCheckResult(int itemId, string checkMsg)
        {
            Session.UpdateByWhere<Sp_item>(new Sp_item { Modifyinfo = checkMsg }, "id={0}", itemId);
        }

        public Sp_itemContent GetItemContent(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_itemContent>("itemid={0}", itemId);
        }

        public void UpdateSpItemContent(Sp_itemContent content)
        {
            Session.UpdateByKey<Sp_itemContent>(content);
        }

        public List<ItemPicViewEntity> GetItemContentWithPicsByIds(List<int> itemIdList)
        {
            List<ItemPicViewEntity> list = new List<ItemPicViewEntity>();
            foreach (Sp_item item in GetItems(itemIdList))
            {
                Sp_itemContent content = GetItemContent(item.Id);
                list.Add(new ItemPicViewEntity
                {
                    ItemId = item.Id,
                    ItemName = item.Name,
                    ItemContent = content == null ? null : content.Content,
                    spPictureList = new List<Sp_pictures>(GetItemPictures(item.Id))
                });
            }
            return list;
        }

        public void UpdateSppictures(Sp_pictures spPic)
        {
            UpdateSpPicture(spPic);
        }

        public List<Sp_itemContentDescViewEntity> GetSp_itemContentWithNameByIds(List<int> itemIdList)
        {
            List<Sp_itemContentDescViewEntity> list = new List<Sp_itemContentDescViewEntity>();
            foreach (Sp_item item in GetItems(itemIdList))
            {
                Sp_itemContent content = GetItemContent(item.Id);
                list.Add(new Sp_itemContentDescViewEntity { ItemId = item.Id, ItemName = item.Name, OldItemDesc = content == null ? null : content.Content });
            }
            return list;
        }

        public Sp_sysSort GetItemSysSort(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_sysSort>("itemid={0}", itemId);
        }

        public IList<Sp_property> GetItemProperties(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_property>("itemid={0}", itemId);
        }

        public IList<Sp_property> GetItemProperties(int itemId, int propertyId)
        {
            return Session.GetEntityListByWhere<Sp_property>("itemid={0} and propertyid={1}", itemId, propertyId);
        }

        public void InsertSp_property(IList<Sp_property> list)
        {
            Session.InsertList<Sp_property>(list);
        }

        public void UpdateItemName(int itemId, string itemName)
        {
            Session.UpdateByWhere<Sp_item>(new Sp_item { Name = itemName }, "id={0}", itemId);
        }

        /// <summary>
        /// 转入商品（targetitemid）的转移记录，一个商品取最后一条
        /// </summary>
        public Dictionary<int, Sp_transferRecord> GetTransferResortdDic(IList<int> targetItemIdList)
        {
            Dictionary<int, Sp_transferRecord> dic = new Dictionary<int, Sp_transferRecord>();
            object[] parms;
            foreach (Sp_transferRecord record in Session.GetEntityListByWhere<Sp_transferRecord>(InWhere("targetitemid", targetItemIdList, out parms) + " order by id asc", parms))
            {
                dic[record.Targetitemid] = record;
            }
            return dic;
        }

        public Dictionary<int, Sp_item> GetItemDic(IList<int> itemIdList)
        {
            Dictionary<int, Sp_item> dic = new Dictionary<int, Sp_item>();
            foreach (Sp_item item in GetItems(itemIdList))
            {
                dic[item.Id] = item;
            }
            return dic;
        }

        public Dictionary<int, IList<Sp_shopSort>> GetItemShopSortsDic(IList<int> targetItemIdList)
        {
            Dictionary<int, IList<Sp_shopSort>> dic = new Dictionary<int, IList<Sp_shopSort>>();
            foreach (Sp_shopSort sort in GetByItemIds<Sp_shopSort>(targetItemIdList, string.Empty))
            {
                if (!dic.ContainsKey(sort.Itemid))
                {
                    dic[sort.Itemid] = new List<Sp_shopSort>();
                }
                dic[sort.Itemid].Add(sort);
            }
            return dic;
        }

        public Dictionary<int, string> GetShowUrlDic(IList<int> itemIdList)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (Sp_item item in GetItems(itemIdList))
            {
                dic[item.Id] = item.Showurl;
            }
            return dic;
        }

        private IList<Sp_item> GetItems(IList<int> itemIds)
        {
            if (itemIds == null || itemIds.Count == 0)
            {
                return new List<Sp_item>();
            }
            object[] parms;
            return Session.GetEntityListByWhere<Sp_item>(InWhere("id", itemIds, out parms), parms);
        }

        private IList<T> GetByItemIds<T>(IList<int> itemIds, string andWhere) where T : Renrafen.CommonUtil.BaseEntity
        {
            if (itemIds == null || itemIds.Count == 0)
            {
                return new List<T>();
            }
            object[] parms;
            return Session.GetEntityListByWhere<T>(InWhere("itemid", itemIds, out parms) + andWhere, parms);
        }

        /// <summary>
        /// column in ({0},{1},...)，值作参数
        /// </summary>
        private static string InWhere(string column, IList<int> ids, out object[] parms)
        {
            parms = new object[ids.Count];
            StringBuilder sb = new StringBuilder(column + " in (");
            for (int i = 0; i < ids.Count; i++)
            {
                parms[i] = ids[i];
                sb.Append(i == 0 ? "{" : ",{").Append(i).Append("}");
            }
            return sb.Append(")").ToString();
        }

        private static IList<ShowItemListViewEntity> ToViewEntityList(IList<Sp_item> items)
        {
            IList<ShowItemListViewEntity> list = new List<ShowItemListViewEntity>();
            foreach (Sp_item item in items)
            {
                list.Add(new ShowItemListViewEntity
                {
                    ItemId = item.Id,
                    Photo = item.Photo,
                    ItemName = item.Name,
                    Price = item.Price.ToString(),
                    Num = item.Nums.ToString(),
                    Code = item.Code,
                    ShopSortNames = item.Shopsortnames,
                    Integrity = item.Integrity == 1,
                    ModifyName = "编辑",
                    DeleteName = "删除",
                    SysId = item.Sysid,
                    ShopId = item.Shopid,
                    Modifyinfo = item.Modifyinfo,
                    ShowUrl = item.Showurl
                });
            }
            return list;
        }
    }
}
