// DownloadOfOrderDetailPresenter: the presenter of the order download dialog (DownloadOfOrderDetailView, part 242) that the order list opens;
// no part of this tool holds it, written after the Kuaishou and Douyin tools' DownloadOfOrderDetailPrensenter (parts 222, 205): the shops and
// the condition panel (OrderConditionPrensernter), the download through DownloadOfOrderDetailService on the dialog's worker thread, its
// progress and its end on the dialog's own thread (the failed order codes that the download keeps under ELMDDFailCode let the dialog download them again).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPresenter : IDownloadOfOrderDetailPresenter, IPresenterBase
    {
        private readonly IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        private DownloadOfOrderDetailView _view;
        private IOrderConditionPrensernter _orderConditionPrensernter;
        private int _downloadNum;

        public DownloadOfOrderDetailPresenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            _downloadOfOrderDetailService.ProgressChanged += (page, pageSize, downloadedCount, sucCount, info) => OnView(() => View.SetCurrentProgress(page, pageSize, downloadedCount, info));
            _downloadOfOrderDetailService.InitProgressBared += count => OnView(() => View.InitialProgressBar("正在下载订单", count, 0));
        }

        private DownloadOfOrderDetailView View
        {
            get
            {
                if (_view == null || _view.IsDisposed)
                {
                    _view = new DownloadOfOrderDetailView();
                    _view.Prensernter = this;
                }
                return _view;
            }
        }

        /// <summary>
        /// 在下载窗口的界面线程上更新它（下载在窗口的工作线程中进行）
        /// </summary>
        private void OnView(MethodInvoker update)
        {
            if (View.IsHandleCreated && View.InvokeRequired)
            {
                View.Invoke(update);
            }
            else
            {
                update();
            }
        }

        private IOrderConditionPrensernter OrderConditionPrensernter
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
        /// 打开下载窗口（给了订单号时按订单号下载），关闭后返回下载成功的订单数
        /// </summary>
        public int Start(string orderCodes, int shopId, bool autoCloseWindow)
        {
            _downloadNum = 0;
            View.InitialView(_downloadOfOrderDetailService.GetShop(), OrderConditionPrensernter.DisplayView, shopId);
            View.InitOrderCodes(orderCodes, autoCloseWindow);
            View.HiddenProgressBar();
            View.ShowDialog();
            return _downloadNum;
        }

        public bool Check()
        {
            return OrderConditionPrensernter.Check();
        }

        public OrderConditionEntity GetConditionValue(int shopId)
        {
            return OrderConditionPrensernter.GetConditionValue(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 下载一个网店的订单：先取总数，再下载，然后报告结果（在下载窗口的工作线程中运行）
        /// </summary>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            OnView(() => View.InitialProgressBar("正在下载订单", 50, 0));
            int total = 0;
            if (!orderConditionEntity.IsSearchByCode)
            {
                total = DataConvert.ToInt(_downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity).TotalResults);
            }
            DownloadMessage message = _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
            int success = DataConvert.ToInt(message.SuceesTotal);
            total = System.Math.Max(total, DataConvert.ToInt(message.TotalResults));
            _downloadNum += success;
            bool failed = !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "ELMDDFailCode", "ELMDDCode", ""));
            OnView(() => View.DownloadFinish(success, total, total - success, failed));
        }

        public void Stop()
        {
            _downloadOfOrderDetailService.Stop();
        }

        /// <summary>
        /// 添加饿了么网店，选中新加的网店
        /// </summary>
        public void CreateNewShop()
        {
            IList<BeanWithImg> before = _downloadOfOrderDetailService.GetShop();
            if (!ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId))
            {
                return;
            }
            IList<BeanWithImg> after = _downloadOfOrderDetailService.GetShop();
            BeanWithImg newShop = null;
            foreach (BeanWithImg shop in after)
            {
                bool known = false;
                foreach (BeanWithImg old in before)
                {
                    known = known || old.Value == shop.Value;
                }
                if (!known)
                {
                    newShop = shop;
                    break;
                }
            }
            View.RefreshShop(after, newShop == null ? 0 : DataConvert.ToInt(newShop.Value));
        }
    }
}
