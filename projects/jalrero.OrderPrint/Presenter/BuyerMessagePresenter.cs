/*
 * Opens the buyer-message setting dialog and passes the shown/hidden choice from the view to the
 * service. The view is created lazily with this presenter attached, or it can be replaced through
 * the View setter.
 */
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint.Presenter
{
    public class BuyerMessagePresenter : IBuyerMessagePresenter
    {
        private BuyerMessageView _buyerMessageView;

        private readonly IBuyerMessageService _buyerMessageService;

        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            this._buyerMessageService = buyerMessageService;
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
            set { _buyerMessageView = value; }
        }

        public void Start()
        {
            // The view is created on its first access here, with this presenter already attached.
            this.View.ShowDialog();
        }


        /// <summary>
        /// Called from the view; the flag is passed to the service unchanged.
        /// </summary>
        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);
        }
    }
}
