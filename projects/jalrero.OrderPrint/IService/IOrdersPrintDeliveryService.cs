// IOrdersPrintDeliveryService: the service interface of OrdersPrintDeliveryService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using grproLib;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.IService
{
    public interface IOrdersPrintDeliveryService
    {
        void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName);
        void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName);
    }
}
