/*
 * Supplies data for choosing shop items and for driving video generation. GetShopItem filters a
 * shop's items in SQL by state, text, generation history and the "no sort" case. For a specific
 * sort it then keeps, in memory, only items in that sort or in the sorts returned as its children.
 * Wait-download and generate queries treat any state of -1 or less as "all". The update methods
 * write raw SQL with quote-escaped strings and a local timestamp. Each Session read opens a new
 * session, so methods issuing several statements, such as ClearWireDesc, run them without a common
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.CreateVideo.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.DbFactory;
using Renrafen.DataUtil;
using jalrero.CreateVideo.DbEntity;
using Renrafen.ToolBox.DbFactory;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;


namespace jalrero.CreateVideo.Dao
{
    public class SelectDescItemDao : CommonBaseDao, ISelectDescItemDao, Renrafen.ToolBox.Common.IDaoBase
    {
        public IList<Shop_item> GetShopItem(int shopId, int state, string itemNameOrCode, string sortId, bool excludeCreateDesc)
        {
            StringBuilder stb = new StringBuilder();
            stb.AppendFormat("shopId={0} and state={1} ", shopId, state);
            if (!string.IsNullOrEmpty(itemNameOrCode))
            {
                stb.AppendFormat(" and (name like '%{0}%' or code like '%{0}%')", DbUtil.OerateSpecialChar(itemNameOrCode));
            }
            if (excludeCreateDesc)
            {
                // When excludeCreateDesc is set, items of the shop that already have a Historydata
                // row are dropped. Those rows are written by CreateResultDao.InsertHistoryData.
                stb.AppendFormat(" and onlineKey not in(select onlinekey from Historydata where shopId={0})", shopId);
            }
            //没有分类
            if (sortId == "-2")
            {
                stb.AppendFormat(" and (shopSortIds='' or shopSortIds is null)");
            }
            IList<Shop_item> listShopItem = Session.GetEntityListByWhere<Shop_item>(stb.ToString());
            // Null from the query is passed on as null, while an empty list goes through
            // unchanged.
            if (listShopItem == null)
            {
                return null;
            }
            string ids = "";
            //没有分类和全部分类
            if (!string.IsNullOrEmpty(sortId) && sortId != "-1" && sortId != "-2")
            {
                // ids is a comma-wrapped list of the chosen sort and its child sorts. For example,
                // sortId 7 with children 8 and 9 gives ,7,8,9,.
                ids = ids + "," + sortId + ",";
                IList<Sys_shopSort> sortList = ToolServer.ShopData.GetShopSortsByParentId(shopId, DataConvert.ToInt(sortId));
                if (sortList != null && sortList.Count > 0)
                {
                    foreach (Sys_shopSort sort in sortList)
                    {
                        ids += sort.Id + ",";
                    }
                }

                bool hadFind = false;

                for (int i = 0; i < listShopItem.Count; i++)
                {
                    Shop_item shopItem = listShopItem[i];
                    if (!string.IsNullOrEmpty(shopItem.Shopsortids))
                    {
                        // The item's own sort ids are stripped of outer commas and split. Each id
                        // is then re-wrapped in commas so that 1 cannot match inside ,11,. For
                        // example, ,9,12, yields 9 and 12, and ,9, is found in ,7,8,9,, so the
                        // item is kept.
                        string[] arrItemSortId = shopItem.Shopsortids.TrimEnd(',').TrimStart(',').Split(',');
                        if (arrItemSortId != null && arrItemSortId.Length > 0)
                        {
                            foreach (string itemSortId in arrItemSortId)
                            {
                                string sortAndcontent = "," + itemSortId + ",";
                                if (ids.IndexOf(sortAndcontent) >= 0)
                                {
                                    hadFind = true;
                                    break;
                                }
                            }
                        }
                    }
                    // The item is removed in place when none of its sort ids match. Decrementing i
                    // makes the next item, now at the same index, still get checked. Items with no
                    // sort ids are always removed.
                    if (!hadFind)
                    {
                        listShopItem.RemoveAt(i);
                        i--;
                    }
                    // The flag is reset so that the next item starts unmatched.
                    hadFind = false;                    
                }
            }

            return listShopItem;
        }
        /// <summary>
        /// 删除宝贝生成历史数据
        /// </summary>
        /// <param name="shopId"></param>
        public void DeleteHistoryData(int shopId)
        {
            this.Session.DeleteByWhere<Historydata>("shopId={0}", shopId);
        }


        /// <summary>
        /// 返回所有等待下载的宝贝信息
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="shopId"></param>
        /// <param name="state">状态（-1所有）</param>
        /// <returns></returns>
        public IList<Sp_waitDownloadItem> GetAllWaitDownloadItem(int taskId, int shopId, int state)
        {
            // Any state of -1 or below means every download state.
            if (state <= -1)
            {
                return Session.GetEntityListByWhere<Sp_waitDownloadItem>("shopid={0} and taskId={1}", shopId, taskId);
            }
            else
            {
                return Session.GetEntityListByWhere<Sp_waitDownloadItem>("shopid={0} and taskId={1} and downloadState={2}", shopId, taskId, state);
            }
        }

        /// <summary>
        /// 返回所有待生成的宝贝
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="shopId"></param>
        /// <param name="state">状态（-1所有）</param>
        /// <returns></returns>
        public IList<Sp_generateItem> GetAllGenerateItem(int taskId, int shopId,int state)
        {
            if (state <= -1)
            {
                return Session.GetEntityListByWhere<Sp_generateItem>("shopid={0} and taskId={1}", shopId, taskId);
            }
            else
            {
                return Session.GetEntityListByWhere<Sp_generateItem>("shopid={0} and taskId={1} and generateState={2}", shopId, taskId,state);
            }
        }

        /// <summary>
        /// 返回所有待生成的宝贝
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="shopId"></param>
        /// <param name="listOnlineKey"></param>
        /// <returns></returns>
        public IList<Sp_generateItem> GetAllGenerateItemByOnlineKey(int taskId, int shopId, IList<string> listOnlineKey)
        {
            // Every record of the task and shop is loaded and then matched in memory. The result
            // follows the order of listOnlineKey, with the first match per key. Keys with no
            // record are skipped, and repeated keys give repeated entries.
            IList<Sp_generateItem> listGenerateItem = Session.GetEntityListByWhere<Sp_generateItem>("shopid={0} and taskId={1}", 
                shopId, taskId);
            if (listGenerateItem == null)
            {
                return null;
            }
            IList<Sp_generateItem> listGenerateItemResult = new List<Sp_generateItem>();
            foreach (string onlineKey in listOnlineKey)
            {
                foreach (Sp_generateItem item in listGenerateItem)
                {
                    if (item.Onlinekey == onlineKey)
                    {
                        listGenerateItemResult.Add(item);
                        break;
                    }
                }
            }
            return listGenerateItemResult;
        }
       
        public IList<Sp_wirelessDesc> GetAllSpWirelessDesc()
        {
            // There is no condition, so the rows of all items and tasks are returned.
            return Session.GetEntityListByWhere<Sp_wirelessDesc>();
        }

        /// <summary>
        /// 返回sp_itemContent表内容
        /// </summary>
        /// <returns></returns>
        public IList<Sp_itemContent> GetAllSpItemContent()
        {
            return Session.GetEntityListByWhere<Sp_itemContent>();
        }

        /// <summary>
        /// 返回宝贝列表[id, OnlineKey,Name]
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetAllSpItem(int shopId)
        {
            return Session.GetEntityListByWhere<Sp_item>("shopid={0}", new object[]{shopId},"id", "onlinekey","name");
        }

        /// <summary>
        /// 更新生成记录
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="onlineKey"></param>
        /// <param name="state"></param>
        public void UpdateSPGenerateItem(int shopId, string onlineKey, int state)
        {
            // The match is on shop and online key only, so that key's record is updated in every
            // task of the shop.
            string sql = string.Format("update sp_generateItem set generateState={0}, modifytime='{1}' where shopId={2} and onlineKey='{3}'",
                state, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), shopId, EscapeSql(onlineKey));
            this.Session.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更新无线描述
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="wirelessDesc"></param>
        public void UpdateSpWirelessDesc(int itemId, string wirelessDesc)
        {
            // Every sp_wirelessDesc row with this itemId gets the same text.
            string sql = string.Format("update sp_wirelessDesc set wireless_desc='{0}',modifytime='{1}' where itemId={2}",
                EscapeSql(wirelessDesc), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), itemId);
            this.Session.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 添加待下载宝贝列表
        /// </summary>
        /// <param name="listWaitDownloadItem"></param>
        public void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            // A null list is ignored and nothing is inserted.
            if (listWaitDownloadItem == null)
            {
                return;
            }
            Session.InsertList<Sp_waitDownloadItem>(listWaitDownloadItem);
        }

        /// <summary>
        /// 清空宝贝无线描述
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="listOnlineKey"></param>
        public void ClearWireDesc(int taskId, IList<string> listOnlineKey)
        {
            string sql = string.Empty;  
            // For each key, the generate state is reset to 0 (waiting). The description of that
            // task's item is blanked. If no sp_item has the key, only the state is reset. Each
            // statement runs on its own session.
            foreach (string onlineKey in listOnlineKey)
            {
                sql = string.Format("update sp_generateItem set generateState={0},modifytime='{1}' where taskId={2} and onlinekey='{3}'",
                0, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), taskId, EscapeSql(onlineKey));
                this.Session.ExecuteNonQuery(sql);

                Sp_item sp_item = GetSpItem(taskId, onlineKey);
                if (sp_item != null)
                {
                    sql = string.Format("update sp_wirelessDesc set wireless_desc='',modifytime='{0}' where itemId={1}"
                        , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), sp_item.Id);
                    this.Session.ExecuteNonQuery(sql);
                }
            }
        }

        private Sp_item GetSpItem(int taskId, string onlineKey)
        {
            // Only the id column is loaded, and the first row matching the task and online key is
            // returned.
            Sp_item item = this.Session.GetFristEntityByWhere<Sp_item>("taskId={0} and onlinekey={1}", new object[] { taskId, onlineKey },
                    "id");
            return item;
        }

        /// <summary>
        /// 返回宝贝属性字符串
        /// </summary>
        /// <param name="spId"></param>
        /// <param name="nameLength">属性值名称里才长度</param>
        /// <returns></returns>
        public string GetStrSpProperty(int spId, int nameLength)
        {
            string spProperty = string.Empty;
                // Only rows with isSellPro=0 are read, so sale properties are left out.
                IList<Sp_property> listPros = Session.GetEntityListByWhere<Sp_property>("itemId = {0} and isSellPro=0", spId);
                foreach (Sp_property pro in listPros)
                {
                    // Names that look like links or image files are skipped.
                    if (!string.IsNullOrEmpty(pro.Name) && pro.Name.IndexOf("http:") < 0 && pro.Name.IndexOf("/pic") < 0 &&
                        pro.Name.IndexOf(".jpg") < 0 && pro.Name.IndexOf(".gif") < 0 && pro.Name.IndexOf(".png") < 0)
                    {
                        // Building stops at the first name that would push the total above 136.
                        // The total counts the text so far, that name and nameLength. For example,
                        // with 100 characters so far, a 20-character name and nameLength 20, the
                        // sum is 140, so the loop ends and later shorter names are not tried.
                        if ((spProperty.Length + pro.Name.Length + nameLength) > 136)
                        {
                            break;
                        }
                        // Each kept name is followed by one space, which also counts toward the
                        // 136 limit on later names.
                        spProperty += pro.Name + " ";
                    }                   
                }
            return spProperty;
        }
    }
}
