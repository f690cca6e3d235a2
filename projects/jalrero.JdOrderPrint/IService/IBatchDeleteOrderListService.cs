// IBatchDeleteOrderListService: the interface of BatchDeleteOrderListService, the members BatchDeleteOrderListPresenter uses (no part of this tool holds it).
namespace jalrero.JdOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
        void DeleteOrderList(string time, int shopid);
        void Stop();
        int GetOrderListCount(string time, int shopid);
    }
}
