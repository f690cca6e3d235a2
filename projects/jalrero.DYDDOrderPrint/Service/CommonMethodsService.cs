// CommonMethodsService: the province/city/district lookups of CommonMethodsPresenter, taken from the order modules' CommonHelper (no part holds it).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using jalrero.DYDDOrderPrint.IService;

namespace jalrero.DYDDOrderPrint.Service
{
    public class CommonMethodsService : ICommonMethodsService
    {
        public IList<Bean> GetProvince()
        {
            return CommonHelper.GetProvince();
        }

        public IList<Bean> GetCityByProvinceId(string provinceId)
        {
            return CommonHelper.GetCityByProvinceId(provinceId);
        }

        public IList<Bean> GetDistrictByCityId(string cityId)
        {
            return CommonHelper.GetDistrictByCityId(cityId);
        }
    }
}
