// IToolDao: the interface of this tool's ToolDao (no part holds it), written from its implementer's public members.
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace jalrero.CaiGouDan.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10062();
        void updateBaseDate10013();
        void updateBaseDate10014();
        void InsertAndUpdateBaseData();
        void updateBaseDate10033();
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
        void DeleteDataWhichHasDel(string tableName, string delFieldName);
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        string GetLoginDomainName();
        void UpdateShipTemplateName();
        string GetUpdateSqlOf10020();
        string GetUpdateSql();
        void UpdateSqlofOrder();
        void UpdateSqlofLogisticsNoCount();
        void InsertOrderFiled();
    }
}
