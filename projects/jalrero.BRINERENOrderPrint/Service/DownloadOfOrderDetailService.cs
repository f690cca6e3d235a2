/*
 * Sits between the caller and the BRINEREN download service, forwarding download, count and stop
 * calls and passing that service's progress and end events on to its own subscribers. The service
 * is looked up by name through ObjectGetter each time DownloadBaseService is read, and both relay
 * handlers are attached to it at that moment. GetShop lists the shops with an extra "全部网店" entry
 * in front.
 */
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.ToolBox.DbEntity;
using jalrero.BRINERENOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using jalrero.BRINERENOrderPrint.DbEntity.Enum;

namespace jalrero.BRINERENOrderPrint.Service
{
    /// <summary>
    /// 下载订单总控制类
    /// </summary>
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        /// <summary>
        /// 店铺Id
        /// </summary>
        private int shopId;

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            // The shop list for the current system is changed in place by the insert below.
            IList<BeanWithImg> beanList = ToolServer.ShopData.GetShopBeanImgsBySys(SysHelper.CurrSysId);
            // The added entry has Value "0" and is always placed first in the list.
            beanList.Insert(0, new BeanWithImg()
            {
                Img = null,
                Name = "全部网店",
                Value = "0"
            });
            return beanList;
        }
        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public Sys_shop GetShop(int shopId)
        {

            // Returns whatever the shop data service finds for the id.
            return ToolServer.ShopData.GetShopById(shopId);

        }
        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            // The shop id is stored in a field, but the call reads it again from the condition
            // object.
            this.shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.Download(orderConditionEntity);
        }

        /// <summary>
        /// 获取订单总数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            this.shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }

        /// <summary>
        /// Stop resolves the service through the same lookup as a download and passes the call on
        /// to it.
        /// </summary>
        public void Stop()
        {
            DownloadBaseService.Stop();
        }
        
        /// <summary>
        /// Each read looks the service up by name and attaches both relay handlers to it, so the
        /// setter's value is replaced the next time the property is read.
        /// </summary>
        public IDownloadBaseService DownloadBaseService
        {
            get
            {
                _downloadBaseService = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.BRINEREN.ToString());
                _downloadBaseService.ProgressChanged += new DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
                _downloadBaseService.DownloadEnded += new DownloadOrderEnded(_downloadBaseService_DownloadEnded);
                return _downloadBaseService;
            }
            set
            {
                _downloadBaseService = value;
            }
        }
        /// <summary>
        /// 下载成功结束
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            // Passes the success and failure counts on unchanged.
            FireDownloadEnded(successCount, failCount);
        }
        /// <summary>
        /// 下载改变
        /// </summary>
        /// <param name="downloadedCount"></param>
        /// <param name="sucCount"></param>
        /// <param name="downloadProgressInfo"></param>
        void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount,string downloadProgressInfo)
        {
            //发布下载订单进度事件
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }
        #region 事件
        /// <summary>
        /// 下载订单进度改变
        /// </summary>
        /// <param name="downloadedCount"></param>
        /// <param name="sucCount"></param>
        /// <param name="downloadProgressInfo"></param>
        private void FireProgressChanged(int downloadedCount, int sucCount,string downloadProgressInfo)
        {
            // A copy is not taken before the null check, so the handler list is read twice.
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        /// <summary>
        /// 下载订单结束
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        #endregion

        private IDownloadBaseService _downloadBaseService;


        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;


        public string ToolCode { get; set; }
    }
}
