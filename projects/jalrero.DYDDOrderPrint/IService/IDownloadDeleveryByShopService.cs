// IDownloadDeleveryByShopService: the interface of DownloadDeleveryByShopService, written from its caller DownloadDeleveryByShopPresenter (no part holds it).
namespace jalrero.DYDDOrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
