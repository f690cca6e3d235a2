// IPrintSetPresenter: the presenter interface of PrintSetPresenter, written from it and OrderListPresenter's calls (no part holds it;
// the LogisticsTmp module's IPrintSetPresenter is another one, which OrderListPresenter also imports: it names this one in full).
namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
    }
}
