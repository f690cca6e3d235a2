// IToolDao: the Dao of ToolService, written from that caller (no part of this tool holds it).
using System;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10017();
        void updateBaseDate10009();
        void updateBaseDate10010();
        void UpdateSqlofOrder();
        void UpdateSqlofLogisticsNoCount();
        string GetLoginDomainName();
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        void InsertOrUpdateEntity<T>(T entity) where T : Renrafen.CommonUtil.BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : Renrafen.CommonUtil.BaseEntity;
        void UpdateShipTemplateName();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
    }
}
