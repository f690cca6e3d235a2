/*
 * Service that receives its by-shop delivery DAO through the constructor and exposes a download
 * entry point keyed by shop id.
 */
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.MDOrderPrint.Service
{
    /// <summary>
    /// 按网点下载快递服务
    /// </summary>
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        /// <summary>
        /// The DAO is kept in a readonly field that is set only here.
        /// </summary>
        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }
        public void DownloadDelevery(int shopId)
        {
        }

    }
}
