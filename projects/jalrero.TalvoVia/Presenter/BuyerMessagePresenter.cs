// BuyerMessagePresenter: no part of this tool holds it; written after the FCC tool's BuyerMessagePresenter (part 197), the sister tool whose written classes this tool's follow.
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;

namespace jalrero.TalvoVia.Presenter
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
