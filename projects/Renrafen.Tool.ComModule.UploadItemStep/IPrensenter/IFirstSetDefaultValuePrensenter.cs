/*
 * Presenter contract for the first upload step, where a shop's default values are set. It starts
 * from a task id and offers lookups for shipping templates, shop sorts and cities. It validates
 * and saves a default value, writes defaults onto items, refreshes shop data and moves on or home.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
namespace Renrafen.Tool.ComModule.UploadItemStep.IPrensenter
{
    public interface IFirstSetDefaultValuePrensenter : Renrafen.ToolBox.Common.ICommonPresenterBase
    {
        void Start(int taskId);
        void Dispose();
        IList<Sys_shopShip> OnGetShipTpl(int shopId);
        System.Data.DataTable GetShopSorts(int shopId);
        DataTable GetCityDt(string parentCode, int sysId);
        /// <summary>
        /// Unlike saving, validation also needs the sysId, and its result is a string.
        /// </summary>
        string Check(Sp_defaultValue SpDefaultValue, int sysId);
        string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue);
        void OnNext(Sp_task spTask);
        /// <summary>
        /// These two take no arguments, unlike the service methods of the same name, which take the
        /// task and the default value.
        /// </summary>
        void InsertDefValueToSpItem();
        void GoHomePage();
        void RefreshShopTmp(int shopId);
        void RefreshShopShopSort(int shopId);
        void InsertJdDefValueToSpItem();
        IList<Sp_item> GetItemListByTaskId(int taskid);
        void UpdateSpItemList(IList<Sp_item> itemList);
    }
}
