// IPrintDeleverBaseService: the interface of this tool's PrintDeleverBaseService (part 253; no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using grproLib;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
