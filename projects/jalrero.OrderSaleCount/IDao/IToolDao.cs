// IToolDao: written from its implementer ToolDao.cs (no part holds it).
using Renrafen.CommonUtil;
using System.Linq;
using System;
using jalrero.OrderCommon.Common;
using jalrero.OrderCommon.DeliveryTmp;
using jalrero.OrderCommon.LogisticsTmp;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.Tool.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData();
        void updateBaseDate10033();
        void DeleteDataWhichHasDel(string tableName, string delFieldName);
        void InsertOrUpdateEntity<T>(T entity) where T : Renrafen.CommonUtil.BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : Renrafen.CommonUtil.BaseEntity;
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        string GetLoginDomainName();
        void UpdateShipTemplateName();
        string GetUpdateSqlOf10020();
        string GetUpdateSql();
        void UpdateBillOrderAndBillOrderProduct10034();
        void UpdateBillGridColumn10035();
        void UpdateBillGridColumn10036();
    }
}
