// IRemoteAreaSetDao: the dao interface of RemoteAreaSetDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;

namespace jalrero.PDDOrderPrint.IDao
{
    public interface IRemoteAreaSetDao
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
