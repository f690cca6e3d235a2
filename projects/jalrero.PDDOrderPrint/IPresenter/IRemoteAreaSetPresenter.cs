// IRemoteAreaSetPresenter: the presenter interface of RemoteAreaSetPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IRemoteAreaSetPresenter
    {
        System.Windows.Forms.DialogResult Start();
        void Dispose();
        void InitalDistrictDic();
        IList<Bean> GetProvince();
        Dictionary<string, IList<Bean>> GetProvinceCityData();
        IList<Bean> GetCityByProvinceId(string provinceId);
        IList<Bean> GetDistrictByCityId(string cityId);
        bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList);
        void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList);
        void UpdateSpecialAddress(string specialAddress);
        void Delete(int id);
        IList<Bill_remoteArea> GetRemoteAreaList();
        Bill_remoteArea GetSpecialAddress();
        void Remove(System.Windows.Forms.UserControl area);
    }
}
