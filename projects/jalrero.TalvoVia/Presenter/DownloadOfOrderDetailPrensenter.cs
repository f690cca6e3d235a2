/*
 * Drives the dialog that downloads order details for a shop. Start resets the counters, fills the
 * view with shops and the condition panel from the order-condition presenter, and blocks on the
 * modal dialog. The view calls DownLoadOfOrderDetail, which asks the service for the total so it
 * can size the progress bar and then begins the download. The service raises ProgressChanged and
 * DownloadEnded events, which update the view and the success count. Start reads that count and
 * the started flag after the dialog closes.
 */
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.Common;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.TalvoVia.Common;

namespace jalrero.TalvoVia.Presenter
{
    public class DownloadOfOrderDetailPrensenter : CommonBasePresenter,
                                                   IDownloadOfOrderDetailPresenter
    {

        #region 变量

        private IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        /// <summary>
        /// Set to false by Start and to true once a download is requested, so Start reports whether
        /// anything was attempted.
        /// </summary>
        private bool _isStart { get; set; }
        /// <summary>
        /// The latest success count, updated by both service events and returned through Start's
        /// out parameter.
        /// </summary>
        private int _downloadNum = 0;
        private DownloadOfOrderDetailView _downloadOfOrderDetailView = null;
        private IOrderConditionPrensernter _orderConditionPrensernter = null;

        #endregion

        #region 构造方法

        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            // The events are wired once in the constructor, so every download run by this service
            // reports back to this presenter.
            _downloadOfOrderDetailService.ProgressChanged += new DownloadDetailProgressChanged(_downloadOfOrderDetailService_ProgressChanged);
            _downloadOfOrderDetailService.DownloadEnded += new DownloadOrderEnded(_downloadOfOrderDetailService_DownloadEnded);
            RegisterService(_downloadOfOrderDetailService);
        }

        #endregion

        #region 属性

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
                    // The condition presenter is fetched from ObjectGetter on first use and reused
                    // afterwards.
                    _orderConditionPrensernter = ObjectGetter.GetPresenter<IOrderConditionPrensernter>();
                }
                return _orderConditionPrensernter;
            }
            set { _orderConditionPrensernter = value; }
        }

        #endregion

        #region IClosed成员

        public bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum)
        {
            _downloadNum = 0;
            _isStart = false;
            IList<BeanWithImg> shopList = _downloadOfOrderDetailService.GetShop();
            // The condition presenter's display view is embedded in this dialog together with the
            // shop list and the preselected shopId.
            this.View.InitialView(shopList, this.OrderConditionPrensernter.DisplayView, shopId);
            this.View.InitOrderCodes(orderCodes, autoCloseWindow);
            this.View.HiddenProgressBar();
            // The call blocks until the dialog closes, and any download events during that time
            // update _downloadNum and _isStart.
            this.View.ShowDialog();
            downloadNum = _downloadNum;
            return _isStart;
        }

        public void Stop()
        {
            _downloadOfOrderDetailService.Stop();
        }

        public void Dispose()
        {
            _downloadOfOrderDetailView.Dispose();
            _downloadOfOrderDetailView = null;
        }

        #endregion

        #region IDownloadOfOrderDetailPresenter 成员

        /// <summary>
        /// _isStart is set before the total is requested, so even a failed total query counts as a
        /// started download.
        /// </summary>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            _isStart = true;
            DownloadMessage message = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);
            if (!message.IsOk)
            {
                // If the total cannot be fetched, the finish path is run with zero successes and
                // zero failures so the view still shows a completed state.
                _downloadOfOrderDetailService_DownloadEnded(0, 0);
                return;
            }
            // The progress bar maximum is the server's reported total, converted to an int, and it
            // starts at 0.
            View.InitialProgressBar("正在下载订单", DataConvert.ToInt(message.TotalResults), 0);
            message = _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
        }


        private void _downloadOfOrderDetailService_DownloadEnded(int successCount, int failCount)
        {
            _downloadNum = successCount;
           // A non-empty failure code stored in user config makes the finish view show a link. An
           // empty or missing value hides it.
           string failCode= ConfigData.GetUserConfig("AppConfig", "PELRENIXFailCode", "PELRENIXCode", "");

            bool isShowLink = false;
            if (string.IsNullOrEmpty(failCode))
            {
                isShowLink = false;
            }
            else
            {
                isShowLink = true;
            }
            View.DownloadFinish(successCount, failCount,isShowLink);
            // The total reported is successCount plus failCount, so 8 successes and 2 failures
            // give 10.
            RenrafenData.UploadFunDataNum("TalvoVia", "下载订单数量", successCount + failCount, successCount, failCount, DateTime.Now);
        }

        /// <summary>
        /// Only the success count is kept. The processed count and text go straight to the progress
        /// bar.
        /// </summary>
        private void _downloadOfOrderDetailService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            _downloadNum = sucCount;
            View.SetCurrentProgress(downloadedCount, downloadProgressInfo);
        }

        #endregion

        #region IDownloadOfOrderDetailPresenter 成员

        /// <summary>
        /// 检查数据合法性
        /// </summary>
        /// <returns>false 数据不合法，true数据合法</returns>
        public bool Check()
        {
            return this.OrderConditionPrensernter.Check();
        }

        /// <summary>
        /// Lists the shops before and after the creation call so that the newly added shop can be
        /// found and selected.
        /// </summary>
        public void CreateNewShop()
        {
            IList<BeanWithImg> shopList = _downloadOfOrderDetailService.GetShop();

            // The new shop is added for the current system id only. If nothing was created, the
            // view is left unchanged.
            bool isCreate = ToolServer.ShopData.AddNewShopBySys(new int[]{(int)SysHelper.CurrSysId});
            if (!isCreate)
            {
                return;
            }
            IList<BeanWithImg> shopAfterList = _downloadOfOrderDetailService.GetShop();

            
            BeanWithImg newBean = new BeanWithImg();
            bool isFind=false;
            // Picks the first shop whose Value is not in the earlier list. For example, with {1,2}
            // before and {1,2,5} after, shop 5 is selected.
            foreach (BeanWithImg bean in shopAfterList)
            {
                isFind = false;
                for (int i = 0; i < shopList.Count; i++)
                {
                    if (bean.Value == shopList[i].Value)
                    {
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    newBean = bean;
                    break;
                }
            }
            
            if (newBean != null)
            {
                View.RefreshShop(shopAfterList, DataConvert.ToInt(newBean.Value));
            }
            else
            {
                View.RefreshShop(shopAfterList, 0); 
            }
        }

        /// <summary>
        /// The shop id is resolved to its system id, which the condition presenter needs to build
        /// the condition entity.
        /// </summary>
        public OrderConditionEntity GetConditionValue(int shopId)
        {
            Sys_shop sysShop = _downloadOfOrderDetailService.GetShop(shopId);
            return this.OrderConditionPrensernter.GetConditionValue(sysShop.Sysid);
        }

        #endregion
    }
}
