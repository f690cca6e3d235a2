// IOrderListPresenter: the interface of this tool's OrderListPresenter (no part holds it), with the member its caller StartOrderPrintPresenter uses.
namespace jalrero.CaiGouDan.IPresenter
{
    public interface IOrderListPresenter
    {
        void Start();
    }
}
