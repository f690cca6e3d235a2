/*
 * Presenter contract for waybill sharing. It opens the set and shared views, returns ShareBean
 * address lists by shop and logistics company from three sources, edits a DZMDShareInfo, checks a
 * user name and password, and holds an int State.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.Common.DictData;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.BLL;
using Renrafen.ToolBox.DataReader;
using Renrafen.ToolBox.DbEntity;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DictData.Dao;
using Renrafen.ExportApi.Lib.Domain;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Renrafen.ToolBox.DbEntity.PddShop;
using Renrafen.ApiClient;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IWayBillCodeSharePresenter : IPresenterBase
    {
        void Start();
        void StartToSet();
        void Show();
        void ShowBeSharedView();
        void RefreshShareShowView();
        List<Bean> GetShipCompanyIds();
        List<ShareBean> GetPddShareAddress(int shopId, int logisticscompanyid);
        List<ShareBean> GetCNShareAddress(int shopId, int logisticscompanyid);

        List<ShareBean> GetMELLEDORShareAddress(int shopId, int logisticscompanyid);

        void EditShareSet(DZMDShareInfo info);
        int State { get; set; }

        /// <summary>
        /// Takes the user name and password as plain strings and returns only a bool.
        /// </summary>
        bool Check(string ssUserName,string ssUserPass);
        DataTable GetShipCompany();

    }
}
