// IToolService: written from its implementer (ToolService.cs), the members it offers publicly.
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Threading;
using System;

namespace jalrero.JdOrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void updateBaseDate10009();
        void updateBaseDate10010();
        void InsertBaseData10033();
        void UpdateSqlofbill_order_index();
        void updateBaseDate10064();
        void updateBaseDate10065();
        void UpdateSqlofLogisticsNoCount();
        void InsertInVoiceFiled();
        void InsertShowInvoiceFiled();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
        void CopyBillOrder();
        void InsertIsJPS();
        void UpdateLength();
        void CreateDistrictScreening();
        void InsertBillOrderColumn();
        void CreateRemoteArea();
        void CreateSkuShortName();
        void InsertColumnWeight();
        void UpdateTableColumnType();
    }
}
