// IOrdersPrintDeliveryService: written from its implementer (OrdersPrintDeliveryService.cs), the members it offers publicly.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using grproLib;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IOrdersPrintDeliveryService
    {
        void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName);
        void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName);
    }
}
