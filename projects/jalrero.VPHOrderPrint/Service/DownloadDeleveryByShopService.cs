// DownloadDeleveryByShopService: no part of this tool holds it; written after the Mengtui tool's service of the same name, on this tool's dao.
// The sender manager offers only this tool's Vipshop shops (platform 19, part 083 ManageDeleveryService.GetSysShop), and the Vipshop
// client (vipapis) has no sender-address call, so such a shop gets no address, as a shop of the sister tools' own platforms gets none.
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.VPHOrderPrint.Service
{
    /// <summary>
    /// Stores the sender addresses that a shop's platform hands out (the sister tools take Taobao's and Paipai's).
    /// </summary>
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        /// <summary>
        /// 下载特定店铺的地址库
        /// </summary>
        /// <param name="shopId"></param>
        public void DownloadDelevery(int shopId)
        {
            // the sender manager's shops are this tool's Vipshop shops, whose client has no sender-address call: none to add
            List<Bill_deliveryAddress> list = new List<Bill_deliveryAddress>();
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(list);
        }
    }
}
