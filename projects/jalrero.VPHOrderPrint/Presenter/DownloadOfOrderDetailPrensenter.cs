/*
 * Runs the modal dialog that downloads order details for a shop and reports how many succeeded.
 * Start resets its counters, fills the view with shops and the condition panel of a lazily
 * resolved condition presenter, and shows it modally. After the dialog closes, Start returns
 * whether a download began and the success count. While the dialog is open the view calls
 * DownLoadOfOrderDetail. The service reports progress and completion through events subscribed in
 * the constructor, and these update the count and the view. CreateNewShop lets the user add a shop
 * and then reselects the one that appeared.
 */
using System;
using System.Collections.Generic;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool; using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.VPHOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPrensenter : CommonBasePresenter, IDownloadOfOrderDetailPresenter
    {
        private IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        /// <summary>
        /// Set by DownLoadOfOrderDetail and reset by Start. It tells Start's caller whether a
        /// download was attempted in the dialog.
        /// </summary>
        private bool _isStart
        {
            get;
            set;
        }

        /// <summary>
        /// The latest success count from a progress or end event. Start reads it after the dialog
        /// closes.
        /// </summary>
        private int _downloadNum;

        private DownloadOfOrderDetailView _downloadOfOrderDetailView;
        private IOrderConditionPrensernter _orderConditionPrensernter;


        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            _downloadOfOrderDetailService.ProgressChanged += _downloadOfOrderDetailService_ProgressChanged;
            _downloadOfOrderDetailService.DownloadEnded += _downloadOfOrderDetailService_DownloadEnded;

            RegisterService(_downloadOfOrderDetailService);
        }
        public DownloadOfOrderDetailView View
        {
            get
            {
                if (_downloadOfOrderDetailView == null)
                {
                    _downloadOfOrderDetailView = new DownloadOfOrderDetailView();
                    _downloadOfOrderDetailView.Prensernter = this;
                }
                return _downloadOfOrderDetailView;
            }
            set { _downloadOfOrderDetailView = value; }
        }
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
            set { _orderConditionPrensernter = value; }
        }


        /// <summary>
        /// 开始 
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <param name="shopId"></param>
        /// <param name="autoCloseWindow">指定是否自动下载成功后关闭窗体</param>
        public bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum)
        {
            // Reset before showing, so values from an earlier run never reach the out parameter.
            _downloadNum = 0;
            _isStart = false;
            IList<BeanWithImg> platList = _downloadOfOrderDetailService.GetShop();

            // Embeds the condition presenter's display view, and shopId goes to the view along
            // with the shop list.
            View.InitialView(platList, OrderConditionPrensernter.DisplayView, shopId);
            View.InitOrderCodes(orderCodes, autoCloseWindow);
            View.HiddenProgressBar();
            View.ShowDialog();

            // ShowDialog blocks, so these values reflect whatever happened while the dialog was
            // open.
            downloadNum = _downloadNum;
            return _isStart;
        }
        public void Dispose()
        {
            _downloadOfOrderDetailView.Dispose();
            _downloadOfOrderDetailView = null;
        }
        /// <summary>
        ///  下载的方法
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            // Marked before the total query, so a failed query still counts as an attempt.
            _isStart = true;
            DownloadMessage message = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);

            // When the total cannot be fetched, the end handler is called directly with zero
            // counts. The view still finishes and zero is reported.
            if (!message.IsOk)
            {
                _downloadOfOrderDetailService_DownloadEnded(0, 0);
                return;
            }

            // The bar ranges from 0 to the total reported by the service.
            View.InitialProgressBar("正在下载订单", DataConvert.ToInt(message.TotalResults), 0);

            message = _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
        }

        /// <summary>
        /// Stores the success count and reports the totals. For example, 8 successes and 2 failures
        /// upload 10, 8 and 2.
        /// </summary>
        private void _downloadOfOrderDetailService_DownloadEnded(int successCount, int failCount)
        {
            _downloadNum = successCount;
            string vphFailCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "VPHFailCode", "VPHCode", "");
            // The extra finish buttons are enabled only when a failure code is stored in user
            // configuration.
            bool btns = false;
            if (string.IsNullOrEmpty(vphFailCode))
            {
                btns = false;
            }
            else
            {
                btns = true;
            }
            View.DownloadFinish(successCount, failCount, btns);
            Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("VPHOrderPrint", "下载订单数量", successCount + failCount, successCount, failCount, DateTime.Now);
        }

        /// <summary>
        /// Each event replaces the stored count, so the last event wins, while downloadedCount
        /// drives the bar.
        /// </summary>
        private void _downloadOfOrderDetailService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            _downloadNum = sucCount;
            View.SetCurrentProgress(downloadedCount, downloadProgressInfo);
        }
        /// <summary>
        /// 检测客户端输入是否合法
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            // Validation is delegated entirely to the condition presenter.
            return OrderConditionPrensernter.Check();

        }
        /// <summary>
        /// 符合条件的新增店铺
        /// </summary>
        public void CreateNewShop()
        {
            // The shop list is captured before and after the add so the new shop can be found by
            // comparing Value.
            IList<BeanWithImg> oldShops = _downloadOfOrderDetailService.GetShop();

            // Returns when the add reports false, leaving the view unchanged.
            bool res = ShopData.AddNewShopBySys(new int[] { ((int)ShopType.VipShop) });
            if (!res)
            {
                return;
            }
            IList<BeanWithImg> newShops = _downloadOfOrderDetailService.GetShop();
            BeanWithImg shop = new BeanWithImg();
            bool flag = false;
            // Picks the first new shop whose Value matches none of the old ones. For example, old
            // values 1 and 2 with new values 1, 2 and 5 selects 5. If none differs, shop keeps the
            // blank instance created above.
            for (int i = 0, j = newShops.Count; i < j; i++)
            {
                flag = false;
                for (int k = 0, m = oldShops.Count; k < m; k++)
                {
                    if (newShops[i].Value == oldShops[k].Value)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    shop = newShops[i];
                    break;
                }
            }
            if (shop != null)
            {
                View.RefreshShop(newShops, DataConvert.ToInt(shop.Value));
            }
            else
            {
                View.RefreshShop(newShops, 0);
            }
        }

        /// <summary>
        /// Looks up the shop record by id, then asks the condition presenter for conditions keyed
        /// by its Sysid.
        /// </summary>
        public OrderConditionEntity GetConditionValue(int shopId)
        {
            Sys_shop shop = _downloadOfOrderDetailService.GetShop(shopId);
            return OrderConditionPrensernter.GetConditionValue(shop.Sysid);
        }
    }

}
