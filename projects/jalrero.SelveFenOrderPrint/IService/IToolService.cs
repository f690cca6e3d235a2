// IToolService: the interface that ToolService implements and its callers use (no part holds it); written from ToolService's public members.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.IDao;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Reflection;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;
using Jalrero.OrderCommon.Common;
using System.Threading;
using jalrero.SelveFenOrderPrint.Common;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void updateBaseDate10017();
        void updateBaseDate10009();
        void updateBaseDate10010();
        void UpdateSqlofOrder();
        void UpdateSqlofLogisticsNoCount();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
    }
}
