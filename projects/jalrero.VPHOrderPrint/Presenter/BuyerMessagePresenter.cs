/*
 * Shows a modal dialog for the buyer-message option and passes the user's choice to the buyer
 * message service. The view is created on first read with this presenter attached. A view supplied
 * through the setter is not given the presenter.
 */
using jalrero.VPHOrderPrint.View;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;

namespace jalrero.VPHOrderPrint.Presenter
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
            set { _buyerMessageView = value; }
        }

        public void Start()
        {
            View.ShowDialog();
        }
        /// <summary>
        /// Passes the flag through unchanged to the service.
        /// </summary>
        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);
        }
    }
}
