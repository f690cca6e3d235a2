/*
 * Drives a modal dialog that downloads order details for one shop. Start fills the view with
 * shops, the hosted condition control and order codes, then blocks in ShowDialog while the view
 * calls back into DownLoadOfOrderDetail, Check, GetConditionValue and CreateNewShop. The service
 * reports through the two events subscribed in the constructor: ProgressChanged moves the progress
 * bar and keeps the running success count, and DownloadEnded shows the result and uploads usage
 * counts. _downloadNum and _isStart are reset at the start of each Start and read back once the
 * dialog closes, so they describe that one session.
 */
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    using Common;
   

    public class DownloadOfOrderDetailPrensenter : CommonBasePresenter, IDownloadOfOrderDetailPresenter
    {
        

        #region 变量
        private IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        /// <summary>
        /// Successful downloads in the current session; each progress and end event overwrites it,
        /// and Start returns it through its out parameter.
        /// </summary>
        int _downloadNum = 0;
        private DownloadOfOrderDetailView _downloadOfOrderDetailView;
        IOrderConditionPrensernter _orderConditionPrensernter;
        /// <summary>
        /// Set to true once the view actually requests a download, so Start's result tells a run
        /// download apart from a dialog closed without one.
        /// </summary>
        private bool _isStart { get; set; }

        #endregion

        #region 构造
        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            _downloadOfOrderDetailService.ProgressChanged += new DownloadDetailProgressChanged(_downloadOfOrderDetailService_ProgressChanged);
            _downloadOfOrderDetailService.DownloadEnded += new DownloadOrderEnded(_downloadOfOrderDetailService_DownloadEnded);
             
            this.RegisterService(_downloadOfOrderDetailService);
        }



        #endregion

        #region Property
        public DownloadOfOrderDetailView View
        {
            get
            {
                // Built on first use and linked back to this presenter, so the view can call
                // Check, GetConditionValue and the download methods.
                if (_downloadOfOrderDetailView == null)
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

        public IOrderConditionPrensernter OrderConditionPrensernter
        {
            get
            {
  
                if (_orderConditionPrensernter == null)
                {
                    // Resolved from the shared object getter on first use and reused afterwards;
                    // Start embeds its DisplayView in this dialog.
                    _orderConditionPrensernter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IOrderConditionPrensernter>();
                }
                return _orderConditionPrensernter;

            }
            set { _orderConditionPrensernter = value; }
        }
        #endregion

        #region function

        public bool Start(string orderCodes,int shopId, bool autoCloseWindow,out int downloadNum)
        {
            // Both are reset so that results from an earlier session don't carry into this one.
            _downloadNum = 0;
            _isStart = false;

            IList<BeanWithImg> sysShops = _downloadOfOrderDetailService.GetShop();
            // shopId preselects a shop in the list, and the condition control is hosted inside
            // this view.
            View.InitialView(sysShops,OrderConditionPrensernter.DisplayView, shopId);

            this.View.InitOrderCodes(orderCodes, autoCloseWindow);
            View.HiddenProgressBar();
          
          

           
            // Blocks until the dialog closes; downloads and their events run during this call, so
            // _downloadNum and _isStart hold their final values afterwards.
            View.ShowDialog();  
            downloadNum = _downloadNum;
            return _isStart;

           
        }

        public void Stop()
        {
             _downloadOfOrderDetailService.Stop();
        }

        //释放
        public void Dispose()
        {
            _downloadOfOrderDetailView.Dispose();
            _downloadOfOrderDetailView = null;
        }

        public void DownLoadOfOrderDetail(DbEntity.ViewEntity.OrderConditionEntity orderConditionEntity)
        {
            // Set before the count query, so Start returns true even when nothing is found.
            _isStart = true;

            DbEntity.ViewEntity.DownloadMessage message = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);
          

            // A failed query or zero results ends the session as 0 successes and 0 failures
            // without calling DownloadOrderDetail, so the view still gets its finish notification.
            if (!message.IsOk || message.TotalResults < 1)
            {
                this._downloadOfOrderDetailService_DownloadEnded(0, 0);
                return;
            }

            // The bar runs from 0 to the total; for example, 37 orders give a 37-step bar that
            // SetCurrentProgress advances with downloadedCount.
            this.View.InitialProgressBar("正在下载订单", DataConvert.ToInt(message.TotalResults), 0);
            message = _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
        }

        private void _downloadOfOrderDetailService_DownloadEnded(int successCount, int failCount)
        {
            // The final success count replaces whatever the progress events stored.
            _downloadNum = successCount;

            // badMsg is true only when the user configuration holds a non-empty fail code, and it
            // is passed to the view with the counts.
            string failCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "IxvonexFailCode","IxvonexCode","");
            bool badMsg = false;
            if (string.IsNullOrEmpty(failCode))
            {
                badMsg = false;
            }
            else
            {
                badMsg = true;
            }
            this.View.DownloadFinish(successCount, failCount,badMsg);

            // Records usage with total = successCount + failCount; for example, 8 succeeded and 2
            // failed upload 10, 8 and 2.
            Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("AliC2MOrderPrint", "下载订单数量", successCount + failCount, successCount, failCount, DateTime.Now);
        }

        private void _downloadOfOrderDetailService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Keeps the running success count, so a dialog closed mid-download still reports what
            // has succeeded so far.
            _downloadNum = sucCount;
            this.View.SetCurrentProgress(downloadedCount, downloadProgressInfo);
        }

        /// <summary>
        /// 检测条件，承接 OrderConditionPrensernter 的检查方法
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            return this.OrderConditionPrensernter.Check();
        }

        public void CreateNewShop()
        {
            // Snapshot of the shops before adding, used below to find which shop is new.
            IList<BeanWithImg> shops = _downloadOfOrderDetailService.GetShop();
            // If adding fails, the method returns and the view's shop list is left as it was.
            bool addSuccess = ToolServer.ShopData.AddNewShopBySys(new int[] { 51});
            if (!addSuccess)
            {

                return;
            }


            IList<BeanWithImg> newshops = _downloadOfOrderDetailService.GetShop();


            BeanWithImg newAdd = new BeanWithImg();
            bool flag = false;
            // Picks the first shop in the new list whose Value is not in the old list; for
            // example, old values {3,5} and new {3,5,8} select 8.
            foreach (BeanWithImg shop in newshops)
            {
                flag = false;
                for (int i = 0; i < shops.Count; i++)
                {
                    if (shop.Value == shops[i].Value)
                    {
                        flag = true;
                        break;
                    }

                }
                if (!flag)
                {
                    newAdd = shop;
                    break;


                }
            }

            // RefreshShop gets the new list and the id of the added shop to select.
            if (newAdd != null)
            {
                this.View.RefreshShop(newshops, DataConvert.ToInt(newAdd.Value));
            }
            else
            {
                this.View.RefreshShop(newshops, 0);
            }

        }

        /// <summary>
        /// 获取条件界面的值
        /// 承接orderConditionPresener的相应方法
        /// </summary>
        /// <returns></returns>
        public DbEntity.ViewEntity.OrderConditionEntity GetConditionValue(int shopId)
        {
            // Turns the shop id into its system id, which the condition view takes.
            var sysShop=_downloadOfOrderDetailService.GetShop(shopId);
            return OrderConditionPrensernter.GetConditionValue(sysShop.Sysid);
        }

        #endregion





       
    }
}
