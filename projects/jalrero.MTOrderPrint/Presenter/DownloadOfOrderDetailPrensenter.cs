/*
 * Drives the modal order-download dialog. Start fills the view with shops and order codes, shows
 * it modally, and after it closes reports how many orders were downloaded and whether a download
 * began. The injected service raises progress, progress-bar and end events, and the constructor
 * wires them to private handlers. Those handlers forward each event to the view, and the end
 * handler also uploads usage counts through RenrafenData. _downloadNum and _isStart are shared
 * between the handlers and Start, so Start resets them first and reads them last.
 */
using System;
using System.Collections.Generic;
using jalrero.MTOrderPrint.IService;
using Renrafen.CommonUtil;
using jalrero.MTOrderPrint.View;

using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.DbEntity;




namespace jalrero.MTOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPrensenter : CommonBasePresenter, IDownloadOfOrderDetailPresenter
    {
        #region 事件及成员变量

        IDownloadOfOrderDetailService _downloadOfOrderDetailService;       //下载服务
        private bool _isStart { set; get; }                                 //是否已经开始下载
        /// <summary>
        /// Sum of sucCount from every progress event since the last Start; Start copies it into its
        /// out parameter.
        /// </summary>
        private int _downloadNum = 0;                                       //已下载数量
        DownloadOfOrderDetailView _downloadOfOrderDetailView;             //界面视图

        #endregion

        #region 初始化
        /// <summary>
        /// 初始化下载服务
        /// </summary>
        /// <param name="downloadOfOrderDetailService">下载服务</param>
        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            // Handlers are attached once per presenter instance, so later events reach whichever
            // view the View property holds at that moment.
            _downloadOfOrderDetailService.ProgressChanged += new DownloadDetailProgressChanged(_downloadOfOrderDetailService_ProgressChanged);
            _downloadOfOrderDetailService.DownloadEnded += new DownloadOrderEnded(_downloadOfOrderDetailService_DownloadEnded);
            _downloadOfOrderDetailService.InitProgressBared += new InitProgressBar(_downloadOfOrderDetailService_InitProgressBared);

            RegisterService(_downloadOfOrderDetailService);
        }

        public DownloadOfOrderDetailView View
        {
            get
            {
                if (_downloadOfOrderDetailView == null)
                {
                    // Created on first use and created again after Dispose clears the field; the
                    // back-reference lets the view call into this presenter.
                    _downloadOfOrderDetailView = new DownloadOfOrderDetailView();
                    _downloadOfOrderDetailView.Prensernter = this;
                }
                return _downloadOfOrderDetailView;
            }
            set { _downloadOfOrderDetailView = value; }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 订单条件Prensenter
        /// </summary>
        IOrderConditionPrensernter _orderConditionPrensernter;
        public IOrderConditionPrensernter OrderConditionPrensernter
        {
            get
            {
                if (_orderConditionPrensernter == null)
                {
                    // Resolved through ObjectGetter only when first needed, unless a caller has
                    // already supplied one through the setter.
                    _orderConditionPrensernter = ObjectGetter.GetPresenter<IOrderConditionPrensernter>();
                }
                return _orderConditionPrensernter;
            }
            set { _orderConditionPrensernter = value; }
        }
        #endregion

        #region IDownloadOfOrderDetailPresenter 成员

        /// <summary>
        /// 下载订单详细信息
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum)
        {
            // Both values are reset here because the same presenter can run Start many times.
            _downloadNum = 0;
            _isStart = false;
            IList<Renrafen.CommonUtil.BeanWithImg> listShop = _downloadOfOrderDetailService.GetShop();
            // The view gets the shop list, the condition presenter's DisplayView and the shopId
            // passed in.
            this.View.InitialView(listShop, this.OrderConditionPrensernter.DisplayView, shopId);
            this.View.InitOrderCodes(orderCodes, autoCloseWindow);
            this.View.HiddenProgressBar();
            // ShowDialog blocks until the dialog closes, so the values read below include
            // everything the handlers and DownLoadOfOrderDetail recorded while it was open.
            this.View.ShowDialog();
            downloadNum = _downloadNum;
            // True once DownLoadOfOrderDetail has run during this dialog, whether or not that
            // download succeeded.
            return _isStart;
        }

        public void Stop()
        {
            _downloadOfOrderDetailService.Stop();
        }

        public void Dispose()
        { 
            // Clearing the field makes the next View access build a fresh dialog.
            _downloadOfOrderDetailView.Dispose();
            _downloadOfOrderDetailView = null;            
        }

        #endregion

        #region 下载订单详细信息

        /// <summary>
        /// 下载订单详细信息
        /// </summary>
        /// <param name="orderConditionEntity">订单下载条件</param>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {            
            // Set before the query, so Start reports a started download even when the result is an
            // error.
            _isStart = true;
            DownloadMessage downloadMessage = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);            
            //判断下载错误信息
            if (!downloadMessage.IsOk)
            {
                // Both outcomes end through the end handler with a fail count of 0, and the
                // message's own totals go to the view.
                _downloadOfOrderDetailService_DownloadEnded(downloadMessage, 0);
                return;
            }
            _downloadOfOrderDetailService_DownloadEnded(downloadMessage, 0);
          
        }

        /// <summary>
        /// 下载订单结束事件
        /// </summary>
        /// <param name="message">信息</param>
        /// <param name="failCount">失败数量</param>
        private void _downloadOfOrderDetailService_DownloadEnded(DownloadMessage message, int failCount)
        {
            // Only emptiness matters here. A non-empty MTCode value under MTFailCode makes
            // isShowPDDAppKey true, while the empty default gives false.
            string pddAppKey = ConfigData.GetUserConfig("AppConfig", "MTFailCode", "MTCode", "");
            bool isShowPDDAppKey = false;
            if (string.IsNullOrEmpty(pddAppKey))
            {
                isShowPDDAppKey = false;
            }
            else
            {
                isShowPDDAppKey = true;
            }
            this.View.DownloadFinish(DataConvert.ToInt(message.SuceesTotal), DataConvert.ToInt(message.TotalResults),failCount, isShowPDDAppKey);
            // The first count is successes plus failures. For example, SuceesTotal "8" with
            // failCount 2 uploads 10, 8 and 2.
            RenrafenData.UploadFunDataNum("MTOrderPrint", "下载订单数量",DataConvert.ToInt(message.SuceesTotal)+failCount, DataConvert.ToInt(message.SuceesTotal), failCount, DateTime.Now);
        }

        /// <summary>
        /// 当下载进度发生改变时
        /// </summary>
        /// <param name="page">当前页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="downloadedCount">已下载数量</param>
        /// <param name="downloadProgressInfo">下载信息</param>
        private void _downloadOfOrderDetailService_ProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // Accumulates rather than replaces. For example, events with sucCount 20 and then 15
            // leave _downloadNum at 35.
            _downloadNum += sucCount;
            this.View.SetCurrentProgress(page, pageSize, downloadedCount, downloadProgressInfo);
        }

        private void _downloadOfOrderDetailService_InitProgressBared(int count)
        {
            this.View.InitialProgressBar("正在下载订单", count, 0);
        }
        #endregion

        public bool Check()
        {
            return this.OrderConditionPrensernter.Check();
        }
        /// <summary>
        /// 新建店铺
        /// </summary>
        public void CreateNewShop()
        {
            // The shop list is captured before adding, so the newly added shop can be found by
            // difference.
            IList<Renrafen.CommonUtil.BeanWithImg> listCurrShop = _downloadOfOrderDetailService.GetShop();
            bool isSuccess = ShopData.AddNewShopBySys(new []{49});
            if (!isSuccess) return;
            IList<Renrafen.CommonUtil.BeanWithImg> listShop = _downloadOfOrderDetailService.GetShop();
            BeanWithImg beanWithImg = new BeanWithImg();
            bool isfound = false;
            // Picks the first shop whose Value does not occur in the earlier list. Each list is
            // compared by Value with ==, and the loop stops at the first match.
            foreach(BeanWithImg tBean in listShop)
            {
                isfound = false;
                for (int i = 0; i < listCurrShop.Count; i++)
                {
                    if (tBean.Value == listCurrShop[i].Value)
                    {
                        isfound = true;
                        break;
                    }
                }
                if (!isfound)
                {
                    beanWithImg = tBean;
                    break;
                }
            }

            if (beanWithImg != null)
                this.View.RefreshShop(listShop, DataConvert.ToInt(beanWithImg.Value));
            else
                this.View.RefreshShop(listShop, 0);
        }
        /// <summary>
        /// 获取订单条件
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderConditionEntity GetConditionValue(int shopId)
        {
            Sys_shop shop = _downloadOfOrderDetailService.GetShop(shopId);
            // The condition presenter receives the shop's Sysid, looked up from shopId, not the
            // shopId itself.
            return this.OrderConditionPrensernter.GetConditionValue(shop.Sysid);
        }
    }
}
