// IGetGoodsPrintService: the interface of GetGoodsPrintService (projects/jalrero.SnOrderPrint/Service/GetGoodsPrintService.cs), written from that implementer; no part holds it.
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using grproLib;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IGetGoodsPrintService
    {
        void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
        void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
    }
}
