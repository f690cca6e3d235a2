// IOrdersPrintDeliveryService: the interface that OrdersPrintDeliveryService implements and its callers use (no part holds it); written from OrdersPrintDeliveryService's public members.
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.ToolBox.Common;
using grproLib;
using System.Drawing.Printing;
using jalrero.SelveFenOrderPrint.IDao;
using System.Windows.Forms;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IOrdersPrintDeliveryService
    {
        void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName);
        void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName);
    }
}
