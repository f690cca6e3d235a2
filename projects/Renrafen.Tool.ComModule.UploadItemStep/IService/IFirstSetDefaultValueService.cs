/*
 * Service contract for the default-value step. It mirrors the data-access interface for shop,
 * region, default-value and item operations, and it adds a validation and two shop refreshes.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Data;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IService
{
    public interface IFirstSetDefaultValueService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        IList<Sys_shopShip> OnGetShipTpl(int shopId);
        System.Data.DataTable GetShopSorts(int shopId);
        DataTable GetProvinceDt(int parentId, int sysId);
        DataTable GetCityDt(string parentCode, int sysId);
        /// <summary>
        /// Validation lives here and on the presenter but not on the data-access interface, and it
        /// takes a sysId alongside the default value.
        /// </summary>
        string Check(Sp_defaultValue SpDefaultValue, int sysId);
        string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue);

        Sp_defaultValue GetDefaulValue(int shopId);

        void InsertDefValueToSpItem(Sp_task sp_task, Sp_defaultValue spDefaultValue);

        /// <summary>
        /// Both refreshes are keyed by shop id and have no data-access counterpart.
        /// </summary>
        void RefreshShopTmp(int shopId);
        void RefreshShopShopSort(int shopId);

        void InsertJdDefValueToSpItem(Sp_task sp_task);

        IList<Sp_item> GetItemListByTaskId(int taskid);

        void UpdateSpItemList(IList<Sp_item> itemList);
    }
}
