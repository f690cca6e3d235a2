// IDownloadDeleveryByShopService: the interface of DownloadDeleveryByShopService, written from that implementer (no part of this tool holds it).
using jalrero.ZZPTOrderPrint.IDao;
using jalrero.ZZPTOrderPrint.IService;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
