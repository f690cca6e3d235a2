// BuyerMessagePresenter: no part of this tool holds it; written after the Taobao order tool's BuyerMessagePresenter (projects/jalrero.OrderPrint/Presenter/BuyerMessagePresenter.cs), in this tool's namespace.
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for the setting that toggles buyer messages. The view is created lazily and can be
    /// replaced through the setter.
    /// </summary>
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
            this.View.ShowDialog();
        }


        /// <summary>
        /// Passes the toggle straight to the service. Saving and applying it are handled there.
        /// </summary>
        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);
        }
    }
}
