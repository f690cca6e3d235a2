/*
 * Starts the order list presenter, which is fetched lazily from the presenter locator unless one
 * was assigned through the setter.
 */
using Renrafen.ToolBox.Common;
using jalrero.CaiGouDan.IPresenter;

namespace jalrero.CaiGouDan.Presenter
{
	public class StartOrderPrintPresenter: IStartOrderPrintPresenter
	{
		private IOrderListPresenter _orderListPresneter;

		public IOrderListPresenter OrderListPresenter
		{
			get {
				return _orderListPresneter ?? (_orderListPresneter = ObjectGetter.GetPresenter<IOrderListPresenter>()); 
			}
			set { _orderListPresneter = value; }
		}

		public void Start()
		{
			OrderListPresenter.Start();
		}

	}
} 
