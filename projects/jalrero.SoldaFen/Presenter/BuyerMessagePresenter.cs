/*
 * Presenter for the buyer message dialog: it builds its view on demand, links the view back to
 * itself, shows it modally, and hands the show-message choice straight to the injected service.
 */
using jalrero.SoldaFen.IPresenter;
using jalrero.SoldaFen.IService;
using jalrero.SoldaFen.View;

namespace jalrero.SoldaFen.Presenter
{
    /// <summary>
    /// 买家留言
    /// </summary>
    public class BuyerMessagePresenter : IBuyerMessagePresenter
    {
        private BuyerMessageView _buyerMessageView;
        private IBuyerMessageService _buyerMessageService;

        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            this._buyerMessageService = buyerMessageService;
        }

        public BuyerMessageView View
        {
            get
            {
                // The first read of View creates the view and attaches this presenter, so Start
                // and later callers share one instance. A view assigned through the setter is not
                // given this presenter here.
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
