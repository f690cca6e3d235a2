// IPrintLogisticsBaseService: written from its implementer PrintLogisticsBaseService (its public members).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.Define;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Common;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IPrintLogisticsBaseService
    {
        void ReportFetchRecord(grproLib.GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp);
        void Print(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        void PrintView(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        string ToolCode { get; set; }
    }
}
