// IToolService: the interface of ToolService (part 022), written from it with its public members (no part of this tool holds it).
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Biz.Biz;
using Renrafen.ApiClient.Response.Order;
using Renrafen.ApiClient.Request.Ship;
using System.Reflection;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ApiClient.Response.Ship;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.IService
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
        void InsertOrderFiled();
    }
}
