// The Dao interfaces of this tool, written from their implementers in part 249 (no part of this tool holds them).
using System.Collections.Generic;
using jalrero.Zhe800OrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Zhe800Sdk.Response.Order;

namespace jalrero.Zhe800OrderPrint.IDao
{
    public interface IDownloadOfZhe800DetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(OrderDetailGetResponse orderModel, Sys_shop shop, bool isCover);
        string ToolCode { get; set; }
    }

    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }

    public interface IBatchTradeRateDao
    {
        Bill_order GetOrderById(int orderId);
        void UpdateOrder(Bill_order order);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }
}
