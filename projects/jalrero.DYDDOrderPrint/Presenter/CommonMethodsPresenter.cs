/*
 * Caches province, city and district lists from the service so that repeated lookups skip service
 * calls. InitalDistrictDic fills all three caches in one pass, while GetProvince,
 * GetCityByProvinceId and GetDistrictByCityId fill them lazily, one key at a time. Every city and
 * district list gets a leading "全部" entry with value "0", and city key "0" maps to a list holding
 * only that entry. The dictionaries are public fields, so callers share and can change the same
 * cached lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class CommonMethodsPresenter:ICommonMethodsPresenter
    {

        private ICommonMethodsService _commonMethodsService;
       public IList<Bean> _provinceList = new List<Bean>();
       public Dictionary<string, IList<Bean>> _dicProvinceToCity = new Dictionary<string, IList<Bean>>();
       public Dictionary<string, IList<Bean>> _dicCityToArea = new Dictionary<string, IList<Bean>>();
        public CommonMethodsPresenter(ICommonMethodsService commonMethodsService)
        {
            _commonMethodsService = commonMethodsService;
        }

        public void InitalDistrictDic()
        {
            // Preloading is skipped once provinces are loaded; because GetProvince also fills
            // _provinceList, calling it first makes this method do nothing and leaves cities and
            // districts to lazy loading.
            if (_provinceList.Count <= 0)
            {
                _provinceList = _commonMethodsService.GetProvince();
                foreach (Bean b in _provinceList)
                {
                    IList<Bean> cites = _commonMethodsService.GetCityByProvinceId(b.Value);
                    // The placeholder is inserted into the list returned by the service, so it is
                    // the first item the UI shows.
                    cites.Insert(0, new Bean("全部", "0"));
                    // The guard keeps entries already cached by lazy lookups and avoids the
                    // ArgumentException that Dictionary.Add throws for a duplicate key.
                    if (!(_dicProvinceToCity.ContainsKey(b.Value)))
                    {
                        _dicProvinceToCity.Add(b.Value, cites);
                    }

                    foreach (Bean city in cites)
                    {
                        IList<Bean> districts = new List<Bean>();
                        // The "0" placeholder city needs no service call; its district list holds
                        // only the placeholder, and since every province has that city, only the
                        // first "0" entry is stored.
                        if (city.Value != "0")
                        {
                            districts = _commonMethodsService.GetDistrictByCityId(city.Value);
                        }
                        districts.Insert(0, new Bean("全部", "0"));
                        if (!(_dicCityToArea.ContainsKey(city.Value)))
                        {
                            _dicCityToArea.Add(city.Value, districts);
                        }
                    }
                }
            }
        }
        public IList<Bean> GetProvince()
        {
            if(_provinceList.Count<=0)
            {
                _provinceList = _commonMethodsService.GetProvince();
            }
            return _provinceList;
        }

        public IList<Bean> GetCityByProvinceId(string provinceId)
        {
             
            // For example, the first call with "11" fetches that province's cities and prepends
            // "全部", and later calls return the same cached list instance.
            if (!(_dicProvinceToCity.ContainsKey(provinceId)))
            {
                IList<Bean> cites =  _commonMethodsService.GetCityByProvinceId(provinceId);
                cites.Insert(0, new Bean("全部", "0"));
                _dicProvinceToCity.Add(provinceId, cites);
            }
            return _dicProvinceToCity[provinceId];
        }

        public IList<Bean> GetDistrictByCityId(string cityId)
        {
            if (!(_dicCityToArea.ContainsKey(cityId)))
            {
                IList<Bean> districts = new List<Bean>();
                // The placeholder city id "0" yields a list that holds only "全部".
                if (cityId!="0")
                {
                    districts = _commonMethodsService.GetDistrictByCityId(cityId);
                }
                districts.Insert(0, new Bean("全部", "0"));
                _dicCityToArea.Add(cityId, districts);
            }
            return _dicCityToArea[cityId];
        }
    }
}
