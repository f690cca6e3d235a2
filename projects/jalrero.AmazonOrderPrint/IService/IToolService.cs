// IToolService: the service interface of ToolService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace jalrero.AmazonOrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void updateBaseDate10052();
        void InsertBaseData();
        void InsertPayacounttype();
        string GetUpdateSql();
        void updateBaseDate10008();
        void updateBaseDate10009();
        void InsertBaseData10033();
        void UpdateSqlofOrder();
        void UpdateSqlofLogisticsNoCount();
        void InsertOrderFiled();
    }
}
