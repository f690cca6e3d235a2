// The members of the cainiao e-waybill presenter (part 140's OrderPrintByCaiNiaoPresenter*.cs and CainiaoWaybillCodeGetPresenter*.cs, one class)
// that its files call or its interface names and no part holds, written from their callers.
using System.Collections.Generic;
using System.Threading;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.DzmdInfo.View;
using WaybillApplySubscriptionInfoDomain = Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain;
using WaybillBranchAccountDomain = Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class OrderPrintByCaiNiaoPresenter
    {
        private TMSAccountSetView _tmsAccountSetView;

        private PddDZMDAccountView _pddDZMDAccountView;

        public TMSAccountSetView TMSAccountSetView
        {
            get { return _tmsAccountSetView ?? (_tmsAccountSetView = new TMSAccountSetView()); }
        }

        public PddDZMDAccountView PddDZMDAccountView
        {
            get { return _pddDZMDAccountView ?? (_pddDZMDAccountView = new PddDZMDAccountView()); }
        }

        /// <summary>
        /// Without the per-shop lookups: every batch takes Infolist and waybillBranchAccount.
        /// </summary>
        public void GetInfoFromAPIDZMD(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, List<WaybillApplySubscriptionInfoDomain> Infolist, bool isJoin, WaybillBranchAccountDomain waybillBranchAccount, int shopID, bool isFenxiao, bool isCaiNiao, int sysId, string sendAddress, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            GetInfoFromAPIDZMD(dicPrintNoAndOrderList, Infolist, isJoin, waybillBranchAccount, shopID, isFenxiao, isCaiNiao, sysId, sendAddress, isSplit, isPrintDic,
                new Dictionary<int, List<WaybillApplySubscriptionInfoDomain>>(), new Dictionary<int, WaybillBranchAccountDomain>());
        }

        public void GetInfoFromAPIDZMD(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, List<WaybillApplySubscriptionInfoDomain> Infolist, bool isJoin, WaybillBranchAccountDomain waybillBranchAccount, int shopID, bool isFenxiao, bool isCaiNiao, int sysId, string sendAddress)
        {
            GetInfoFromAPIDZMD(dicPrintNoAndOrderList, Infolist, isJoin, waybillBranchAccount, shopID, isFenxiao, isCaiNiao, sysId, sendAddress, false, null);
        }

        private string GetConvertStr(string strContent)
        {
            return PrintCommonPresenter.GetConvertStr(strContent);
        }

        private static string ConvertJsons(string values)
        {
            return PrintCommonService.ConvertJsons(values);
        }

        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            PrintCommonPresenter.WaitAllThreadListClose(waits);
        }
    }
}
