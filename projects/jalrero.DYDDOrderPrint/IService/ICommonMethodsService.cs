// ICommonMethodsService: the province/city/district lookups that CommonMethodsPresenter caches (no part holds it).
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface ICommonMethodsService
    {
        IList<Bean> GetProvince();
        IList<Bean> GetCityByProvinceId(string provinceId);
        IList<Bean> GetDistrictByCityId(string cityId);
    }
}
