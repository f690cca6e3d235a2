/*
 * Declares data access for the default-value step. It reads a shop's shipping templates,
 * categories, region tables, shop record and stored defaults. It also saves defaults and writes
 * default values into a task's items.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IDao
{
    public interface IFirstSetDefaultValueDao:ICommonDaoBase
    {
        
        IList<Sys_shopShip> OnGetShipTpl(int shopId);
        DataTable GetShopSorts(int shopId);
        DataTable GetProvinceDt(int parentId, int sysId);
        DataTable GetCityDt(string parentCode, int sysId);
        string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue);
        Sys_shop GetSysShop(int shopId);
        Sp_defaultValue GetDefaulValue(int shopId);
        void InsertDefValueToSpItem(Sp_task sp_task,Sp_defaultValue spDefaultValue);
        void InsertJdDefValueToSpItem(Sp_task sp_task);
        /// <summary>
        /// Paired with UpdateSpItemList to read a task's items and write the whole list back.
        /// </summary>
        IList<Sp_item> GetItemListByTaskId(int taskid);
        void UpdateSpItemList(IList<Sp_item> itemList);
    }
}
