// IToolDao: the dao interface of ToolDao, written from ToolService, its caller (no part holds it).
using System;
using Renrafen.CommonUtil;

namespace jalrero.TalvoVia.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10031();
        void updateBaseDate10032();
        void updateBaseDate10033();
        void InsertBaseData();
        void UpdateSqlofLogisticsNoCount();
        void InsertOrderFiled();
        void UpdateShipTemplateName();
        string GetLoginDomainName();
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
    }
}
