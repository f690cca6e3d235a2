// GetDzmdApiInfo: the e-waybill account look-ups that the module's presenters call (no part holds it); only IsBuyService, which WayBillCodeSharePresenter calls.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;

namespace Jalrero.OrderCommon.DzmdInfo.Common
{
    public static class GetDzmdApiInfo
    {
        /// <summary>
        /// The shop's e-waybill subscriptions of the courier (cainiao.waybill.ii.search): none when the shop has not subscribed it.
        /// </summary>
        public static List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> IsBuyService(int logisticscompanyid, int shopId)
        {
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);
            CainiaoWaybillIiSearchResponse response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiSearch(new CainiaoWaybillIiSearchRequest { CpCode = cpCode }, shopId);
            return response == null || response.WaybillApplySubscriptionCols == null
                ? new List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>()
                : new List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>(response.WaybillApplySubscriptionCols);
        }
    }
}
