/*
 * Receives a shop delivery download DAO through its constructor and keeps it in a read-only field;
 * the service exposes DownloadDelevery, which takes a shop Id.
 */
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.Service
{
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        public void DownloadDelevery(int shopId)
        {
        }
    }
}
