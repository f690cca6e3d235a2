// IToolDao: the interface of ToolDao, which this tool's ToolService (part 022) calls, after the Zhe800 tool's (no part of this tool holds it).
using System;
using Renrafen.CommonUtil;

namespace jalrero.CCJOrderPrint.IDao
{
    public interface IToolDao
    {
        void InsertBaseData();
        void UpdateShipTemplateName();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void updateBaseDate10033();
        void UpdateSqlofLogisticsNoCount();
        void InsertOrderFiled();
        string GetLoginDomainName();
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
    }
}
