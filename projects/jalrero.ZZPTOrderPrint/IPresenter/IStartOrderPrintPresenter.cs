// IStartOrderPrintPresenter: the presenter that ToolPresenter.OnOpenTool starts, written from that caller after the Mengtui tool's (no part of
// this tool holds it).
namespace jalrero.ZZPTOrderPrint.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        IOrderListPresenter OrderListPresenter { get; set; }
        void Start();
        void Dispose();
    }
}
