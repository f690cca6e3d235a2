// DownloadOfOrderDetailService: the download dialog's service; no part of this tool holds it. Written after the Amazon tool's (part 004): the
// Fanli shops (system 34, 返利网) to choose from, and the download itself handed to the tool's Fanli download service (IDownloadBaseService,
// DownloadOfPELRENIXOrderDetailService of part 049), whose progress and end it passes on.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.TalvoVia.IService;

namespace jalrero.TalvoVia.Service
{
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        private readonly IDownloadBaseService _downloadBaseService;

        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;

        public string ToolCode { get; set; }

        public DownloadOfOrderDetailService(IDownloadBaseService downloadBaseService)
        {
            _downloadBaseService = downloadBaseService;
            _downloadBaseService.ProgressChanged += (downloadedCount, sucCount, info) =>
            {
                if (ProgressChanged != null)
                {
                    ProgressChanged(downloadedCount, sucCount, info);
                }
            };
            _downloadBaseService.DownloadEnded += (successCount, failCount) =>
            {
                if (DownloadEnded != null)
                {
                    DownloadEnded(successCount, failCount);
                }
            };
        }

        /// <summary>
        /// 返利网店铺，第一项为“全部网店”（值 0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> list = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 34 }); // the Fanli shops (the shell's SysEnum.PELRENIX)
            list.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return list;
        }

        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            return _downloadBaseService.Download(orderConditionEntity);
        }

        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            return _downloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }

        public void Stop()
        {
            _downloadBaseService.Stop();
        }
    }
}
