/*
 * Data access for syncing base data: per-table last-update id and time, generic entity inserts and
 * deletes, tool relation and user shop updates, and scalar SQL reads.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// 说明：ISysBaseDataDao
    /// </summary>
    internal interface ISysBaseDataDao : IDaoBase
    {
        /// <summary>
        /// Each bookkeeping call has an enum overload and a table-name overload;
        /// SysBaseDataTypeEnum supplies the enum values.
        /// </summary>
        int GetLastUpdateId(SysBaseDataTypeEnum baseDataTypeEnum);
        int GetLastUpdateId(string tableName);
        void UpdateLastUpdateId(SysBaseDataTypeEnum baseDataTypeEnum, int lastUpdateId);
        void UpdateLastUpdateId(string tableName, int lastUpdateId);

        DateTime GetLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum);
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum, DateTime lastUpdateTime);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);

        string GetLoginDomainName();

        /// <summary>
        /// The generic members accept only BaseEntity subclasses.
        /// </summary>
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;

        void InsertList<T>(IList<T> list) where T :BaseEntity;

        /// <summary>
        /// Takes a concrete List&lt;T&gt; plus a key Type and a key name, unlike the IList&lt;T&gt;
        /// that InsertList takes.
        /// </summary>
        void InsertListQuickly<T>(List<T> list, Type key, string keyName) where T : BaseEntity;

        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;

        void DeleteDataWhichHasDel(string tableName, string delFieldName);

        void DeleteToolProductWhichHasDel();

        void DeleteToolSortWhichHasDel();

        /// <summary>
        /// UpdateToolProductSort, UpdateToolRel and UpdateToolSys each pair their rows with an
        /// IList&lt;string&gt; of codes.
        /// </summary>
        void UpdateToolProductSort(IList<Tool_productSort> dbPrdSortList, IList<string> codeList);

        void UpdateToolRel(IList<Tool_rel> dbRelList, IList<string> codeList);

        void UpdateToolSys(IList<Tool_SysInfo> sysList, IList<string> codeList);

        void UpdateUserShop(IList<Sys_shop> shopList);

        /// <summary>
        /// 更新图片目录
        /// </summary>
        void UpdateUserPicDirectory(IList<Pic_directory> directoryList);

        /// <summary>
        /// Takes an array type from the ApiClient upgrade namespace, not a DbEntity.
        /// </summary>
        void SaveTool_pubScopUser(Renrafen.ApiClient.Upgrade.Tool_pubScopUser[] pubScopUsers);

        int GetTableMaxId(string tablename);

        string GetExecuteScalarToString(string sql);
    }
}
