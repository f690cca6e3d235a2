/*
 * Front end for downloading order details. It offers the shop list and forwards download,
 * total-count and stop requests to an IDownloadBaseService fetched by name. It re-raises that
 * service's progress and end notifications through its own ProgressChanged and DownloadEnded
 * events. Every read of DownloadBaseService resolves the service again and attaches both
 * forwarding handlers to it before the call goes through.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Data;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using jalrero.AmazonOrderPrint.IService;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using MarketplaceWebService;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.Common;

namespace jalrero.AmazonOrderPrint.Service
{
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        #region IDownloadOfOrderDetailService 成员
        /// <summary>
        /// Set from the condition by DownloadOrderDetail and GetOrderTotalResults; holds the shop
        /// of the latest request.
        /// </summary>
        int shopId = 0;
        private IDownloadBaseService _downloadBaseService;
        public IList<BeanWithImg> GetShop()
        {
            // Shops are listed for system id 5, then an entry 全部网店 with value "0" is inserted
            // first so it appears at the top of the list.
            IList<BeanWithImg> list = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 5 });
            list.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return list;
        }

        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 开始下载订单
        /// </summary>
        /// <param name="orderConditionEntity">下载条件</param>
        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            // The shop is stored before the call, so shopId holds the requested value even if the
            // download throws.
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.Download(orderConditionEntity);
        }

        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }
        /// <summary>
        /// Stop also goes through the getter, so it resolves the service and attaches handlers
        /// before stopping it.
        /// </summary>
        public void Stop()
        {
            DownloadBaseService.Stop();
        }

        /// <summary>
        /// The getter overwrites _downloadBaseService on each read, so a value given to the setter
        /// is replaced at the next read.
        /// </summary>
        public IDownloadBaseService DownloadBaseService
        {
            get
            {
                // The service name is the text of the enum member MD.
                _downloadBaseService = ObjectGetter.GetServiceByName<IDownloadBaseService>(jalrero.AmazonOrderPrint.DbEntity.Enum.DownloadOrderSysTypeEnum.MD.ToString());
                _downloadBaseService.ProgressChanged += new DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
                _downloadBaseService.DownloadEnded += new DownloadOrderEnded(_downloadBaseService_DownloadEnded);
                return _downloadBaseService;
            }
            set { _downloadBaseService = value; }
        }

        /// <summary>
        /// Both forwarding handlers pass their arguments on unchanged.
        /// </summary>
        private void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        private void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }
        private event DownloadDetailProgressChanged preProgressChanged;
        public event DownloadDetailProgressChanged ProgressChanged
        {
            add
            {
                // Custom accessors combine and remove handlers under a lock on this instance, so
                // concurrent subscribers do not lose one another's delegates.
                lock (this)
                {
                    preProgressChanged = (DownloadDetailProgressChanged)Delegate.Combine(preProgressChanged, value);
                }
            }
            remove
            {
                lock (this)
                {
                    preProgressChanged = (DownloadDetailProgressChanged)Delegate.Remove(preProgressChanged, value);
                }
            }
        }

        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // With no subscribers the forwarded progress is dropped.
            if (preProgressChanged != null)
            {
                preProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        private event DownloadOrderEnded preDownloadEnded;
        public event DownloadOrderEnded DownloadEnded
        {
            add
            {
                lock (this)
                {
                    preDownloadEnded = (DownloadOrderEnded)Delegate.Combine(preDownloadEnded, value);
                }
            }
            remove
            {
                lock (this)
                {
                    preDownloadEnded = (DownloadOrderEnded)Delegate.Remove(preDownloadEnded, value);
                }
            }
        }

        private void FireDownloadEnded(int successCount, int failCount)
        {
            // With no subscribers the end notification is dropped.
            if (preDownloadEnded != null)
            {
                preDownloadEnded(successCount, failCount);
            }
        }
        #endregion

        #region IToolCommonService 成员

        public string ToolCode { get; set; }

        #endregion
    }
}
