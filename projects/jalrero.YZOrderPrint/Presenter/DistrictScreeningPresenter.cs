// DistrictScreeningPresenter: the presenter of the delivery-area filters (DistrictScreeningView, part 104) that the order list reads on start and opens from 筛选设置; no part of this tool holds it: the Kuaishou tool's (projects/jalrero.KSOrderPrint/Presenter/DistrictScreeningPresenter.cs), on this tool's classes.
using System.Windows.Forms;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.YZOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for the district screening dialog; it owns the view it creates and passes data
    /// calls straight to the service.
    /// </summary>
    public class DistrictScreeningPresenter : IDistrictScreeningPresenter
    {
        private DistrictScreeningView _districtScreeningView ;

        private IDistrictScreeningService _districtScreeningService;

        public DistrictScreeningPresenter(IDistrictScreeningService districtScreeningService)
        {
            _districtScreeningService = districtScreeningService;
        }

        public DistrictScreeningView View
        {
            get
            {
                // The view is built lazily on first access and linked back to this presenter, so
                // Start and GetProvinceId always see the same instance.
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

        /// <summary>
        /// Dispose assumes View was accessed at least once; if it never was, the field is null and
        /// the first line throws.
        /// </summary>
        public void Dispose()
        {
            _districtScreeningView.Present = null;
            _districtScreeningView.Dispose();
            _districtScreeningView = null;
        }


        public IList<Bean> GetProvince()
        {
            return Jalrero.OrderCommon.Common.CommonHelper.GetProvince();
        }

        /// <summary>
        /// Reads the province map straight off the view, so calling this touches View and may
        /// create it.
        /// </summary>
        public Dictionary<bool, string> GetProvinceId()
        {
            return View._dicProvinceId;
        }

        public DbEntity.Bill_districtScreening  GetDistrictScreening(int id)
        {
            return _districtScreeningService.GetDistrictScreening(id);
        }

        public IList<Bean> GetAllDistrictScreening()
        {
            return _districtScreeningService.GetAllDistrictScreening();
        }

        public void InsertDistrictScreening(Bill_districtScreening  bill_districtScreening)
        {
            _districtScreeningService.InsertDistrictScreening(bill_districtScreening);
        }

        public void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            _districtScreeningService.UpdateDistrictScreening(bill_districtScreening);
        }

        public void DeleteDistrictScreening(int id)
        {
            _districtScreeningService.DeleteDistrictScreening(id);
        }

        public bool CheckIsRepeat(Bill_districtScreening  bill_districtScreening)
        {
            return _districtScreeningService.CheckIsRepeat(bill_districtScreening);
        }
    }
}
