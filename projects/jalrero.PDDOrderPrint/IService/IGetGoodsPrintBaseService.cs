// IGetGoodsPrintBaseService: copied from the PDD-factory (DDDD) tool's; there: the service interface of GetGoodsPrintBaseService, written from it (no part holds it).
using System.Collections.Generic;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(grproLib.GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(grproLib.GridppReport Report, string printName, string tempName);
        void PrintView(grproLib.GridppReport Report, string printName, string tempName);
    }
}
