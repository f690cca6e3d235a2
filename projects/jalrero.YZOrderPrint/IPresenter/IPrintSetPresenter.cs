// IPrintSetPresenter: this tool's own print settings dialog presenter that the order list opens (OrderListPresenter: PrintSetPresenter.Start());
// no part holds it or an implementation, written from that call.
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IPrintSetPresenter : IPresenterBase
    {
        void Start();
        void SavePrintSet(jalrero.YZOrderPrint.DbEntity.Bill_printSet entity);
        void SaveDefaultDeliver(int deliverId);
    }
}
