// IStartOrderPrintPresenter: the interface of the order query tool's StartOrderPrintPresenter (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using jalrero.CaiGouDan.IPresenter;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        IOrderListPresenter OrderListPresenter { get; set; }
        void Start();
    }
}
