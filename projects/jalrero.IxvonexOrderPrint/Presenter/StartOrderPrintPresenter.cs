/*
 * Starts order printing: Start hands control to the order-list presenter, which is resolved
 * through ObjectGetter on first use and then cached, unless one was assigned through the setter
 * beforehand.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.IPresenter;
using jalrero.Common;
using Renrafen.CommonUtil;
using jalrero.Tool;

namespace jalrero.IxvonexOrderPrint.Presenter
{
    public class StartOrderPrintPresenter : IStartOrderPrintPresenter, IPresenterBase
    {
        private IOrderListPresenter _orderListPresneter;

        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                // Setting the property to null makes the next read resolve a new presenter.
                if (_orderListPresneter == null)
                {
                    _orderListPresneter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresneter;
            }
            set
            {
                _orderListPresneter = value;
            }
        }

        public void Start()
        {
            this.OrderListPresenter.Start();
        }
    }
}
