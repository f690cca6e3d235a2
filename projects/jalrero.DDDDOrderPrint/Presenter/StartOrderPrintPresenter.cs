// StartOrderPrintPresenter: the tool's start presenter that ToolPresenter opens and disposes; no part of this tool holds it, as the Pinduoduo tool's (written after the other order tools' copies, e.g. part 245).
using jalrero.DDDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Presenter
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

        public void Dispose()
        {
            OrderListPresenter.Dispose();
        }
    }
}
