// The service interfaces and delegates of this tool, written from their implementers (part 183 and the written OrderListService); no part of this tool holds them.
using jalrero.RRDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.RRDOrderPrint.IService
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
}

namespace jalrero.RRDOrderPrint.IService
{
    /// <summary>
    /// 订单列表服务（written after the Chuchujie tool's IOrderListService, part 022, with the members this tool's main view calls）
    /// </summary>
    public interface IOrderListService
    {
        System.Collections.Generic.IList<Renrafen.CommonUtil.BeanWithImg> GetShop();
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum, int unite);
        jalrero.RRDOrderPrint.DbEntity.Bill_order SaveOrderDetail(jalrero.RRDOrderPrint.DbEntity.Bill_order billOrder);
        void AbandonOrder(System.Collections.Generic.IList<int> codeList);
        void RecoveryOrder(System.Collections.Generic.IList<int> codeList);
        void DelOrder();
    }
}
