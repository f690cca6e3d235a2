// IStartOrderPrintPresenter: the presenter interface of StartOrderPrintPresenter, written from its caller ToolPresenter (no part holds it).
namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        IOrderListPresenter OrderListPresenter { get; set; }
        void Start();
        void Dispose();
    }
}
