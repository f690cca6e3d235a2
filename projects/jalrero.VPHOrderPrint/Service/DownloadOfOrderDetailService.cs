/*
 * Downloads order details through a download service resolved by name. Every read of
 * DownloadBaseService fetches the service registered under the Untaobao enum name from
 * ObjectGetter, attaches this object's handlers to its ProgressChanged and DownloadEnded events,
 * and returns it. Those handlers re-raise the same values through this class's own events.
 * DownloadOrderDetail and GetOrderTotalResults record the shop id from the condition and then
 * delegate to that service. GetShop lists the shops for a fixed system id, with an extra entry at
 * the front for all shops.
 */
using System.Collections.Generic;

using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.DbEntity.Enum;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace jalrero.VPHOrderPrint.Service
{
    /// <summary>
    /// 下载订单详情Service
    /// </summary>
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        private int shopId;
        private IDownloadBaseService _downloadBaseService;

        /// <summary>
        /// 获取网店
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<Renrafen.CommonUtil.BeanWithImg> GetShop()
        {
            // The shop list is requested for system id 19, and the list that comes back is changed
            // directly by the insert below.
            System.Collections.Generic.IList<Renrafen.CommonUtil.BeanWithImg> beanWithImgList = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 19 });
            // The extra entry has Value "0" and no image, and it is placed at index 0 so a picker
            // shows it first.
            beanWithImgList.Insert(0, new Renrafen.CommonUtil.BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return beanWithImgList;
        }
        /// <summary>
        /// 获取网店
        /// </summary>
        /// <returns></returns>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShop(int shopId)
        {
            // A straight lookup in ToolServer.ShopData.
            return ToolServer.ShopData.GetShopById(shopId);
        }
        /// <summary>
        /// 下载订单详情
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            // Reading the property resolves the service and wires its events before the download
            // starts.
            return DownloadBaseService.Download(orderConditionEntity);
        }
        /// <summary>
        /// 查询条件下，表中有的，自动抓包抓取不下来的订单数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            // Uses the same property, so the count query also resolves the service and attaches
            // the handlers again.
            return DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }
        /// <summary>
        /// 下载基类Service
        /// </summary>
        public IDownloadBaseService DownloadBaseService
        {
            // Each read resolves the service again by the enum name and stores it in
            // _downloadBaseService before wiring the events.
            get
            {
                _downloadBaseService = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.Untaobao.ToString());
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
        /// 下载完成事件响应
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            // Forwards the success and fail counts unchanged to this class's DownloadEnded
            // subscribers.
            FireDownloadEnded(successCount, failCount);
        }
        /// <summary>
        /// 下载进度响应
        /// </summary>
        /// <param name="downloadedCount"></param>
        /// <param name="sucCount"></param>
        /// <param name="downloadProgressInfo"></param>
        private void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Forwards progress unchanged, so subscribers see the base service's counts and text
            // as they are.
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }
        /// <summary>
        /// 触发下载进度事件
        /// </summary>
        /// <param name="downloadedCount"></param>
        /// <param name="sucCount"></param>
        /// <param name="downloadProgressInfo"></param>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // The null check makes raising with no subscribers do nothing.
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        /// <summary>
        /// 触发下载完成事件
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            // The null check makes a finished download with no subscribers do nothing.
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        /// <summary>
        /// 下载进度事件
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        /// <summary>
        /// 下载完成事件
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;



        public string ToolCode { get; set; }
    }
}
