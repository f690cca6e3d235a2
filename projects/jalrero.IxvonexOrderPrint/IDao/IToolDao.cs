// IToolDao: written from its implementer ToolDao (its public members).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.Common;
using Renrafen.ToolBox.Common;
using jalrero.IxvonexOrderPrint.DbEntity;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10054();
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
        void UpdateSqlofOrder();
        void UpdateSqlof10055();
        void UpdateSqlofLogisticsNoCount();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
        void InsertOrderSendFiled();
        void InsertPrintIndexForBillOrder();
        void InsertLogisticsIndexForBillOrder();
        void CreateDistrictScreening();
        void InsertBillOrderColumn();
        void InsertBaseDataBybill_exportField();
    }
}
