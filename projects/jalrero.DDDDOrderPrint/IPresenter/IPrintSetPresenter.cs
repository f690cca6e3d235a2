// IPrintSetPresenter: the presenter interface of this tool's print settings (PrintSetPresenter), written from OrderListPresenter's call (no part holds it).
namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
    }
}
