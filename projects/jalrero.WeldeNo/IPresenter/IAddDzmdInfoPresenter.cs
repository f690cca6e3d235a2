// IAddDzmdInfoPresenter: the interface of AddDzmdInfoPresenter (no part holds it), written from its implementer's public members.
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        void Start();
        void BuyDzOrderPrint();
    }
}
