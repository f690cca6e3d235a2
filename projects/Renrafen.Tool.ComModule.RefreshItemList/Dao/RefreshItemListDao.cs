/*
 * Reads and writes shop item data for an item-list refresh, and each method opens its session
 * through the inherited Session property, so ToolCode must be set first. The central method,
 * UpdateSpItemList, reconciles a freshly fetched item list against the items already stored for a
 * shop. Items are matched by their online key: matches that changed or were previously deleted are
 * updated, unmatched fresh items are inserted, and stored items left unmatched are deleted.
 * EqualSpItemForField decides whether a matched item has changed, using a field set that depends
 * on the platform.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.RefreshItemList.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.RefreshItemList.Dao
{
    /// <summary>
    /// 完备工具的Dao类
    /// </summary>
    class RefreshItemListDao : CommonBaseDao, IRefreshItemListDao
    {
        /// <summary>
        /// 保存商品记录
        /// </summary>
        /// <param name="shopItem"></param>
        public void SaveShopItem(Shop_item shopItem)
        {
            // Reading Session throws when ToolCode is empty, so this fails before any insert is
            // attempted.
            DataUtil.Session session = Session;

            session.Insert<Shop_item>(shopItem);
        }
        
        /// <summary>
        /// 获取系统的店铺
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns>系统店铺</returns>
        public ToolBox.DbEntity.Sys_shop GetSysShopById(int shopId)
        {
            DataUtil.Session session = Session;

            // The shop is looked up through ToolServer.ShopData rather than through the session.
            ToolBox.DbEntity.Sys_shop sysShop = ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);

            return sysShop;
        }

        /// <summary>
        /// 根据key和平台Id获取系统平台的商品统计类目
        /// </summary>
        /// <param name="keys">keys唯一键</param>
        /// <param name="sysId">平台Id</param>
        /// <returns>统计类目</returns>
        public ToolBox.DbEntity.Sys_sysSort GetSysSysSortByKeys(string keys, int sysId)
        {
            DataUtil.Session session = Session;

            // Returns the first row where both keys and sysId match; the two arguments fill the
            // {0} and {1} placeholders in that order.
            ToolBox.DbEntity.Sys_sysSort sort = session.GetFristEntityByWhere<ToolBox.DbEntity.Sys_sysSort>("keys={0} and sysId={1}", keys, sysId);

            return sort;
        }

        /// <summary>
        /// 获取任务信息
        /// </summary>
        /// <param name="taskId">任务Id</param>
        /// <returns>任务信息</returns>
        public DbEntity.Sp_task GetTaskById(int taskId)
        {
            DataUtil.Session session = Session;

            // Loads the task by its primary key.
            DbEntity.Sp_task task = session.GetEntityByKey<DbEntity.Sp_task>(taskId);

            return task;
        }

        /// <summary>
        /// 获取店铺对应的所有商品，包含删除的。传唤参数为fieldNames：{"id","onlinekey"}
        /// </summary>
        /// <param name="shopId">店铺id</param>
        /// <returns>商品列表</returns>
        public IList<Shop_item> GetSpItemListByShopIdContainsDel(int shopId,string[] fieldNames)
        {
            DataUtil.Session session = Session;

            // shopId fills the {0} placeholder, and fieldNames is passed through to select which
            // fields are loaded.
            return session.GetEntityListByWhere<Shop_item>("shopid={0}", new object[] { shopId }, fieldNames, true);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="list">更新的商品列表</param>
        /// <param name="spItemList">系统商品列表</param>
        /// <param name="shopId">店铺id</param>
        public void UpdateSpItemList(IList<Shop_item> list, IList<Shop_item> spItemList, int shopId, int sysId)
        {
            // list holds the freshly fetched items and spItemList the stored ones. After the
            // matching loop, spItemDicOnline holds only the stored items whose online key no
            // longer appears in the fresh list.
            Dictionary<string, Shop_item> spItemDicOnline = new Dictionary<string, Shop_item>();//用线上仓库编码做key
            Dictionary<string, Shop_item> spItemDicHasValue = new Dictionary<string, Shop_item>();//线上仓库编码不为空的集合
            Dictionary<long, Shop_item> spItemDicId = new Dictionary<long, Shop_item>();
            DataUtil.Session session = Session;

            try
            {
                //判断线上仓库编码是否不为空，如果不为空，保存到集合中以便以后作判断
                foreach (Shop_item shopItem in list)
                {
                    if (shopItem != null && !string.IsNullOrEmpty(shopItem.Onlinekey) && shopItem.State == 1)
                    {
                        spItemDicHasValue[shopItem.Onlinekey] = shopItem;
                    }
                    
                }
                //使用线上仓库编码作key,把商品加入到字典中
                foreach (Shop_item shopItem in spItemList)
                {
                    // When stored items share an online key, the later one overwrites the earlier
                    // in the map, so the earlier item is neither matched nor deleted.
                    if (shopItem != null)
                    {
                        // A stored item with a null Onlinekey is left out of the onlinekey map.
                        if (shopItem.Onlinekey != null)
                        {
                            spItemDicOnline[shopItem.Onlinekey] = shopItem;
                        }
                        spItemDicId[shopItem.Id] = shopItem;
                    }
                    
                }

                //循环遍历list
                foreach (Shop_item shopItem in list)
                {
                    if (shopItem == null)
                    {
                        continue;
                    }
                    Shop_item updateOrInsertShopItem = null;//用来做最终的操作使用的

                    string tempOnlineKey = shopItem.Onlinekey;//保存当前商品的线上仓库编码
                    //如果线上仓库编码存在,则更新数据
                    if (tempOnlineKey != null && spItemDicOnline.ContainsKey(tempOnlineKey))
                    {
                        // A match reuses the stored row's Id so the update targets that row; a
                        // fresh item with a null key always takes the insert branch.
                        shopItem.Id = (spItemDicOnline[tempOnlineKey]).Id;

                        if (sysId == 1)//如果是淘宝，要把showurl保存为原来的，因为淘宝是根据这个判断这个商品是否发布到这个上架仓库上了
                        {
                            shopItem.Showurl = spItemDicOnline[tempOnlineKey].Showurl;
                            shopItem.Shipway=spItemDicOnline[tempOnlineKey].Shipway;
                        }
                        // Clearing Del revives a stored item that was marked deleted, and the
                        // check below writes such an item even when all of its fields are equal.
                        shopItem.Del = 0; //判断删除状态为否
                        shopItem.Modifydate = DateTime.Now;//设置修改时间

                        try
                        {

                            shopItem.EntityCustom.ClearField("shopId");//清空shopId,被忽略
                            shopItem.EntityCustom.ClearField("onlineKey");//清空onlineKey,被忽略

                            // Example: with sysId 1, a fresh item whose Price differs from the
                            // stored one is written. An item equal in every compared field and not
                            // deleted is not written, and the stored object is used instead.
                            if (!EqualSpItemForField(sysId, shopItem, spItemDicOnline[tempOnlineKey]) || spItemDicOnline[tempOnlineKey].Del == 1)//内容不等 或 商品之前为删除的
                            {
                                updateOrInsertShopItem = shopItem;
                                session.UpdateByKey(updateOrInsertShopItem);
                                
                                // Shopid and Onlinekey are put back on the object only after
                                // UpdateByKey, so they stay out of that update but the item still
                                // carries them afterwards.
                                updateOrInsertShopItem.Shopid = shopId;
                                updateOrInsertShopItem.Onlinekey = tempOnlineKey;
                            }
                            else
                            {
                                updateOrInsertShopItem = spItemDicOnline[tempOnlineKey];
                            }
                            

                        }
                        catch (Exception ex)//淘宝SKIDKEY可能会超过长度，导致保存失败
                        {
                            // A failed comparison or update is only logged and the loop goes on;
                            // the match is still removed below, so that stored item is not deleted
                            // later.
                            CommonUtil.Log.WriteLog(ex.StackTrace);
                        }
                        // The stored entry's Id is read here, before its key is removed on the
                        // next line, so these two lines must stay in this order.
                        spItemDicId.Remove(spItemDicOnline[tempOnlineKey].Id);//移除掉存在的商品
                        // Once the key is removed, a second fresh item with the same key finds no
                        // match and is inserted as a new row.
                        spItemDicOnline.Remove(tempOnlineKey);
                    }
                    else//不存在  做插入操作
                    {
                        try
                        {
                            // A failed insert is only logged; updateOrInsertShopItem stays null
                            // and the loop continues.
                            updateOrInsertShopItem = session.Insert<Shop_item>(shopItem);
                        }
                        catch (Exception ex)
                        {
                            CommonUtil.Log.WriteLog(ex.StackTrace);
                        }
                    }
                }
                //删除掉完全没有了的商品

                if (spItemDicOnline != null && spItemDicOnline.Count > 0)
                {
                    Shop_item tempShopItem = null;
                    // Example: stored keys A, B and C with fresh keys A and D give an update or no
                    // write for A, an insert for D, and deletes for B and C.
                    foreach (string key in spItemDicOnline.Keys)
                    {
                        string tempOnlineKey = key;
                        tempShopItem = spItemDicOnline[tempOnlineKey];
                        // Items already marked deleted are skipped here.
                        if (tempShopItem != null && tempShopItem.Del != 1)
                        {
                            // Stored items with a null online key never reach this loop, so a
                            // refresh never deletes them.
                            session.DeleteByKey(tempShopItem);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception outside the inner handlers, for example from DeleteByKey, stops
                // the remaining work and is only logged; earlier writes stay applied and the
                // caller sees no error.
                CommonUtil.Log.WriteLog(ex.StackTrace);
            }
        }

        /// <summary>
        /// 用属性判断两个系统的商品是否相同
        /// </summary>
        /// <param name="sysId">要同步的平台</param>
        /// <param name="spItem">刷新后的商品</param>
        /// <param name="oldItem">原有的商品</param>
        /// <returns>返回true表示两个相等 否者不等</returns>
        private static bool EqualSpItemForField(int sysId, Shop_item spItem, Shop_item oldItem)
        {
            //检查公共的
            if (string.Equals(spItem.Name, oldItem.Name) &&
                string.Equals(spItem.Code, oldItem.Code) &&
                CommonUtil.DataConvert.ToString(spItem.Listtime).Equals(CommonUtil.DataConvert.ToString(oldItem.Listtime)) &&
                CommonUtil.DataConvert.ToString(spItem.Delisttime).Equals(CommonUtil.DataConvert.ToString(oldItem.Delisttime)) &&
                spItem.State == oldItem.State &&
                EqualTrimmed(spItem.Onsell, oldItem.Onsell) &&
                string.Equals(spItem.Shopsortids, oldItem.Shopsortids) &&
                string.Equals(spItem.Shopsortnames, oldItem.Shopsortnames) &&
                string.Equals(spItem.Photo, oldItem.Photo) &&
                EqualTrimmed(spItem.Isrmd, oldItem.Isrmd) &&
                spItem.Nums == oldItem.Nums &&
                spItem.Price == oldItem.Price &&
                EqualTrimmed(spItem.Validdate, oldItem.Validdate) &&
                spItem.Syssortkeys == oldItem.Syssortkeys
                )
            {
                // For sysId 1 the common fields are enough: its Showurl and Shipway were copied
                // from the stored item beforehand, so they would match anyway.
                if (sysId == 1)
                {
                    return true;
                }
                else if (sysId == 2)
                {
                    // For sysId 2 the show URL and every shipping field must also match.
                    if (string.Equals(spItem.Showurl, oldItem.Showurl)
                        && EqualTrimmed(spItem.Shipway, oldItem.Shipway)
                        && EqualTrimmed(spItem.Shipwayname, oldItem.Shipwayname)
                        && EqualTrimmed(spItem.Useshiptpl, oldItem.Useshiptpl)
                        && spItem.Shipslow == oldItem.Shipslow
                        && spItem.Shipfast == oldItem.Shipfast
                        && spItem.Shipems == oldItem.Shipems
                        )
                    {
                        return true;
                    }

                }
            }

            // Any sysId other than 1 or 2 always lands here, so its matched items are always
            // rewritten.
            return false;

        }

        /// <summary>
        /// Trims whitespace at both ends before comparing. Two nulls are equal, but null and an
        /// empty string are not; for example, " 1" and "1 " are equal.
        /// </summary>
        private static bool EqualTrimmed(string a, string b)
        {
            return string.Equals(a == null ? null : a.Trim(), b == null ? null : b.Trim());
        }
    }
}
