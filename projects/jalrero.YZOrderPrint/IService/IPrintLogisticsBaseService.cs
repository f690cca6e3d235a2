// IPrintLogisticsBaseService: the interface of PrintLogisticsBaseService (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using grproLib;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;

namespace jalrero.YZOrderPrint.IService
{
    public interface IPrintLogisticsBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp);
        void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        string ToolCode { get; set; }
    }
}
