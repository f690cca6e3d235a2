/*
 * Runs the order-download dialog and relays the download service's events to it. The constructor
 * subscribes to the service's progress, progress-bar and end events. Start resets the counters,
 * saves the invoice-download choice to user config and fills the view with the service's shops and
 * the condition control from the order-condition presenter. It then blocks on ShowDialog. Handlers
 * that run while the dialog is open update _downloadNum and _isStart, and Start passes both back
 * once the dialog closes.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.Presenter
{
    public class DownloadOfOrderDetailPrensenter : CommonBasePresenter, IDownloadOfOrderDetailPresenter
    {
        /// <summary>
        /// Shared by every method here; its events are wired to this instance's handlers in the
        /// constructor.
        /// </summary>
        private readonly IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        /// <summary>
        /// 是否开始
        /// </summary>
        private bool _isStart { get; set; }
       
        /// <summary>
        /// 下载的信息
        /// </summary>
        private int _downloadNum;

        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            // Both progress events use the same method-group name; each binds to the overload
            // whose parameter list matches that event's delegate type.
            _downloadOfOrderDetailService.ProgressChanged1 += _downloadOfOrderDetailService_ProgressChanged;
            _downloadOfOrderDetailService.ProgressChanged += _downloadOfOrderDetailService_ProgressChanged;
            // DownloadEnded binds the same way to whichever
            // _downloadOfOrderDetailService_DownloadEnded overload fits its delegate.
            _downloadOfOrderDetailService.DownloadEnded += _downloadOfOrderDetailService_DownloadEnded;
            _downloadOfOrderDetailService.InitProgressBared += _downloadOfOrderDetailService_InitProgressBared;
            RegisterService(_downloadOfOrderDetailService);
        }
        
        private DownloadOfOrderDetailView _downloadOfOrderDetailView;
        /// <summary>
        /// Lazily builds the view and gives it this presenter as its back-reference. Once Dispose
        /// clears the field, the next access builds a fresh view.
        /// </summary>
        public DownloadOfOrderDetailView View
        {
            get 
            { 
                if(_downloadOfOrderDetailView==null)
                {
                    _downloadOfOrderDetailView = new DownloadOfOrderDetailView();
                    _downloadOfOrderDetailView.Prensernter = this;
                }
                return _downloadOfOrderDetailView;
            }
            set
            {
                _downloadOfOrderDetailView = value;
            }
        }

        private IOrderConditionPrensernter _orderConditionPrensernter;
        /// <summary>
        /// Resolved through ObjectGetter on first use; its DisplayView control is embedded in this
        /// presenter's view, and Check and GetConditionValue delegate to it.
        /// </summary>
        public IOrderConditionPrensernter OrderConditionPrensernter
        {
            get
            {
                if (_orderConditionPrensernter == null)
                {
                    _orderConditionPrensernter = ObjectGetter.GetPresenter<IOrderConditionPrensernter>();
                }
                return _orderConditionPrensernter;
            }
            set
            {
                _orderConditionPrensernter = value;
            }
        }

        #region IDownloadOfOrderDetailPresenter 成员

        /// <summary>
        /// 启动订单下载器
        /// </summary>
        /// <returns>true 成功启动 false 没有任何启动</returns>
        public bool Start(string orderCodes, int shopId,bool autoCloseWindow, bool downloadInvoice,out int downloadNum)
        {
            // Reset on every call so a previous dialog's count and started flag don't carry into
            // this one.
            _downloadNum = 0;
            _isStart = false;
            if (downloadInvoice)//下载串码
            {
                // The choice is persisted as the string "true" or "false" under
                // Download/DownloadInvoice/DownloadInvoiceValue.
                ToolServer.ConfigData.SetUserConfig("Download", "DownloadInvoice", "DownloadInvoiceValue", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("Download", "DownloadInvoice", "DownloadInvoiceValue", "false");
            }
            
            var enableShops = _downloadOfOrderDetailService.GetShop();
            // The shop list, the condition control and shopId go to the view together; shopId is
            // the shop to preselect.
            View.InitialView(enableShops, OrderConditionPrensernter.DisplayView, shopId);
            // Order codes reach the view only in auto-close mode; otherwise orderCodes is ignored.
            if (autoCloseWindow)
            {
                View.InitOrderCodes(orderCodes, autoCloseWindow);
            }
            View.HiddenProgressBar();
            // Modal: the out value and return value below are read only after the dialog closes,
            // so they include everything the event handlers did meanwhile.
            View.ShowDialog(); 
            downloadNum = _downloadNum;
            return _isStart;
        }

        /// <summary>
        /// 停止订单下载
        /// </summary>
        public void Stop()
        {
            // Stopping is left entirely to the service.
            _downloadOfOrderDetailService.Stop();
        }
        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Works on the field directly, not View, so no view is created just to be disposed.
            _downloadOfOrderDetailView.Dispose();
            _downloadOfOrderDetailView = null;
        }

        #endregion
        /// <summary>
        /// 下载订单工作
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            // Marked as started before the count query, so Start reports true even if this query
            // fails.
            _isStart = true;
            int totalPage=0;
            // totalPage is filled by the service through ref; only TotalResults is used here.
            DownloadMessage message = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity,ref totalPage);
            if (message.IsOk == false)
            {
                // On failure the finish is reported with zero successes and zero failures, which
                // also sets _downloadNum to 0.
                _downloadOfOrderDetailService_DownloadEnded(0, 0);
                return;
            }
            // The bar's maximum is the order total, e.g. TotalResults "250" becomes 250 after
            // DataConvert.ToInt.
            View.InitialProgressBar("正在下载订单", DataConvert.ToInt(message.TotalResults), 0);//初始化进度条
            // Progress and completion from this call come back through the service events
            // subscribed in the constructor.
            message = _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);

        }

        /// <summary>
        /// 下载淘宝订单工作
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity,ref int totalPage,int NowNum ,int AllNum)
        {
            // Unlike the other overload, this one leaves _downloadNum unchanged and returns the
            // count result to the caller.
            _isStart = true;
            DownloadMessage message = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity, ref totalPage);
            if (message.IsOk == false)
            {
                //下载失败，不能弹提示
                _downloadOfOrderDetailService_DownloadEnded(message,0, totalPage,NowNum,AllNum);
                return message;
            }
            // Success and failure both go to the same 5-argument end handler with failCount 0; the
            // early return above only ends the method sooner.
            _downloadOfOrderDetailService_DownloadEnded(message, 0, totalPage, NowNum, AllNum);
            return message;
        }




        /// <summary>
        /// 订单下载完成的信息
        /// </summary>
        /// <param name="message">订单下载的结果</param>
        /// <param name="failCount">订单下载失败的数量</param>
        private void _downloadOfOrderDetailService_DownloadEnded(DownloadMessage message, int failCount, int totalPage, int NowNum, int AllNum)
        {

            // isReload below is true whenever TaobaoFailCode holds any non-empty value.
            string taobaoCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "TaobaoFailCode", "TaobaoCode", "");
            bool isReload = false;
            if (string.IsNullOrEmpty(taobaoCode))
            {
                isReload = false;
            }
            else
            {
                isReload = true;
            }

            // AllNum 1 shows the finish at once. In a batch, e.g. NowNum 2 of AllNum 3, nothing is
            // shown until NowNum reaches 3.
            if (AllNum == 1)//AllNum=1表示单个，=2表示批量
            {
                View.DownloadFinish(DataConvert.ToInt(message.SuceesTotal), DataConvert.ToInt(message.TotalResults), failCount, isReload);
            }
            else
            {
                if (NowNum == AllNum)//当前遍历到的位置
                {
                    View.DownloadFinish(DataConvert.ToInt(message.SuceesTotal), DataConvert.ToInt(message.TotalResults), failCount, isReload);
                }
            }
            // Usage statistics are uploaded on every call, even when the finish isn't shown; the
            // total is SuceesTotal plus failCount.
            ToolServer.RenrafenData.UploadFunDataNum("OrderPrint", "下载订单数量", (DataConvert.ToInt(message.SuceesTotal) + failCount), DataConvert.ToInt(message.SuceesTotal), failCount, DateTime.Now);

        }
        /// <summary>
        /// 订单下载完成的信息
        /// </summary>
        /// <param name="successCount">订单下载成功的数量</param>
        /// <param name="failCount">订单下载失败的数量</param>
        private void _downloadOfOrderDetailService_DownloadEnded(int successCount, int failCount)
        {
            // Overwrites, rather than adds to, any count the progress handlers accumulated.
            _downloadNum = successCount;
            // Same rule as the other end handler: any non-empty TaobaoFailCode value makes
            // isReload true.
            string taobaoCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "TaobaoFailCode", "TaobaoCode", "");
            bool isReload = false;
            if (string.IsNullOrEmpty(taobaoCode))
            {
                isReload = false;
            }
            else
            {
                isReload = true;
            }
            View.DownloadFinish(successCount, failCount,isReload);
            ToolServer.RenrafenData.UploadFunDataNum("OrderPrint", "下载订单数量", (successCount + failCount), successCount, failCount, DateTime.Now);

        }
        /// <summary>
        /// 订单下载进度
        /// </summary>
        /// <param name="downloadedCount">已下载的订单数量</param>
        /// <param name="sucCount">成功的数量</param>
        /// <param name="downloadProgressInfo">订单进度文件的描述</param>
        private void _downloadOfOrderDetailService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Overwrites the count, so sucCount is taken as a running total.
            _downloadNum = sucCount;
            View.SetCurrentProgress(downloadedCount, downloadProgressInfo);
        }
        /// <summary>
        /// 订单下载进度
        /// </summary>
        /// <param name="downloadedCount">已下载的订单数量</param>
        /// <param name="sucCount">成功的数量</param>
        /// <param name="downloadProgressInfo">订单进度文件的描述</param>
        private void _downloadOfOrderDetailService_ProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo, int totalpage)
        {
            // Adds, so sucCount is taken per page, e.g. pages reporting 20 and 15 successes leave
            // 35.
            _downloadNum += sucCount;
            View.SetCurrentProgress(page, pageSize, downloadedCount, downloadProgressInfo, totalpage);
        }
        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="count"></param>
        private void _downloadOfOrderDetailService_InitProgressBared(int count)
        {
            // The service sets the bar's maximum here; the current value starts at 0.
            View.InitialProgressBar("正在下载订单", count, 0);//初始化进度条
        }
       
        /// <summary>
        /// 检查条件是否合法
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            return OrderConditionPrensernter.Check();
        }
       
        /// <summary>
        /// 新建店铺
        /// </summary>
        public void CreateNewShop()
        {
            // The shop list before adding, kept so the new shop can be found afterwards.
            IList<BeanWithImg> beans = _downloadOfOrderDetailService.GetShop();
            // Adding is limited to systems 1 and 2; if nothing was added, the view isn't
            // refreshed.
            if (!ToolServer.ShopData.AddNewShopBySys(new int[] { 1, 2 }))
            {
                return;
            }
            
            IList<BeanWithImg> newBeans = _downloadOfOrderDetailService.GetShop();
            BeanWithImg newBean = new BeanWithImg();
            bool alreadyListed = false;//true表示已经存在
            // Takes the first shop in the new list whose Value matches no old shop, e.g. old {3,5}
            // and new {3,5,8} select 8.
            foreach (BeanWithImg img in newBeans)
            {
                alreadyListed = false; 
                for (int i = 0; i < beans.Count; i++)
                {
                    if (img.Value == beans[i].Value)
                    {
                        alreadyListed = true;
                        break;
                    }
                }
                if (alreadyListed == false)
                {
                    newBean = img;
                    break;
                }
            }
            if (newBean != null)
            {
                // The refreshed list is bound and the new shop's Value, converted to int, becomes
                // the selection.
                View.RefreshShop(newBeans, DataConvert.ToInt(newBean.Value));
            }
            else
            {
                View.RefreshShop(newBeans, 0);
            }
        }

        /// <summary>
        /// 获取下载条件
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderConditionEntity GetConditionValue(int shopId)
        {
            // The shop id is mapped to the shop's Sysid, which is what the condition view needs to
            // build its entity.
            var shop =   _downloadOfOrderDetailService.GetShop(shopId);
            return OrderConditionPrensernter.GetConditionValue(shop.Sysid);
        }
    }
}
