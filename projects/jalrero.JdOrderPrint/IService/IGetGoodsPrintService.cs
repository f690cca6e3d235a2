// IGetGoodsPrintService: written from its implementer (GetGoodsPrintService.cs), the members it offers publicly.
using Jalrero.OrderCommon.Common;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using grproLib;
using jalrero.DbEntity;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.Tool;

namespace jalrero.JdOrderPrint.IService
{
    public interface IGetGoodsPrintService
    {
        void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
        void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
    }
}
