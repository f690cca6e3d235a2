/*
 * Stores and removes the download settings and property data of a product sort through the session
 * inherited from BaseDao. A read fetches the first download-property row matching a sort and a
 * sort type. Each save method passes one entity to the session's InsertOrUpdateByKey and does
 * nothing when handed null. DeletePropertyAndValue clears a sort's property values and properties
 * inside one transaction, while DeleteDataBySql runs caller-supplied statements one by one without
 * opening a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.DataUtil.Query;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    class DownloadOrUpdatePropertyDao : BaseDao, IDownloadOrUpdatePropertyDao
    {
        #region IDownloadOrUpdatePropertyDao 成员

        public string DominName
        {
            // Exposes the login domain name kept by BaseDao.
            get { return this.LoginDomainName; }
        }

        public Sys_downloadPropertyInfo GetDownloadPropertyInfo(int sortId,int type)
        {
            string where = "sorttype={0} and sortId={1}";
            // The array order matters: type fills {0} (sorttype) and sortId fills {1}; for sortId
            // 12 and type 3 the filter becomes sorttype=3 and sortId=12.
            object[] p = new object[] { type, sortId };
            return this.Session.GetFristEntityByWhere<Sys_downloadPropertyInfo>(where, p);
           
        }

        public void SaveDownloadPropertyInfo(Sys_downloadPropertyInfo downloadPropertyInfo)
        {
            // A null argument is ignored rather than raising, as in each save method below.
            if (downloadPropertyInfo == null) return;
            this.Session.InsertOrUpdateByKey<Sys_downloadPropertyInfo>(downloadPropertyInfo);
        }

        public void InsertOrUpdateProperty(Sys_sysProperty property)
        {
            if (property == null) return;
            this.Session.InsertOrUpdateByKey<Sys_sysProperty>(property);
        }

        public void InsertOrUpdateCustomProperty(Sys_customProperty customProperty)
        {
            if (customProperty == null) return;
            this.Session.InsertOrUpdateByKey<Sys_customProperty>(customProperty);
        }

        public void InsertOrUpdatePropertyValue(Sys_sysPropertyValue propertyValue)
        {
            if (propertyValue == null) return;
            this.Session.InsertOrUpdateByKey<Sys_sysPropertyValue>(propertyValue);
        }

        public void InsertOrUpdatePropertyRel(Sys_prdPropertyRel propertyRel)
        {
            if (propertyRel == null) return;
            this.Session.InsertOrUpdateByKey<Sys_prdPropertyRel>(propertyRel);
        }

        public void InsertOrUpdatePropertyDefValue(Sys_productDefaultValue propertyDefValue)
        {
            if (propertyDefValue == null) return;
            this.Session.InsertOrUpdateByKey<Sys_productDefaultValue>(propertyDefValue);
        }

        public void DeletePropertyAndValue(int sortId)
        {
            Renrafen.DataUtil.Session session = this.Session;
           
            try
            {
                string sql = string.Empty;
                // Values are deleted before their properties, both in one transaction, so a
                // failure rolls back and neither table is left partly cleared for this sortId.
                session.BeginTransaction();
                sql = "delete from sys_sysPropertyValue where sortId=" + sortId;
                session.ExecuteNonQuery(sql);
                sql = "delete from sys_sysProperty where sortId=" + sortId;
                session.ExecuteNonQuery(sql);
                session.Commit();
            }
            catch (Exception ex)
            {
                // Undoes whichever delete already ran, logs the error, then rethrows so the caller
                // still sees the failure.
                session.Rollback();
                Log.WriteLog("删除属性时出现异常",ex);
                throw ex;
            }
        }

        public void InsertOrUpdateSysSortLog(Sp_sysSortLog sysSortLog)
        {
            if (sysSortLog == null) return;
            this.Session.InsertOrUpdateByKey<Sp_sysSortLog>(sysSortLog);
        }
        public void DeleteDataBySql(IList<string> sqlList)
        {
            // A null or empty list returns at once; blank entries are skipped in the loop.
            if (sqlList == null || sqlList.Count <=0) return;
            Renrafen.DataUtil.Session session = this.Session;
            for (int i = 0; i < sqlList.Count; i++)
            {
                if (string.IsNullOrEmpty(sqlList[i])) continue;
                // Each statement runs on its own, outside any transaction this method opens, so an
                // exception stops the loop after the earlier statements have already run.
                session.ExecuteNonQuery(sqlList[i]);
                
            }
           
        }
        #endregion
    }
}
