// DistrictScreeningPresenter: the presenter of the order list's region filters (地域筛选), which OrderListPresenter opens and whose
// filters it lists; no part of this tool holds it, written after the Taobao tool's (part 164).
using System.Collections.Generic;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Presenter
{
    public class DistrictScreeningPresenter : IDistrictScreeningPresenter, IPresenterBase
    {
        private readonly IDistrictScreeningService _districtScreeningService;
        private DistrictScreeningView _districtScreeningView;

        public DistrictScreeningPresenter(IDistrictScreeningService districtScreeningService)
        {
            _districtScreeningService = districtScreeningService;
        }

        public DistrictScreeningView View
        {
            get
            {
                if (_districtScreeningView == null)
                {
                    _districtScreeningView = new DistrictScreeningView();
                    _districtScreeningView.Present = this;
                }
                return _districtScreeningView;
            }
        }

        public DialogResult Start()
        {
            View.InitalView();
            return View.ShowDialog();
        }

        public void Dispose()
        {
            if (_districtScreeningView != null)
            {
                _districtScreeningView.Dispose();
                _districtScreeningView = null;
            }
        }

        public IList<Bean> GetProvince()
        {
            return CommonHelper.GetProvince();
        }

        /// <summary>
        /// 界面选定的筛选：是否包含 -> 省份id
        /// </summary>
        public Dictionary<bool, string> GetProvinceId()
        {
            return View._dicProvinceId;
        }

        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return _districtScreeningService.GetDistrictScreening(id);
        }

        public IList<Bean> GetAllDistrictScreening()
        {
            return _districtScreeningService.GetAllDistrictScreening();
        }

        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            _districtScreeningService.InsertDistrictScreening(bill_districtScreening);
        }

        public void DeleteDistrictScreening(int id)
        {
            _districtScreeningService.DeleteDistrictScreening(id);
        }

        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            return _districtScreeningService.CheckIsRepeat(bill_districtScreening);
        }
    }
}
