// IToolDao: the dao interface of ToolDao, written from it (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.Dao;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;

namespace jalrero.DOUYINOrderPrint.IDao
{
    public interface IToolDao
    {
        bool CheckBillOrder(string connectStr);
        bool CheckTable(string connString);
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData();
        void updateBaseDate10033();
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
        void DeleteDataWhichHasDel(string tableName,string delFieldName);
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        string GetLoginDomainName();
        void UpdateShipTemplateName();
        string GetUpdateSqlOf10020();
        string GetUpdateSql();
        void UpdateSqlofLogisticsNoCount();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
        void InsertOrderExpShipTime();
        void InsertShipTimeColumn();
        void AddFieeld();
        void UpdateSqlofbill_order_index();
        void InsertColumnofbill_itemShortName();
        void InsertPackListByorderProduct();
        void InsertPrintIndexForBillOrder();
        void InsertLogisticsIndexForBillOrder();
        void CreateDistrictScreening();
        void InsertBillOrderColumn();
        void AddTable();
        void DeletebillRefundData();
        void InsertBaseDataBybill_exportField();
    }
}
