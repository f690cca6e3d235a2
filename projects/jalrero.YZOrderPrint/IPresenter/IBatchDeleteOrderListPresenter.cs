// IBatchDeleteOrderListPresenter: the presenter that the order list opens to delete a shop's orders placed before a time (删除历史订单), written from its calls there
// and in BatchDeleteOrderListView (no part of this tool holds it or an implementation).
namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        void Start(int shopid);
        void Stop();
        void OnDeleteOrderList(string deadLineTime);
    }
}
