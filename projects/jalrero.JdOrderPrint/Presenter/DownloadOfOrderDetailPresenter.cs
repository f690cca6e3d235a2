// DownloadOfOrderDetailPresenter: the presenter of the order download dialog (DownloadOfOrderDetailView, part 105) that the order list's
// 下载京东订单 opens; no part of this tool holds it, written after the Taobao tool's DownloadOfOrderDetailPrensenter (part 164) on this
// tool's download service, with the download conditions in OrderConditionView.
using System.Collections.Generic;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPresenter : IDownloadOfOrderDetailPresenter, IPresenterBase
    {
        private readonly IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        private DownloadOfOrderDetailView _view;
        private readonly OrderConditionView _conditionView = new OrderConditionView();
        private bool _isStart;
        private int _downloadNum;

        public DownloadOfOrderDetailPresenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            _downloadOfOrderDetailService.ProgressChanged += OnProgressChanged;
            _downloadOfOrderDetailService.DownloadEnded += OnDownloadEnded;
        }

        public DownloadOfOrderDetailView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new DownloadOfOrderDetailView();
                    _view.Prensernter = this;
                }
                return _view;
            }
        }

        /// <summary>
        /// 打开下载窗口；给出订单号时只下载（刷新）这些订单并自动关闭
        /// </summary>
        public bool Start(string orderCodes, int shopId, bool onlyRefreshSelectedOrders, out int totalCount)
        {
            _downloadNum = 0;
            _isStart = false;
            View.InitialView(_downloadOfOrderDetailService.GetShop(), _conditionView, shopId);
            if (onlyRefreshSelectedOrders)
            {
                View.InitOrderCodes(orderCodes, onlyRefreshSelectedOrders);
            }
            View.HiddenProgressBar();
            View.ShowDialog();
            totalCount = _downloadNum;
            return _isStart;
        }

        public void Stop()
        {
            _downloadOfOrderDetailService.Stop();
        }

        public void Dispose()
        {
            if (_view != null)
            {
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// 在网店中下载符合条件的订单，数量与进度报给窗口
        /// </summary>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            _isStart = true;
            DownloadMessage message = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);
            if (!message.IsOk)
            {
                OnDownloadEnded(0, 0);
                return;
            }
            View.InitialProgressBar("正在下载订单", DataConvert.ToInt(message.TotalResults), 0);
            _downloadOfOrderDetailService.Download(orderConditionEntity);
        }

        public bool Check()
        {
            return _conditionView.Check();
        }

        /// <summary>
        /// 添加京东网店，并在窗口中选中新店
        /// </summary>
        public void CreateNewShop()
        {
            IList<BeanWithImg> beans = _downloadOfOrderDetailService.GetShop();
            if (!ToolServer.ShopData.AddNewShopBySys(new int[] { SysHelper.CurrSysId }))
            {
                return;
            }
            IList<BeanWithImg> newBeans = _downloadOfOrderDetailService.GetShop();
            BeanWithImg newBean = null;
            foreach (BeanWithImg img in newBeans)
            {
                bool exists = false;
                foreach (BeanWithImg old in beans)
                {
                    exists = exists || old.Value == img.Value;
                }
                if (!exists)
                {
                    newBean = img;
                    break;
                }
            }
            View.RefreshShop(newBeans, newBean == null ? 0 : DataConvert.ToInt(newBean.Value));
        }

        public OrderConditionEntity GetConditionValue(int shopId)
        {
            OrderConditionEntity condition = _conditionView.GetConditionValue();
            condition.ShopId = shopId;
            condition.SysId = SysHelper.CurrSysId;
            return condition;
        }

        private void OnProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            _downloadNum = sucCount;
            View.SetCurrentProgress(downloadedCount, downloadProgressInfo);
        }

        private void OnDownloadEnded(int successCount, int failCount)
        {
            _downloadNum = successCount;
            View.DownloadFinish(successCount, failCount, false);
        }
    }
}
