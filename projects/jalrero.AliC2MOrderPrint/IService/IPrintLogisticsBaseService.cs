// IPrintLogisticsBaseService: no part of this tool holds it; written after the 1688 order tool's IPrintLogisticsBaseService (projects/jalrero.IxvonexOrderPrint/IService/IPrintLogisticsBaseService.cs), in this tool's namespace.
// IPrintLogisticsBaseService: written from its implementer PrintLogisticsBaseService (its public members).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.Define;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Common;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IPrintLogisticsBaseService
    {
        void ReportFetchRecord(grproLib.GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp);
        void Print(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        void PrintView(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        string ToolCode { get; set; }
    }
}
