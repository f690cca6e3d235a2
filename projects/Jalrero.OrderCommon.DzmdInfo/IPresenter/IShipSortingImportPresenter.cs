/*
 * Presenter contract for importing Bill_shipSorting rows. Rows are saved one at a time or as a
 * list with a sysid, the existing sorting can be deleted, and DataTables of district-to-company
 * pairs and orders go alongside the updates of an order's company id.
 */
using Jalrero.OrderCommon.Common.BLL;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;


namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
  public  interface IShipSortingImportPresenter : IPresenterBase
    {
        void Start(int sysId);
      void DeleteShipSorting();
        void SaveShipSortingByImport(Bill_shipSorting ship);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfoBySysId(int sysId);
        /// <summary>
        /// 更新订单表物流公司id
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="companyId"></param>
        /// <param name="orderCode"></param>
        void UpdateOrderCompanyId(int sysId, int companyId,string orderCode);


        /// <summary>
        /// The list form takes the sysid directly, while the single-row SaveShipSortingByImport
        /// above takes no sysid.
        /// </summary>
        void SaveImportData(IList<Bill_shipSorting> list,int sysid);

        void ChangeSysOrderBuyerIMType(int sysid);

      
        

    }
}
