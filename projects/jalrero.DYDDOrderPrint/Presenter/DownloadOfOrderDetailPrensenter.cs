/*
 * Runs the order-download dialog and reports progress and results. The constructor subscribes to
 * the service's progress, end and progress-bar setup events and registers the service with the
 * base class. Start resets the counter and the start flag, fills the view with shops and the
 * district condition view, and shows the dialog modally. While the dialog is open, the view calls
 * DownLoadOfOrderDetail, CreateNewShop, Check and the condition getters. Progress events add to
 * _downloadNum, and once the dialog closes Start returns whether a download was requested, along
 * with the summed success count.
 */
using System;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.Common;

namespace jalrero.DYDDOrderPrint.Presenter
{
    /// <summary>
    /// 	下载订单明细_Prensernter层
    /// </summary>
    public class DownloadOfOrderDetailPrensenter : CommonBasePresenter, IDownloadOfOrderDetailPresenter
    {
        private IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        private IOrderListService _orderListService;
        /// <summary>
        /// Sum of successful downloads reported by progress events during the current Start
        /// session.
        /// </summary>
        private int _downloadNum;
        private DownloadOfOrderDetailView _downloadOfOrderDetailView;

        private IOrderConditionPrensernter _orderConditionPrensernter;

        /// <summary>
        /// Set to true when the view requests a download, and returned by Start after the dialog
        /// closes.
        /// </summary>
        private Boolean _isStart { get; set; }

        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService,IOrderListService orderListService)
        {
            _orderListService = orderListService;
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            // These handlers update whichever view this presenter holds at the moment the service
            // raises each event.
            _downloadOfOrderDetailService.ProgressChanged += _downloadOfOrderDetailService_ProgressChanged;
            _downloadOfOrderDetailService.DownloadEnded += _downloadOfOrderDetailService_DownloadEnded;
            _downloadOfOrderDetailService.InitProgressBared += _downloadOfOrderDetailService_InitProgressBared;

            RegisterService(_downloadOfOrderDetailService);
        }

        public DownloadOfOrderDetailView View
        {
            get {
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
            get {
                if (_orderConditionPrensernter == null)
                {
                    _orderConditionPrensernter = ObjectGetter.GetPresenter<IOrderConditionPrensernter>();
                }
                return _orderConditionPrensernter; 
            }
            set { _orderConditionPrensernter = value; }
        }

        public Boolean Start(String orderCodes, Int32 shopId, Boolean autoCloseWindow, String shopCode,out int downloadNum)
        {
            // Reset on each Start, so every dialog session reports only its own downloads.
            _downloadNum = 0;
            _isStart = false;
            IList<BeanWithImg> shopList = _downloadOfOrderDetailService.GetShop();          
            View.InitialView(shopList, OrderConditionPrensernter.DisplayDistrView, shopId, shopCode);
             View.InitOrderCodes(orderCodes, autoCloseWindow);
            View.HiddenProgressBar();
            View.ShowDialog();

            // This is read after ShowDialog returns, so it covers every progress event raised
            // while the dialog was open.
            downloadNum = _downloadNum;

            return _isStart;
        }

        public void Stop()
        {
            _downloadOfOrderDetailService.Stop();
        }

        public void Dispose()
        {           
            // Dispose expects the view to exist, since it is disposed without a null check.
            _downloadOfOrderDetailView.Dispose();
            _downloadOfOrderDetailView = null;
        }
        /// <summary>
        /// 根据view界面传来的实体，下载订单明细
        /// </summary>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            _isStart = true;
            // Whether the total-count request succeeds or not, the end handler runs with failCount
            // 0, so the view receives the totals from this message at once.
            DownloadMessage message = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);           
            if (!message.IsOk)
            {              
                _downloadOfOrderDetailService_DownloadEnded(message, 0);
                return;
            }
            _downloadOfOrderDetailService_DownloadEnded(message, 0);
        }

        void _downloadOfOrderDetailService_DownloadEnded(DownloadMessage message, int failCount)
        {
            // Failed order codes are kept in the user config; any non-empty value (the default is
            // "") means failed orders exist.
            string failedOrderCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "DYDDFailCode", "DYDDCode", "");
            bool isHaveFailedOrders = false;
            if(string.IsNullOrEmpty(failedOrderCode))
            {
                isHaveFailedOrders = false;
            }
            else
            {
                isHaveFailedOrders = true;
            }
            View.DownloadFinish(DataConvert.ToInt(message.SuceesTotal) , DataConvert.ToInt(message.TotalResults), failCount, isHaveFailedOrders);
            // Usage is reported as total, success and fail counts; for example, SuceesTotal "8"
            // with failCount 2 reports 10, 8 and 2.
            ToolServer.RenrafenData.UploadFunDataNum("DYDDOrderPrint", "下载订单数量",DataConvert.ToInt(message.SuceesTotal)+failCount , 
              DataConvert.ToInt(message.SuceesTotal) ,failCount , DateTime.Now);
 
        }

        void _downloadOfOrderDetailService_ProgressChanged(int page,int pagesize,int downloadedCount,int sucCount, string downloadProgressInfo)
        {
            // For example, two progress events reporting 50 and 30 successes leave _downloadNum at
            // 80.
            _downloadNum += sucCount;
            View.SetCurrentProgress(page, pagesize, downloadedCount, downloadProgressInfo);
        }

        void _downloadOfOrderDetailService_InitProgressBared(int count)
        {
            View.InitialProgressBar("正在下载订单",count,0);
        }

        public Boolean Check()
        {
            return OrderConditionPrensernter.DistrCheck();
        }

        public void CreateNewShop()
        {
            // The shop list is taken before the add so that the new shop can be found by
            // comparison; the method returns if AddNewShopBySys returns false.
            IList<BeanWithImg> shopList = _downloadOfOrderDetailService.GetShop();

            if (!ToolServer.ShopData.AddNewShopBySys
                (new int[] {SysHelper.CurrSysId})) return;

            IList<BeanWithImg> currentShopList = _downloadOfOrderDetailService.GetShop();
            BeanWithImg newShop = new BeanWithImg();
            Boolean find = false;
            // Selects the first current shop whose Value is missing from the earlier list; with
            // {1,2} before and {1,2,5} after, shop 5 is preselected.
            foreach (BeanWithImg shop in currentShopList)
            {
                find = false;
                for (int i = 0; i < shopList.Count; i++)
                {
                    if (shop.Value == shopList[i].Value)
                    {
                        find = true;
                        break;
                    }
                }
                if (!find)
                {
                    newShop = shop;
                    break;
                }
            }
            if (newShop != null)
            {
                View.RefreshShop(currentShopList, DataConvert.ToInt(newShop.Value));
            }
            else
            {
                View.RefreshShop(currentShopList, 0);
            }
        }

        public OrderConditionEntity GetConditionValue(int shopId)
        {
            // The shop's Sysid selects which condition values the condition presenter returns.
            Sys_shop shop = _downloadOfOrderDetailService.GetShop(shopId);
            return OrderConditionPrensernter.GetConditionValue(shop.Sysid);
        }

        public OrderConditionEntity GetDistrConditionValue()
        {
            return OrderConditionPrensernter.GetDistrConditionValue();
        }


        public IList<DbEntity.Bill_MallMaskShop> GetMallMaskShop()
        {
            
            // Mall mask shops come straight from the order list service.
            return _orderListService.GetMallMaskShop();
        }
    }
}
