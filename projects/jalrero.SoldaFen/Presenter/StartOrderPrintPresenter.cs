// StartOrderPrintPresenter: no part of this tool holds it; written after the Amazon tool's StartOrderPrintPresenter (part 248), the tool its files follow.
using jalrero.SoldaFen.IPresenter;
using Renrafen.ToolBox.Common;


namespace jalrero.SoldaFen.Presenter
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
                // The order list presenter is resolved from ObjectGetter on first use, unless one
                // was set through the property.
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
