// The services of the list's order jobs (删除订单, 删除历史订单, 批量修改 打印信息/发货人信息/卖家备注, 批量评价, 排序, 列表显示设置, 导出订单, 商品简称库) that this
// tool's presenters of the same names take; no part of this tool holds them, written after the Taobao tool's (part 136) with the members those presenters use.
using System.Collections.Generic;
using System.Data;
using jalrero.CaiGouDan.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.CaiGouDan.IService
{
    public delegate void ProgressChanged(int curValue, string progressInfo);
    public delegate void DeleteFinished(int curValue, string progressInfo);

    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderIds);
    }

    public interface IBatchDeleteOrderListService
    {
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
        int GetOrderListCount(string time, int shopid);
        void DeleteOrderList(string time, int shopid);
        void Stop();
    }

    public interface IBatchEditPrintInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderIds, out Dictionary<int, string> productNames);
        IList<Sys_shipTemplate> GetShipTemplates();
        void UpdateBill(IList<Bill_order> billOrders);
    }

    public interface IBatchEditSalerInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderIds, out Dictionary<int, string> productNames);
        IList<Bill_deliveryAddress> GetDeliveryAddresses();
        void UpdateSaler(IList<Bill_order> billOrders, Bill_deliveryAddress address);
    }

    public interface IBatchEditSellerNoteService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderIds, out Dictionary<int, string> productNames);
        IList<Bill_order> GetBillOrders(IList<int> orderIds);
        void Update(IList<Bill_order> billOrders);
        bool UploadRemark(Bill_order billOrder);
    }

    public interface IBatchTradeRateService
    {
        IList<Bill_order> GetBillOrder(IList<int> orderIds);
        List<TradeRateStateEntity> TradeRate(IList<Bill_order> orders, string result, string content);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }

    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }

    public interface IExportOrderService
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIds);
    }

    public interface IManageShortTitleService
    {
        IList<Bill_itemShortName> GetItemList(string text);
        void Update(Bill_itemShortName item, bool isDel);
    }
}
