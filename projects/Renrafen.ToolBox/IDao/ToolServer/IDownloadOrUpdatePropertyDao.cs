/*
 * Declares data access for downloaded category property data. It covers a download-info record
 * keyed by sort id and type, upserts for properties, values, custom properties, relations, default
 * values and sort logs, and deletes.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IDao.ToolServer
{
    internal interface IDownloadOrUpdatePropertyDao : IDaoBase
    {
        /// <summary>
        /// 获取下载的属性信息
        /// </summary>
        Sys_downloadPropertyInfo GetDownloadPropertyInfo(int sortId,int type);
        void SaveDownloadPropertyInfo(Sys_downloadPropertyInfo downloadPropertyInfo);

        void InsertOrUpdateProperty(Sys_sysProperty property);

        void DeletePropertyAndValue(int sortId);

        void InsertOrUpdateSysSortLog(Sp_sysSortLog sysSortLog);

        void InsertOrUpdateCustomProperty(Sys_customProperty customProperty);

        void InsertOrUpdatePropertyValue(Sys_sysPropertyValue propertyValue);

        /// <summary>
        /// Takes a list of prepared SQL statements, so the caller builds the delete text.
        /// </summary>
        void DeleteDataBySql(IList<string> sqlList);

        void InsertOrUpdatePropertyRel(Sys_prdPropertyRel propertyRel);

        void InsertOrUpdatePropertyDefValue(Sys_productDefaultValue propertyDefValue);

        string DominName { get; }
        
        
    }
}
