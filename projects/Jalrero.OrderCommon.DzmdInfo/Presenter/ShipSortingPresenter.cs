// ShipSortingPresenter: the 快递分拣策略 list that the order tools' OrderListPresenter starts (IShipSortingPresenter, part 140); no part holds it.
// Written after SortingSetPresenter (part 140): every rule read and change goes to the ship sorting service; setting and import open
// SortingSetPresenter and ShipSortingImportPresenter.
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class ShipSortingPresenter : IShipSortingPresenter
    {
        IShipSortingService _shipSortingService;
        ShipSortingView _View;
        int _sysId = 1;

        public ShipSortingPresenter(IShipSortingService shipSortingService)
        {
            _shipSortingService = shipSortingService;
        }

        /// <summary>
        /// Shows the strategy list of the platform modally; the form is dropped when it closes.
        /// </summary>
        public void Start(int sysId)
        {
            _sysId = sysId;
            _View = new ShipSortingView();
            _View.Presenter = this;
            _View.InitialView(sysId);
            _View.ShowDialog();
            _View.Dispose();
            _View = null;
        }

        public IList<Bill_shipSorting> GetShipSortings()
        {
            return _shipSortingService.GetShipSortings();
        }

        public void ShowSortingSetView()
        {
            ShowSortingSetView(string.Empty, 0, string.Empty, _sysId);
        }

        /// <summary>
        /// Opens the district editor for one courier, then shows the list again with what it saved.
        /// </summary>
        public void ShowSortingSetView(string methodName, int shipCompanyId, string companyName, int sysId)
        {
            ISortingSetPresenter sortingSetPresenter = ObjectGetter.GetPresenter<ISortingSetPresenter>();
            sortingSetPresenter.Start(methodName, shipCompanyId, companyName, sysId);
            sortingSetPresenter.Start(sysId);
            ChangeData();
        }

        public IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId()
        {
            return _shipSortingService.GetShipSortingGroupByShipCompanyId();
        }

        public IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId(int sysid)
        {
            return _shipSortingService.GetShipSortingGroupByShipCompanyId(sysid);
        }

        public void UpdateShipSortingData(int shipcompanyId)
        {
            _shipSortingService.UpdateShipSortingData(shipcompanyId);
        }

        public IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId)
        {
            return _shipSortingService.GetShipSortingsByCompanyId(companyId);
        }

        public List<Bean> GetCompanyIds()
        {
            return _shipSortingService.GetCompanyIds();
        }

        public IList<Bill_shipSorting> GetShipSortingsByLevel(int level)
        {
            return _shipSortingService.GetShipSortingsByLevel(level);
        }

        public int SelectCount()
        {
            return _shipSortingService.SelectCount();
        }

        public int SelectCount(int sysid)
        {
            return _shipSortingService.SelectCount(sysid);
        }

        public IList<Bill_shipSorting> GetAllShipSortings()
        {
            return _shipSortingService.GetAllShipSortings();
        }

        public IList<Bill_shipSorting> GetAllShipSortings(int sysid)
        {
            return _shipSortingService.GetAllShipSortings(sysid);
        }

        public void SaveShipSortingByImport(Bill_shipSorting ship)
        {
            _shipSortingService.SaveShipSortingByImport(ship);
        }

        /// <summary>
        /// Opens the Excel import of rules for the platform shown, then shows the list again.
        /// </summary>
        public void ShowShipSorintImportView()
        {
            ObjectGetter.GetPresenter<IShipSortingImportPresenter>().Start(_sysId);
            ChangeData();
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            return _shipSortingService.GetDistrictIdAndCompanyId();
        }

        public DataTable GetOrderInfoBySysId(int sysId)
        {
            return _shipSortingService.GetOrderInfoBySysId(sysId);
        }

        public void UpdateOrderCompanyId(int sysId, int companyId, string orderCode)
        {
            _shipSortingService.UpdateOrderCompanyId(sysId, companyId, orderCode);
        }

        public void UpdateOrderCompanyId(int sysId)
        {
            _shipSortingService.UpdateOrderCompanyId(sysId);
        }

        public void ChangeSysOrderBuyerIMType(int sysid)
        {
            _shipSortingService.ChangeSysOrderBuyerIMType(sysid);
        }

        public void DeleteSort(int shipcompanyid, int sysid)
        {
            _shipSortingService.DeleteSort(shipcompanyid, sysid);
            ChangeData();
        }

        public void ChangeData()
        {
            if (_View != null)
            {
                _View.BindData();
            }
        }
    }
}
