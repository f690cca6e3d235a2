/*
 * Front service that lists shops for selection and starts order-detail downloads. It resolves the
 * GALLATOR download service by name, then re-raises that service's progress, end and progress-bar
 * events as its own, so callers only subscribe here.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.PelvaRix.IService;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using jalrero.PelvaRix.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.PelvaRix.DbEntity.Enum;

namespace jalrero.PelvaRix.Service
{
   public class DownloadOfOrderDetailService:IDownloadOfOrderDetailService
    {
       private int shopId;
       #region IDownloadOfOrderDetailService 成员
       public System.Collections.Generic.IList<Renrafen.CommonUtil.BeanWithImg> GetShop()
       {
           IList<Renrafen.CommonUtil.BeanWithImg> imgs  = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
           // Adds an "all shops" entry with Value "0" at the top of the list.
           imgs.Insert(0, new Renrafen.CommonUtil.BeanWithImg() { Img=null,Name  ="全部网店", Value="0"});

           return imgs;
       }

       public Sys_shop GetShop(int shopId)
       {
           return ToolServer.ShopData.GetShopById(shopId);
       }

       public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
       {
           // Stores the chosen shop id; nothing else in this class reads it.
           shopId = orderConditionEntity.ShopId;
           return DownloadBaseService.Download(orderConditionEntity);
       }

       public void Stop()
       {
           DownloadBaseService.Stop();
       } 
       #endregion

       #region 下载基础服务
       private IDownloadBaseService _downloadBaseService;
       /// <summary>
       /// Each read looks the service up by name again and attaches the three forwarding handlers
       /// to the instance it gets back. DownloadOrderDetail and Stop each go through this getter.
       /// </summary>
       public IDownloadBaseService DownloadBaseService
       {
           get
           {
               _downloadBaseService = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.DownloadOfGALLATOROrderDetailService.ToString());
               _downloadBaseService.ProgressChanged += new DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
               _downloadBaseService.DownloadEnded += new DownloadOrderEnded(_downloadBaseService_DownloadEnded);
               _downloadBaseService.InitProgressBared += new InitProgressBar(_downloadBaseService_InitProgressBared);
               return _downloadBaseService;
           }
           set { _downloadBaseService = value; }
       } 
       #endregion

       /// <summary>
       /// Forwards the child service's progress-bar initialisation to this class's subscribers.
       /// </summary>
       private void _downloadBaseService_InitProgressBared(int  count)
       {
           FirtInitProgressBared(count);
       }

       private void _downloadBaseService_DownloadEnded(int successCount, int failCount)
       {
           FireDownloadEnded(successCount, failCount);
       }

       /// <summary>
       /// Passes all five progress values through unchanged, on whatever thread the child raised
       /// them.
       /// </summary>
       private void _downloadBaseService_ProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
       {
           FireProgressChanged(page, pagesize,downloadedCount, sucCount, downloadProgressInfo);
       }


       private void FireProgressChanged(int page, int pagesize,int downloadedCount, int sucCount, string downloadProgressInfo)
       {
           if (ProgressChanged != null)
           {
               ProgressChanged(page, pagesize,downloadedCount, sucCount, downloadProgressInfo);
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



       public event DownloadDetailProgressChanged ProgressChanged;
       public event DownloadOrderEnded DownloadEnded;
       public event  InitProgressBar InitProgressBared;



       public string ToolCode { get; set; }
    }
}
