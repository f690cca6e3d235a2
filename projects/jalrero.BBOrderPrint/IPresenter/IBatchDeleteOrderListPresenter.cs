// IBatchDeleteOrderListPresenter: the presenter that the order list opens to delete a shop's orders, written from its calls there and its dialog's (no part of this tool holds it).
namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        void Start(int shopid);
        void OnDeleteOrderList(string deadLineTime);
        void Stop();
    }
}
