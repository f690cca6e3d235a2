// IPrintSetPresenter: the tool's own print set-up presenter, as the order list calls it (PrintSetPresenter.Start); no part holds it or its implementation.
namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
    }
}
