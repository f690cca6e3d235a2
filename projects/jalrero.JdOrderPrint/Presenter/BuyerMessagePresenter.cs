/*
 * Shows the buyer-message setting dialog and forwards the user's choice, whether buyer message
 * data is printed, to the buyer-message service.
 */
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.JdOrderPrint.View;

namespace jalrero.JdOrderPrint.Presenter
{
    /// <summary>
    /// 买家留言设置的表现者
    /// </summary>
    public class BuyerMessagePresenter : IBuyerMessagePresenter
    {
        #region 属性
        private BuyerMessageView _buyerMessageView;
        private readonly IBuyerMessageService _buyerMessageService;
        #endregion

        #region 默认构造
        /// <summary>
        /// 买家留言设置的表现者 - 默认构造
        /// </summary>
        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            _buyerMessageService = buyerMessageService;
        }
        #endregion

        #region 得到和设置 - BuyerMessageView
        /// <summary>
        /// 得到和设置买家留言界面
        /// </summary>
        public BuyerMessageView View
        {
            get
            {
                // The getter creates the view once and attaches this presenter. A view assigned
                // through the setter is returned as given, and its Presenter is not set here.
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
        #endregion

        #region 开始
        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // Opens the dialog modally with whatever view the View property currently returns.
            View.ShowDialog();
        }
        #endregion

        #region 设置是否打印留言服务数据

        /// <summary>
        /// 设置是否打印留言服务数据
        /// </summary>
        /// <param name="showMessage">是否打印留言服务数据（false不打印，true打印）</param>
        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);
        }
        #endregion
    }
}
