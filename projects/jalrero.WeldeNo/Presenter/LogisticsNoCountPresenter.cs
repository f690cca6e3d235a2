/*
 * Backs a modal dialog of logistics-number usage statistics. Start builds the view on demand, has
 * it load its data and shows it modally. The view then calls back here for the statistics list,
 * for a single record looked up by order code, and for the cancel dialog of a chosen record. All
 * data comes from the print-logistics service handed to the constructor, and the view and the
 * cancel presenter are created on first use and then cached in fields.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderCommon.Utils.View;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IView;
using jalrero.WeldeNo.View;
using Renrafen.ToolBox.Common;

namespace jalrero.WeldeNo.Presenter
{
    public class LogisticsNoCountPresenter : ILogisticsNoCountPresenter
    {
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private LogisticsNoCountView _logisticsNoCountView;
        private ICancelLogiscticsNoPresenter _cancelLogiscticsNoPresenter;

        public LogisticsNoCountPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService)
        {
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
        }


	    /// <summary>
	    /// Built on first read and wired back to this presenter, so the view's calls land here.
	    /// Assigning through the setter replaces the cached view, and assigning null makes the next
	    /// read build a new one.
	    /// </summary>
	    public LogisticsNoCountView LogisticsNoCountView
	    {
		    get
		    {
                if (_logisticsNoCountView == null)
                {
                    _logisticsNoCountView = new LogisticsNoCountView();
                    _logisticsNoCountView.Presenter = this;
                }

		        return _logisticsNoCountView;
		    }
		    set { _logisticsNoCountView = value; }
	    }

        public ICancelLogiscticsNoPresenter CancelLogiscticsNoPresenter
        {
            get
            {
                if (_cancelLogiscticsNoPresenter == null)
                {
                    // Resolved through ObjectGetter only when first needed, then reused for every
                    // later cancel request.
                    _cancelLogiscticsNoPresenter = ObjectGetter.GetPresenter<ICancelLogiscticsNoPresenter>();
                }
                return _cancelLogiscticsNoPresenter;
            }
        }

        public void Start()
        {
            // InitialData runs before ShowDialog so the view is filled when the modal dialog
            // appears, and ShowDialog blocks until the dialog closes.
            LogisticsNoCountView.InitialData();
            LogisticsNoCountView.ShowDialog();
        }

        /// <summary>
        ///获取物流单号使用统计数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_LogisticsNoCount> GetLogisticsNoCountList()
        {
            return _ordersPrintLogisticsSingleService.GetLogisticsNoCountList();
        }


        /// <summary>
        /// 弹出取消物流单选择弹窗
        /// </summary>
        /// <param name="count"></param>
        public void ShowLogistcsSelect(Bill_LogisticsNoCount count)
        {
            // Passes the selected statistics record unchanged to the cancel presenter's Start.
            CancelLogiscticsNoPresenter.Start(count);
        }

        /// <summary>
        /// 根据物流公司查找统计数据
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return
                _ordersPrintLogisticsSingleService.GetLogisticsNoCountByOrderCode(orderCode);

        }

 
    }
}
