// IRemoteAreaSetPresenter: the presenter interface of RemoteAreaSetPresenter, written from its calls in OrderListPresenter and RemoteAreaSetView (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IRemoteAreaSetPresenter
    {
        DialogResult Start();
        void Dispose();
        IList<Bill_remoteArea> GetRemoteAreaList();
        Bill_remoteArea GetSpecialAddress();
        void InitalDistrictDic();
        IList<Bean> GetProvince();
        IList<Bean> GetCityByProvinceId(string provinceId);
        IList<Bean> GetDistrictByCityId(string cityId);
        bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList);
        void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList);
        void UpdateSpecialAddress(string specialAddress);
        void Delete(int id);
        void Remove(UserControl area);
    }
}
