// IBuyerMessagePresenter: the presenter interface of BuyerMessagePresenter, written from it and its callers (no part holds it).
using System.Windows.Forms;
using jalrero.SoldaFen.IService;
using jalrero.SoldaFen.View;

namespace jalrero.SoldaFen.IPresenter
{
    public interface IBuyerMessagePresenter
    {
        BuyerMessageView View { get; }
        void Start();
        void SetBuyerMessage(bool showMessage);
    }
}
