// The Dao interfaces of this tool, written from their implementers in part 016 and Dao/OrderListDao.cs (no part of this tool holds them).
using System.Collections.Generic;
using BeiKeSDK.Object.Order;
using jalrero.PelvoNo.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.PelvoNo.IDao
{
    public interface IDownloadOfEVVELINDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(Order orderDetail, Sys_shop shop);
        string ToolCode { get; set; }
    }

    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }

    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }

    public interface IChoosePrinterAndTmpDao
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }

    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }

    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(int shopId);
    }
}
