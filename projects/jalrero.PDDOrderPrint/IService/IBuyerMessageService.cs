// IBuyerMessageService: the service interface of BuyerMessageService, written from its caller BuyerMessagePresenter (no part of this tool holds it).
namespace jalrero.PDDOrderPrint.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
