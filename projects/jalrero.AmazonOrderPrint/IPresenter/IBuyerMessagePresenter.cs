// IBuyerMessagePresenter: the presenter interface of BuyerMessagePresenter, written from it and its callers (no part holds it).
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;

namespace jalrero.AmazonOrderPrint.IPresenter
{
    public interface IBuyerMessagePresenter
    {
        BuyerMessageView View { get; }
        void Start();
        void SetBuyerMessage(bool showMessage);
    }
}
