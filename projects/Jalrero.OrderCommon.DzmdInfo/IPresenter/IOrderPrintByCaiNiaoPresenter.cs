/*
 * Presenter contract for a waybill flow built on WaybillApplySubscriptionInfoDomain and
 * WaybillBranchAccountDomain data. CheckCaiNiaoState returns a CaiNiaoEntity for one shop id or
 * for a list of shops, GetInfoFromAPIDZMD handles a batch of grouped orders in four overloads, and
 * other members cancel or refetch a waybill, open setting views and load a ship template by id.
 */
using DevExpress.XtraEditors;
using Jalrero.API;
using Jalrero.OrderCommon.Common.BLL;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ExportApi.Lib.Domain;
using Renrafen.ExportApi.Lib.Services;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using static Top.Api.Response.CainiaoWaybillIiSearchResponse;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IOrderPrintByCaiNiaoPresenter : IPresenterBase
    {
        CaiNiaoEntity CheckCaiNiaoState(int billShopId, int billLogisticscompanyid);
        CaiNiaoEntity CheckCaiNiaoState(IList<Sys_shop> tbList, int billLogisticscompanyid);
        /// <summary>
        /// All four overloads share the first nine parameters. They differ only in whether isSplit
        /// and isPrintDic are added and whether dicSearchList and dicBranchList are added; these
        /// are int-keyed maps of subscription lists and branch accounts.
        /// </summary>
        void GetInfoFromAPIDZMD(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, List<WaybillApplySubscriptionInfoDomain> Infolist, bool isJoin, WaybillBranchAccountDomain waybillBranchAccount, int shopID, bool isFenxiao, bool isCaiNiao, int sysId, string sendAddress, Dictionary<int, List<WaybillApplySubscriptionInfoDomain>> dicSearchList, Dictionary<int, WaybillBranchAccountDomain> dicBranchList);
        void GetInfoFromAPIDZMD(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, List<WaybillApplySubscriptionInfoDomain> Infolist, bool isJoin, WaybillBranchAccountDomain waybillBranchAccount, int shopID, bool isFenxiao, bool isCaiNiao, int sysId, string sendAddress, bool isSplit, Dictionary<string, bool> isPrintDic, Dictionary<int, List<WaybillApplySubscriptionInfoDomain>> dicSearchList, Dictionary<int, WaybillBranchAccountDomain> dicBranchList);
        void GetInfoFromAPIDZMD(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, List<WaybillApplySubscriptionInfoDomain> Infolist, bool isJoin, WaybillBranchAccountDomain waybillBranchAccount, int shopID, bool isFenxiao, bool isCaiNiao, int sysId, string sendAddress, bool isSplit, Dictionary<string, bool> isPrintDic);
        void GetInfoFromAPIDZMD(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, List<WaybillApplySubscriptionInfoDomain> Infolist, bool isJoin, WaybillBranchAccountDomain waybillBranchAccount, int shopID, bool isFenxiao, bool isCaiNiao, int sysId, string sendAddress);
        /// <summary>
        /// 取消电子面单
        /// </summary>
        /// <param name="isPackage"></param>
        /// <param name="ordercode"></param>
        /// <param name="logisticsno"></param>
        /// <param name="logisticscompanyid"></param>
        /// <param name="shopId"></param>
        /// <returns>0取消成功 1发货单已经取消 其他数字失败</returns>
        string CancelPrintedOrder(int isPackage, string ordercode, string logisticsno, int logisticscompanyid,string orderCodes, int shopId);
        /// <summary>
        /// Unlike the refetch methods in the other contracts, this one also takes shopId and
        /// isJoin, and isJoin is the same flag that GetInfoFromAPIDZMD receives.
        /// </summary>
        Bill_orders GetNewDzmdCode(Bill_orders order, string orderCodes, int shopId, bool isJoin, int sysId);

        /// <summary>
        /// Has the same parameters as the shop-list overload of CheckCaiNiaoState and returns the
        /// same CaiNiaoEntity type, but is a separately named check.
        /// </summary>
        CaiNiaoEntity CheckTmallDeliveryCaiNiaoState(IList<Sys_shop> tbList, int billLogisticscompanyid);

        /// <summary>
        /// Both view methods take no arguments and return nothing, so any result reaches the caller
        /// only through what they change.
        /// </summary>
        void showSetView();
        void showNotPddSetView();
        /// <summary>
        /// 根据模板Id获取发货人姓名
        /// </summary>
        /// <param name="shipTemplateId"></param>
        Sys_shipTemplate GetTemplateByShipTemplateId(int shipTemplateId);
    }
}
