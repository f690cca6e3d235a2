// IBatchMigrationOrderListService: the interface of BatchMigrationOrderListService, written from it and its callers (no part holds it).
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IBatchMigrationOrderListService
    {
        void InsertOrderList(IList<Bill_order> billOrdersList);
        void Stop();
        int GetOrderListCount();
        int GetOrderProductCount();
        int GetDeliveryAddressCount();
        int GetItemShortNameCount();
        int GetLogisticsNoCount();
        void InsertOrderList();
        void InsertOrder(Bill_order order);
        void InsertOrderProduct(IList<Bill_orderProduct> billOrders);
        void InsertDeliveryAddress(IList<Bill_deliveryAddress> billOrders);
        void InsertItemShortName(IList<Bill_itemShortName> billOrders);
        void InsertLogisticsNoCount(IList<Bill_LogisticsNoCount> billOrders);
        event jalrero.DDDDOrderPrint.IService.ProgressChanged CheckProgressChanged;
        event jalrero.DDDDOrderPrint.IService.DeleteFinished UpdateFinished;
    }
}
