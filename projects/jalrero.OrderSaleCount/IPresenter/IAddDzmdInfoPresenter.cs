// IAddDzmdInfoPresenter: the interface of the order query tool's AddDzmdInfoPresenter (no part holds it), written from its implementer's public members.
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        void Start();
        void BuyDzOrderPrint();
    }
}
