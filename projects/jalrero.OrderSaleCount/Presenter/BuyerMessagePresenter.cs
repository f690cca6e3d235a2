/*
 * Shows the buyer-message option dialog and passes the user's show or hide choice to the buyer
 * message service. The view is created lazily with a back-reference to this presenter.
 */
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IView;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.Presenter
{
    public class BuyerMessagePresenter : IBuyerMessagePresenter, IPresenterBase
    {
        private BuyerMessageView _buyerMessageView;
        private IBuyerMessageService _buyerMessageService;

        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            _buyerMessageService = buyerMessageService;
        }

        #region 属性
        public BuyerMessageView View
        {
            get 
            {
                if (_buyerMessageView == null)
                {
                    _buyerMessageView = new BuyerMessageView();
                    // The back-reference lets the view call SetBuyerMessage when the option
                    // changes.
                    _buyerMessageView.Presenter = this;
                }
                return _buyerMessageView;
            }
            set
            {
                _buyerMessageView = value;
            }
        }
        #endregion

        #region IBuyerMessagePresenter 成员

        public void Start()
        {
            View.ShowDialog();
        }

        public void SetBuyerMessage(bool showMessage)
        {
            // Saving goes straight to the injected service; PrintSetPresenter also reaches it
            // through this method.
            _buyerMessageService.SetBuyerMessage(showMessage);
        }

        #endregion
    }
}
