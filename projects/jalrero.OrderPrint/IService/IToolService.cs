// IToolService: the service interface of ToolService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;
using System;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void updateBaseDate10089();
        void updateBaseDate10086();
        void InsertBaseData();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void updateBaseDateInvoiceName();
        void InsertBaseData10033();
        void UpdateSqlofbill_order_index();
        void UpdateSqlofLogisticsNoCount();
        void DefaultNums();
        void InsertPrintNo();
        void DeleteUserConfigBySection();
        void InsertThreePlFiled();
        void InsertThreePlShowFiled();
        void deleteDefaultDelivery();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
        void InsertTimingPromiseFiled();
        void InsertTimingPromiseShowFiled();
        void InsertSFFiled();
        void UpdateTwodimensioncodeLength();
        void InsertReceiverName();
        void AddOrUpdateTableStructure();
        void CreateDistrictScreening();
        void InsertBillOrderColumn();
        void CreateRemoteArea();
        void CreateSkuShortName();
        void InsertColumnWeight();
        void CreateDeliveryMapping();
    }
}
