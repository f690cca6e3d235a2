// IAddDzmdInfoPresenter: the e-waybill set-up presenter that the order list opens, written from its call there (no part of this tool holds it or an implementation).
namespace jalrero.KSOrderPrint.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        void Start();
    }
}
