// IStartOrderPrintPresenter: the presenter interface of StartOrderPrintPresenter, written from it and its caller ToolPresenter (no part holds it).
namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        IOrderListPresenter OrderListPresenter { get; set; }
        void Start();
    }
}
