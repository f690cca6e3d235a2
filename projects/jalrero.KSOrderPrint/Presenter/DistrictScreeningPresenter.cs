/*
 * Presenter for a modal district-screening dialog. It builds one DistrictScreeningView on first
 * use, links the view back to itself, and passes the view's create, read, update, delete and
 * duplicate-check requests straight to the injected IDistrictScreeningService. Province lists come
 * from a shared helper instead of the service. Start shows the dialog, and Dispose tears the view
 * down so the next View access builds a fresh one.
 */
using System.Windows.Forms;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.KSOrderPrint.Presenter
{
    public class DistrictScreeningPresenter : IDistrictScreeningPresenter
    {
        private DistrictScreeningView _districtScreeningView ;

        private IDistrictScreeningService _districtScreeningService;

        public DistrictScreeningPresenter(IDistrictScreeningService districtScreeningService)
        {
            _districtScreeningService = districtScreeningService;
        }

        /// <summary>
        /// The form is created on first access and wired back through Present so it can call into
        /// this presenter; the same instance is reused until Dispose clears the field.
        /// </summary>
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
            // The view is initialised before ShowDialog, which blocks until the user closes the
            // dialog; its result is returned unchanged.
            View.InitalView();
            return View.ShowDialog();
        }

        public void Dispose()
        {
            // The back-reference is cleared before disposal and the field is nulled last, so a
            // later View access creates a new form instead of returning a disposed one.
            _districtScreeningView.Present = null;
            _districtScreeningView.Dispose();
            _districtScreeningView = null;
        }


        public IList<Bean> GetProvince()
        {
            return Jalrero.OrderCommon.Common.CommonHelper.GetProvince();
        }

        public Dictionary<bool, string> GetProvinceId()
        {
            // Reading View here creates the form if it does not exist yet, so the dictionary
            // returned always belongs to the current view.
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
