/*
 * Starts order printing by starting the order list presenter. That presenter is resolved through
 * ObjectGetter.GetPresenter on first use unless one has been assigned through the setter.
 */
using jalrero.AmazonOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;


namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    /// 启动订单打印
    /// </summary>
    public class StartOrderPrintPresenter : IStartOrderPrintPresenter, IPresenterBase
    {
        private IOrderListPresenter _orderListPresneter;
        /// <summary>
        /// 订单列表界面控制器
        /// </summary>
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                // Resolved once and cached, so later Start calls reuse the same presenter.
                if (_orderListPresneter==null) _orderListPresneter=ObjectGetter.GetPresenter<IOrderListPresenter>();
                return _orderListPresneter;
            }
            set { _orderListPresneter = value; }
        }
        /// <summary>
        /// 启动订单打印
        /// </summary>
        public void Start()
        {
            OrderListPresenter.Start();
        }
   }
}
