// Presenters that part 140 registers (Register/PresenterRegister.cs) and no part holds, written from their interfaces and callers:
// a message to the user (ShowMessagePresenter) and the import of ship-sorting rules from Excel (ShipSortingImportView).
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class ShowMessagePresenter : IShowMessagePresenter, IPresenterBase
    {
        public void Start(string msg)
        {
            XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    public class ShipSortingImportPresenter : IShipSortingImportPresenter, IPresenterBase
    {
        private readonly IShipSortingService _service;

        public ShipSortingImportPresenter(IShipSortingService service)
        {
            this._service = service;
        }

        public void Start(int sysId)
        {
            ShipSortingImportView view = new ShipSortingImportView { Presenter = this };
            view.InitialView(sysId);
            view.ShowDialog();
        }

        public void DeleteShipSorting()
        {
            _service.DeleteShipSorting();
        }

        public void SaveShipSortingByImport(Bill_shipSorting ship)
        {
            _service.SaveShipSortingByImport(ship);
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            return _service.GetDistrictIdAndCompanyId();
        }

        public DataTable GetOrderInfoBySysId(int sysId)
        {
            return _service.GetOrderInfoBySysId(sysId);
        }

        public void UpdateOrderCompanyId(int sysId, int companyId, string orderCode)
        {
            _service.UpdateOrderCompanyId(sysId, companyId, orderCode);
        }

        public void SaveImportData(IList<Bill_shipSorting> list, int sysid)
        {
            _service.SaveImportData(list, sysid);
        }

        public void ChangeSysOrderBuyerIMType(int sysid)
        {
            _service.ChangeSysOrderBuyerIMType(sysid);
        }
    }
}
