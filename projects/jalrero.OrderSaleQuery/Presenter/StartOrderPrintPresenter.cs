/*
 * Starts order printing by handing control to the order list presenter, which is fetched from
 * ObjectGetter on first use unless one was set beforehand.
 */
using jalrero.OrderSaleQuery.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleQuery.Presenter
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
      set
      {
        _orderListPresneter = value;
      }
    }
    
    public void Start()
    {
      OrderListPresenter.Start();
    }
  }
}
