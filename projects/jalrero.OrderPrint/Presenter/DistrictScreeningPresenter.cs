/*
 * Runs the district screening dialog, where screening rules by region are listed, added, edited
 * and deleted. Start initialises a view created on first access and returns its dialog result. The
 * view calls back into the data and repeat-check methods, which forward to the screening service.
 * Province data comes from CommonHelper, and the current province selection is read straight from
 * a view field. Dispose unhooks and releases the view.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
{
    /// <summary>
    /// 地区筛选
    /// </summary>
    /// <date>2012-3-27</date>
    public class DistrictScreeningPresenter : IDistrictScreeningPresenter, IPresenterBase
    {
        private DistrictScreeningView _districtScreeningView;
        private IDistrictScreeningService _districtScreeningService;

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
                    // The back-reference lets the view call the methods below while the dialog is
                    // open.
                    _districtScreeningView.Present = this;
                }
                return _districtScreeningView;
            }
        }

        public DialogResult Start()
        {
            // InitalView runs before ShowDialog because the modal call blocks until the dialog
            // closes.
            View.InitalView();
            return View.ShowDialog();
        }


        public void Dispose()
        {  
            // Needs the view to exist already, which Start or any View access ensures.
            _districtScreeningView.Present = null;
              _districtScreeningView.Dispose();
                _districtScreeningView = null;
        }


        /// <summary>
        /// 获取省份
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProvince()
        {
            // The province list comes from CommonHelper, not from the screening service.
            return CommonHelper.GetProvince();
        }

        /// <summary>
        /// 获取选择的省份（true地区，false城市）
        /// </summary>
        /// <returns></returns>
        public Dictionary<bool, string> GetProvinceId()
        {
            // Reads the view's field at the moment of the call, so the result reflects the current
            // selection. With a bool key it holds at most two entries; by the summary, true marks
            // a region and false a city.
            return View._dicProvinceId;
        }

        /// <summary>
        /// 查看地区筛选信息
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return _districtScreeningService.GetDistrictScreening(id);
        }

        /// <summary>
        /// 查询地区筛选信息
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictScreening()
        {
            return _districtScreeningService.GetAllDistrictScreening();
        }

        /// <summary>
        /// 添加地区筛选信息
        /// </summary>
        /// <param name="bill_districtScreening">地区筛选信息</param>
        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            _districtScreeningService.InsertDistrictScreening(bill_districtScreening);
        }

        /// <summary>
        /// 修改地区筛选信息
        /// </summary>
        /// <param name="bill_districtScreening">地区筛选信息</param>
        public void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            _districtScreeningService.UpdateDistrictScreening(bill_districtScreening);
        }

        /// <summary>
        /// 删除地区筛选信息
        /// </summary>
        /// <param name="id">地区筛选ID</param>
        public void DeleteDistrictScreening(int id)
        {
            _districtScreeningService.DeleteDistrictScreening(id);
        }

        /// <summary>
        /// 检查保存时地区筛选是否重复
        /// </summary>
        /// <param name="bill_districtScreening">地区筛选信息</param>
        /// <returns></returns>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            // Only returns the service's answer. InsertDistrictScreening and
            // UpdateDistrictScreening do not call it themselves.
            return _districtScreeningService.CheckIsRepeat(bill_districtScreening);
        }
    }
}
