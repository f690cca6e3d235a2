/*
 * Gives the tool pages read and write access to base data: per-table last-update timestamps in
 * Sys_dataUpdateInfo, upserts, deletes by key or by a flag column set to 1, and a reset of the
 * user-to-sort bindings. The timestamp methods use the same dataType 1, newest-row-by-id
 * bookkeeping as SysBaseDataDao, so both classes read and write the same rows.
 */
using System;
using Renrafen.ToolBox.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Dao
{
    /// <summary>
    /// 工具页面基础数据操作相关
    /// </summary>
    class ToolBaseDataDao :BaseDao,IToolBaseDataDao
    {
        /// <summary>
        /// 得到上次更新的表的更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Reads the newest dataType 1 row for this table. 1 Jan 2000 is returned when no row
            // exists yet.
            string whereKey = "dataType={0} and tableName={1} order by id desc";

            //查询该表的更新记录
            Sys_dataUpdateInfo dataUpdateInfo = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(whereKey, new object[] { 1, tableName });

            var lastUpdateTime = DateTime.Now;

            if (dataUpdateInfo == null)
            {
                //为null则取2000年1月1日
                lastUpdateTime = new DateTime(2000, 1, 1);

            }
            else
            {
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
            // Updates the newest row found, or creates the table's first bookkeeping row when none
            // exists.
            string whereKey = "dataType={0} and tableName={1} order by id desc";

            //查询该表的更新记录
            Sys_dataUpdateInfo dataUpdateInfo = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(whereKey, new object[] { 1, tableName });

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
            // Null entities are ignored rather than passed to the session.
            if (entity == null)
            {
                return;
            }

            Session.InsertOrUpdateByKey<T>(entity);
        }

        /// <summary>
        /// 删除已经删除的数据
        /// </summary>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            // Builds "<field>=1" and deletes those rows of T's table; an empty field name skips
            // the delete.
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }


            string whereKey = delFieldName + "=1";


            Session.DeleteByWhere<T>(whereKey, null);
        }

        /// <summary>
        /// 根据主键删除数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="keyValue"></param>
        public void DeleteDataByKey<T>(string keyValue) where T :BaseEntity
        {
            // An empty key skips the delete; otherwise the row whose primary key equals keyValue
            // is removed.
            if (string.IsNullOrEmpty(keyValue))
            {
                return;
            }

            Session.DeleteByKey<T>(keyValue);
        }


        /// <summary>
        /// 删除已经删除的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }

            // Unlike the SysBaseDataDao version, a failure here is only logged, not rethrown, so
            // callers continue as if the purge succeeded.
            try
            {

                string sqlDel = "delete from " + tableName + " where " + delFieldName + "=1";

                Session.ExecuteNonQuery(sqlDel);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// 清空用户绑定分类
        /// </summary>
        public void ClearUserSortRel()
        {
            // Two separate statements without a transaction: all user-to-sort bindings are
            // deleted, then the sync timestamp for that table.
            Session s = Session;

            string clearSql = "delete from sys_userSortRel";

            s.ExecuteNonQuery(clearSql);

            // Dropping the bookkeeping row makes GetLastUpdateTime("sys_userSortRel") return its 1
            // Jan 2000 fallback afterwards.
            string clearDbUpSql = "delete from Sys_dataUpdateInfo where dataType=1 and tableName='sys_userSortRel'";

            s.ExecuteNonQuery(clearDbUpSql);
        }
        
    }
}
