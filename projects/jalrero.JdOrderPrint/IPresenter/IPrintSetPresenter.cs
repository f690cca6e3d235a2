// IPrintSetPresenter: the presenter interface of this tool's PrintSetPresenter (打印设置), written from its calls in OrderListPresenter
// (no part of this tool holds it; LogisticsTmp's IPrintSetPresenter of the same name is the template module's own).
namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
    }
}
