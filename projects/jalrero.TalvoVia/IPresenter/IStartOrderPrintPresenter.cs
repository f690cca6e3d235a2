// IStartOrderPrintPresenter: no part of this tool holds it; written after the Amazon tool's IStartOrderPrintPresenter (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// IStartOrderPrintPresenter: the presenter interface of StartOrderPrintPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        IOrderListPresenter OrderListPresenter { get; set; }
        void Start();
    }
}
