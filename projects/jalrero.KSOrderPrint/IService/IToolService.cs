// IToolService: the service interface of ToolService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IService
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
        void CreateDistrictScreening();
        void InsertBillOrderColumn();
        void InsertTableColumn();
        void CreateTableIndex();
    }
}
