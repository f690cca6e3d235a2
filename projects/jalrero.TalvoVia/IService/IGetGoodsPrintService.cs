// IGetGoodsPrintService: the service interface of GetGoodsPrintService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using grproLib;
using jalrero.TalvoVia.DbEntity;

namespace jalrero.TalvoVia.IService
{
    public interface IGetGoodsPrintService
    {
        void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
        void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
    }
}
