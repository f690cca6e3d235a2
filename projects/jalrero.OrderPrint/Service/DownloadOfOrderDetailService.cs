/*
 * Front for order downloading that picks a platform-specific IDownloadBaseService for the current
 * shop and relays that service's progress, end and progress-bar events to its own subscribers.
 * DownloadOrderDetail and GetOrderTotalResults first store the condition's ShopId in a field. They
 * then read the DownloadBaseService property, which resolves the service by name from that id:
 * Sysid 2 selects the Paipai service, and anything else, including an unknown shop, selects the
 * Taobao one. The field must be set before the property is read, so Stop acts on the service for
 * the last shop used.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using jalrero.OrderPrint.DbEntity.Enum;
namespace jalrero.OrderPrint.Service
{
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService, ICommonServiceBase, IServiceBase
    {
        private int shopId;

        public System.Collections.Generic.IList<BeanWithImg> GetShop()
        {
            // Prepends an entry with Value "0" and a null image ahead of the shops of systems 1
            // and 2, so index 0 always holds that entry.
            IList<BeanWithImg> list = ShopData.GetShopBeanImgsBySys(new int[] {1,2});
               list.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return list;
            
            
        }

        public Sys_shop GetShop(int shopId)
        {
            return ShopData.GetShopById(shopId);
        }

        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {

                // Must run before the DownloadBaseService read on the next line, which chooses the
                // platform from this field.
                shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.Download(orderConditionEntity);
        }

        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity, ref int totalPage)
        {

            shopId = orderConditionEntity.ShopId;
           return  DownloadBaseService.GetOrderTotalResults(orderConditionEntity, ref totalPage);
        }

        public event IService.DownloadDetailProgressChanged ProgressChanged;
        public event IService.DownloadDetailProgressChanged1 ProgressChanged1;//这里是重新加的进度事件 分页有这个

        public event IService.DownloadOrderEnded DownloadEnded;
        public event IService.InitProgressBar InitProgressBared;
        public void Stop()
        {
            // The null check tests the freshly resolved service, and that resolution uses the last
            // stored shopId, or 0 if no download call has run yet.
            if(DownloadBaseService!=null)
           {
               DownloadBaseService.Stop();
           }


        }

        private IDownloadBaseService _downloadBaseService;
        public IDownloadBaseService DownloadBaseService
        {
            get {
                // Resolves the service anew on each get and calls GetShop twice; for a shop with
                // Sysid 2 the lookup name is the ToString of the Paipai enum member, otherwise
                // that of the Taobao member.
                _downloadBaseService= ObjectGetter.GetServiceByName<IDownloadBaseService>((GetShop(shopId) != null && GetShop(shopId).Sysid == 2 ? DownloadOrderSysTypeEnum.DownloadOfPaipaiOrderDetailService : DownloadOrderSysTypeEnum.DownloadOfTaobaoOrderDetailService).ToString());
                // All four handlers are added on every get, so each read of the property attaches
                // them again to whatever instance GetServiceByName returns.
                _downloadBaseService.ProgressChanged += new IService.DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
                // The delegate type selects the six-parameter overload of
                // _downloadBaseService_ProgressChanged, which feeds ProgressChanged1.
                _downloadBaseService.ProgressChanged1 += new IService.DownloadDetailProgressChanged1(_downloadBaseService_ProgressChanged);
                _downloadBaseService.DownloadEnded += new IService.DownloadOrderEnded(_downloadBaseService_DownloadEnded);
                _downloadBaseService.InitProgressBared +=new IService.InitProgressBar(_downloadBaseService_InitProgressBared);
                return _downloadBaseService;
            }
            set
            {
                _downloadBaseService = value;
            }
        }

        void _downloadBaseService_InitProgressBared(int count)
        {
            FirtInitProgressBared(count);
        }

        void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }
          //这里是重新加的进度事件 分页有这个
        private void _downloadBaseService_ProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo, int totalpage)
        {
            FireProgressChanged(page, pageSize, downloadedCount, sucCount, downloadProgressInfo, totalpage);
        }
     
        

        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Each Fire method checks for subscribers first, so when none are attached the relayed
            // event is dropped silently.
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        //这里是重新加的进度事件 分页有这个
        private void FireProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo, int totalpage)
        {
            if (ProgressChanged1 != null)
            {
                ProgressChanged1(page, pageSize, downloadedCount, sucCount, downloadProgressInfo, totalpage);
            }
        }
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


        public string ToolCode { get; set; }
    }
}
