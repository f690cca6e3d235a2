/*
 * Declares the presenter for the default-value step, which later steps call to go back;
 * SecondItemRepeatedCheckPrensenter.GoBeforeStep starts it with the task id. Its other calls feed
 * shop lookups, check and save defaults, write them into the task's items, and advance or go home.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Data;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter
{
    public  interface IFirstSetDefaultValuePrensenter : ICommonPresenterBase
    {
        void Start(int taskId);
        void Dispose();
        IList<Sys_shopShip> OnGetShipTpl(int shopId);
        DataTable GetShopSorts(int shopId);
        DataTable GetCityDt(string parentCode, int sysId);
        string Check(Sp_defaultValue SpDefaultValue);
        string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue);
        void OnNext(Sp_task spTask);
        void InsertDefValueToSpItem();
        void GoHomePage();
        void RefreshShopTmp(int shopId);
        void RefreshShopShopSort(int shopId);
        void InsertJdDefValueToSpItem();

        IList<Sp_item> GetItemListByTaskId(int taskid);
        void UpdateSpItemList(IList<Sp_item> itemList);
    }
}
