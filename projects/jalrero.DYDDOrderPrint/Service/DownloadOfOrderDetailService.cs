// DownloadOfOrderDetailService: the order download dialog's service (shops, count, download, stop), handing the work to the tool's
// IDownloadBaseService (DownloadOfDYOrderDetailService) and passing on its progress; no part of this tool holds it, written after the
// Kuaishou tool's copy (part 109), which names this tool's download service.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.IService;

namespace jalrero.DYDDOrderPrint.Service
{
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        private IDownloadBaseService _downloadBaseService;

        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(new[] { SysHelper.CurrSysId });
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            return DownloadBaseService.Download(orderConditionEntity);
        }

        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            return DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }

        public void Stop()
        {
            DownloadBaseService.Stop();
        }

        public IDownloadBaseService DownloadBaseService
        {
            get
            {
                if (_downloadBaseService == null)
                {
                    _downloadBaseService = ObjectGetter.GetService<IDownloadBaseService>();
                    _downloadBaseService.ProgressChanged += FireProgressChanged;
                    _downloadBaseService.DownloadEnded += FireDownloadEnded;
                    _downloadBaseService.InitProgressBared += FireInitProgressBared;
                }
                return _downloadBaseService;
            }
        }

        private void FireProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(page, pagesize, downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        private void FireDownloadEnded(DownloadMessage message, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(message, failCount);
            }
        }

        public event DownloadDetailProgressChanged ProgressChanged;

        public event DownloadOrderEnded DownloadEnded;

        private void FireInitProgressBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }

        public event InitProgressBar InitProgressBared;

        public string ToolCode { get; set; }
    }
}
