// IBatchDeleteOrderListPresenter: the presenter interface that OrderListPresenter opens its dialog through, written from its calls and those of
// its dialog BatchDeleteOrderListView (no part of this tool holds it or its presenter).
namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        void Start(int shopid);
        void Stop();
        void OnDeleteOrderList(string deadLineTime);
        void Dispose();
    }
}
