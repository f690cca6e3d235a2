/*
 * Drives the order download dialog. It fills the view with the shops from the service, embeds the
 * order-condition control supplied by IOrderConditionPrensernter, and runs the download when the
 * view asks for it. The service reports back through three events subscribed in the constructor:
 * one resizes the progress bar, one advances it, and one at the end shows the result and uploads
 * usage counts. Start and these callbacks share _downloadNum and _isStart; Start resets both
 * before showing the modal dialog and reads them after it closes. CreateNewShop lets the user add
 * a shop and then selects the one that appeared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Presenter
{
    /// <summary>
    /// 下载订单的PRENSENTER，包含订单的条件查询PRENSERTER，下载的界面
    /// </summary>
    public class DownloadOfOrderDetailPrensenter : CommonBasePresenter, IDownloadOfOrderDetailPresenter
    {
        private IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        /// <summary>
        /// Set to true when a download begins in DownLoadOfOrderDetail. Start returns it, so false
        /// means the dialog closed without a download being started.
        /// </summary>
        private bool _isStart { get; set; }
        /// <summary>
        /// Count of successfully downloaded orders. ProgressChanged adds to it page by page, and
        /// DownloadEnded replaces it with the final success count.
        /// </summary>
        private int _downloadNum;

        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService
            downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            // The subscriptions are made here, before any view exists, so every progress or end
            // notification the service raises while the dialog is open reaches the handlers below,
            // and each handler works through View.
            _downloadOfOrderDetailService.ProgressChanged += _downloadOfOrderDetailService_ProgressChanged;
            _downloadOfOrderDetailService.DownloadEnded += _downloadOfOrderDetailService_DownloadEnded;
            _downloadOfOrderDetailService.InitProgressBared +=
                new InitProgressBar(_downloadOfOrderDetailService_InitProgressBared);
            RegisterService(downloadOfOrderDetailService);
        }

        private DownloadOfOrderDetailView _downloadOfOrderDetailView;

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

        private IOrderConditionPrensernter _orderConditionPrensernter;

        /// <summary>
        /// Resolved through ObjectGetter on first use and then cached. Its DisplayView control is
        /// embedded in the download view, and Check and GetConditionValue read from that same
        /// instance.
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
            set { _orderConditionPrensernter = value; }
        }
        /// <summary>
        /// 开始进行处理的过程
        /// </summary>
        /// <param name="orderCodes">订单的编号</param>
        /// <param name="shopId">店铺的ID</param>
        /// <param name="autoCloseWindow">下载完毕是否关闭窗体</param>
        /// <param name="downloadNum">下载成功的数量</param>
        /// <returns>是否下载成功</returns>
        public bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum)
        {
            // Both values are reset on every call, so results from an earlier dialog do not carry
            // into this one.
            _downloadNum = 0;
            _isStart = false;
            IList<BeanWithImg> result = _downloadOfOrderDetailService.GetShop();
            View.InitialView(result, OrderConditionPrensernter.DisplayView, shopId);
            View.InitOrderCodes(orderCodes, autoCloseWindow);
            View.HiddenProgressBar();
            // ShowDialog blocks while the user works, and the download and its callbacks run
            // during this call. The out value and the return value are therefore read only after
            // the dialog closes.
            View.ShowDialog();
            downloadNum = _downloadNum;
            return _isStart;
        }

        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            _downloadOfOrderDetailService.Stop();
        }

        public void Dispose()
        {
            _downloadOfOrderDetailView.Dispose();
            _downloadOfOrderDetailView = null;
        }

        /// <summary>
        /// 下载订单详细信息
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            // The bar starts with a maximum of 50; the InitProgressBared handler can later reset
            // it to the count the service reports.
            View.InitialProgressBar("正在下载订单", 50, 0);
            _isStart = true;
            DownloadMessage message = _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
            // The end handler is called directly with the counts from the message. For example, 10
            // total results with 7 successes reports 7 succeeded and 3 failed, and sets
            // _downloadNum to 7.
            _downloadOfOrderDetailService_DownloadEnded(DataConvert.ToInt(message.SuceesTotal), DataConvert.ToInt(message.TotalResults) - DataConvert.ToInt(message.SuceesTotal));
            return message;
        }

        /// <summary>
        /// 下载完成后的事件
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void _downloadOfOrderDetailService_DownloadEnded(int successCount, int failCount)
        {
            _downloadNum = successCount;
            string failCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KSFailCode", "KSCode", "");
            bool message = false;
            // A non-empty KSFailCode entry in the user config turns on the flag passed to
            // DownloadFinish; a missing or empty entry leaves it off.
            if (string.IsNullOrEmpty(failCode))
            {
                message = false;
            }
            else
            {
                message = true;
            }
            View.DownloadFinish(successCount, failCount, message);
            // The uploaded total is success plus fail, so the 7/3 example reports 10.
            ToolServer.RenrafenData.UploadFunDataNum("KSOrderPrint", "下载订单数量", (successCount + failCount),
                successCount, failCount, DateTime.Now);
        }

        private void _downloadOfOrderDetailService_ProgressChanged(int page, int pagesize, int downloadedCount, int sucCount, string
            downloadProgressInfo)
        {
            // Per-page success counts add up while the download runs; the end handler later
            // replaces the sum with the final success count.
            _downloadNum += sucCount;
            View.SetCurrentProgress(page, pagesize, downloadedCount, downloadProgressInfo);
        }
        void _downloadOfOrderDetailService_InitProgressBared(int count)
        {
            View.InitialProgressBar("正在下载订单", count, 0);
        }

        public bool Check()
        {
            return OrderConditionPrensernter.Check();
        }

        public void CreateNewShop()
        {
            // The shop list is captured before the add, so the new entry can be found afterwards
            // by comparing Value fields.
            var oldswop = _downloadOfOrderDetailService.GetShop();
            bool isadd = ToolServer.ShopData.AddNewShopBySys(new[] { SysHelper.CurrSysId });
            // If nothing was added, the method returns and the view is left as it was.
            if (isadd == false)
                return;
            IList<BeanWithImg> nweshop = _downloadOfOrderDetailService.GetShop();
            BeanWithImg newone = new BeanWithImg();
            bool isgetit = false;
            // Each shop in the new list is checked against every old one, and the first shop whose
            // Value matches none of them is taken as the added shop. For example, old values 1 and
            // 2 and new values 1, 2 and 5 select 5.
            foreach (var p in nweshop)
            {
                isgetit = false;
                for (int i = 0; i < oldswop.Count; i++)
                {
                    if (p.Value == oldswop[i].Value)
                    {
                        isgetit = true;
                        break;
                    }
                }
                if (!isgetit)
                {
                    newone = p;
                    break;
                }
            }
            if (newone != null)
            {
                // The view gets the full new list and the id of the shop to select.
                View.RefreshShop(nweshop, DataConvert.ToInt(newone.Value));
            }
            else
                View.RefreshShop(nweshop, 0);
        }

        public OrderConditionEntity GetConditionValue(int shopId)
        {
            var shopEntity = _downloadOfOrderDetailService.GetShop(shopId);
          // The shop id is turned into that shop's system id before the condition control is
          // asked, so the conditions are built for that shop's system id.
          return  OrderConditionPrensernter.GetConditionValue(shopEntity.Sysid);
        }
    }
}
