// IToolService: the interface of the order query tool's ToolService (no part holds it), written from its implementer's public members.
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
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void InsertBaseData();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void DeleteDataByTime();
        void InsertBaseData10033();
    }
}
