// IGetGoodsPrintService: written from its implementer GetGoodsPrintService (part 189), the members it holds.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;

namespace jalrero.YZOrderPrint.IService
{
    public interface IGetGoodsPrintService
    {
        void GetGoodsPrintedView(IList<DbEntity.Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
        void GetGoodsPrinted(IList<DbEntity.Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
    }
}

