// IDistrictScreeningPresenter: no part of this tool holds it; written after the Taobao order tool's IDistrictScreeningPresenter (projects/jalrero.OrderPrint/IPresenter/IDistrictScreeningPresenter.cs), in this tool's namespace.
// IDistrictScreeningPresenter: the presenter interface of DistrictScreeningPresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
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
