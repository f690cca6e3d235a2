// IToolDao: the interface of the order query tool's ToolDao (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using System;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;

namespace jalrero.OrderSaleQuery.IDao
{
    public interface IToolDao
    {
        void DeleteDataByTime();
        void DeleteDataWhichHasDel<T>(string delFieldName) where T: BaseEntity;
        void DeleteDataWhichHasDel(string tableName, string delFieldName);
        System.DateTime GetLastUpdateTime(string tableName);
        string GetLoginDomainName();
        string GetUpdateSql();
        string GetUpdateSqlOf10020();
        void InsertOrUpdateEntity<T>(T entity) where T: BaseEntity;
        void InsertBaseData();
        void UpdateLastUpdateTime(string tableName, System.DateTime lastUpdateTime);
        void UpdateShipTemplateName();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void updateBaseDate10033();
    }
}
