// IPrintSetPresenter: the interface of the sales statistics tool's PrintSetPresenter (no part holds it; its register line names IPresenter.IPrintSetPresenter), with the member its callers use.
namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
    }
}
