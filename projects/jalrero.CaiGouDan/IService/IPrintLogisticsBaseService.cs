// IPrintLogisticsBaseService: the interface of this tool's PrintLogisticsBaseService (no part holds either), written from its implementer's public members.
using System.Collections.Generic;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IService
{
    public interface IPrintLogisticsBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp);
        void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp);
    }
}
