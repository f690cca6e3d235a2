// DownloadOfOrderDetailPrensenter: the order download dialog's presenter (下载订单) that OrderListPresenter opens; no part of this tool holds it,
// written after the Pinduoduo factory tool's copy (part 171) for this tool's DownloadOfOrderDetailView and its Pinduoduo download service
// (DownloadOfPDDOrderDetailService, registered by the name PDD).
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPrensenter : IDownloadOfOrderDetailPresenter
    {
        private IDownloadBaseService _downloadService;
        private IOrderListService _orderListService;
        private bool _isStart;
        private int _downloadNum;
        private DownloadOfOrderDetailView _downloadOfOrderDetailView;
        private IOrderConditionPrensernter _orderConditionPrensernter;

        public DownloadOfOrderDetailPrensenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
            _downloadService = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.PDD.ToString());
            _downloadService.ProgressChanged += new DownloadDetailProgressChanged(DownloadService_ProgressChanged);
            _downloadService.InitProgressBared += new InitProgressBar(DownloadService_InitProgressBared);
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
        /// 打开下载窗口，返回是否开始过下载，downloadNum为下载成功的订单数
        /// </summary>
        public bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum)
        {
            _downloadNum = 0;
            _isStart = false;
            View.InitOrderCodes(orderCodes, autoCloseWindow);
            View.InitialView(_orderListService.GetShop(), OrderConditionPrensernter.DisplayView, shopId);
            View.HiddenProgressBar();
            View.ShowDialog();
            downloadNum = _downloadNum;
            return _isStart;
        }

        public bool Start(string orderCodes, int shopId, bool autoCloseWindow, bool downloadInvoice, out int downloadNum)
        {
            return Start(orderCodes, shopId, autoCloseWindow, out downloadNum);
        }

        public void Stop()
        {
            _downloadService.Stop();
        }

        public void Dispose()
        {
            if (_downloadOfOrderDetailView != null)
            {
                _downloadOfOrderDetailView.Dispose();
                _downloadOfOrderDetailView = null;
            }
        }

        /// <summary>
        /// 按条件下载一个网店的订单
        /// </summary>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            _isStart = true;
            _downloadService.Download(orderConditionEntity);
            DownloadMessage message = _downloadService.GetOrderTotalResults(orderConditionEntity);
            _downloadNum += DataConvert.ToInt(message.SuceesTotal);
            // the end of the shop's download: the window says so and gives its buttons back (下载失败订单 while failed codes are kept), as the
            // factory tool's presenter reports it
            bool hasFailCodes = !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDFailCode", "PDDCode", ""));
            View.DownloadFinish(DataConvert.ToInt(message.SuceesTotal), DataConvert.ToInt(message.TotalResults), 0, hasFailCodes);
            return message;
        }

        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity, ref int totalPage, int NowNum, int AllNum)
        {
            return DownLoadOfOrderDetail(orderConditionEntity);
        }

        public bool Check()
        {
            return OrderConditionPrensernter.Check();
        }

        /// <summary>
        /// 添加拼多多网店，添加后选中新网店
        /// </summary>
        public void CreateNewShop()
        {
            IList<BeanWithImg> itemList = _orderListService.GetShop();
            if (!ToolServer.ShopData.AddNewShopBySys(new int[] { (int)SubSystemType.PDD }))
            {
                return;
            }
            IList<BeanWithImg> itemListNew = _orderListService.GetShop();
            BeanWithImg itemNew = itemListNew.FirstOrDefault(item => !itemList.Any(old => old.Value == item.Value));
            View.RefreshShop(itemListNew, itemNew == null ? 0 : DataConvert.ToInt(itemNew.Value));
        }

        public OrderConditionEntity GetConditionValue(int shopId)
        {
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            return OrderConditionPrensernter.GetConditionValue(shop.Sysid);
        }

        private void DownloadService_ProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            View.SetCurrentProgress(page, pageSize, downloadedCount, downloadProgressInfo);
        }

        private void DownloadService_InitProgressBared(int count)
        {
            View.InitialProgressBar("正在下载订单", count, 0);
        }
    }
}
