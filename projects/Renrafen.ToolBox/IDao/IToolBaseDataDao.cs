/*
 * Tool-side base data access: update times by table name, generic insert-or-update and delete,
 * deletion by key, and clearing user sort relations.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;


namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// 说明：IToolBaseDataDao
    /// </summary>
    internal interface IToolBaseDataDao : IDaoBase
    {
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);

        string GetLoginDomainName();

        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;

        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;

        void DeleteDataWhichHasDel(string tableName, string delFieldName);

        /// <summary>
        /// Takes the key value as a string, whatever the key type of T.
        /// </summary>
        void DeleteDataByKey<T>(string keyValue) where T : BaseEntity;

        void ClearUserSortRel();
    }
}
