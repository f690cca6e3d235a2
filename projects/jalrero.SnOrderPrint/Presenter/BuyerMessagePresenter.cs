// BuyerMessagePresenter: the buyer-message check before printing (no Suning part holds it), the Vipshop tool's of the same name (part 141).
using jalrero.SnOrderPrint.View;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for the setting that shows or hides buyer messages.
    /// </summary>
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
                    // The presenter is linked once, when the view is first created.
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
        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);
        }
    }
}
