/*
 * Presenter contract for the ship sorting list. It reads Bill_shipSorting rows by company, by
 * level or grouped by company, counts them, deletes the rows of one company, opens the set and
 * import views, and updates the company id on orders.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DictData;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.DataReader;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;
using Jalrero.API;
using System.Data;
using Jalrero.OrderCommon.Common.DictData.Dao;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IShipSortingPresenter
         : IPresenterBase
    {
        void Start(int sysId);
        IList<Bill_shipSorting> GetShipSortings();
        void ShowSortingSetView();
        /// <summary>
        /// The four-argument overload passes a methodName string with the company id, the company
        /// name and the sysId; the overload above takes nothing.
        /// </summary>
        void ShowSortingSetView(string methodName, int shipCompanyId, string companyName,int sysId);

        IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId();

        void UpdateShipSortingData(int shipcompanyId);
        IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId);
        
        List<Renrafen.CommonUtil.Bean> GetCompanyIds();
        IList<Bill_shipSorting> GetShipSortingsByLevel(int level);

        int SelectCount();

        IList<Bill_shipSorting> GetAllShipSortings();

        void SaveShipSortingByImport(Bill_shipSorting ship);
        
        void ShowShipSorintImportView();
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfoBySysId(int sysId);
        void UpdateOrderCompanyId(int sysId, int companyId, string orderCode);
        /// <summary>
        /// This sysId-only overload has no companyId or orderCode, unlike the overload above it.
        /// </summary>
        void UpdateOrderCompanyId(int sysId);

        void ChangeSysOrderBuyerIMType(int sysid);

        /// <summary>
        /// SelectCount, GetAllShipSortings and GetShipSortingGroupByShipCompanyId each come in two
        /// overloads, one with and one without a sysid.
        /// </summary>
        int SelectCount(int sysid);
        IList<Bill_shipSorting> GetAllShipSortings(int sysid);

        void DeleteSort(int shipcompanyid,int sysid);


        IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId(int sysid);

       void ChangeData();
    }
}
