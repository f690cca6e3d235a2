// IRemoteAreaSetDao: the dao interface of RemoteAreaSetDao, written from it and RemoteAreaSetService (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.IDao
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
