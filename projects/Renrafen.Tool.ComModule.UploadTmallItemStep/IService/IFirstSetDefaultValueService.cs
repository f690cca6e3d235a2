/*
 * Declares the service layer for the default-value step. It offers the same lookups and writes as
 * that step's data-access contract. It adds Check, which returns a string for a set of defaults,
 * and two per-shop refresh calls.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IService
{
    public interface IFirstSetDefaultValueService : ICommonServiceBase
    {
        IList<Sys_shopShip> OnGetShipTpl(int shopId);
        DataTable GetShopSorts(int shopId);
        DataTable GetProvinceDt(int parentId, int sysId);
        DataTable GetCityDt(string parentCode, int sysId);
        string Check(Sp_defaultValue SpDefaultValue);
        string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue);
        Sp_defaultValue GetDefaulValue(int shopId);
        void InsertDefValueToSpItem(Sp_task sp_task, Sp_defaultValue spDefaultValue);
        void RefreshShopTmp(int shopId);
        void RefreshShopShopSort(int shopId);
        /// <summary>
        /// Takes only the task, unlike InsertDefValueToSpItem, which also takes the defaults to
        /// apply.
        /// </summary>
        void InsertJdDefValueToSpItem(Sp_task sp_task);

        IList<Sp_item> GetItemListByTaskId(int taskid);
        void UpdateSpItemList(IList<Sp_item> itemList);
    }
}
