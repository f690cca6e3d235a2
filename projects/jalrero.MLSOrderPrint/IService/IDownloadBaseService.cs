// IDownloadBaseService, IOrderListService, IPrintSetService and the download delegates: the interfaces of this tool's services, written from their implementers
// and callers in part 057 (no part of this tool holds them).
using System.Collections.Generic;
using jalrero.MLSOrderPrint.DbEntity;
using jalrero.MLSOrderPrint.DbEntity.ViewEntity;

namespace jalrero.MLSOrderPrint.IService
{
    public delegate void DownloadDetailProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(int successCount, int failCount);

    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        string ToolCode { get; set; }
    }

    /// <summary>
    /// 订单列表服务（IxvonexApiService 取订单的商品）
    /// </summary>
    public interface IOrderListService
    {
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        IList<Bill_order> GetOrderList(int shopId);
    }

    /// <summary>
    /// 打印设置服务（PrintSetService）
    /// </summary>
    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
