// IAddDzmdInfoPresenter: the interface of AddDzmdInfoPresenter (no part holds it), written from its implementer's public members that this tool calls (Start; nothing here calls BuyDzOrderPrint, the purchase prompt).
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        void Start();
    }
}
