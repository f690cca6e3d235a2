/*
 * Opens a modal dialog for choosing whether buyer messages are shown, and forwards the on/off
 * choice to the injected service. The dialog is created on first access to View and given this
 * presenter back, so Start and the dialog's callbacks share one instance.
 */
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class BuyerMessagePresenter : IBuyerMessagePresenter
    {
        private BuyerMessageView _buyerMessageView;
        private IBuyerMessageService _buyerMessageService;

        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            _buyerMessageService = buyerMessageService;
        }

        public BuyerMessageView View
        {
            get
            {
                if (_buyerMessageView == null)
                {
                    _buyerMessageView = new BuyerMessageView();
                    _buyerMessageView.Presenter = this;
                }
                return _buyerMessageView;
            }
            // A view assigned here does not get the back-link to this presenter that the getter
            // sets.
            set { _buyerMessageView = value; }
        }

        public void Start()
        {
            View.ShowDialog();
        }

        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);
        }
    }
}
