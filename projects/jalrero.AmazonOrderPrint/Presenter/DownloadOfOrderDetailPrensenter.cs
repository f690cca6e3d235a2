/*
 * Runs a modal order-download dialog. Start fills it with shops and the order-condition view,
 * shows it, and after it closes reports whether a download was begun and how many orders
 * succeeded. DownLoadOfOrderDetail counts the matching orders, sets up the progress bar and starts
 * the service download. The service's ProgressChanged and DownloadEnded events then update the
 * dialog and the success count. _isStart and _downloadNum are reset at each Start and written by
 * these handlers while the dialog is open.
 */
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Windows.Forms;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPrensenter : CommonBasePresenter, IDownloadOfOrderDetailPresenter
    {
        IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        /// <summary>
        /// Set to true once a download is requested, even if counting the orders then fails.
        /// </summary>
        private bool _isStart { get; set; }
        private int _downloadNum;

        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            // Subscribed once in the constructor, so these handlers serve every later Start on
            // this instance.
            _downloadOfOrderDetailService.ProgressChanged += _downloadOfOrderDetailService_ProgressChanged;
            _downloadOfOrderDetailService.DownloadEnded += _downloadOfOrderDetailService_DownloadEnded;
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
                    // Gives the new dialog a reference to this presenter; a view assigned through
                    // the setter gets no such link.
                    _downloadOfOrderDetailView.Prensernter = this;
                }
                return _downloadOfOrderDetailView;
            }
            set { _downloadOfOrderDetailView = value; }
        }

        private IOrderConditionPrensernter _orderConditionPrensernter;

        public IOrderConditionPrensernter OrderConditionPrensernter
        {
            get
            {
                if (_orderConditionPrensernter== null)
                {
                    _orderConditionPrensernter = ObjectGetter.GetPresenter<IOrderConditionPrensernter>();
                }
                return _orderConditionPrensernter;
            }
            set { _orderConditionPrensernter = value; }
        }

        public bool Start(string orderCodes, int shopId, bool autoCloseWindow,out int downloadNum)
        {
            // Reset before the dialog is shown so results from an earlier session are not reported
            // again.
            _downloadNum = 0;
            _isStart = false;
            //获取店铺信息
            var datasource = _downloadOfOrderDetailService.GetShop();
            View.InitialView(datasource, OrderConditionPrensernter.DisplayView, shopId);
            View.InitOrderCodes(orderCodes, autoCloseWindow); //新添加，用于WebService
            View.HiddenProgressBar();
            // ShowDialog blocks until the dialog closes, so the values read below hold whatever
            // the handlers recorded in the meantime.
            View.ShowDialog();
            downloadNum = _downloadNum;
            return _isStart;
        }

        public void Stop()
        {
            _downloadOfOrderDetailService.Stop();
        }
        public void Dispose()
        {
            // The view is disposed and cleared so the next read of View builds a fresh dialog.
            _downloadOfOrderDetailView.Dispose();
            _downloadOfOrderDetailView = null;
        }
        /// <summary>
        /// 下载订单明细
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            _isStart = true;
            //获取订单数量
            var message = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);
            // If the order count cannot be obtained, the end handler runs with zero successes and
            // failures, so the dialog still finishes and a zero usage record is sent.
            if (!message.IsOk)
            {
                _downloadOfOrderDetailService_DownloadEnded(0, 0);
                return;
            }

            View.InitialProgressBar("正在下载订单",
                DataConvert.ToInt(message.TotalResults), 0);

            //开始下载
            message = _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
        }

        /// <summary>
        /// 数据下载完成后，关闭窗体
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void _downloadOfOrderDetailService_DownloadEnded(int successCount, int failCount)
        {
            _downloadNum = successCount;
            var filterOrderCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "AmazonFailCode", "AmazonCode", "");
            var isShowFailView = false;
            // A non-empty AmazonCode value stored under AmazonFailCode is what turns on the
            // failed-order view in DownloadFinish.
            if (string.IsNullOrEmpty(filterOrderCode))
            {
                isShowFailView = false;
            }
            else
            {
                isShowFailView = true;
            }
            View.DownloadFinish(successCount, failCount, isShowFailView);
            // Reports the total attempted along with each count; for example, 8 successes and 2
            // failures send 10, 8 and 2.
            Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("AmazonOrderPrint", "下载订单数量", successCount + failCount, successCount, failCount, DateTime.Now);
        }

        private void _downloadOfOrderDetailService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Keeps the success count current, so a dialog closed mid-download still reports the
            // orders completed so far.
            _downloadNum = sucCount;
            View.SetCurrentProgress(downloadedCount, downloadProgressInfo);
        }

        /// <summary>
        /// 下载前的验证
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
            // The shop list from before the add, used to find the new shop by its Value.
            var sources = _downloadOfOrderDetailService.GetShop();
            var success = Renrafen.ToolBox.Tool.ToolServer.ShopData.AddNewShopBySys(new int[] { 5 });
            if (!success)
            {
                return;
            }
            var newSources = _downloadOfOrderDetailService.GetShop();
            BeanWithImg newBean = new BeanWithImg();
            var hasItem = false;
            foreach (var newSource in newSources)
            {
                hasItem = false;
                for (int i = 0; i < sources.Count; i++)
                {
                    if (newSource.Value == sources[i].Value)
                    {
                        hasItem = true;
                        break;
                    }
                }

                // The first shop whose Value is absent from the earlier list is taken as the new
                // one; for example, old values 1,2 and new values 1,2,7 pick 7.
                if (!hasItem)
                {
                    newBean = newSource;
                    break;
                }
            }

            // newBean starts as a new instance, so when no new shop is found its default Value is
            // converted and used as the selection.
            if (newBean != null)
            {
                View.RefreshShop(newSources, DataConvert.ToInt(newBean.Value));
            }
            else
            {
                View.RefreshShop(newSources, 0);
            }
        }

        /// <summary>
        /// 获取订单明细查询的值，预留。
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderConditionEntity GetConditionValue(int shopId)
        {
            var shop = _downloadOfOrderDetailService.GetShop(shopId);
            // The condition presenter receives the shop's Sysid, not the shop id that was passed
            // in.
            return OrderConditionPrensernter.GetConditionValue(shop.Sysid);
        }
    }
}
