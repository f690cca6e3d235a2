// IToolService: the interface of ToolService, which no part of this tool holds; its members are those ToolService implements and its callers use.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Service;
using Renrafen.ApiClient.Request.Order;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Order;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Util;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void InsertBaseData();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData10033();
        void updateBaseDate10020();
        void InsertOrderFiled();
        void InsertGridColumn();
        void InsertBillOrderColumn();
        void CreateTableFieldUpOn();
        void InsertThirdPartyInfo2();
        void InsertThirdPartyInfoToFieldUpOn();
        void InsertThirdPartyInfo();
        void InsertPddReceiverdistrictFiled();
        void InsertColumnPddDistrictId();
        void InsertDefalutDataToFieldUpOn();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void insertPrintTime();
        void InsertPddEncryptFiled();
        void UpdateOrderProductColumn();
        void UpdateSqlofLogisticsNoCount();
    }
}
