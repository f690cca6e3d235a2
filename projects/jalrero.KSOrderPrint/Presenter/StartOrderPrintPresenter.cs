/*
 * Starts order printing by resolving the order list presenter through ObjectGetter on first use
 * and calling its Start.
 */
using jalrero.KSOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;


namespace jalrero.KSOrderPrint.Presenter
{
    public  class StartOrderPrintPresenter : IStartOrderPrintPresenter
    {
        private jalrero.KSOrderPrint.IPresenter.IOrderListPresenter _orderListPresneter=null;
        public jalrero.KSOrderPrint.IPresenter.IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresneter == null)
                {
                    _orderListPresneter = ObjectGetter.GetPresenter<jalrero.KSOrderPrint.IPresenter.IOrderListPresenter>();
                }
                return _orderListPresneter;
            }
            // Assigning a presenter here before Start replaces the lazy lookup, and Start then
            // uses that instance.
            set { _orderListPresneter = value; }
        }

        public void Start()
        {
            OrderListPresenter.Start();
        }
    }
}
