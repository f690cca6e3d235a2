// IDownloadDeleveryByShopService: the interface of DownloadDeleveryByShopService (no part holds it), written from its caller, DownloadDeleveryByShopPresenter.
namespace jalrero.PDDOrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
