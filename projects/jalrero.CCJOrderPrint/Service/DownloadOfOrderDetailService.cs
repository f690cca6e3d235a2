/*
 * Forwards shop listing and order-download requests to a download service resolved by name, and
 * relays that service's progress and end events to its own subscribers. Every read of the
 * DownloadBaseService property resolves the service again and attaches both relay handlers. So
 * download, total-count and stop each act on a freshly resolved instance. The relay methods raise
 * the public events only when someone is subscribed.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.DbEntity.Enum;
using jalrero.CCJOrderPrint.Common.Bases.Service;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using System.Collections;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Comm;
using Renrafen.CommonUtil;

namespace jalrero.CCJOrderPrint.Service
{
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        private int shopId;
        private IDownloadBaseService _downloadBaseService;
        public IList<BeanWithImg> GetShop()
        {
            // Shops are limited to the current platform. Index 0 gets a "全部网店" entry with Value
            // "0", so real shops start at index 1.
            IList<BeanWithImg> list = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            list.Insert(0, new BeanWithImg()
            {
                Img = null,
                Name = "全部网店",
                Value = "0"
            });
            return list;
        }




        public Renrafen.ToolBox.DbEntity.Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            // The condition's shop ID is stored before delegating; the same is done for the
            // total-count query.
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.Download(orderConditionEntity);
        }

        public IDownloadBaseService DownloadBaseService
        {
            get
            {
                // Each get resolves by the PaiPai service name and subscribes anew, so a value
                // assigned through the setter is replaced on the next read.
                _downloadBaseService = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.PaiPaiDownloadService.ToString());
                _downloadBaseService.ProgressChanged += new DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
                _downloadBaseService.DownloadEnded += new DownloadOrderEnded(_downloadBaseService_DownloadEnded);
                return _downloadBaseService;
            }
            set { _downloadBaseService = value; }
        }

        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }

        public void Stop()
        {
            // Goes through the getter, so Stop reaches whatever instance this new resolution
            // returns.
            DownloadBaseService.Stop();
        }

        void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }

        private void FireProgressChanged(int downloadedCount, int sucCount, string message)
        {
            // With no subscribers, progress reports are dropped.
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, message);
            }
        }

        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        /// <summary>
        /// 当下载进度发生改变时
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        /// <summary>
        /// 当下载结束时
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;


        public string ToolCode { get; set; }
    }
}
