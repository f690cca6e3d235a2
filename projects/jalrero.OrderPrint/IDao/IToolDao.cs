// IToolDao: the dao interface of ToolDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System;
using jalrero.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.IDao
{
    public interface IToolDao
    {
        void updateBaseDate10089();
        void updateBaseDate10086();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData();
        void updateBaseDate10033();
        void DefaultNums();
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
        void DeleteDataWhichHasDel(string tableName, string delFieldName);
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        string GetLoginDomainName();
        void UpdateShipTemplateName();
        string GetUpdateSqlOf10020();
        string GetUpdateSql();
        void updateBaseDateInvoiceName();
        void UpdateSqlofbill_order_index();
        void UpdateSqlofLogisticsNoCount();
        void InsertPrintNo();
        void DeleteUserConfigBySection();
        void InsertThreePlFiled();
        void InsertThreePlShowFiled();
        void deleteDefaultDelivery();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertColumnWeight();
        void InsertOrderFiled();
        void InsertTimingPromiseFiled();
        void InsertTimingPromiseShowFiled();
        void InsertSFFiled();
        void UpdateTwodimensioncodeLength();
        void InsertReceiverName();
        void InsertPrintIndexForBillOrder();
        void InsertLogisticsIndexForBillOrder();
        void AddOrUpdateTableStructure();
        void CreateSkuShortName();
        void CreateDeliveryMapping();
        void CreateRemoteArea();
        void CreateDistrictScreening();
        void InsertBillOrderColumn();
    }
}
