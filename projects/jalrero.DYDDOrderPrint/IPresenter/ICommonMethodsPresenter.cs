// ICommonMethodsPresenter: the interface of CommonMethodsPresenter, written from its implementer (its public members).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface ICommonMethodsPresenter
    {
        void InitalDistrictDic();
        IList<Bean> GetProvince();
        IList<Bean> GetCityByProvinceId(string provinceId);
        IList<Bean> GetDistrictByCityId(string cityId);
    }
}
