// IGetGoodsPrintService: written from its implementer GetGoodsPrintService (its public members).
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.Common;
using Renrafen.ToolBox.PrintPrinting;
using grproLib;
using Renrafen.ToolBox;
using jalrero.IxvonexOrderPrint.View;
using jalrero.IxvonexOrderPrint.IService;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IGetGoodsPrintService
    {
        void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter,string TempName);
        void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
    }
}
