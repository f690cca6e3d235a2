// IToolDao: the interface of ToolDao, which no part of this tool holds; its members are those ToolDao implements and its callers use.
using Pop;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Data;
using System.Linq;
using System;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10020();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData();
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
        void UpdateSqlofLogisticsNoCount();
        void insertPrintTime();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void CreateTableFieldUpOn();
        void InsertDefalutDataToFieldUpOn();
        void InsertColumnPddDistrictId();
        void InsertGridColumn();
        void InsertOrderFiled();
        void InsertPddReceiverdistrictFiled();
        void InsertThirdPartyInfo();
        void InsertThirdPartyInfo2();
        void InsertThirdPartyInfoToFieldUpOn();
        void InsertPddEncryptFiled();
        void UpdateOrderProductColumn();
        void InsertBillOrderColumn();
    }
}
