/*
 * Manages the district screening dialog. Start initialises the view, which is created on first
 * access, and shows it modally. While the dialog is open, the view calls back to list provinces
 * and to read, insert, update, delete and duplicate-check screening records, which pass through to
 * the service. Province lists come from a shared common-methods presenter that is fetched once on
 * first use and caches the lists. GetProvinceId returns a dictionary held on the view itself
 * rather than data from the service.
 */
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class DistrictScreeningPresenter: IDistrictScreeningPresenter
    {
        private DistrictScreeningView _districtScreeningView;
        IDistrictScreeningService _districtScreeningService;
        ICommonMethodsPresenter _commonMethodsPresenter;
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
                    // The view's back-reference property is named Present.
                    _districtScreeningView.Present = this;
                }
                return _districtScreeningView;
            }
        }

        public ICommonMethodsPresenter CommonMethodsPresenter
        {
            get
            {
                // The common-methods presenter is resolved through ObjectGetter on first use and
                // then reused, so its province cache lasts across calls.
                if(_commonMethodsPresenter ==null)
                {
                    _commonMethodsPresenter = ObjectGetter.GetPresenter<ICommonMethodsPresenter>();
                }
                return _commonMethodsPresenter;
            }           
        }

        /// <summary>
        /// 启动区域筛选设置窗口
        /// </summary>
        /// <returns></returns>
        public DialogResult Start()
        {
            View.InitalView();
            return View.ShowDialog();
        }

        public void Dispose()
        {
            // Dispose dereferences the view directly, so it must follow Start or another use of
            // View.
            _districtScreeningView.Present = null;
            _districtScreeningView.Dispose();
            _districtScreeningView = null;
        }
        /// <summary>
        /// 得到所有省份
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProvince()
        {
            return CommonMethodsPresenter.GetProvince();
        }

        public Dictionary<bool, string> GetProvinceId()
        {
            // Because this goes through View, calling it after Dispose creates a fresh view
            // instead of returning the old dictionary.
            return View._dicProvinceId;
        }

        /// <summary>
        /// 得到某条区域筛选
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return _districtScreeningService.GetDistrictScreening(id);
        }
        /// <summary>
        /// 得到所有区域筛选
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictScreening()
        {
            return _districtScreeningService.GetAllDistrictScreening();
        }
        /// <summary>
        /// 新增区域筛选
        /// </summary>
        /// <param name="bill_districtScreening"></param>
        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            _districtScreeningService.InsertDistrictScreening(bill_districtScreening);
        }
        /// <summary>
        /// 更新区域筛选
        /// </summary>
        /// <param name="bill_districtScreening"></param>
        public void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            _districtScreeningService.UpdateDistrictScreening(bill_districtScreening);
        }
        /// <summary>
        /// 删除区域筛选
        /// </summary>
        /// <param name="id"></param>
        public void DeleteDistrictScreening(int id)
        {
            _districtScreeningService.DeleteDistrictScreening(id);
        }

        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            // Returns the service's answer on whether this record repeats an existing screening.
            return _districtScreeningService.CheckIsRepeat(bill_districtScreening);
        }
    }
}
