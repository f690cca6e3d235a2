// IGetGoodsPrintService: the interface of GetGoodsPrintService (part 022), written from it with its public members (no part of this tool holds it).
using System.Collections.Generic;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IService;
using grproLib;
using jalrero.CCJOrderPrint.Common;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IGetGoodsPrintService
    {
        void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
        void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
    }
}
