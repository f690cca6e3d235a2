// DownloadOfOrderDetailPrensenter: the presenter of the purchase-order download dialog (DownloadOfOrderDetailView); no part of this tool holds it,
// written after the Taobao tool's copy (projects/jalrero.OrderPrint/Presenter/DownloadOfOrderDetailPrensenter.cs) for this tool's download service and view.
using System;
using System.Collections.Generic;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.Presenter
{
    public class DownloadOfOrderDetailPrensenter : IDownloadOfOrderDetailPresenter
    {
        private readonly IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        private DownloadOfOrderDetailView _downloadOfOrderDetailView;
        private IOrderConditionPrensernter _orderConditionPrensernter;
        private bool _isStart;
        private int _downloadNum;

        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            _downloadOfOrderDetailService.ProgressChanged += _downloadOfOrderDetailService_ProgressChanged;
            _downloadOfOrderDetailService.DownloadEnded += _downloadOfOrderDetailService_DownloadEnded;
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
        }

        /// <summary>
        /// 启动采购单下载器
        /// </summary>
        /// <returns>true 已开始下载 false 没有下载</returns>
        public bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum, bool isDaixiao)
        {
            _downloadNum = 0;
            _isStart = false;
            View.InitialView(_downloadOfOrderDetailService.GetShop(), OrderConditionPrensernter.DisplayView, shopId);
            View.InitOrderCodes(orderCodes, autoCloseWindow, isDaixiao);
            View.HiddenProgressBar();
            View.ShowDialog();
            downloadNum = _downloadNum;
            return _isStart;
        }

        public void Stop()
        {
            _downloadOfOrderDetailService.Stop();
        }

        /// <summary>
        /// 下载采购单
        /// </summary>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            _isStart = true;
            DownloadMessage message = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);
            if (message.IsOk == false)
            {
                _downloadOfOrderDetailService_DownloadEnded(0, 0);
                return;
            }
            View.InitialProgressBar("正在下载采购单", DataConvert.ToInt(message.TotalResults), 0);
            _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
        }

        private void _downloadOfOrderDetailService_DownloadEnded(int successCount, int failCount)
        {
            _downloadNum = successCount;
            bool flag = !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiGouFailCode", "CaiGouCode", ""));
            View.DownloadFinish(successCount, failCount, flag);
        }

        private void _downloadOfOrderDetailService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            _downloadNum = sucCount;
            View.SetCurrentProgress(downloadedCount, downloadProgressInfo);
        }

        public bool Check()
        {
            return OrderConditionPrensernter.Check();
        }

        /// <summary>
        /// 新建网店：添加后选中新加的网店
        /// </summary>
        public void CreateNewShop()
        {
            IList<BeanWithImg> beans = _downloadOfOrderDetailService.GetShop();
            if (!ToolServer.ShopData.AddNewShopBySys(new int[] { 11 }))
            {
                return;
            }
            IList<BeanWithImg> newBeans = _downloadOfOrderDetailService.GetShop();
            int newShopId = 0;
            foreach (BeanWithImg img in newBeans)
            {
                bool exists = false;
                foreach (BeanWithImg old in beans)
                {
                    if (img.Value == old.Value)
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    newShopId = DataConvert.ToInt(img.Value);
                    break;
                }
            }
            View.RefreshShop(newBeans, newShopId);
        }

        public OrderConditionEntity GetConditionValue(int shopId)
        {
            var shop = _downloadOfOrderDetailService.GetShop(shopId);
            return OrderConditionPrensernter.GetConditionValue(shop.Sysid);
        }
    }
}
