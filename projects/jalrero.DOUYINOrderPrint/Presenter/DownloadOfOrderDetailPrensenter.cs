/*
 * Runs the order download dialog and reports how many orders were downloaded. The constructor
 * subscribes to the service's progress and end events and registers the service with the base
 * class. Start resets the counters, fills the view with shops and the condition panels of the
 * order condition presenter, and shows the dialog modally. It then returns whether a download was
 * started and passes out the downloaded count. While the dialog is open, the view calls
 * DownLoadOfOrderDetail, which sizes the progress bar from the total count before downloading. The
 * service events then advance the bar, total the successes, and finally tell the view and upload
 * statistics.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPrensenter : CommonBasePresenter, IDownloadOfOrderDetailPresenter
    {
        private IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        /// <summary>
        /// Reset by Start and raised by each progress event, then overwritten with successCount by
        /// the end event.
        /// </summary>
        private int _downloadNum;
        /// <summary>
        /// Set true as soon as DownLoadOfOrderDetail is called, even when the count request fails
        /// or the total is zero.
        /// </summary>
        private bool _isStart { get; set; }

        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            // The handlers are attached once per presenter and both use View, which creates the
            // form if it does not exist yet.
            _downloadOfOrderDetailService.ProgressChanged += new DownloadDetailProgressChanged(_downloadOfOrderDetailService_ProgressChanged);
            _downloadOfOrderDetailService.DownloadEnded += new DownloadOrderEnded(_downloadOfOrderDetailService_DownloadEnded);
            RegisterService(_downloadOfOrderDetailService);
        }

        private DownloadOfOrderDetailView _downloadOfOrderDetailView;

        public DownloadOfOrderDetailView View
        {
            get
            {
                if (_downloadOfOrderDetailView == null)
                {
                    _downloadOfOrderDetailView = new DownloadOfOrderDetailView();
                    // This view exposes its presenter through a property named Prensernter.
                    _downloadOfOrderDetailView.Prensernter = this;
                }
                return _downloadOfOrderDetailView;
            }
            set { _downloadOfOrderDetailView = value; }
        }

        private IOrderConditionPrensernter _orderConditionPrensernter;
        /// <summary>
        /// 实例订单条件
        /// </summary>
        public IOrderConditionPrensernter OrderConditionPrensernter
        {
            get
            {
                if (_orderConditionPrensernter == null)
                {
                    // Fetched from ObjectGetter on first use and kept for the presenter's
                    // lifetime.
                    _orderConditionPrensernter = ObjectGetter.GetPresenter<IOrderConditionPrensernter>();
                }
                return _orderConditionPrensernter;
            }
            set { _orderConditionPrensernter = value; }
        }

        public bool Start(string orderCodes, int shopId, bool autoCloseWindow, int orderType, out int downloadNum)
        {
            // Both values are reset before showing, so reusing the presenter does not report an
            // earlier run.
            _downloadNum = 0;
            _isStart = false;
            var shopList = _downloadOfOrderDetailService.GetShop();
            View.InitialView(shopList, OrderConditionPrensernter.DisplayView, OrderConditionPrensernter.DisplayDistrView, shopId);
            View.InitOrderCodes(orderCodes, autoCloseWindow, orderType);
            // The progress bar stays hidden until a download actually begins.
            View.HiddenProgressBar();
            View.ShowDialog();
            // ShowDialog blocks, so these values are read only after the dialog has closed.
            downloadNum = this._downloadNum;
            return _isStart;
        }

        public void Stop()
        {
            this._downloadOfOrderDetailService.Stop();
        }

        public void Dispose()
        {
            _downloadOfOrderDetailView.Dispose();
            _downloadOfOrderDetailView = null;
        }

        /// <summary>
        /// 下载订单详情信息
        /// </summary>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            _isStart = true;
            long totalResult = 0;
            //获取订单的总数
            var downloadMessage = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);
            // On a failed count the bar is zeroed and the end handler runs with 0 and 0. The
            // method does not return here, so the failed message still goes through the steps
            // below.
            if (!downloadMessage.IsOk)
            {
                View.InitialProgressBar("正在下载订单", 0, 0);
                _downloadOfOrderDetailService_DownloadEnded(0, 0);
            }
            //此时的下载数为接口返回的总数
            totalResult = downloadMessage.TotalResults;
            // A download runs only when the converted total is above zero; otherwise the count
            // message itself is returned.
            if (DataConvert.ToInt(downloadMessage.TotalResults) > 0)
            {
                //初始化进度条
                View.InitialProgressBar("正在下载订单", DataConvert.ToInt(downloadMessage.TotalResults), 0);
                 // After this, the returned TotalResults is treated as the success count by the
                 // lines below.
                 downloadMessage = _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
            }
            //设置成功下载数
            downloadMessage.SuceesTotal = downloadMessage.TotalResults;
            //此时取原始的下载数
            downloadMessage.TotalResults = totalResult;
            return downloadMessage;
        }

        /// <summary>
        /// 当下载订单列表成功时
        /// </summary>
        private void _downloadOfOrderDetailService_DownloadEnded(int successCount, int failCount)
        {
            // Replaces the sum built up by progress events with the service's final success count.
            _downloadNum = successCount;
            bool isNotCustomerServiceFail = false;
            // A non-empty stored MELLEDORFailCode makes the finish view treat failures as not caused
            // by customer service.
            if (string.IsNullOrEmpty(ConfigData.GetUserConfig("AppConfig", "MELLEDORFailCode", "MELLEDORCode", "")))
            {
                isNotCustomerServiceFail = false;
            }
            else
            {
                isNotCustomerServiceFail = true;
            }
            // The view is told before statistics are uploaded; the total uploaded is successCount
            // plus failCount, e.g. 7 plus 3 gives 10.
            View.DownloadFinish(successCount, failCount, isNotCustomerServiceFail);
            //上传大战略数据
            RenrafenData.UploadFunDataNum("DOUYINOrderPrint", "下载订单数量", successCount + failCount, successCount, failCount, DateTime.Now);
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="page">页码</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="downloadedCount">下载成功的数量</param>
        /// <param name="sucCount">成功数</param>
        private void _downloadOfOrderDetailService_ProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Adds each page's successes, e.g. pages with 40 and 38 successes give 78, until the
            // end event overwrites the value.
            this._downloadNum += sucCount;
            View.SetCurrentProgress(page, pagesize, downloadedCount, downloadProgressInfo);

        }

        /// <summary>
        /// true:退款与分流订单窗口
        /// false：订单窗口
        /// </summary>
        public bool Check(bool isDownLoadDistrOrder)
        {
            // The flag selects which of the condition presenter's two validations runs.
            if (isDownLoadDistrOrder)
            {
                return OrderConditionPrensernter.DistrCheck();
            }
            else
            {
                return OrderConditionPrensernter.Check();
            }
        }

        /// <summary>
        /// 弹出授权 创建新的店铺
        /// </summary>
        public void CreateNewShop()
        {
            // The shop list is captured before authorisation so the newly added shop can be told
            // apart afterwards.
            IList<BeanWithImg> oldbeanWithImg = _downloadOfOrderDetailService.GetShop(); 
            // When no shop was added, the method returns without refreshing the view.
            if (!ShopData.AddNewShopBySys(new int[] { SysHelper.CurrSysId }))
            {
                return;
            }
            IList<BeanWithImg> beanWithImg = _downloadOfOrderDetailService.GetShop();            
            BeanWithImg newBeanWithImg = new BeanWithImg();
            bool isNew = false;
            // Looks for the first shop whose Value is missing from the earlier list; isNew is true
            // when the shop matched an earlier one.
            foreach (BeanWithImg item in beanWithImg)
            {
                isNew = false;
                for (int i = 0; i < oldbeanWithImg.Count; i++)
                {
                    if (item.Value == oldbeanWithImg[i].Value)
                    {
                        isNew = true;
                        break;
                    }
                }
                if (!isNew)
                {
                    newBeanWithImg = item;
                    break;
                }
            }
            if (newBeanWithImg != null)
            {
                View.RefreshShop(beanWithImg, DataConvert.ToInt(newBeanWithImg.Value));
            }
            else
            {
                View.RefreshShop(beanWithImg, 0);
            }
        }

        public OrderConditionEntity GetConditionValue(int shopId)
        {
            // The shop's Sysid picks which condition values the condition presenter returns.
            var shop = _downloadOfOrderDetailService.GetShop(shopId);
            return OrderConditionPrensernter.GetConditionValue(shop.Sysid);
        }

        public OrderConditionEntity GetDistrConditionValue()
        {
            return OrderConditionPrensernter.GetDistrConditionValue();
        }
    }
}
