// IToolService: the interface of ToolService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Threading;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.IService;
using jalrero.XPOrderPrint.IDao;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient;
using System.Reflection;

namespace jalrero.XPOrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void updateBaseDate10005();
        void InsertBaseData();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData10033();
        void UpdateSqlofbill_order_index();
        void updateBaseDate10021();
        void updateBaseDate10022();
        void UpdateBaseDate10023();
        void InsertPrintNo();
        void InsertDownloadTime();
        void InsertColumnProperty();
        void InsertColumnPrintBatchTime();
        void InsertColumnPrintPageIndex();
        void InsertField();
        void CreateJDTable();
        void DefaultNums();
        void DeleteUserConfigBySection();
        void InsertWeight();
        void InsertColumnWeight();
        void InsertOuterCode();
        void InsertColumnShipTime();
        void InsertShipTime();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertPrintTime();
        void CreateRefundOrder();
        IList<Bill_Express> GetExpressId();
        void DelExpress(int id);
        void InsertColumnPddDistrictId();
        void InsertOrderFiled();
        void InsertPddReceiverdistrictFiled();
        void InsertPddReceiverstreetaddressFiled();
        void InsertSFFiled();
        void UpdateOuterCodeLength();
        void UpdateEncyptDataLength();
    }
}
