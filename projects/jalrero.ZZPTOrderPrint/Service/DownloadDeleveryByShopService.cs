/*
 * Implements the per-shop delivery download service around an IDownloadDeleveryByShopDao. The DAO
 * is stored once by the constructor in a read-only field.
 */
using jalrero.ZZPTOrderPrint.IDao;
using jalrero.ZZPTOrderPrint.IService;

namespace jalrero.ZZPTOrderPrint.Service
{
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService
    {
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        /// <summary>
        /// 按当前店铺下载电子面单
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public void DownloadDelevery(int shopId)
        {
        }
    }
}
