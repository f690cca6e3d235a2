// IAddDzmdInfoPresenter: the interface of the order query tool's AddDzmdInfoPresenter (no part holds it), written from its implementer's public members.
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        void Start();
        void BuyDzOrderPrint();
    }
}
