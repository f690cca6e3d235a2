// IBillOfLoadingService: the service interface of BillOfLoadingService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }
}
