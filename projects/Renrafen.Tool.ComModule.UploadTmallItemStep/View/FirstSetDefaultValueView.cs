// Renrafen.Tool.ComModule.UploadTmallItemStep.View.FirstSetDefaultValueView: the Tmall wizard's default-values page, which no part holds: the
// Taobao steps' page of the same name (UploadItemStep), driven by the Tmall presenter (whose Check takes no platform).
using System.Collections.Generic;
using System.Data;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.ToolBox.DbEntity;
using TaobaoStep = Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View
{
    public class FirstSetDefaultValueView : Renrafen.Tool.ComModule.UploadItemStep.View.FirstSetDefaultValueView
    {
        public new IFirstSetDefaultValuePrensenter FirstSetDefaultValuePrensenter
        {
            set { base.FirstSetDefaultValuePrensenter = new TmallPresenter(value); }
        }

        /// <summary>
        /// 天猫的默认值Presenter，以淘宝页所调用的形式
        /// </summary>
        private class TmallPresenter : TaobaoStep.IFirstSetDefaultValuePrensenter
        {
            private readonly IFirstSetDefaultValuePrensenter _presenter;

            public TmallPresenter(IFirstSetDefaultValuePrensenter presenter)
            {
                _presenter = presenter;
            }

            public string ToolCode { get { return _presenter.ToolCode; } set { _presenter.ToolCode = value; } }
            public void Start(int taskId) { _presenter.Start(taskId); }
            public void Dispose() { _presenter.Dispose(); }
            public IList<Sys_shopShip> OnGetShipTpl(int shopId) { return _presenter.OnGetShipTpl(shopId); }
            public DataTable GetShopSorts(int shopId) { return _presenter.GetShopSorts(shopId); }
            public DataTable GetCityDt(string parentCode, int sysId) { return _presenter.GetCityDt(parentCode, sysId); }
            public string Check(Sp_defaultValue SpDefaultValue, int sysId) { return _presenter.Check(SpDefaultValue); }
            public string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue) { return _presenter.SaveSpDefaultValue(SpDefaultValue); }
            public void OnNext(Sp_task spTask) { _presenter.OnNext(spTask); }
            public void InsertDefValueToSpItem() { _presenter.InsertDefValueToSpItem(); }
            public void GoHomePage() { _presenter.GoHomePage(); }
            public void RefreshShopTmp(int shopId) { _presenter.RefreshShopTmp(shopId); }
            public void RefreshShopShopSort(int shopId) { _presenter.RefreshShopShopSort(shopId); }
            public void InsertJdDefValueToSpItem() { _presenter.InsertJdDefValueToSpItem(); }
            public IList<Sp_item> GetItemListByTaskId(int taskid) { return _presenter.GetItemListByTaskId(taskid); }
            public void UpdateSpItemList(IList<Sp_item> itemList) { _presenter.UpdateSpItemList(itemList); }
        }
    }
}
