// IToolDao: the dao of ToolService (part 252, with its UpdateData half), written from their calls (no part of this tool holds it).
using System;
using Renrafen.CommonUtil;

namespace jalrero.DDOrderPrint.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10010();
        void InsertBaseData();
        void UpdateShipTemplateName();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void updateBaseDate10033();
        void UpdateSqlofOrder();
        void UpdateSqlofLogisticsNoCount();
        void InsertOrderFiled();
        string GetLoginDomainName();
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
    }
}
