// IPrintLogisticsBaseService: the service interface of PrintLogisticsBaseService, written from it and its callers (no part holds it).
using CommonUtil = Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System;
using grproLib;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.View;

namespace jalrero.JdOrderPrint.IService
{
    public interface IPrintLogisticsBaseService
    {
        void ReportFetchRecord(grproLib.GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate shipTemp);
        void Print(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        void PrintView(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        string ToolCode { get; set; }
    }
}
