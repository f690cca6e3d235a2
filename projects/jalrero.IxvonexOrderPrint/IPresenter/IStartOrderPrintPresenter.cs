// IStartOrderPrintPresenter: the presenter interface of StartOrderPrintPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;

namespace jalrero.IxvonexOrderPrint.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        void Start();
        jalrero.IxvonexOrderPrint.IPresenter.IOrderListPresenter OrderListPresenter { get; set; }
    }
}
