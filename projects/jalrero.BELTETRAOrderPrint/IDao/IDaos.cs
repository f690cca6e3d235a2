// The Dao interfaces of this tool, written from their implementers (part 023); no part of this tool holds them.
using System.Collections.Generic;
using jalrero.BELTETRAOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BELTETRAOrderPrint.IDao
{
    public interface IDownloadOfBELTETRADetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(BELTETRA.Api.Response.Info info, Sys_shop shop, bool isCover);
    }

    public interface IBatchEditSalerInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        Bill_deliveryAddress GetBillDeliveryAddress(int addressId);
    }

    public interface IBatchTradeRateDao
    {
        Bill_order GetOrderById(int orderId);
        void UpdateOrder(Bill_order order);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }

    /// <summary>
    /// 订单列表：ToolPresenter 为订单列表视图读取本工具的订单（本工具的部件中没有它）
    /// </summary>
    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(int shopId, int state, string keyWord);
    }

    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
