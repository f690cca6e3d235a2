/*
 * Keeps the local database in step with base data from elsewhere: bulk and single-row inserts,
 * merges of shop, picture-directory and tool-relation lists, and purges of rows flagged as
 * deleted. Sync progress is stored two ways: a per-table id in user config, and a timestamp in
 * Sys_dataUpdateInfo rows with dataType 1, keyed by table name. The enum overloads turn the enum
 * member name into that table key and call the string overloads. Each merge method loads the
 * current rows, matches incoming items against them, and removes matched rows from the loaded
 * list, so whatever is left over is what the source no longer has. It runs inside one Session
 * transaction that is rolled back, logged and rethrown on any exception. The static AllowUserDic
 * is shared by all instances and is replaced as a whole by SaveTool_pubScopUser.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using ErikEJ.SqlCe;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Upgrade;

namespace Renrafen.ToolBox.Dao
{
    /// <summary>
    /// 基础数据同步操作相关
    /// </summary>
    class SysBaseDataDao :BaseDao,ISysBaseDataDao
    {

        /// <summary>
        /// 插入一个list的T
        /// </summary>
        /// <param name="list"></param>

        public void InsertList<T>(IList<T> list) where T : BaseEntity
        {
            // A null list is a silent no-op, so callers can pass an unfetched result without
            // checking.
            if (list == null)
            {
                return;
            }

          
            Session.InsertList(list);

        }


        /// <summary>
        /// 插入一个较大list的T
        /// </summary>
        /// <param name="list"></param>

        public void InsertListQuickly<T>(List<T> list ,Type key,string keyName) where T : BaseEntity
        {
            // Opens its own connection from AppConfig.SqlServerCe_Conn rather than using Session,
            // so the copy is not part of any open Session transaction. The table lock and the
            // internal transaction make the batch go in as one locked unit.
            using (SqlCeBulkCopy bulkCopy = new SqlCeBulkCopy(AppConfig.SqlServerCe_Conn,  SqlCeBulkCopyOptions.TableLock | SqlCeBulkCopyOptions.UseInternalTransaction))
            {
                // keyName is used only as the destination table name, for example "Tool_sort".
                bulkCopy.DestinationTableName = keyName;

                // key is passed as the element type of the list for the copy, so it has to
                // describe the entities in the list.
                bulkCopy.WriteToServer(list, key);
            }
             

        }

        /// <summary>
        /// 更新上次更新的时间
        /// </summary>
        /// <param name="baseDataTypeEnum"></param>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum, DateTime lastUpdateTime)
        {
            // The table key is the enum member's name from ToString(), so renaming a member points
            // it at a different bookkeeping row.
            UpdateLastUpdateTime(baseDataTypeEnum.ToString(), lastUpdateTime);
           
        }


        /// <summary>
        /// 获取上次更新的ID
        /// </summary>
        /// <param name="baseDataTypeEnum"></param>
        /// <returns></returns>
        public int GetLastUpdateId(SysBaseDataTypeEnum baseDataTypeEnum)
        {
            return GetLastUpdateId(baseDataTypeEnum.ToString());
          
        }
        /// <summary>
        /// 更新上次更新的id
        /// </summary>
        /// <param name="baseDataTypeEnum"></param>
        /// <param name="lastUpdateId"></param>
        public void UpdateLastUpdateId(SysBaseDataTypeEnum baseDataTypeEnum, int lastUpdateId)
        {
            UpdateLastUpdateId(baseDataTypeEnum.ToString(), lastUpdateId);
            
        }

        /// <summary>
        /// 获取上次更新的id
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int GetLastUpdateId(string tableName)
        {
            // The id is kept in user config under section "AppConfig", key "LastUpdateId",
            // sub-keyed by table name. The default "0" is returned for a table that has never been
            // recorded.
            string strLastUpdateId = GetUserConfig("AppConfig", "LastUpdateId", tableName, "0");

            // The stored value is a string and goes through DataConvert.ToInt, matching
            // UpdateLastUpdateId, which writes lastUpdateId.ToString().
            return DataConvert.ToInt(strLastUpdateId);
        }

        /// <summary>
        /// 更新上次更新的id
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="lastUpdateId"></param>
        public void UpdateLastUpdateId(string tableName, int lastUpdateId)
        {
            // Writes the same config slot that GetLastUpdateId reads, overwriting any earlier
            // value for this table.
            SetUserConfig("AppConfig", "LastUpdateId", tableName, lastUpdateId.ToString());
        }

        /// <summary>
        /// 得到上次更新的表的更新时间
        /// </summary>
        /// <param name="baseDataTypeEnum"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum)
        {
            
           return  GetLastUpdateTime(baseDataTypeEnum.ToString());

        }

        /// <summary>
        /// 得到上次更新的表的更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Looks only at rows with dataType 1 for this table. "order by id desc" makes the
            // newest row, the one UpdateLastUpdateTime writes to, the one returned.
            string whereKey = "dataType={0} and tableName={1} order by id desc";

            //查询该表的更新记录
            Sys_dataUpdateInfo dataUpdateInfo = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(whereKey, new object[] { 1, tableName });

            // This initial value is never returned; both branches below overwrite it.
            var lastUpdateTime = DateTime.Now;

            if (dataUpdateInfo == null)
            {
                //为null则取2000年1月1日
                lastUpdateTime = new DateTime(2000, 1, 1);

            }
            else
            {
                // Otherwise the stored time of the newest matching row is returned unchanged.
                lastUpdateTime = dataUpdateInfo.Updatetime;
            }

            return lastUpdateTime;
        }

        /// <summary>
        /// 更新上次更新的表的更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            // Uses the same filter and ordering as GetLastUpdateTime, so the row updated here is
            // the one that method reads back.
            string whereKey = "dataType={0} and tableName={1} order by id desc";

            //查询该表的更新记录
            Sys_dataUpdateInfo dataUpdateInfo = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(whereKey, new object[] { 1, tableName });

            // The first sync of a table creates its bookkeeping row. Later calls update that row,
            // so each table normally has a single Sys_dataUpdateInfo entry with dataType 1.
            if (dataUpdateInfo == null)
            {
                //为null则新建
                dataUpdateInfo = new Sys_dataUpdateInfo();
                dataUpdateInfo.Datatype = 1;
                dataUpdateInfo.Tablename = tableName;
                dataUpdateInfo.Updatetime = lastUpdateTime;

                Session.Insert<Sys_dataUpdateInfo>(dataUpdateInfo);

            }
            else
            {
                dataUpdateInfo.Updatetime = lastUpdateTime;
                // Only Updatetime changes; the key, Datatype and Tablename of the found row are
                // kept.
                Session.UpdateByKey<Sys_dataUpdateInfo>(dataUpdateInfo);
            }
        }
     


        /// <summary>
        /// 得到登陆帐套的名称名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            return LoginDomainName;
        }

        /// <summary>
        /// 插入或更新实体对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // Null is ignored rather than passed on to the session.
            if (entity == null)
            {
                return;
            }

            Session.InsertOrUpdateByKey<T>(entity);
        }

        /// <summary>
        /// 删除已经删除的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            if (string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(delFieldName))
            {
                return;
            }

            // Builds a hard delete of every row flagged 1 in the given column. For example,
            // ("Tool_sort", "del") gives "delete from Tool_sort where del=1". An empty table or
            // field name skips the delete.
            string sqlDel =  "delete from " + tableName + " where " + delFieldName + "=1";

            Session.ExecuteNonQuery(sqlDel);
        }

        /// <summary>
        /// 删除已经删除的数据
        /// </summary>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T :BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName) )
            {
                return;
            }


            // Same purge as the string overload, but the table comes from entity type T through
            // Session.DeleteByWhere, and only the condition, e.g. "del=1", is built here.
            string whereKey = delFieldName + "=1";


            Session.DeleteByWhere<T>(whereKey, null);
        }


        /// <summary>
        /// 更新网店表
        /// </summary>
        /// <param name="shopList"></param>
        public void UpdateUserShop(IList<Sys_shop> shopList)
        {
            // The Session is read once into a local, so the transaction calls below all go through
            // one object.
            Session session = Session;

            try
            {
                // Everything up to Commit is one transaction: inserts, updates and soft deletes
                // either all apply or, on any exception, all roll back.
                session.BeginTransaction();

                string whereKey = "1=1";

                // "1=1" loads every shop row, including those already flagged deleted. An incoming
                // shop that matches a flagged row is revived by setting Isdelete back to 0.
                var dbShopList = session.GetEntityListByWhere<Sys_shop>(whereKey, null);

                Sys_shop oldShop = null;

                if (shopList != null)
                {
                    for (int i = 0; i < shopList.Count; i++)
                    {
                        // Shops are matched by user name, ignoring case, plus Sysid, not by Id.
                        // The incoming Id is replaced with the stored one before the update.
                        oldShop = GetOldShop(dbShopList, shopList[i]);

                        if (oldShop == null)
                        {

                            // A shop with no stored match is inserted as active, stamped with the
                            // current time as Modifydate.
                            shopList[i].Isdelete = 0;

                            // If the incoming owner name is empty, the current login user's name
                            // is used.
                            if (string.IsNullOrEmpty(shopList[i].Sszgusername))
                            {
                                shopList[i].Sszgusername = CurrentLoginUser.UserName;
                            }
                            shopList[i].Modifydate = DateTime.Now;

                            session.Insert<Sys_shop>(shopList[i]);
                        }
                        else
                        {
                            shopList[i].Id = oldShop.Id;
                            shopList[i].Isdelete = 0;
                            // Owner name precedence on update: the incoming value if set, then the
                            // stored value, then the current login user.
                            if (string.IsNullOrEmpty(shopList[i].Sszgusername))
                            {

                                if (string.IsNullOrEmpty(oldShop.Sszgusername))
                                {
                                    shopList[i].Sszgusername = CurrentLoginUser.UserName;
                                }
                                else
                                {
                                    shopList[i].Sszgusername = oldShop.Sszgusername;
                                }
                                
                            }

                            //创建日期以老的为准
                            shopList[i].Crtdate = oldShop.Crtdate;
                            // Crtdate is carried over from the stored row just above, so the
                            // original creation date survives the update. Only Modifydate is
                            // refreshed.
                            shopList[i].Modifydate = DateTime.Now;

                            session.UpdateByKey<Sys_shop>(shopList[i]);

                            // Taking the matched row out of dbShopList is what leaves only
                            // unmatched shops for the soft-delete pass below. Without it, every
                            // updated shop would also be flagged deleted.
                            dbShopList.Remove(oldShop);
                        }
                    }
                }
                



                // Shops still in the list were not in the incoming data. They are soft-deleted by
                // setting Isdelete to 1, not removed.
                if (dbShopList != null && dbShopList.Count > 0)
                {
                    //剩余的即为已删除的
                    for (int i = 0; i < dbShopList.Count; i++)
                    {

                        // Rows already flagged are skipped, so their Modifydate keeps the time
                        // they were first flagged.
                        if (dbShopList[i].Isdelete <= 0)
                        {
                            dbShopList[i].Isdelete = 1;

                            dbShopList[i].Modifydate = DateTime.Now;

                            session.UpdateByKey<Sys_shop>(dbShopList[i]);
                        }

                    }
                }
                

                // Commit is reached only after both passes finish; a null shopList still runs the
                // second pass, flagging every stored shop.
                session.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back, logs the failure and rethrows, so the caller sees the exception and
                // no partial merge is kept.
                session.Rollback();
                Log.WriteLog("保存网店更新数据出现异常", ex);
                throw ex;
            }


        }


        /// <summary>
        /// 更新图片分类
        /// </summary>
        /// <param name="directoryList"></param>
        public void UpdateUserPicDirectory(IList<Pic_directory> directoryList)
        {
            // Follows the same merge pattern as UpdateUserShop, but matches directories by Id and
            // soft-deletes through the Del column.
            Session session = Session;

            try
            {
                session.BeginTransaction();

                string whereKey = "1=1";

                var dbDirectoryList = session.GetEntityListByWhere<Pic_directory>(whereKey, null);

                Pic_directory oldDirectory = null;

                if (directoryList != null)
                {
                    for (int i = 0; i < directoryList.Count; i++)
                    {
                        // Each incoming directory is looked up by Id among the loaded rows.
                        oldDirectory = GetOldDirectory(dbDirectoryList, directoryList[i]);

                        if (oldDirectory == null)
                        {

                            directoryList[i].Del = 0;

                            // The owner is always set to the current login user, on insert and on
                            // update alike, replacing any incoming or stored value.
                            directoryList[i].Sszgusername = CurrentLoginUser.UserName;

                            session.Insert<Pic_directory>(directoryList[i]);
                        }
                        else
                        {
                            directoryList[i].Id = oldDirectory.Id;
                            directoryList[i].Del = 0;
                            // Unlike shops, an incoming owner name is not kept here; it is
                            // overwritten.
                            directoryList[i].Sszgusername = CurrentLoginUser.UserName;

                            session.UpdateByKey<Pic_directory>(directoryList[i]);

                            // Removing the match leaves only directories absent from the incoming
                            // list for the Del pass below.
                            dbDirectoryList.Remove(oldDirectory);
                        }
                    }
                }



                if (dbDirectoryList != null && dbDirectoryList.Count > 0)
                {
                    //剩余的即为已删除的
                    for (int i = 0; i < dbDirectoryList.Count; i++)
                    {

                        // Only directories not already flagged are written. No modification time
                        // is set on this path.
                        if (dbDirectoryList[i].Del <= 0)
                        {
                            // Soft delete: the row stays in the table with Del set to 1.
                            dbDirectoryList[i].Del = 1;

                            session.UpdateByKey<Pic_directory>(dbDirectoryList[i]);
                        }

                    }
                }


                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("保存图片分类更新数据出现异常", ex);
                throw ex;
            }


        }

        private Pic_directory GetOldDirectory(IList<Pic_directory> directoryListOld, Pic_directory newDirectory)
        {
            if (directoryListOld == null || directoryListOld.Count <= 0)
            {
                return null;
            }

            // Linear search by Id; returns the first stored row with the same Id, or null when
            // none matches or the list is empty.
            for (int i = 0; i < directoryListOld.Count; i++)
            {
                if (directoryListOld[i].Id == newDirectory.Id)
                {
                    return directoryListOld[i];
                }
            }

            return null;

        }

        private Sys_shop GetOldShop(IList<Sys_shop> shopListOld, Sys_shop newShop)
        {
            if (shopListOld == null || shopListOld.Count <= 0 || newShop == null)
            {
                return null;
            }

            for (int i = 0; i < shopListOld.Count; i++)
            {
                // A stored shop matches when Username is equal ignoring case and Sysid is equal.
                // For example, "ShopA" and "shopa" with the same Sysid are treated as one shop.
                if (string.Compare(shopListOld[i].Username, newShop.Username, true) == 0
                    && shopListOld[i].Sysid == newShop.Sysid)
                {
                    return shopListOld[i];
                }
            }

            return null;

           
        }

        private Tool_productSort GetOldProductSort(IList<Tool_productSort> prdSortListOld, Tool_productSort newPrdSort)
        {
            if (prdSortListOld == null || prdSortListOld.Count <= 0 || newPrdSort == null)
            {
                return null;
            }

            // Matches by Id only; a null or empty stored list or a null new item gives null.
            for (int i = 0; i < prdSortListOld.Count; i++)
            {
                if (prdSortListOld[i].Id == newPrdSort.Id)
                {
                    return prdSortListOld[i];
                }
            }

            return null;


        }


        private Tool_rel GetOldRel(IList<Tool_rel> relListOld, Tool_rel newRel)
        {
            if (relListOld == null || relListOld.Count <= 0 || newRel == null)
            {
                return null;
            }

            // Same Id-only lookup as the other helpers, used by UpdateToolRel.
            for (int i = 0; i < relListOld.Count; i++)
            {
                if (relListOld[i].Id == newRel.Id)
                {
                    return relListOld[i];
                }
            }

            return null;


        }

        private Tool_SysInfo GetOldSysInfo(IList<Tool_SysInfo> sysListOld, Tool_SysInfo newSys)
        {
            if (sysListOld == null || sysListOld.Count <= 0 || newSys == null)
            {
                return null;
            }

            // Same Id-only lookup, used by UpdateToolSys.
            for (int i = 0; i < sysListOld.Count; i++)
            {
                if (sysListOld[i].Id == newSys.Id)
                {
                    return sysListOld[i];
                }
            }

            return null;


        }

        /// <summary>
        /// 更新工具分类关系表
        /// </summary>
        /// <param name="dbPrdSortList"></param>
        /// <param name="codeList"></param>
        public void UpdateToolProductSort(IList<Tool_productSort> dbPrdSortList, IList<string> codeList)
        {
            // Without product codes there is nothing to scope the merge to, so the method does
            // nothing, even if dbPrdSortList has items.
            if (codeList == null || codeList.Count <= 0)
            {
                return;
            }

            // The codes are joined with commas, each wrapped in single quotes, to form the body of
            // the IN clause below. An empty result also ends the method.
            string strCodeList = ValuesConnectUtil.ConnectValuesWithComma(codeList, WrapCharType.SingleQuote, true);

            if (string.IsNullOrEmpty(strCodeList))
            {
                return;
            }

            Session session = Session;

            try
            {
                session.BeginTransaction();

                // Only rows for the given product codes are loaded. For example, codes A and B
                // give "productCode in ('A','B')", so rows of other products are never touched by
                // this merge.
                string whereKey = "productCode in (" + strCodeList + ")";

                var dbPrdSortListOld = session.GetEntityListByWhere<Tool_productSort>(whereKey, new object[0]);

                Tool_productSort oldPrdSort = null;

                if (dbPrdSortList != null)
                {
                    for (int i = 0; i < dbPrdSortList.Count; i++)
                    {
                        oldPrdSort = GetOldProductSort(dbPrdSortListOld, dbPrdSortList[i]);

                        // An unmatched row goes through InsertOrUpdateByKey rather than a plain
                        // insert, so a row with the same key outside the loaded scope is updated
                        // instead of duplicated.
                        if (oldPrdSort == null)
                        {
                            dbPrdSortList[i].Del = 0;

                            dbPrdSortList[i].Modifytime = DateTime.Now;

                            // Modifytime and Del = 0 are set first so the written row is active
                            // and stamped.
                            session.InsertOrUpdateByKey<Tool_productSort>(dbPrdSortList[i]);
                        }
                        else
                        {
                            dbPrdSortList[i].Id = oldPrdSort.Id;
                            dbPrdSortList[i].Del = 0;

                            dbPrdSortList[i].Modifytime = DateTime.Now;

                            session.UpdateByKey<Tool_productSort>(dbPrdSortList[i]);

                            // Removing the match leaves only stored rows missing from the incoming
                            // list for deletion.
                            dbPrdSortListOld.Remove(oldPrdSort);
                        }
                    }
                }


                if (dbPrdSortListOld != null && dbPrdSortListOld.Count > 0)
                {
                    //剩余的即为已删除的
                    for (int i = 0; i < dbPrdSortListOld.Count; i++)
                    {
                        // Unlike shops and directories, leftover product-sort rows are
                        // hard-deleted, not flagged.
                        session.DeleteByKey<Tool_productSort>(dbPrdSortListOld[i]);

                    }
                }
                

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("保存工具所属分类数据出现异常", ex);
                throw ex;
            }


        }

        /// <summary>
        /// 更新工具关联关系
        /// </summary>
        /// <param name="dbRelList"></param>
        /// <param name="codeList"></param>
        public void UpdateToolRel(IList<Tool_rel> dbRelList, IList<string> codeList)
        {
            // Same scoped merge as UpdateToolProductSort, here for tool relations, keyed by
            // toolCode. There is no Del column to reset.
            if (codeList == null || codeList.Count <= 0)
            {
                return;
            }

            string strCodeList = ValuesConnectUtil.ConnectValuesWithComma(codeList, WrapCharType.SingleQuote, true);

            if (string.IsNullOrEmpty(strCodeList))
            {
                return;
            }

            Session session = Session;

            try
            {
                session.BeginTransaction();

                // Scope is the rows whose toolCode is in the given list, for example "toolCode in
                // ('A','B')".
                string whereKey = "toolCode in (" + strCodeList + ")";

                var dbRelListOld = session.GetEntityListByWhere<Tool_rel>(whereKey,strCodeList);

                Tool_rel oldRel = null;

                if (dbRelList != null)
                {
                    for (int i = 0; i < dbRelList.Count; i++)
                    {
                        oldRel = GetOldRel(dbRelListOld, dbRelList[i]);

                        // Unmatched relations are written through InsertOrUpdateByKey, stamped
                        // with the current time.
                        if (oldRel == null)
                        {
                            dbRelList[i].Modifytime = DateTime.Now;

                            session.InsertOrUpdateByKey<Tool_rel>(dbRelList[i]);
                        }
                        else
                        {
                            dbRelList[i].Id = oldRel.Id;
                            dbRelList[i].Modifytime = DateTime.Now;

                            session.UpdateByKey<Tool_rel>(dbRelList[i]);

                            dbRelListOld.Remove(oldRel);
                        }
                    }
                }


                // Stored relations within the scope that were not in the incoming list are
                // hard-deleted.
                if (dbRelListOld != null && dbRelListOld.Count > 0)
                {
                    //剩余的即为已删除的
                    for (int i = 0; i < dbRelListOld.Count; i++)
                    {
                        session.DeleteByKey<Tool_rel>(dbRelListOld[i]);

                    }
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("保存工具依赖数据出现异常", ex);
                throw ex;
            }


        }


        /// <summary>
        /// 更新工具所属平台
        /// </summary>
        /// <param name="sysList"></param>
        /// <param name="codeList"></param>
        public void UpdateToolSys(IList<Tool_SysInfo> sysList, IList<string> codeList)
        {
            // Same scoped merge again, for tool platform rows keyed by toolCode; with no codes
            // nothing happens.
            if (codeList == null || codeList.Count <= 0)
            {
                return;
            }

            string strCodeList = ValuesConnectUtil.ConnectValuesWithComma(codeList, WrapCharType.SingleQuote, true);

            if (string.IsNullOrEmpty(strCodeList))
            {
                return;
            }

            Session session = Session;

            try
            {
                session.BeginTransaction();

                // Loads only the platform rows of the listed tools, so the leftover delete below
                // cannot reach other tools.
                string whereKey = "toolCode in (" + strCodeList + ")";

                var dbSysListOld = session.GetEntityListByWhere<Tool_SysInfo>(whereKey,strCodeList);

                Tool_SysInfo oldSys = null;

                if (sysList != null)
                {
                    for (int i = 0; i < sysList.Count; i++)
                    {
                        oldSys = GetOldSysInfo(dbSysListOld, sysList[i]);

                        if (oldSys == null)
                        {
                            sysList[i].Modifytime = DateTime.Now;

                            session.InsertOrUpdateByKey<Tool_SysInfo>(sysList[i]);
                        }
                        else
                        {
                            sysList[i].Id = oldSys.Id;
                            sysList[i].Modifytime = DateTime.Now;

                            session.UpdateByKey<Tool_SysInfo>(sysList[i]);

                            dbSysListOld.Remove(oldSys);
                        }
                    }
                }


                // Leftover platform rows for these tools are hard-deleted inside the same
                // transaction.
                if (dbSysListOld != null && dbSysListOld.Count > 0)
                {
                    for (int i = 0; i < dbSysListOld.Count; i++)
                    {
                        session.DeleteByKey<Tool_SysInfo>(dbSysListOld[i]);

                    }
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("保存工具所属平台数据出现异常", ex);
                throw ex;
            }


        }



        /// <summary>
        /// 删除已经删除的产品
        /// </summary>
        public void DeleteToolProductWhichHasDel()
        {
            Session session = Session;

            // Finds the products flagged del=1, passing "id" and "code" as extra query arguments.
            // Only their codes are used below.
            var prdList = session.GetEntityListByWhere<Tool_productsInfo>("del=1", new object[0], "id", "code");

            if (prdList == null || prdList.Count <= 0)
            {
                return;
            }

            // Joins the flagged product codes into a quoted, comma-separated list. No flagged
            // products, or no codes, means nothing is deleted.
            string strCodeList = Tool_productsInfo.ConnectValuesWithChar(prdList, "code", WrapCharType.SingleQuote, true);

            if (string.IsNullOrEmpty(strCodeList))
            {
                return;
            }


            try
            {
                // The dependent-table deletes and the final product delete share one transaction,
                // so a failure leaves every table as it was.
                session.BeginTransaction();
                session.DeleteByWhere<Tool_productSort>("productCode in(" + strCodeList + ")", null);

                session.DeleteByWhere<Tool_SysInfo>("toolCode in(" + strCodeList + ")", null);
                session.DeleteByWhere<Tool_rel>("toolCode in(" + strCodeList + ")", null);
                // Relations are removed from both sides: where the product is the tool and where
                // it is the related tool.
                session.DeleteByWhere<Tool_rel>("relToolCode in(" + strCodeList + ")", null);
                session.DeleteByWhere<Tool_useHistory>("toolCode in(" + strCodeList + ")", null);
                session.DeleteByWhere<Tool_version>("toolCode in(" + strCodeList + ")", null);
                session.DeleteByWhere<Tool_files>("toolCode in(" + strCodeList + ")", null);
                session.DeleteByWhere<Tool_latestUse>("toolCode in(" + strCodeList + ")", null);
                session.DeleteByWhere<Tool_Often>("toolCode in(" + strCodeList + ")", null);
                // The flagged products are deleted last, after their dependent rows in the other
                // tables.
                session.DeleteByWhere<Tool_productsInfo>("del=1", null);

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("删除无用工具时出现异常", ex);
                throw ex;
            }


        }


        /// <summary>
        /// 删除已经删除的分类
        /// </summary>
        public void DeleteToolSortWhichHasDel()
        {
            Session session = Session;

            // Finds the sorts flagged del=1; their codes drive the cleanup of product-sort links.
            var sortList = session.GetEntityListByWhere<Tool_sort>("del=1", new object[0], "id", "code");

            if (sortList == null || sortList.Count <= 0)
            {
                return;
            }

            string strCodeList = Tool_sort.ConnectValuesWithChar(sortList, "code", WrapCharType.SingleQuote, true);

            if (string.IsNullOrEmpty(strCodeList))
            {
                return;
            }


            try
            {
                session.BeginTransaction();

                // Links from products to the flagged sorts are removed before the sorts
                // themselves, in the same transaction.
                session.DeleteByWhere<Tool_productSort>("sortCode in(" + strCodeList + ")", null);

                // The flagged sorts are hard-deleted last.
                session.DeleteByWhere<Tool_sort>("del=1", null);

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("删除无用分类时出现异常", ex);
                throw ex;
            }


        }


        /// <summary>
        /// Maps a tool code to the user names allowed to use it. It is static, so all instances
        /// share it, and it is rebuilt only by SaveTool_pubScopUser.
        /// </summary>
        static Dictionary<string, IList<string>> _allowUserDic = new Dictionary<string, IList<string>>();

        /// <summary>
        /// 可以使用工具的用户
        /// </summary>
        public static Dictionary<string, IList<string>> AllowUserDic
        {
            get { return _allowUserDic; }
        }
	
        /// <summary>
        /// 保存公共工具中的可以使用的用户
        /// </summary>
        /// <param name="pubScopUsers"></param>
        public void SaveTool_pubScopUser(Renrafen.ApiClient.Upgrade.Tool_pubScopUser[] pubScopUsers)
        {
            // The map is replaced with a new dictionary before the input is checked, so null or
            // empty input leaves it empty. Code still holding the old dictionary keeps seeing the
            // old contents.
            _allowUserDic = new Dictionary<string, IList<string>>();

            if (pubScopUsers == null || pubScopUsers.Length == 0 )
            {
                return;
            }

            string toolcode = string.Empty;

            for (int i = 0; i < pubScopUsers.Length; i++)
            {
                toolcode = pubScopUsers[i].Toolcode;
                IList<string> users = null;

                // Groups user names by tool code. For example, (T1, a), (T1, b), (T2, c) gives T1
                // → [a, b] and T2 → [c].
                if (_allowUserDic.ContainsKey(toolcode))
                {
                    users = _allowUserDic[toolcode];
                }
                else
                {
                    users = new List<string>();
                    _allowUserDic[toolcode] = users;
                }

                // Names are appended as they come; a repeated user for the same tool appears twice
                // in its list.
                users.Add(pubScopUsers[i].AllowUserName);
            }

        }

        /// <summary>
        /// 最大ID
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public int GetTableMaxId(string tablename)
        {
            // Returns the id of the first row when sorted by id descending, that is, the largest
            // id in the table.
            return Session.ExecuteScalarToInt(" select top(1) id  from   " + tablename + "   order by id  desc ");
        }

        /// <summary>
        /// 返回查询结果
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string GetExecuteScalarToString(string sql)
        {
            // Runs the caller's SQL and returns the single result as a string through the session.
            return Session.ExecuteScalarToString(sql);
        }

    }
}
