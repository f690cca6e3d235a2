/*
 * Starts the order list: Start resolves an IOrderListPresenter through ObjectGetter on first use,
 * caches it in the field, and calls its Start. A presenter assigned through the setter replaces
 * the cached one and is used instead.
 */
using jalrero.OrderPrint.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
{
    public class StartOrderPrintPresenter : IStartOrderPrintPresenter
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

        public void Start()
        {
            OrderListPresenter.Start();
        }
    }
}
