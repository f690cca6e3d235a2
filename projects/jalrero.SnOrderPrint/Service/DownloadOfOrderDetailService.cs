/*
 * Drives order-detail downloads for shops of platform 12 by delegating to a download base service
 * looked up by name. That service's progress and completion events are re-raised as this class's
 * own events. Callers fetch the shop list, then start a download or a count query with an order
 * condition entity. Both of those calls record the condition's shop id in a field before
 * delegating, and Stop reaches the base service through the same property.
 */
using System.Collections.Generic;
using jalrero.SnOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity.Enum;
using Renrafen.ToolBox.DbEntity;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 订单明细下载服务类
    /// </summary>
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService, ICommonServiceBase, IServiceBase
    {
        #region 成员

        /// <summary>
        /// 网店Id
        /// </summary>
        private int shopId;

        /// <summary>
        /// 下载订单服务
        /// </summary>
        private IDownloadBaseService _downloadBaseService;
        #endregion
        /// <summary>
        /// 获取网店列表
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            // Shops of platform 12 are listed first. A "全部网店" entry with Value "0" is then
            // inserted at index 0, so it is always the first item returned.
            IList<BeanWithImg> shopBeans = ToolServer.ShopData.GetShopBeanImgsBySys(12);

            shopBeans.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });

            return shopBeans;
        }
        /// <summary>
        /// 获取指定网店
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <returns>指定网店</returns>
        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 下载订单明细
        /// </summary>
        /// <param name="orderConditionEntity">订单下载条件实体</param>
        /// <returns>下载消息实体</returns>
        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            // The shop id is copied from the condition before the download starts;
            // GetOrderTotalResults does the same before its query.
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.Download(orderConditionEntity);
        }


        /// <summary>
        /// 获取订单查询结果
        /// </summary>
        /// <param name="orderConditionEntity">订单下载条件实体</param>
        /// <returns>总结果集</returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }

        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            DownloadBaseService.Stop();
        }
        /// <summary>
        /// 下载订单基类服务
        /// </summary>
        public IDownloadBaseService DownloadBaseService
        {
            get
            {
                // Every read of this property resolves the base service by the name of the
                // DownloadOfOrderDetailSuning enum value and attaches both handlers before
                // returning it. So Download, GetOrderTotalResults and Stop each act on whatever
                // instance that lookup returns at the moment of the call.
                _downloadBaseService = Renrafen.ToolBox.Common.ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.DownloadOfOrderDetailSuning.ToString());
                _downloadBaseService.ProgressChanged += _downloadBaseService_ProgressChanged;
                _downloadBaseService.DownloadEnded += _downloadBaseService_DownloadEnded;
                return _downloadBaseService;
            }
            // Whatever value is set here is replaced at the next read, because the getter assigns
            // the looked-up service to the same field.
            set { _downloadBaseService = value; }
        }

        #region 事件
        /// <summary>
        /// 下载完成事件
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// 下载完成事件
        /// </summary>
        /// <param name="successCount">成功数</param>
        /// <param name="failCount">失败数</param>
        void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            // Passes the base service's success and failure counts on unchanged to this class's
            // DownloadEnded subscribers.
            FireDownloadEnded(successCount, failCount);
        }

        /// <summary>
        /// 下载进度发生变化时发生
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// 下载进度发生变化时发生
        /// </summary>
        /// <param name="downloadedCount">已下载个数</param>
        /// <param name="sucCount">成功个数</param>
        /// <param name="downloadProgressInfo">下载中信息</param>
        void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Passes the base service's counts and progress text on unchanged to this class's
            // ProgressChanged subscribers.
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }

        /// <summary>
        /// 进度发生变化事件
        /// </summary>
        /// <param name="downloadedCount">已下载个数</param>
        /// <param name="sucCount">成功个数</param>
        /// <param name="downloadProgressInfo">下载中信息</param>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // The event is raised only when it has a handler, so no NullReferenceException occurs
            // while nothing is subscribed.
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        /// <summary>
        /// 下载完成事件
        /// </summary>
        /// <param name="successCount">成功数</param>
        /// <param name="failCount">失败数</param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            // Same null check as above, applied to the completion event.
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        #endregion
        public string ToolCode { get; set; }
    }
}
