// IOrdersPrintDeliveryService: the service interface of OrdersPrintDeliveryService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using grproLib;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IOrdersPrintDeliveryService
    {
        void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName);
        void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName);
    }
}
