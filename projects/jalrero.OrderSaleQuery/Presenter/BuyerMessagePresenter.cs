/*
 * Opens the buyer-message dialog and passes the user's choice to show or hide buyer messages on to
 * the buyer message service.
 */
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.View;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class BuyerMessagePresenter : IBuyerMessagePresenter
    {
        BuyerMessageView _buyerMessageView;
        IBuyerMessageService _buyerMessageService;
        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            _buyerMessageService = buyerMessageService;
        }
        public BuyerMessageView View
        {
            get
            {
                // The view is built on first access and pointed back at this presenter; a view
                // assigned through the setter is not linked here.
                if (_buyerMessageView == null)
                {
                    _buyerMessageView = new BuyerMessageView();
                    _buyerMessageView.Presenter = this;
                }
                return _buyerMessageView;
            }

            set
            {
                _buyerMessageView = value;
            }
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
