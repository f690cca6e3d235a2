/*
 * Presents logistics-number count records for one platform id. It builds its dialog view on first
 * use, links the view back to itself, and answers the view's paging, lookup and delete requests by
 * passing them straight to the injected service. Start loads the data for the given sysId and then
 * blocks in ShowDialog. Selecting a record hands it to a separately resolved cancel presenter. The
 * bulk delete runs through a progress-bar helper that calls back into DeleteOrder.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Jalrero.OrderCommon.DzmdInfo.View;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class LogisticsNoCountPresenter : ILogisticsNoCountPresenter
    {
        private readonly ILogisticsNoCountService _logisticsNoCountService;
        private LogisticsNoCountView _logisticsNoCountView;
        ICancelLogiscticsNoPresenter _cancelLogiscticsNoPresenter;
          
        public LogisticsNoCountPresenter(ILogisticsNoCountService logisticsNoCountService)
        {
            _logisticsNoCountService = logisticsNoCountService;
        }

        public LogisticsNoCountView LogisticsNoCountView
        {
            get
            {
                // The view is created on first access and given this presenter, so all later calls
                // share one instance; a view assigned through the setter does not get its
                // Presenter set here.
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
                    // Resolved once through ObjectGetter and cached for every later record
                    // selection.
                    _cancelLogiscticsNoPresenter = ObjectGetter.GetPresenter<ICancelLogiscticsNoPresenter>();
                }
                return _cancelLogiscticsNoPresenter;
            }
        }

        public void Start(int sysId)
        {
            LogisticsNoCountView.InitialData(sysId);
            LogisticsNoCountView.ShowDialog();
        }


        public IList<Bill_LogisticsNoCounts> GetLogisticsNoCountList(int sysId, int pageNum)
        {
            return _logisticsNoCountService.GetLogisticsNoCountList(sysId,pageNum);
        }

        /// <summary>
        /// The page count is the return value and the total record count comes back through
        /// orderCount, both straight from the service.
        /// </summary>
        public int GetTotalPageCount(int sysId, out int orderCount)
        {
            return _logisticsNoCountService.GetTotalPageCount(sysId, out orderCount);
        }

        public void ShowLogistcsSelect(Bill_LogisticsNoCounts count, int sysId)
        {
            CancelLogiscticsNoPresenter.Start(sysId,count);
        }

        public Bill_LogisticsNoCounts GetLogisticsNoCountByOrderCode(int sysId, string orderCode)
        {
            return _logisticsNoCountService.GetLogisticsNoCountByOrderCode(sysId,orderCode);
        }

        public IList<Bill_LogisticsNoCounts> GetLogisticsNoCountByOrderCodeList(string keyWord, int sysId,string logisticsno)
        {
            return _logisticsNoCountService.GetLogisticsNoCountByOrderCodeList(keyWord, sysId,logisticsno);
        }

        public Bill_orders GetOrderByOrderCode(int sysId, string orderCode)
        {
            return _logisticsNoCountService.GetOrderByOrderCode(sysId, orderCode);
        }

        public void Delete(int sysId, string orderCodes)
        {
            _logisticsNoCountService.Delete(sysId,orderCodes);
        }

        public void Delete(int sysId)
        {
            // The sysId is boxed into the params array and read back by DeleteOrder, which the
            // helper invokes while showing a progress bar with a fixed caption.
            ExcuteUseProgessBar.Excute("批量删除两个月前的拆单记录",new ExcuteDelegate(DeleteOrder),sysId);
        }

        private object DeleteOrder(params object[] parms)
        {
            // parms[0] is the sysId passed by Delete(int). It goes through ToString and then
            // DataConvert.ToInt, so the boxed int 5 becomes "5" and then 5 again.
            int sysid = DataConvert.ToInt(parms[0].ToString());
            _logisticsNoCountService.Delete(sysid); 
            // The method never returns false, so the result carries no outcome of the delete.
            return true;
        }
    }
}
