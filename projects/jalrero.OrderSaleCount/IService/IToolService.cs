// IToolService: written from its implementer ToolService.cs (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void InsertBaseData();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData10033();
        void UpdateBillOrderAndBillOrderProduct10034();
        void UpdateBillGridColumn10035();
        void UpdateBillGridColumn10036();
    }
}
