// The cainiao e-waybill state of a shop that part 140's cainiao presenters (CainiaoWaybillCodeGetPresenter, OrderPrintByCaiNiaoPresenter) and the
// order tools hand around and no part holds, written from their callers: whether the shop has the courier's service, the branch and
// sender address chosen, and the subscriptions and branches found per shop.
using System.Collections.Generic;
using static Top.Api.Response.CainiaoWaybillIiSearchResponse;

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    public class CaiNiaoEntity
    {
        public int shopID { get; set; }

        public bool IsOpen { get; set; }

        public bool IsFenxiao { get; set; }

        public bool IsRecommand { get; set; }

        public string SendAddress { get; set; }

        public WaybillBranchAccountDomain Branch { get; set; }

        public List<WaybillApplySubscriptionInfoDomain> SearchList { get; set; }

        public Dictionary<int, List<WaybillApplySubscriptionInfoDomain>> dicSearchList { get; set; }

        public Dictionary<int, WaybillBranchAccountDomain> dicBranchList { get; set; }

        public Dictionary<int, int> dicCount { get; set; }
    }
}
