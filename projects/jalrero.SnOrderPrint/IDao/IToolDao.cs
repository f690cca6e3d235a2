// IToolDao: the interface of ToolDao (projects/jalrero.SnOrderPrint/Dao/ToolDao.cs), written from that implementer; no part holds it.
using Pop;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using jalrero.DbEntity;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10110();
        void updateBaseDate10000();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData();
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
        void DeleteDataWhichHasDel(string tableName, string delFieldName);
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        string GetLoginDomainName();
        void UpdateShipTemplateName();
        string GetUpdateSqlOf10020();
        string GetUpdateSql();
        void UpdateSqlofbill_order_index();
        void UpdateSqlofLogisticsNoCount();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
        void InsertBaseDateForExportField();
    }
}
