// IStartOrderPrintPresenter: the presenter interface of StartOrderPrintPresenter, written from its caller ToolPresenter (no part holds it).
namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        void Start();
        void Dispose();
    }
}
