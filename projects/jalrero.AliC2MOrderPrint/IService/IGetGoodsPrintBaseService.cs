// IGetGoodsPrintBaseService: no part of this tool holds it; written after the 1688 order tool's IGetGoodsPrintBaseService (projects/jalrero.IxvonexOrderPrint/IService/IGetGoodsPrintBaseService.cs), in this tool's namespace.
// IGetGoodsPrintBaseService: written from its implementer GetGoodsPrintBaseService (its public members).
using System.Collections.Generic;
using System.Data;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.CommonUtil;
using System.IO;
using grproLib;
using jalrero.AliC2MOrderPrint.View;
using System.Windows.Forms;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
