// IToolDao: the interface of ToolDao (projects/jalrero.YHDOrderPrint/Dao/ToolDao.cs), written from that implementer; no part holds it.
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.CommonUtil;


namespace jalrero.YHDOrderPrint.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10012();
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
        void UpdateSqlofOrder();
        void UpdateSqlofLogisticsNoCount();
    }
}
