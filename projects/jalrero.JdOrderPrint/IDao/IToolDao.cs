// IToolDao: written from its implementer (ToolDao.cs), the members it offers publicly.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10065();
        void updateBaseDate10064();
        void updateBaseDate10009();
        void updateBaseDate10033();
        void updateBaseDate10010();
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
        void DeleteDataWhichHasDel(string tableName, string delFieldName);
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        string GetLoginDomainName();
        void UpdateShipTemplateName();
        void UpdateSqlofbill_order_index();
        void UpdateSqlofLogisticsNoCount();
        void InsertInVoiceFiled();
        void InsertShowInvoiceFiled();
        void InsertColumnPrintCount();
        void InsertColumnWeight();
        void InsertPrintCount();
        void InsertOrderFiled();
        void CopyBillOrder();
        void InsertIsJPS();
        void UpdateLength();
        void InsertPrintIndexForBillOrder();
        void InsertLogisticsIndexForBillOrder();
        void CreateSkuShortName();
        void CreateRemoteArea();
        void CreateDistrictScreening();
        void InsertTableColumn();
        void InsertBillOrderColumn();
        void UpdateTableColumnType(string tablename, string columnname, string datatype);
        void UpdateTableColumnType();
    }
}
