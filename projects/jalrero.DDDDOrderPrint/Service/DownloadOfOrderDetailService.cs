/*
 * Exposes the shop list and forwards order-detail download requests to a download service that is
 * looked up by name. The three progress events that service raises are relayed to this class's own
 * subscribers. Each read of the DownloadBaseService property resolves the service again and
 * subscribes the three relay handlers to the instance it returns. DownloadOrderDetail,
 * GetOrderTotalResults and Stop all go through that property, so every call resubscribes.
 * Subscribers should attach to this class's events before starting a download.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity.Enum;
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.DDDDOrderPrint.Service
{
    #region 下载订单服务
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {


        #region 变量
        private int shopId;
        private IDownloadBaseService _downloadBaseService;
        #endregion


        #region 获取网店列表
        /// <summary>
        /// Loads the shops for system id 57 and inserts an "全部网店" entry with Value "0" at index 0,
        /// so the all-shops choice always comes first.
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> list = ToolServer.ShopData.GetShopBeanImgsBySys(new[] { 57 });
            list.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return list;
        }
        #endregion

        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        #region 批量下载订单明细
        /// <summary>
        /// Records the chosen shop id, then hands the whole condition object to the resolved
        /// download service.
        /// </summary>
        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.Download(orderConditionEntity);
        }
        #endregion

        #region 获取订单的符合条件的总数，页数
        /// <summary>
        /// Works like DownloadOrderDetail but asks only for the matching total and page counts.
        /// </summary>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }
        #endregion

        #region 停止下载订单
        /// <summary>
        /// Reading the property here also resolves the service and attaches the relay handlers
        /// before Stop is called on it.
        /// </summary>
        public void Stop()
        {
            DownloadBaseService.Stop();
        }

        #endregion

 

        
        #region 属性
        public IDownloadBaseService DownloadBaseService
        {
            get
            {
                // The service is picked by the name of a DownloadOrderSysTypeEnum member, so
                // renaming that enum member changes which service is resolved.
                _downloadBaseService = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.DownloadOfCJDDOrderDetailService.ToString());
                _downloadBaseService.ProgressChanged += _downloadBaseService_ProgressChanged;
                _downloadBaseService.DownloadEnded += _downloadBaseService_DownloadEnded;
                _downloadBaseService.InitProgressBared += _downloadBaseService_InitProgressBared;  //初始进度条最大值
                return _downloadBaseService;
            }
            set
            {
                _downloadBaseService = value;
            }
        }
        #endregion

        #region 事件回调
        /// <summary>
        /// The three handlers below pass their arguments through unchanged to the matching Fire
        /// method.
        /// </summary>
        void _downloadBaseService_InitProgressBared(int count)
        {
            FirtInitProgressBared(count);
        }
        void _downloadBaseService_DownloadEnded(DownloadMessage message, int failCount)
        {
            FireDownloadEnded(message, failCount);
        }
        void _downloadBaseService_ProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(page, pageSize, downloadedCount, sucCount, downloadProgressInfo);
        }
        #endregion

        #region 事件
        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;
        public event InitProgressBar InitProgressBared;
        #endregion

        #region 激活事件
        /// <summary>
        /// The null check makes raising an event with no subscribers do nothing instead of
        /// throwing.
        /// </summary>
        private void FireProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(page, pageSize, downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        private void FireDownloadEnded(DownloadMessage message, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(message, failCount);
            }
        }
        /// <summary>
        /// This one is public, so callers can also set the progress bar maximum directly.
        /// </summary>
        public void FirtInitProgressBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }
        #endregion


        public string ToolCode { get; set; }
    }
    #endregion
}
