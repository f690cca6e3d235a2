// IPrintLogisticsBaseService: the interface of PrintLogisticsBaseService (part 022), written from it with its public members (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Data;
using Renrafen.CommonUtil;
using jalrero.CCJOrderPrint.DbEntity;
using grproLib;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using System.IO;
using jalrero.CCJOrderPrint.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IPrintLogisticsBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp);
        void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp);
    }
}
