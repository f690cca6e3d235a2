// IStartOrderPrintPresenter: the presenter interface of StartOrderPrintPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        IOrderListPresenter OrderListPresenter { get; set; }
        void Start();
    }
}
