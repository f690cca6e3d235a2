// IPrintLogisticsBaseService: the service interface of PrintLogisticsBaseService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IService
{
    public interface IPrintLogisticsBaseService
    {
        void ReportFetchRecord(grproLib.GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp);
        void Print(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        void PrintView(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        string ToolCode { get; set; }
    }
}
