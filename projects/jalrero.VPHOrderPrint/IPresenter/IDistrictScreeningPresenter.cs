// IDistrictScreeningPresenter: the presenter interface of DistrictScreeningPresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IDistrictScreeningPresenter
    {
        DialogResult Start();
        void Dispose();
        IList<Bean> GetProvince();
        Dictionary<bool, string> GetProvinceId();
        Bill_districtScreening GetDistrictScreening(int id);
        IList<Bean> GetAllDistrictScreening();
        void InsertDistrictScreening(Bill_districtScreening bill_districtScreening);
        void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening);
        void DeleteDistrictScreening(int id);
        bool CheckIsRepeat(Bill_districtScreening bill_districtScreening);
    }
}
