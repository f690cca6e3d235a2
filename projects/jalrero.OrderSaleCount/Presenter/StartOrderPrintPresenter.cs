/*
 * Starts the order list presenter. On first use the presenter is resolved from ObjectGetter,
 * unless one was assigned through the property beforehand.
 */
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.View;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.DzmdInfo;

namespace jalrero.OrderSaleCount.Presenter
{
    public class StartOrderPrintPresenter : IStartOrderPrintPresenter
    {
        private IOrderListPresenter _orderListPresneter;

        public  IOrderListPresenter OrderListPresenter
        {
            get
            {
                if(_orderListPresneter==null)
                {
                    _orderListPresneter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresneter;
            }
            set
            {
                // The setter can preset or clear the presenter. After a null is assigned, the next
                // read resolves it again.
                _orderListPresneter = value;
            }
        }
        
        public void Start()
        {
            this.OrderListPresenter.Start();
        }
    }
}
