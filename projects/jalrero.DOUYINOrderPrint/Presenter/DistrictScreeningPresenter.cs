/*
 * Backs a modal dialog for maintaining district screening records. Listing, fetching one,
 * inserting, updating, deleting and the duplicate check each pass straight to the service. Start
 * initialises the view, creating it with this presenter attached on first use, and returns the
 * dialog result. The province list comes from the shared CommonHelper rather than the service.
 * GetProvinceId reads a dictionary held by the view itself.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class DistrictScreeningPresenter : IDistrictScreeningPresenter
    {
        private DistrictScreeningView _districtScreeningView;
        private readonly IDistrictScreeningService _districtScreeningService;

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
                    // This view exposes its presenter through a property named Present.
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
            // No null check, so the view must exist before Dispose is called.
            _districtScreeningView.Present = null;
            _districtScreeningView.Dispose();
            _districtScreeningView = null;
        }

        /// <summary>
        /// 获取省份
        /// </summary>
        public IList<Bean> GetProvince()
        {
            // Provinces come from CommonHelper, not from the district screening service.
            return CommonHelper.GetProvince();
        }

        /// <summary>
        /// 获取省份id
        /// </summary>
        public Dictionary<bool,string> GetProvinceId()
        {
            // Returns the view's own dictionary instance, so the view must already exist and have
            // filled it. A bool key allows at most two entries.
            return View._dicProvinceId;
        }

        /// <summary>
        /// 获取一条过滤信息
        /// </summary>
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return _districtScreeningService.GetDistrictScreening(id);
        }

        /// <summary>
        /// 获取所有地区过滤信息
        /// </summary>
        public IList<Bean> GetAllDistrictScreening()
        {
            // The service list is returned unchanged.
            var list=_districtScreeningService.GetAllDistrictScreening();
            return list;
        }

        /// <summary>
        /// 插入地区过滤表
        /// </summary>
        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            // No duplicate check happens here, so the view has to call CheckIsRepeat first if
            // duplicates must be refused.
            _districtScreeningService.InsertDistrictScreening(bill_districtScreening);
        }

        /// <summary>
        /// 跟新地区过滤表
        /// </summary>
        public void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            // The record is passed through as given; the update itself and any duplicate handling
            // rest with the service.
            _districtScreeningService.UpdateDistrictScreening(bill_districtScreening);
        }

        /// <summary>
        /// 删除地区过滤表
        /// </summary>
        public void DeleteDistrictScreening(int id)
        {
            _districtScreeningService.DeleteDistrictScreening(id);
        }

        /// <summary>
        /// 检查是否重复
        /// </summary>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            // The record is passed unchanged and the service alone decides what counts as a
            // repeat.
            return _districtScreeningService.CheckIsRepeat(bill_districtScreening);
        }
    }
}
