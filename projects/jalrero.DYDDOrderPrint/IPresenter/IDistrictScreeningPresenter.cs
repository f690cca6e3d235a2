// IDistrictScreeningPresenter: the interface of DistrictScreeningPresenter, written from its implementer (its public members).
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IDistrictScreeningPresenter
    {
        DistrictScreeningView View { get; }
        ICommonMethodsPresenter CommonMethodsPresenter { get; }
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
