/*
 * Front service the UI calls to list shops and run downloads. It resolves the channel downloader
 * by name, forwards download, total and stop calls to it, and re-raises its progress, batch-size
 * and end events as its own. Each read of DownloadBaseService resolves the downloader again and
 * attaches this class's handlers to it.
 */
using System.Collections.Generic;

using jalrero.ELMDDOrderPrint.IService;

using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using jalrero.ELMDDOrderPrint.DbEntity.Enum;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.ELMDDOrderPrint.Common;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        int shopId;
        public IList<BeanWithImg> GetShop()
        {
            // Shops for the current system, preceded by an entry named "全部网店" with value "0" and
            // no image.
            IList<BeanWithImg> listBeanWithImg = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            listBeanWithImg.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return listBeanWithImg;
        }

        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }
        #region 下载订单

        /// <summary>
        ///  下载订单详情
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.Download(orderConditionEntity);
        }

        /// <summary>
        /// 获取订单总数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }

        //关闭所有线程
        public void Stop()
        {
            DownloadBaseService.Stop();
        }

        #endregion

        #region
        private IDownloadBaseService _downloadBaseService = null;//具体渠道的下载
        public IDownloadBaseService DownloadBaseService
        {
            get
            {
                // Each get resolves the service registered under the DownloadELMDD name and
                // attaches all three handlers again. Because of this, DownloadOrderDetail,
                // GetOrderTotalResults and Stop each attach them to whatever instance is returned.
                _downloadBaseService = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.DownloadELMDD.ToString());
                _downloadBaseService.ProgressChanged += new DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
                _downloadBaseService.DownloadEnded += new DownloadOrderEnded(_downloadBaseService_DownloadEnded);
                _downloadBaseService.InitProgressBared += new InitProgressBar(_downloadBaseService_InitProgressBared);
                return _downloadBaseService;
            }
            set
            {
                // A value set here is replaced on the next get, which always resolves the service
                // by name.
                _downloadBaseService = value;
            }
        }
        /// <summary>
        /// These three handlers only pass the downloader's events on to this class's own
        /// subscribers, with the same arguments.
        /// </summary>
        void _downloadBaseService_InitProgressBared(int count)
        {
            FirtInitProgressBared(count);
        }

        void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        void _downloadBaseService_ProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(page, pagesize, downloadedCount, sucCount, downloadProgressInfo);
        }
        //进度通知
        private void FireProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {

            if (ProgressChanged != null)
            {
                ProgressChanged(page, pagesize, downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        //下载完成
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        public void FirtInitProgressBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }


        /// <summary>
        /// 下载进度通知事件
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        public event DownloadOrderEnded DownloadEnded;

        public event InitProgressBar InitProgressBared;
        #endregion

        public string ToolCode { get; set; }
    }
}
