// IToolService: the service interface of ToolService, written from it (no part holds it).
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.Service;
using jalrero.DOUYINOrderPrint.IService;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void InsertBaseData();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData10033();
        void UpdateSqlofLogisticsNoCount();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
        bool CheckBillOrder(string connString);
        bool CheckTable(string connString);
        void UpdateSqlofbill_order_index();
        void InsertColumnofbill_itemShortName();
        void InsertPackListByorderProduct();
        void AddFieeld();
        void CreateDistrictScreening();
        void InsertBillOrderColumn();
        void AddTable();
        void InsertBaseDataBybill_exportField();
    }
}
