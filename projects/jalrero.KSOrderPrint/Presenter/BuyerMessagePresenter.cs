/*
 * Shows a dialog for the buyer-message display option and saves the user's choice through the
 * buyer-message service. The view is created lazily and linked back to this presenter so that it
 * can call SetBuyerMessage.
 */
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.Presenter
{
    /// <summary>
    /// 客户留言类
    /// </summary>
    public class BuyerMessagePresenter:IBuyerMessagePresenter
    {
        private readonly IBuyerMessageService _buyerMessageService = null;
        private BuyerMessageView _buyerMessageView = null;
        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            this._buyerMessageService = buyerMessageService;
        }

        /// <summary>
        /// 界面实例化，并在实例化的过程中，去初始化界面上控件的数据。
        /// </summary>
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
            // The setter replaces the view without setting its Presenter, so a view assigned here
            // has to be linked by the caller.
            set { _buyerMessageView = value; }
        }

        /// <summary>
        /// 展示窗口
        /// </summary>
        public void Start()
        {
            // Modal; the dialog result is discarded here.
            View.ShowDialog();
        }

        /// <summary>
        /// 设置是否显示客户留言
        /// </summary>
        /// <param name="showMessage"></param>
        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);//保存是否显示客户留言的相关信息
        }
    }
}
