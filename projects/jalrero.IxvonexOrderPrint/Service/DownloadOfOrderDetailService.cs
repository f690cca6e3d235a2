/*
 * Front end for order downloading. It lists the current system's shops with an extra "all shops"
 * entry (value "0") at the top, and forwards download, count and stop requests to an
 * IDownloadBaseService. That service is resolved by name in the DownloadBaseService getter, and
 * its progress and end events are re-raised as this class's own ProgressChanged and DownloadEnded.
 * Every forwarded call goes through that getter, so resolution and handler subscription happen
 * again on each call.
 */
using System.Collections.Generic;

using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.DbEntity.Enum;
using jalrero.IxvonexOrderPrint.Common;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.IxvonexOrderPrint.Service
{
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService, ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// Records the shop id from the most recent download or count request.
        /// </summary>
        private int shopId;
        private IDownloadBaseService  _downloadBaseService;

        public IList<Renrafen.CommonUtil.BeanWithImg> GetShop()
        {
            // Insert(0) puts the "all shops" entry ahead of the real shops, and its value "0"
            // stands in no shop's place.
            IList<Renrafen.CommonUtil.BeanWithImg> result = ToolServer.ShopData.GetShopBeanImgsBySys(new[] {SysHelper.CurrSysId});
            result.Insert(0, new Renrafen.CommonUtil.BeanWithImg
            {
                Img = null,
                Name = "全部网店",
                Value = "0"
            });

            return result;
        }

        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);           
        }

        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            //保存当前下载的商铺
            shopId = orderConditionEntity.ShopId;

            return DownloadBaseService.Download(orderConditionEntity);
        }

        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            //保存当前下载的商铺
            shopId = orderConditionEntity.ShopId;

            return DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }

        public void Stop()
        {
            // Reaches the service through the same getter, so it acts on whatever instance
            // ObjectGetter returns for that name.
            DownloadBaseService.Stop();
        }

        /// <summary>
        /// Every read resolves the service named by DownloadOrderSysTypeEnum.DztbIxvonex and
        /// attaches both handlers again. Because of this, a value assigned through the setter is
        /// replaced on the next read.
        /// </summary>
        public IDownloadBaseService DownloadBaseService
        {
            get {
                _downloadBaseService = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.DztbIxvonex.ToString());
                _downloadBaseService.ProgressChanged += new DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
                _downloadBaseService.DownloadEnded += new DownloadOrderEnded(_downloadBaseService_DownloadEnded);
                return _downloadBaseService; 
            }
            set { _downloadBaseService = value; }
        }

        #region 事件定义和订阅

        /// <summary>
        /// Relays the underlying service's end event with its success and failure counts unchanged.
        /// </summary>
        void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }
        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;
       
        private void FireProgressChanged(int downloadedCount, int sucCount,string downloadProgressInfo)
        {
            // With no subscribers, the progress report is dropped instead of throwing.
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        private void FireDownloadEnded(int successCount, int failCount)
        {
            // With no subscribers, the end notification is dropped.
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        #endregion

        public string ToolCode { get; set; }
    }
}
