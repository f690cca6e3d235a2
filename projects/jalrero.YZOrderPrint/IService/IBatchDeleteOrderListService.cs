// IBatchDeleteOrderListService: the service interface of BatchDeleteOrderListService (删除历史订单), written from it and its caller BatchDeleteOrderListPresenter (no part holds it), as the Kuaishou tool's.
namespace jalrero.YZOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        int GetOrderListCount(string time, int shopid);
        void DeleteOrderList(string time, int shopid);
        void Stop();
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
    }
}
