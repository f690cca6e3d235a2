/*
 * Starts order printing by handing off to the order list presenter. That presenter is looked up
 * from ObjectGetter on first access unless one was assigned, and Start and Dispose both forward to
 * it.
 */
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.View;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.Common;
using Renrafen.CommonUtil;
using jalrero.MTOrderPrint.DbEntity;

namespace jalrero.MTOrderPrint.Presenter
{
    /// <summary>
    /// 启动订单打印
    /// </summary>
    public class StartOrderPrintPresenter : IStartOrderPrintPresenter
    {
        private IOrderListPresenter _orderListPresneter;

        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if(_orderListPresneter == null)
                {
                    _orderListPresneter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresneter;
            }
            // An assigned presenter replaces the lookup; assigning null makes the next get resolve
            // again.
            set { _orderListPresneter = value; }
        }

        public void Start()
        {
            OrderListPresenter.Start();
        }

        public void Dispose()
        {
            // Goes through the getter, so calling Dispose before Start still resolves the order
            // list presenter first.
            OrderListPresenter.Dispose();
        }
    }
}
