/*
 * Supports item selection and description generation. It filters shop items by state, name or
 * code, history and shop sort; reads and updates wait-download, generate and wireless-description
 * rows for a task; and builds a short property text for an item. GetShopItem filters in SQL first,
 * then, when a specific sort is chosen, in memory against that sort and the child sorts fetched
 * from the tool server. ClearWireDesc sets generate rows back to Wait and blanks the matching
 * wireless descriptions, finding each item id through GetSpItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.DbEntity.Enum;
using jalrero.ToTaoBaoDataPackage.Common;
using Renrafen.DataUtil.Interface;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Historydata = jalrero.ToTaoBaoDataPackage.DbEntity.Historydata;

namespace jalrero.ToTaoBaoDataPackage.Dao
{
    public class SelectDescItemDao : CommonBaseDao, ISelectDescItemDao
    {
        public IList<Renrafen.Tool.ComModule.DbEntity.Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc)
        {
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.AppendFormat("shopId={0} and state={1} ", shopId, state);
            if (!string.IsNullOrEmpty(itemNameOrCode))
            {
                // The same escaped text fills both the name and code patterns through the shared
                // {0}.
                sbWhere.AppendFormat(" and (name like '%{0}%' or code like '%{0}%')", DbUtil.OerateSpecialChar(itemNameOrCode));
            }
            if (excludeCreateDesc)
            {
                // Leaves out items whose onlineKey already has a Historydata row for this shop.
                sbWhere.AppendFormat(" and onlineKey not in(select onlinekey from Historydata where shopId={0})", shopId);
            }
            //filter item by sort
            if (sortId == "-2")
            {
                // Sort id -2 keeps only items with an empty or null sort list, and this is checked
                // in SQL. Sort id -1, or an empty sortId, adds no sort filter at all.
                sbWhere.AppendFormat(" and (shopSortIds='' or shopSortIds is null)");
            }
            IList<Renrafen.Tool.ComModule.DbEntity.Shop_item> listShopItem = Session.GetEntityListByWhere<Renrafen.Tool.ComModule.DbEntity.Shop_item>(sbWhere.ToString());

            // A null list from the session is passed back as null, not as an empty list.
            if (listShopItem == null)
            {
                return null;
            }
            string goodSortIds = "";
            if (!string.IsNullOrEmpty(sortId))
            {
                if (sortId != "-1" && sortId != "-2")//-1为所有，-2表示没有分类的
                {
                    // goodSortIds becomes a comma-wrapped id list. For sort 7 with children 8 and
                    // 9 it is ,7,8,9, so a search for ,8, cannot match inside ,18,.
                    goodSortIds = goodSortIds + "," + sortId + ",";
                    // Sorts returned for the chosen parent are added to the accepted ids, so items
                    // filed only under those sorts also pass.
                    IList<Renrafen.ToolBox.DbEntity.Sys_shopSort> listShopSort = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopSortsByParentId(shopId, DataConvert.ToInt(sortId));
                    if (listShopSort != null && listShopSort.Count > 0)
                    {
                        foreach (var item in listShopSort)
                        {
                            goodSortIds = goodSortIds + item.Id + ",";
                        }
                    }
                    bool has = false;
                    for (int i = 0; i < listShopItem.Count; i++)//循环迭代处理该组合
                    {
                        Renrafen.Tool.ComModule.DbEntity.Shop_item shopItem = listShopItem[i];
                        if (!string.IsNullOrEmpty(shopItem.Shopsortids))
                        {
                            // An item's sort ids are stored comma-separated, possibly with leading
                            // and trailing commas, which are trimmed before splitting. Each id is
                            // then wrapped in commas again for the lookup.
                            string[] shoseSortIds = shopItem.Shopsortids.TrimEnd(',').TrimStart(',').Split(',');
                            if (shoseSortIds != null && shoseSortIds.Length > 0)
                            {
                                foreach (var shopSortId in shoseSortIds)
                                {
                                    string ss = "," + shopSortId + ",";
                                    if (goodSortIds.IndexOf(ss) >= 0)
                                    {
                                        has = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!has)
                        {
                            // Stepping i back after RemoveAt keeps the item that moved into slot i
                            // from being skipped. has is reset after every item.
                            listShopItem.RemoveAt(i);
                            i--;
                        }
                        has = false;
                    }
                }
            }
            return listShopItem;
        }

        public void DeleteHistoryData(int shopId)
        {
            Session.DeleteByWhere<Historydata>("shopId={0}", shopId);
        }

        public IList<Sp_waitDownloadItem> GetAllWaitDownloadItem(int taskId, int shopId,int state)
        {
            // Any negative state means all download states. A state of 0 or more filters on
            // downloadState.
            if (state <= -1)
            {
                return Session.GetEntityListByWhere<Sp_waitDownloadItem>("shopid={0} and taskId={1}", shopId, taskId);
            }
            else
            {
                return Session.GetEntityListByWhere<Sp_waitDownloadItem>("shopid={0} and taskId={1} and downloadState={2}", shopId,taskId, state);
            }
        }
        public IList<Sp_generateItem> GetAllGenerateItem(int taskId, int shopId, int state)
        {
            // As above: a negative state returns every generate row of the shop and task, and
            // otherwise only rows with that generateState.
            if (state <=-1)
            {
                return Session.GetEntityListByWhere<Sp_generateItem>("shopid={0} and taskId={1}", shopId, taskId);
            }
            else
            {
                return Session.GetEntityListByWhere<Sp_generateItem>("shopid={0} and taskId={1} and generateState={2}", shopId, taskId,state);
            }
        }
        /// <summary>
        /// 按lis里的顺序返回数据
        /// </summary>
        public IList<Sp_generateItem> GetAllGenerateItemByOnlineKey(int taskId, int shopId, IList<string> listOnlineKey)
        {
            // Loads every generate row of the shop and task, then picks rows in listOnlineKey
            // order. For keys b, a, x with rows for a and b, the result is b then a. Keys with no
            // row are skipped, and for a key with several rows only the first found is used.
            IList<Sp_generateItem> listUmGenerateItems = Session.GetEntityListByWhere<Sp_generateItem>("shopid={0} and taskId={1}", shopId, taskId);
            if (listUmGenerateItems == null)
            {
                return null;
            }
            IList<Sp_generateItem> listResultGenerateItem = new List<Sp_generateItem>();
            foreach (var item in listOnlineKey)
            {
                foreach (var item2 in listUmGenerateItems)
                {
                    if (item2.Onlinekey == item)
                    {
                        listResultGenerateItem.Add(item2);
                        break;
                    }
                }
            }
            return listResultGenerateItem;
        }
        public IList<jalrero.ToTaoBaoDataPackage.DbEntity.Sp_wirelessDesc> GetAllSpWirelessDesc()
        {
            return Session.GetEntityListByWhere<jalrero.ToTaoBaoDataPackage.DbEntity.Sp_wirelessDesc>();
        }
        public IList<Renrafen.Tool.ComModule.DbEntity.Sp_itemContent> GetAllSpItemContent()
        {
            return Session.GetEntityListByWhere<Renrafen.Tool.ComModule.DbEntity.Sp_itemContent>();
        }
        /// <summary>
        /// 返回一个店铺的id onlinekey,name
        /// </summary>
        public IList<Sp_item> GetAllSpItem(int shopId)
        {
            // Only the id, onlinekey and name columns are loaded.
            return Session.GetEntityListByWhere<Sp_item>("shopid={0}", new object[] { shopId },new string[] {"id","onlinekey","name"});
        }
       
        public void UpdateSPGenerateItem(int shopId,string onlineKey, int state)
        {
            // Matches on shop and onlineKey without taskId, so the state changes in every task row
            // of that shop with this key. modifytime is written as local time in yyyy-MM-dd
            // HH:mm:ss text.
            string sql = string.Format("update sp_generateItem set generateState={0}, modifytime='{1}' where shopId={2} and onlineKey='{3}'", state, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), shopId, EscapeSql(onlineKey));
            Session.ExecuteNonQuery(sql);
        }
        public void UpdateSpWirelessDesc(int itemId, string wirelessDesc)
        {
            // Every description row of the item is overwritten, and quotes in the text are doubled
            // by EscapeSql.
            string sql = string.Format("update sp_wirelessDesc set wireless_desc='{0}',modifytime='{1}' where itemId={2}", EscapeSql(wirelessDesc), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), itemId);
            Session.ExecuteNonQuery(sql);
        }

        public void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            // A null list inserts nothing. An empty list is passed on to InsertList.
            if (listWaitDownloadItem == null)
            {
                return;
            }
            Session.InsertList<Sp_waitDownloadItem>(listWaitDownloadItem);
        }

        public void ClearWireDesc(int taskId, IList<string> listOnlineKey)
        {
            string sql = string.Empty;
            foreach (string item in listOnlineKey)
            {
              
                // The generate state is reset to Wait before the description is looked up, so a
                // key with no item row in this task still has its state reset.
                sql=string.Format("update sp_generateItem set generateState={0},modifytime='{1}' where taskId={2} and onlinekey='{3}'", (int)GenerateItemStateEnum.Wait,
                                                                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), taskId, EscapeSql(item));
                Session.ExecuteNonQuery(sql);
                Renrafen.Tool.ComModule.DbEntity.Sp_item sp_item = GetSpItem(taskId, item);
                if (sp_item != null)
                {
                    sql = string.Format("update sp_wirelessDesc set wireless_desc='',modifytime='{0}' where itemId={1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), sp_item.Id);
                    Session.ExecuteNonQuery(sql);
                }
            }
        }

        private Renrafen.Tool.ComModule.DbEntity.Sp_item GetSpItem(int taskId, string onlineKey)
        {
            // Only the id column is loaded, since ClearWireDesc needs nothing else from the item.
            return Session.GetFristEntityByWhere<Renrafen.Tool.ComModule.DbEntity.Sp_item>("taskId={0} and onlinekey={1}", new object[] { taskId ,onlineKey},new string[]{"id"});
            
        }

        /// <summary>
        /// Joins the names of the item's non-sale properties, each followed by a space, and skips
        /// names containing http:, /pic or a .jpg, .gif or .png extension.
        /// </summary>
        public string GetStrSpProperty(int spId,int nameLength)
        {
            string result = string.Empty;
            IList<Sp_property> listPpt = Session.GetEntityListByWhere<Sp_property>("itemId = {0} and isSellPro=0", spId);
            foreach (var item in listPpt)
            {
                if (!string.IsNullOrEmpty(item.Name)
                    && item.Name.IndexOf("http:") < 0
                    && item.Name.IndexOf("/pic") < 0
                    && item.Name.IndexOf(".jpg") < 0
                    && item.Name.IndexOf(".gif") < 0
                     && item.Name.IndexOf(".png") < 0)
                {
                    // Stops at the first name that would push the text so far plus nameLength past
                    // 136. For example, with nameLength 100 and 30 characters already built, a
                    // 7-character name gives 137 and ends the loop. A larger nameLength leaves
                    // less room.
                    if (result.Length + item.Name.Length + nameLength > 136)
                    {
                        break;
                    }
                    result += item.Name + " ";
                }
            }
            return result;
        }
    }
}
