// IStartOrderPrintPresenter: the interface of the order query tool's StartOrderPrintPresenter (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IPresenter;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        IOrderListPresenter OrderListPresenter { get; }
        void Start();
    }
}
