// DownloadOfOrderDetailService: the download dialog's service, after the Kuaishou tool's class of this name (part 109): the tool's Beibei
// shops (with 全部网店 first) and the download, handed to the tool's download service (DownloadOfBBOrderDetailService, part 235) after its
// count, whose progress and end it passes on; no part of this tool holds it.
using System.Collections.Generic;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.Service
{
    /// <summary>
    /// 下载服务类
    /// </summary>
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        private IDownloadBaseService _downloadBaseService;

        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(new[] { SysHelper.CurrSysId });
            // Index 0 holds a pseudo-shop with value "0" meaning all shops.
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
            // The download counts its orders first (GetOrderTotalResults, which the download's total then is); the progress bar is
            // sized to that count.
            DownloadMessage total = DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
            FirtInitProgressBared(DataConvert.ToInt(total.TotalResults));
            return DownloadBaseService.Download(orderConditionEntity);
        }

        public void FirtInitProgressBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }

        public void Stop()
        {
            DownloadBaseService.Stop();
        }

        private IDownloadBaseService DownloadBaseService
        {
            get
            {
                if (_downloadBaseService == null)
                {
                    _downloadBaseService = ObjectGetter.GetService<IDownloadBaseService>();
                    _downloadBaseService.ProgressChanged += FireProgressChanged;
                    _downloadBaseService.DownloadEnded += FireDownloadEnded;
                }
                return _downloadBaseService;
            }
        }

        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        public event DownloadDetailProgressChanged ProgressChanged;

        public event DownloadOrderEnded DownloadEnded;

        public event InitProgressBar InitProgressBared;

        public string ToolCode { get; set; }
    }
}
