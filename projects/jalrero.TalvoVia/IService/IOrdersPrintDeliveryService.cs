// IOrdersPrintDeliveryService: the service interface of OrdersPrintDeliveryService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using grproLib;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.View;

namespace jalrero.TalvoVia.IService
{
    public interface IOrdersPrintDeliveryService
    {
        void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName);
        void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName);
    }
}
