// IToolService: the interface of the SMS marketing tool's ToolService (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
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
        void UpdateSql1001();
        void UpdateSql1002();
        void UpdateSql11003();
        void UpdateSql11004();
        void UpdateSql11005();
        void UpdateSql11006();
    }
}
