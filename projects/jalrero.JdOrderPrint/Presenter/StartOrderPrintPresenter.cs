/*
 * Starts the order printing tool by forwarding Start to an order list presenter, which is fetched
 * from ObjectGetter on first use and cached, unless one was supplied through the setter
 * beforehand.
 */
using jalrero.JdOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Presenter
{
    public class StartOrderPrintPresenter:IStartOrderPrintPresenter
    {
        private IOrderListPresenter _orderListPresneter;

        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresneter == null)
                {
                    _orderListPresneter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresneter;
            }
            set { _orderListPresneter = value; }
        }

        /// <summary>
        /// 启动订单打印工具
        /// </summary>
        public void Start()
        {
            this.OrderListPresenter.Start();
        }
    }
}
