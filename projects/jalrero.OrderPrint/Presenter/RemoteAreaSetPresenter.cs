/*
 * Runs the remote-area settings dialog. The presenter owns a RemoteAreaSetView, opens it modally,
 * and has a short timer fill it just after it appears. It also caches province, city and district
 * lists, keyed province id to cities and city id to districts, and each cached city or district
 * list starts with a "全部" entry valued "0". Entries are fetched from the remote-area service only
 * when missing from the cache. Checking, saving, deleting and listing remote areas pass straight
 * to the service.
 */
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.Presenter
{
    public class RemoteAreaSetPresenter : IRemoteAreaSetPresenter
    {
        #region Fields
        private System.Windows.Forms.Timer _timer;
        private RemoteAreaSetView _remoteAreaSetView;
        private IRemoteAreaSetService _remoteAreaSetService;
        #endregion

        /// <summary>
        /// These caches are public fields that live as long as the presenter, so reopening the
        /// dialog reuses data already loaded.
        /// </summary>
        public IList<Bean> _provinceList = new List<Bean>();
        public Dictionary<string, IList<Bean>> _dicProvinceToCity = new Dictionary<string, IList<Bean>>();
        public Dictionary<string, IList<Bean>> _dicCityToArea = new Dictionary<string, IList<Bean>>();
        #region Ctr
        public RemoteAreaSetPresenter(IRemoteAreaSetService remoteAreaSetService)
        {
            _remoteAreaSetService = remoteAreaSetService;
        }
        #endregion

        #region Interface Method

        public RemoteAreaSetView View
        {
            get
            {
                if (_remoteAreaSetView == null)
                {
                    // Created lazily with a back-reference to this presenter; after Dispose clears
                    // the field, the next access builds a new view.
                    _remoteAreaSetView = new RemoteAreaSetView();
                    _remoteAreaSetView.Present = this;
                }
                return _remoteAreaSetView;
            }
        }
        public System.Windows.Forms.DialogResult Start()
        {
            // A 100 ms WinForms timer is started before the modal ShowDialog; its Tick runs on the
            // UI message loop while the dialog is open, so the form is visible before InitalView
            // loads data.
            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
            return View.ShowDialog();
        }
        /// <summary>
        /// 窗口显示后加载字典数据,保证窗口优先显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so that InitalView runs only once per Start.
            _timer.Stop();
            View.InitalView();
        }
        public void Dispose()
        {
            // Needs the view to have been created; the back-reference is cleared before disposing.
            _remoteAreaSetView.Present = null;
            _remoteAreaSetView.Dispose();
            _remoteAreaSetView = null;
        }

        public void InitalDistrictDic()
        {
            //有可能上一次打开加载了数据，就不去重复加载了
            if (_provinceList.Count <= 0)
            {
                _provinceList = _remoteAreaSetService.GetProvince();
                foreach (var item in _provinceList)
                {
                    IList<Bean> cityList = _remoteAreaSetService.GetCityByProvinceId(item.Value);
                    // The "全部" entry is put first and is also walked as a city below, so
                    // _dicCityToArea["0"] ends up with just the "全部" district.
                    cityList.Insert(0, new Bean("全部", "0"));
                    // The first list stored for a key is kept; later duplicates are dropped.
                    if (!_dicProvinceToCity.ContainsKey(item.Value))
                    {
                        _dicProvinceToCity.Add(item.Value, cityList);
                    }
                    foreach (var city in cityList)
                    {
                        IList<Bean> districtList = new List<Bean>();
                        // The "0" city stands for "全部" and skips the service call.
                        if (city.Value != "0")
                        {
                            districtList = _remoteAreaSetService.GetDistrictByCityId(city.Value);
                        }
                        districtList.Insert(0, new Bean("全部", "0"));
                        if (!_dicCityToArea.ContainsKey(city.Value))
                        {
                            _dicCityToArea.Add(city.Value, districtList);
                        }
                    }
                }
            }
        }

        public IList<Bean> GetProvince()
        {
            if (_provinceList.Count <= 0)
            {
                _provinceList = _remoteAreaSetService.GetProvince();
            }
            return _provinceList;
        }

        public IList<Bean> GetCityByProvinceId(string provinceId)
        {
            if (!_dicProvinceToCity.ContainsKey(provinceId))
            {
                // On a miss, the service list is cached after "全部" is put at index 0; the cached
                // list object itself is returned, so a caller that changes it changes the cache.
                IList<Bean> cityList = _remoteAreaSetService.GetCityByProvinceId(provinceId);
                cityList.Insert(0, new Bean("全部", "0"));
                _dicProvinceToCity.Add(provinceId, cityList);
            }
            return _dicProvinceToCity[provinceId];
        }

        public IList<Bean> GetDistrictByCityId(string cityId)
        {
            if (!_dicCityToArea.ContainsKey(cityId))
            {
                IList<Bean> districtList = new List<Bean>();
                // City id "0" gets only the "全部" district, without a service call.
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
        /// 校对偏远地区是否重复
        /// </summary>
        /// <param name="remoteAreaList"></param>
        /// <returns></returns>
        public bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList)
        {
            return _remoteAreaSetService.CheckRepeat(remoteAreaList);
        }
        /// <summary>
        /// 插入偏远地区数据
        /// </summary>
        /// <param name="remoteAreaList"></param>
        public void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList)
        {
            _remoteAreaSetService.InsertOrUpdateByKey(remoteAreaList);
        }
        /// <summary>
        /// 保存加价配送
        /// </summary>
        /// <param name="specialAddress"></param>
        public void UpdateSpecialAddress(string specialAddress)
        {
            _remoteAreaSetService.UpdateSpecialAddress(specialAddress);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            _remoteAreaSetService.Delete(id);
        }
        /// <summary>
        /// 获取偏远地区列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_remoteArea> GetRemoteAreaList()
        {
            return _remoteAreaSetService.GetRemoteAreaList();
        }
        /// <summary>
        /// 获取加价配送
        /// </summary>
        /// <returns></returns>
        public Bill_remoteArea GetSpecialAddress()
        {
            return _remoteAreaSetService.GetSpecialAddress();
        }

        public void Remove(System.Windows.Forms.UserControl area)
        {
            // Removal of an area control is delegated to the view.
            View.Remove(area);
        }
        #endregion
    }

}
