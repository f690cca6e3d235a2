// IBatchMigrationOrderListDao: the interface of BatchMigrationOrderListDao, written from it and its callers (no part holds it).
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IBatchMigrationOrderListDao
    {
        IList<Bill_order> GetOrderList(int pageIndex);
        IList<Bill_orderProduct> GetOrderProduct(int pageIndex);
        IList<Bill_deliveryAddress> GetDeliveryAddress(int pageIndex);
        IList<Bill_itemShortName> GetItemShortName(int pageIndex);
        IList<Bill_skuShortName> GetSkuShortName(int pageIndex);
        IList<Bill_LogisticsNoCount> GetLogisticsNoCount(int pageIndex);
        int GetOrderListCount();
        int GetOrderProductCount();
        int GetDeliveryAddressCount();
        int GetItemShortNameCount();
        int GetSkuShortNameCount();
        int GetLogisticsNoCount();
        void InsertOrderData(Bill_order bill_order);
        void InsertOrderData(IList<Bill_order> bill_order);
        void InsertOrderProduct(Bill_orderProduct bill_orderProduct);
        void InsertDeliveryAddress(Bill_deliveryAddress bill_deliveryAddress);
        void InsertItemShortName(Bill_itemShortName bill_itemShortName);
        void InsertSkuShortName(Bill_skuShortName bill_skuShortName);
        void InsertLogisticsNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
    }
}
