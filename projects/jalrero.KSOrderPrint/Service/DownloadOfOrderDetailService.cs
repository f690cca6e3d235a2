/*
 * Lists the shops of the current system for selection, looks up one shop by id, and starts or
 * stops an order download through a download service that it looks up by name. The progress events
 * of that service are passed on to this class's own three events. Each read of DownloadBaseService
 * looks up the service again and attaches the three relaying handlers before returning it, so
 * DownloadOrderDetail and Stop each work on whatever instance that lookup returns.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity.Enum;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    /// 下载服务类
    /// </summary>
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        private int shopId;

        private IDownloadBaseService _downloadBaseService;

        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(new[] { SysHelper.CurrSysId });
            // Puts an entry with Value "0" and no image at index 0, so callers see the all-shops
            // choice ahead of the real shops.
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        ///     下载订单
        /// </summary>
        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;

            // Reading the property here looks up the service and wires its events before Download
            // runs, so progress reaches subscribers of this class during the download.
            return DownloadBaseService.Download(orderConditionEntity);
        }

        public void Stop()
        {
            // Goes through the same property, so the stop request is sent to the instance returned
            // by a new lookup.
            DownloadBaseService.Stop();
        }

        public IDownloadBaseService DownloadBaseService
        {
            get
            {
                // The lookup key is the name of the enum member, and the lookup runs on every get,
                // so a value given through the setter is replaced on the next read.
                _downloadBaseService = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.DownloadOfDYOrderDetailService.ToString());
                _downloadBaseService.ProgressChanged += _downloadBaseService_ProgressChanged;
                _downloadBaseService.DownloadEnded += _downloadBaseService_DownloadEnded;
                _downloadBaseService.InitProgressBared += _downloadBaseService_InitProgressBared;
                return _downloadBaseService;
            }
            set { _downloadBaseService = value; }
        }

        private void _downloadBaseService_InitProgressBared(int count)
        {
            FirtInitProgressBared(count);
        }

        private void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        private void _downloadBaseService_ProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(page, pagesize, downloadedCount, sucCount, downloadProgressInfo);
        }

        /// <summary>
        /// The null check lets progress be reported when nobody has subscribed, without throwing a
        /// NullReferenceException.
        /// </summary>
        private void FireProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(page, pagesize, downloadedCount, sucCount, downloadProgressInfo);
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
        /// Raises InitProgressBared with the item count reported by the download service, and only
        /// when someone has subscribed.
        /// </summary>
        public void FirtInitProgressBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }

        /// <summary>
        /// Subscribers get page, page size, downloaded count, success count and a progress text,
        /// relayed unchanged from the download service.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        public event DownloadOrderEnded DownloadEnded;

        public event InitProgressBar InitProgressBared;

        #region ICommonServiceBase 成员

        public string ToolCode { get; set; }

        #endregion
    }
}
