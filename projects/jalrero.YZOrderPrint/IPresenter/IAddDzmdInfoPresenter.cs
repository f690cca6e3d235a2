// IAddDzmdInfoPresenter: the e-waybill set-up presenter that the order list opens (顺丰月结账号设置), written from its call there (no part of this tool holds it or an implementation).
namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        void Start();
    }
}
