/*
 * Holds two dialog windows, the electronic waybill entry form and the print tip form. Each is
 * created on the first read of its property and then reused, and each is shown modally on request.
 */
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.Presenter
{
    /// <summary>
    /// 增加淘宝电子面单信息窗体控制类
    /// </summary>
  public class AddDzmdInfoPresenter:IAddDzmdInfoPresenter
  {
      private AddDzmdInfoView _addDzmdInfoView;
      /// <summary>
      /// 增加淘宝电子面单信息窗体
      /// </summary>
      public AddDzmdInfoView View
      {
          get
          {
              // The form is built only on first access and kept in the field, so repeated Start
              // calls show the same instance. The setter can put another instance in its place.
              if (_addDzmdInfoView == null)
              {
                  _addDzmdInfoView = new AddDzmdInfoView();
              }
              return _addDzmdInfoView;
          }
          set { _addDzmdInfoView = value; }
      }

      private OrdertipsView _ordertipsView;

      /// <summary>
      /// 订单打印切图提示窗体
      /// </summary>
      public OrdertipsView OrdertipsView
      {
          get
          {
              if (_ordertipsView == null)
              {
                  _ordertipsView = new OrdertipsView();
              }
              return _ordertipsView;
          }
          set { _ordertipsView = value; }
      }

      /// <summary>
      /// 运行该窗体
      /// </summary>
    public void Start()
    {
        View.ShowDialog();
    }
      /// <summary>
    /// 打印的时候提示电子面单再哪里打印
    /// </summary>
      public void BuyDzOrderPrint()
      {
          OrdertipsView.ShowDialog();
      }
  }
}
