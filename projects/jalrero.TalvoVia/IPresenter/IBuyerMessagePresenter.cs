// IBuyerMessagePresenter: the presenter interface of BuyerMessagePresenter, written from it and its callers (no part holds it).
using System.Windows.Forms;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IBuyerMessagePresenter
    {
        BuyerMessageView View { get; }
        void Start();
        void SetBuyerMessage(bool showMessage);
    }
}
