// IAddDzmdInfoPresenter: the e-waybill set-up presenter that the order list opens, written from its calls there and in OrdersPrintPresenter (no part of this tool holds it or an implementation).
namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        void Start();
        void BuyDzOrderPrint();
    }
}
