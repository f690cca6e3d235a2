/*
 * Shows the buyer message dialog and passes the chosen show-message setting to the buyer message
 * service.
 */
using Renrafen.ToolBox.Common;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.Presenter
{
    public class BuyerMessagePresenter : IBuyerMessagePresenter
    {

        IBuyerMessageService _buyerMessageService;
        BuyerMessageView _buyerMessageView;

        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            _buyerMessageService = buyerMessageService;
        }

        #region IBuyerMessagePresenter Members

        public BuyerMessageView View
        {
            get
            {
                // The dialog is created once, wired to this presenter and reused; the setter lets
                // another dialog instance take its place.
                if (_buyerMessageView == null)
                {
                    _buyerMessageView = new BuyerMessageView();
                    _buyerMessageView.Presenter = this;
                }
                return _buyerMessageView;
            }
            set
            {
                this._buyerMessageView = value;
            }
        }

        public void Start()
        {
            View.ShowDialog();
        }
        public void SetBuyerMessage(bool showMessage)
        {
            // Only passes the flag on; storing or applying it is left to the service.
            _buyerMessageService.SetBuyerMessage(showMessage);
        }
        #endregion

    }
}
