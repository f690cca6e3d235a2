// IBatchMigrationOrderListService: the interface of BatchMigrationOrderListService, written from it and its callers (no part holds it).
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IBatchMigrationOrderListService
    {
        void InsertOrderList(IList<Bill_order> billOrdersList);
        void Stop();
        int GetOrderListCount();
        int GetOrderProductCount();
        int GetDeliveryAddressCount();
        int GetItemShortNameCount();
        int GetSkuShortNameCount();
        int GetLogisticsNoCount();
        void InsertOrderList();
        void InsertOrder(Bill_order order);
        void InsertOrderProduct(IList<Bill_orderProduct> billOrders);
        void InsertDeliveryAddress(IList<Bill_deliveryAddress> billOrders);
        void InsertItemShortName(IList<Bill_itemShortName> billOrders);
        void InsertSkuShortName(IList<Bill_skuShortName> billOrders);
        void InsertLogisticsNoCount(IList<Bill_LogisticsNoCount> billOrders);
        event jalrero.PDDOrderPrint.IService.ProgressChanged CheckProgressChanged;
        event jalrero.PDDOrderPrint.IService.DeleteFinished UpdateFinished;
    }
}
