// IBuyerMessagePresenter: the presenter interface of BuyerMessagePresenter, written from it and its callers (no part holds it).
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IBuyerMessagePresenter
    {
        void Start();
        void SetBuyerMessage(bool showMessage);
    }
}
