// IOrderListPresenter: the order list presenter that the start presenter resolves and starts (no part of this tool holds it or its implementer).
namespace jalrero.IxvonexOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        void Start();
    }
}
