// IRemoteAreaSetService: the service interface of RemoteAreaSetService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IRemoteAreaSetService
    {
        IList<Bean> GetProvince();
        IList<Bean> GetCityByProvinceId(string provinceId);
        IList<Bean> GetDistrictByCityId(string cityId);
        bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList);
        void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList);
        void UpdateSpecialAddress(string specialAddress);
        void Delete(int id);
        IList<Bill_remoteArea> GetRemoteAreaList();
        Bill_remoteArea GetSpecialAddress();
    }
}
