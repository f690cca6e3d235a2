// DownloadOfOrderDetailPresenter: the presenter of the order download dialog (DownloadOfOrderDetailView) that the order list's 下载订单 and
// 重新下载 open (OrderListPresenter.DownloadOrder: Start(orderCodes, shopId, refresh, out count)); no part of this tool holds it, written
// after the other order tools' download presenters (the JD tool's, projects/jalrero.JdOrderPrint) on this tool's download service
// (DownloadOfYZOrderDetailService, part 189) and its Youzan shops (sysId 22).
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPresenter : IDownloadOfOrderDetailPresenter, IPresenterBase
    {
        /// <summary>
        /// 有赞网店的系统ID
        /// </summary>
        public const int YouZSysId = 22;

        private readonly IDownloadBaseService _downloadService;
        private readonly IOrderListService _orderListService;
        private DownloadOfOrderDetailView _view;
        private bool _isStart;
        private int _downloadNum;

        public DownloadOfOrderDetailPresenter(IDownloadBaseService downloadService, IOrderListService orderListService)
        {
            _downloadService = downloadService;
            _orderListService = orderListService;
            _downloadService.ProgressChanged += OnProgressChanged;
            _downloadService.DownloadEnded += OnDownloadEnded;
        }

        public DownloadOfOrderDetailView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new DownloadOfOrderDetailView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        /// <summary>
        /// 打开下载窗口；给出订单号并只刷新这些订单时，直接按订单号下载后关闭
        /// </summary>
        public bool Start(string orderCodes, int shopId, bool onlyRefreshSelectedOrders, out int downloadNum)
        {
            _downloadNum = 0;
            _isStart = false;
            View.InitialView(_orderListService.GetShop(), shopId, orderCodes, onlyRefreshSelectedOrders);
            View.ShowDialog();
            downloadNum = _downloadNum;
            return _isStart;
        }

        /// <summary>
        /// 按条件下载订单，数量与进度报给窗口
        /// </summary>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            _isStart = true;
            _downloadNum = 0;
            _downloadService.ToolCode = Common.CommonData.ToolCode;
            DownloadMessage message = _downloadService.GetOrderTotalResults(orderConditionEntity);
            if (!message.IsOk)
            {
                View.DownloadFinish(0, 0, message.ErrorMessage);
                return message;
            }
            View.InitialProgressBar(DataConvert.ToInt(message.TotalResults));
            message = _downloadService.Download(orderConditionEntity);
            if (!message.IsOk)
            {
                View.DownloadFinish(_downloadNum, 0, message.ErrorMessage);
            }
            return message;
        }

        public void Stop()
        {
            _downloadService.Stop();
        }

        /// <summary>
        /// 添加有赞网店后刷新窗口的网店
        /// </summary>
        public void CreateNewShop()
        {
            if (ToolServer.ShopData.AddNewShopBySys(new int[] { YouZSysId }))
            {
                View.RefreshShop(_orderListService.GetShop());
            }
        }

        public void Dispose()
        {
            if (_view != null)
            {
                _view.Dispose();
                _view = null;
            }
        }

        private void OnProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            _downloadNum = sucCount;
            View.SetCurrentProgress(downloadedCount, downloadProgressInfo);
        }

        private void OnDownloadEnded(int successCount, int failCount)
        {
            _downloadNum = successCount;
            View.DownloadFinish(successCount, failCount, null);
        }
    }
}
