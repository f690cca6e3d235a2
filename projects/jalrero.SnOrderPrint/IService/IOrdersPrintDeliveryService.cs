// IOrdersPrintDeliveryService: the interface of OrdersPrintDeliveryService (projects/jalrero.SnOrderPrint/Service/OrdersPrintDeliveryService.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using grproLib;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IOrdersPrintDeliveryService
    {
        void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName);
        void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName);
    }
}
