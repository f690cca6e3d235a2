/*
 * Presenter for the remote-area settings dialog. It shows the view modally and defers the view's
 * data loading to a single timer tick. It serves province, city and district lists from in-memory
 * caches filled from the service. Each city and district list gets a leading 全部 entry with value
 * 0, and the district list for that value holds only that entry. Saving, duplicate checks,
 * deletion and the special address are passed straight to the service.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Presenter
{
    public class RemoteAreaSetPresenter : IRemoteAreaSetPresenter
    {
        private Timer _timer;
        private RemoteAreaSetView _remoteAreaSetView;
        private IRemoteAreaSetService _remoteAreaSetService;
        /// <summary>
        /// These caches are shared by the lookups below. The lists are returned to callers
        /// directly, so changes a caller makes to them show up in later lookups.
        /// </summary>
        public IList<Bean> _provinceList = new List<Bean>();
        public Dictionary<string, IList<Bean>> _dicProvinceToCity = new Dictionary<string, IList<Bean>>();
        public Dictionary<string, IList<Bean>> _dicCityToArea = new Dictionary<string, IList<Bean>>();
        public RemoteAreaSetPresenter(IRemoteAreaSetService remoteAreaSetService)
        {
            _remoteAreaSetService = remoteAreaSetService;
        }

        public RemoteAreaSetView View
        {
            get
            {
                if (_remoteAreaSetView == null)
                {
                    _remoteAreaSetView = new RemoteAreaSetView();
                    _remoteAreaSetView.Present = this;
                }
                return _remoteAreaSetView;
            }
        }

        /// <summary>
        /// A Windows Forms timer ticks through the message loop, so starting it before ShowDialog
        /// makes its tick arrive about 100 ms after the modal dialog is running. InitalView
        /// therefore loads data with the form already shown.
        /// </summary>
        public DialogResult Start()
        {
            _timer = new Timer();
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
            return View.ShowDialog();
        }
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes InitalView run once per Start.
            _timer.Stop();
            View.InitalView();
        }

        #region 资源释放
        /// <summary>
        /// Requires the view to exist, either because View was read or Start was called; otherwise
        /// _remoteAreaSetView is null and this throws. Clearing Present removes the view's link
        /// back to this presenter.
        /// </summary>
        public void Dispose()
        {
            _remoteAreaSetView.Present = null;
            _remoteAreaSetView.Dispose();
            _remoteAreaSetView = null;
        }

        #endregion

        /// <summary>
        /// 初始化地址字典
        /// </summary>
        public void InitalDistrictDic()
        {
            // Preloads every province's cities and every city's districts, with one service call
            // per province and one per city. It runs only while the province cache is empty, so an
            // earlier GetProvince call skips the preload; the maps are then filled lazily by the
            // lookups below.
            if (_provinceList.Count <= 0)
            {
                _provinceList = _remoteAreaSetService.GetProvince();

                foreach (Bean provinceBean in _provinceList)
                {
                    System.Collections.Generic.IList<Bean> cityList = _remoteAreaSetService.GetCityByProvinceId(provinceBean.Value);
                    cityList.Insert(0, new Bean("全部", "0"));

                    // A key already present keeps its first list. The 全部 key 0 appears in every
                    // province's city list, so it is stored once, with a district list holding
                    // only 全部.
                    if (!_dicProvinceToCity.ContainsKey(provinceBean.Value))
                    {
                        _dicProvinceToCity.Add(provinceBean.Value, cityList);
                    }

                    foreach (Bean cityBean in cityList)
                    {
                        System.Collections.Generic.IList<Bean> districtList = new System.Collections.Generic.List<Bean>();

                        // The 全部 entry has value 0 and is not looked up in the service.
                        if (cityBean.Value != "0")
                        {
                            districtList = _remoteAreaSetService.GetDistrictByCityId(cityBean.Value);
                        }

                        districtList.Insert(0, new Bean("全部", "0"));

                        if (!_dicCityToArea.ContainsKey(cityBean.Value))
                        {
                            _dicCityToArea.Add(cityBean.Value, districtList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取省
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<Bean> GetProvince()
        {
            if (_provinceList.Count <= 0)
            {
                _provinceList = _remoteAreaSetService.GetProvince();
            }
            return _provinceList;

        }

        /// <summary>
        /// Loads and caches the cities of a province on its first request. The cached list,
        /// including its leading 全部 entry, is returned on every call.
        /// </summary>
        public System.Collections.Generic.IList<Bean> GetCityByProvinceId(string provinceId)
        {
            if (!_dicProvinceToCity.ContainsKey(provinceId))
            {
                System.Collections.Generic.IList<Bean> cityList = _remoteAreaSetService.GetCityByProvinceId(provinceId);
                cityList.Insert(0, new Bean("全部", "0"));
                _dicProvinceToCity.Add(provinceId, cityList);
            }


            return _dicProvinceToCity[provinceId];
        }

        public System.Collections.Generic.IList<Bean> GetDistrictByCityId(string cityId)
        {
            if (!_dicCityToArea.ContainsKey(cityId))
            {
                System.Collections.Generic.IList<Bean> districtList = new System.Collections.Generic.List<Bean>();
                if (cityId != "0")
                {
                    districtList = _remoteAreaSetService.GetDistrictByCityId(cityId);
                }
                districtList.Insert(0, new Bean("全部", "0"));
                _dicCityToArea.Add(cityId, districtList);
            }

            return _dicCityToArea[cityId];

        }

        /// <summary>
        /// 查重
        /// </summary>
        /// <param name="remoteAreaList"></param>
        /// <returns>True:有重复，不能保存</returns>
        public bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList)
        {
            return _remoteAreaSetService.CheckRepeat(remoteAreaList);
        }
        public void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList)
        {
            _remoteAreaSetService.InsertOrUpdateByKey(remoteAreaList);
        }


        /// <summary>
        /// 保存特殊地址
        /// </summary>
        /// <param name="specialAddress"></param>
        public void UpdateSpecialAddress(string specialAddress)
        {
            _remoteAreaSetService.UpdateSpecialAddress(specialAddress);
        }
        /// <summary>
        /// 根据地址ID删除
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            _remoteAreaSetService.Delete(id);
        }

        public IList<Bill_remoteArea> GetRemoteAreaList()
        {
            return _remoteAreaSetService.GetRemoteAreaList();
        }

        public Bill_remoteArea GetSpecialAddress()
        {
            return _remoteAreaSetService.GetSpecialAddress();
        }

        /// <summary>
        /// Reading View here creates the view if it does not exist yet.
        /// </summary>
        public void Remove(UserControl area)
        {
            View.Remove(area);
        }
    }
}
