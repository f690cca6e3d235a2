// IDistrictScreeningPresenter: the presenter interface of DistrictScreeningPresenter, written from it and OrderListPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IDistrictScreeningPresenter
    {
        DialogResult Start();
        void Dispose();
        Dictionary<bool, string> GetProvinceId();
        Bill_districtScreening GetDistrictScreening(int id);
        IList<Bean> GetAllDistrictScreening();
        IList<Bean> GetProvince();
        void InsertDistrictScreening(Bill_districtScreening bill_districtScreening);
        void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening);
        void DeleteDistrictScreening(int id);
        bool CheckIsRepeat(Bill_districtScreening bill_districtScreening);
    }
}
