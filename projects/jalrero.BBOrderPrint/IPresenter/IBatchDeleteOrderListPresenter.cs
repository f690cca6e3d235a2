// IBatchDeleteOrderListPresenter: the presenter that the order list opens to delete a shop's orders, written from its call there (no part of this tool holds it or an implementation).
namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        void Start(int shopid);
    }
}
