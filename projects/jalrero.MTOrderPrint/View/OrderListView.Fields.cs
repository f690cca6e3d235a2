// OrderListView.Fields: the state fields of the main view that its halves in part 232 read and write but none declares (the part that held
// them is missing), with the types their uses give (as the same fields of the other order tools' main views), and StartShowPddUseCaiNiao,
// which the e-waybill prompt's timer starts: it shows the presenter's prompt (UserCaiNiaoShow) on the view's thread.
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;

namespace jalrero.MTOrderPrint.View
{
    public partial class OrderListView
    {
        /// <summary>
        /// 当前选中订单的详情
        /// </summary>
        public static OrderAndProductDetailEntity preOrderEntity;

        private int _orderId;
        private int _sysId;
        private int _pageNum;
        private int _pageSize;
        private int _pageCount;
        private int _orderCount;
        private int _totoalCount;
        private int _monthCount;
        private bool _isTurnPage = false;
        private bool _isUnite;
        private bool _isPringRefund;
        private IList<Sys_shop> _shopList;
        private IList<Bean> _expressCompanyList;
        private System.Windows.Forms.Timer _timer;
        private System.Windows.Forms.Timer _timerStartPreferential;
        private ToolTip _toolTip;
        private Thread _thread;

        /// <summary>
        /// 显示开通电子面单的提示（定时器到点后在后台线程调用）
        /// </summary>
        private void StartShowPddUseCaiNiao()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(StartShowPddUseCaiNiao));
                return;
            }
            OrderListPresenter.UserCaiNiaoShow();
        }
    }
}
