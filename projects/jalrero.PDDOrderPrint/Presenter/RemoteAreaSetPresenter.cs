/*
 * Runs the remote-area settings dialog and caches the province, city and district lists it shows.
 * Start opens the view modally and uses a short one-shot timer so the view loads its data only
 * after the dialog is running. The lookups keep lists in the public caches _provinceList,
 * _dicProvinceToCity and _dicCityToArea, and each cached city or district list starts with a
 * "全部"/"0" entry. Saves, deletes and repeat checks go straight to IRemoteAreaSetService, and
 * GetProvinceCityData builds a separate uncached map without the "全部" entries.
 */
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Linq;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// 远程地区设置
    /// </summary>
    public class RemoteAreaSetPresenter : IRemoteAreaSetPresenter
    {
        /// <summary>
        /// This is a Windows Forms timer, so its Tick runs on the UI thread once the dialog's
        /// message loop is pumping.
        /// </summary>
        private Timer _timer;
        private RemoteAreaSetView _remoteAreaSetView;

        private IRemoteAreaSetService _remoteAreaSetService;

        /// <summary>
        /// These caches are shared by InitalDistrictDic and the three getters; they fill once and
        /// are never cleared, so later changes in the service are not seen.
        /// </summary>
        public IList<Renrafen.CommonUtil.Bean> _provinceList = new List<Renrafen.CommonUtil.Bean>();
        public Dictionary<string, IList<Renrafen.CommonUtil.Bean>> _dicProvinceToCity = new Dictionary<string, IList<Renrafen.CommonUtil.Bean>>();
        public Dictionary<string, IList<Renrafen.CommonUtil.Bean>> _dicCityToArea = new Dictionary<string, IList<Renrafen.CommonUtil.Bean>>();

        public RemoteAreaSetPresenter(IRemoteAreaSetService remoteAreaSetService)
        {
            _remoteAreaSetService = remoteAreaSetService;
        }

        /// <summary>
        /// The view is created lazily and linked back through Present; after Dispose clears the
        /// field, the next access builds a new view.
        /// </summary>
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
        /// ShowDialog blocks, so the 100 ms timer lets InitalView run inside the modal loop after
        /// the dialog appears, not before it.
        /// </summary>
        public DialogResult Start()
        {
            _timer = new Timer();
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
            return View.ShowDialog();
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so the initialization runs only once per Start.
            _timer.Stop();
            View.InitalView();
        }

        /// <summary>
        /// Expects the view to have been created already; it removes the back-link, disposes the
        /// form and resets the field.
        /// </summary>
        public void Dispose()
        {
            _remoteAreaSetView.Present = null;
            _remoteAreaSetView.Dispose();
            _remoteAreaSetView = null;
        }

        /// <summary>
        /// 初始化省市地区数据
        /// </summary>
        public void InitalDistrictDic()
        {
            // Runs only while the province cache is empty, so if GetProvince has filled it first,
            // this whole preload is skipped and the city and district caches fill lazily instead.
            if (_provinceList.Count <= 0)
            {
                _provinceList = _remoteAreaSetService.GetProvince();
                foreach (var item in _provinceList)
                {
                    IList<Renrafen.CommonUtil.Bean> cityList = _remoteAreaSetService.GetCityByProvinceId(item.Value);

                    // For cities A and B the cached list becomes [全部(0), A, B], and the same list
                    // object is then used below to build the district lists.
                    cityList.Insert(0, new Renrafen.CommonUtil.Bean("全部", "0"));
                    if (!_dicProvinceToCity.ContainsKey(item.Value))
                    {
                        _dicProvinceToCity.Add(item.Value, cityList);
                    }

                    foreach (var cityItem in cityList)
                    {
                        IList<Renrafen.CommonUtil.Bean> areaList = new List<Renrafen.CommonUtil.Bean>();
                        // The "全部" entry has id "0" and gets no service call, so its district list
                        // is just [全部].
                        if ((string)cityItem.Value != "0")
                        {
                            areaList = _remoteAreaSetService.GetDistrictByCityId(cityItem.Value);


                        }
                        areaList.Insert(0, new Renrafen.CommonUtil.Bean("全部", "0"));
                        // Every province's city list starts with "0", so the "0" key is stored for
                        // the first province only and skipped after that.
                        if (!_dicCityToArea.ContainsKey(cityItem.Value))
                        {
                            _dicCityToArea.Add(cityItem.Value, areaList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取省的信息
        /// </summary>
        /// <returns></returns>
        public IList<Renrafen.CommonUtil.Bean> GetProvince()
        {
            // An empty service result is not treated as cached, so the service is queried again on
            // the next call.
            if (_provinceList.Count <= 0)
            {
                _provinceList = _remoteAreaSetService.GetProvince();
            }
            return _provinceList;
        }

        /// <summary>
        /// 省份对应市
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Renrafen.CommonUtil.Bean> GetCityByProvinceId(string provinceId)
        {
            // A city list is fetched once per province id and cached with "全部" at its head,
            // matching what InitalDistrictDic stores.
            if (!_dicProvinceToCity.ContainsKey(provinceId))
            {
                var data = _remoteAreaSetService.GetCityByProvinceId(provinceId);
                data.Insert(0, new Renrafen.CommonUtil.Bean("全部", "0"));
                _dicProvinceToCity.Add(provinceId, data);
            }
            return _dicProvinceToCity[provinceId];
        }

        /// <summary>
        /// 市对应区
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Renrafen.CommonUtil.Bean> GetDistrictByCityId(string cityId)
        {
            if (!_dicCityToArea.ContainsKey(cityId))
            {
                IList<Renrafen.CommonUtil.Bean> data = new List<Renrafen.CommonUtil.Bean>();

                // Id "0" (the "全部" city) skips the service and caches only [全部].
                if (cityId != "0")
                {
                    data = _remoteAreaSetService.GetDistrictByCityId(cityId);
                }

                data.Insert(0, new Renrafen.CommonUtil.Bean("全部", "0"));
                _dicCityToArea.Add(cityId, data);
            }
            return _dicCityToArea[cityId];
        }

        /// <summary>
        /// 判断远程地区是否重复
        /// </summary>
        /// <param name="remoteAreaList"></param>
        /// <returns></returns>
        public bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList)
        {
            return _remoteAreaSetService.CheckRepeat(remoteAreaList);
        }

        /// <summary>
        /// 保存远程地区
        /// </summary>
        /// <param name="remoteAreaList"></param>
        public void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList)
        {
            _remoteAreaSetService.InsertOrUpdateByKey(remoteAreaList);
        }

        /// <summary>
        /// 特殊地区
        /// </summary>
        /// <param name="specialAddress"></param>
        public void UpdateSpecialAddress(string specialAddress)
        {
            _remoteAreaSetService.UpdateSpecialAddress(specialAddress);
        }

        /// <summary>
        /// 删除该地区
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            _remoteAreaSetService.Delete(id);
        }

        /// <summary>
        /// 远程地区列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_remoteArea> GetRemoteAreaList()
        {
            return _remoteAreaSetService.GetRemoteAreaList();
        }

        /// <summary>
        /// 特殊地区
        /// </summary>
        /// <returns></returns>
        public Bill_remoteArea GetSpecialAddress()
        {
            return _remoteAreaSetService.GetSpecialAddress();
        }

        public void Remove(UserControl area)
        {
            View.Remove(area);
        }

        /// <summary>
        /// Builds a new province-to-cities map on every call, without the cache and without the
        /// "全部" entries.
        /// </summary>
        public Dictionary<string, IList<Bean>> GetProvinceCityData()
        {

            var res = new Dictionary<string, IList<Bean>>();
            try
            {
                var proLists = _remoteAreaSetService.GetProvince();
                foreach (var item in proLists)
                {
                    var cityList = _remoteAreaSetService.GetCityByProvinceId(item.Value);
                    if (!res.ContainsKey(item.Value))
                    {
                        res.Add(item.Value, cityList);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the caller gets the provinces added before the
                // exception, or an empty map.
                Log.WriteLog("获取省市数据报错，" + ex);
            }

            return res;

        }
    }
}
