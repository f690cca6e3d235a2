/*
 * Declares the data-access side of the default-value step. It reads a shop's shipping templates,
 * sorts and region tables, and it stores and reads a shop's default values and copies them onto a
 * task's items. GetItemListByTaskId and UpdateSpItemList let a caller load a task's items, change
 * them and write them back.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using System.Data;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IDao
{
    public interface IFirstSetDefaultValueDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        IList<Sys_shopShip> OnGetShipTpl(int shopId);
        System.Data.DataTable GetShopSorts(int shopId);
        /// <summary>
        /// Provinces are looked up by a numeric parent id and cities by a string parent code; both
        /// are scoped by sysId.
        /// </summary>
        DataTable GetProvinceDt(int parentId, int sysId);
        DataTable GetCityDt(string parentCode, int sysId);
        string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue);

        Sys_shop GetSysShop(int shopId);

        Sp_defaultValue GetDefaulValue(int shopId);

        void InsertDefValueToSpItem(Sp_task sp_task, Sp_defaultValue spDefaultValue);

        void InsertJdDefValueToSpItem(Sp_task sp_task);

        IList<Sp_item> GetItemListByTaskId(int taskid);

        void UpdateSpItemList(IList<Sp_item> itemList);


    }
}
