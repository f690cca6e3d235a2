// IDownloadOfAmazonOrderDetailDao: the dao interface of DownloadOfAmazonOrderDetailDao, written from it and its callers (no part holds it).
using jalrero.AmazonOrderPrint.DbEntity;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Threading;

namespace jalrero.AmazonOrderPrint.IDao
{
    public interface IDownloadOfAmazonOrderDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        void SaveOrderDetail(MarketplaceWebServiceOrders.Model.Order resOrder, int shopId, IList<OrderItem> orderItemList);
        void GetOrderProduct(IList<OrderItem> orderItemList, Bill_order order, ref IList<Bill_orderProduct> orderProductList, int shopid);
        int ChangePayAcountType(string code);
        int ChangeState(string amazonState);
        string ToolCode { get; set; }
    }
}
