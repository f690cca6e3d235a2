// IGetGoodsPrintService: no part of this tool holds it; written after the 1688 order tool's IGetGoodsPrintService (projects/jalrero.IxvonexOrderPrint/IService/IGetGoodsPrintService.cs), in this tool's namespace.
// IGetGoodsPrintService: written from its implementer GetGoodsPrintService (its public members).
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.Common;
using Renrafen.ToolBox.PrintPrinting;
using grproLib;
using Renrafen.ToolBox;
using jalrero.AliC2MOrderPrint.View;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IGetGoodsPrintService
    {
        void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter,string TempName);
        void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
    }
}
