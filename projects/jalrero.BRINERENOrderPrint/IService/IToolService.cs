// IToolService: the interface of ToolService, written from that implementer (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ApiClient.Response.Ship;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using System.Reflection;
using System.Threading;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void InsertBaseData();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData10033();
        void UpdateSqlofLogisticsNoCount();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
        void InsertTag();
        void CreateDistrictScreening();
        void InsertBillOrderColumn();
    }
}
