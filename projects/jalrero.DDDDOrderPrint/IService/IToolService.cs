// IToolService: the interface of ToolService, written from it (no part holds it).
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.Common.TK;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Ui;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using TopSdk.Response;
using TopSdk.Request;
using TopSdk;
using Jalrero.OrderCommon.Common;
using System.Collections;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.IService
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
        void InsertControlStateFiled();
        void InsertControlStateColumn();
        IList<Bill_LogisticsNoCount> GetLogisticsNoCountIds();
        void DelLogisticsNoCount(int id);
        void UpdateTwodimensioncodeLength();
        void InsertSFRemarkColumn();
        void CreateMaskShop();
        void InsertDDShopColumn();
        void UpdateOrderCodeName();
        void UpdataBill_column();
    }
}
