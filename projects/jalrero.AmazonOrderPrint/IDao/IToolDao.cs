// IToolDao: the dao interface of ToolDao, written from it and its callers (no part holds it).
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;

namespace jalrero.AmazonOrderPrint.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10052();
        void updateBaseDate10008();
        void updateBaseDate10009();
        void InsertPayacounttype();
        void updateBaseDate10033();
        void UpdateSqlofOrder();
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
        void UpdateSqlofLogisticsNoCount();
        void InsertOrderFiled();
    }
}
