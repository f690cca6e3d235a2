/*
 * Builds sender-address choices for waybill printing by querying several remote subscription or
 * netsite services. Each method flattens the returned shipping addresses into Bean entries whose
 * Name and Value are both the concatenated province, city, district and detail text. GetAddress
 * filters branch accounts by brand code according to the template id. GetTMSAddress resolves a CP
 * code and delegates the remote call to tmsWaybillSubscriptionQuery. The two PDD methods differ
 * only in how the search is authorised, and GetMELLEDORAddress also records a remaining-count
 * string per address in a caller-supplied dictionary.
 */
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    /// <summary>
    /// 发货地址接口实现类
    /// </summary>
    public class SendGoodsAddressService : ISendGoodsAddressService, IServiceBase
    {
        /// <summary>
        /// Returns one entry per shipping address of the branch accounts that pass the brand-code
        /// filter; a template id other than 10, 246 or 252 keeps every account. Example: templateId
        /// 246 with accounts coded "FOP" and "FW" returns only the "FOP" account's addresses.
        /// </summary>
        public List<Bean> GetAddress(int shopId, int templateId)
        {
            List<Bean> outList = new List<Bean>();

            // The list may come back null or empty, which the check below turns into an empty
            // result.
            List<Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> WaybillApplySubscriptionInfoList = GetDzmdApiInfo.IsBuyService(templateId, shopId);

            // Only the first subscription entry is ever read; any later entries are ignored.
            if (WaybillApplySubscriptionInfoList != null && WaybillApplySubscriptionInfoList.Count > 0
                && WaybillApplySubscriptionInfoList[0].BranchAccountCols != null)
            {
                //菜鸟电子面单默认快递
                if (WaybillApplySubscriptionInfoList[0].BranchAccountCols.Count > 0)
                {
                    // Set once before the loop, so for template 10 a single "SF" account anywhere
                    // in the collection switches the filter for every account, including those
                    // listed before it.
                    bool IsSfClude = false;
                    //菜鸟电子面单
                    if (templateId == 10)
                    {
                        //判断是否有顺丰，有就只取顺丰的地址，没有取默认的地址
                        if (WaybillApplySubscriptionInfoList[0].BranchAccountCols.Find(p => p.BrandCode == "SF") != null)
                        {
                            IsSfClude = true;
                        }
                    }

                    foreach (var ptBranchAccountInfo in WaybillApplySubscriptionInfoList[0].BranchAccountCols)
                    {
                        //菜鸟电子面单
                        string address = string.Empty;
                        if (templateId == 10)
                        {
                            // The "SF" match is case-sensitive, while the "default" match
                            // lower-cases the brand code first, so "Default" passes but "sf" does
                            // not.
                            if (IsSfClude)
                            {
                                //只取顺丰的地址
                                if (ptBranchAccountInfo.BrandCode != "SF")
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                //过滤非默认快递
                                if (ptBranchAccountInfo.BrandCode.ToLower() != "default")
                                {
                                    continue;
                                }
                            }
                        }
                        //新默认快递
                        else if (templateId == 246)
                        {
                            // Exact, case-sensitive comparison; any other code is skipped.
                            if (ptBranchAccountInfo.BrandCode != "FOP")
                            {
                                continue;
                            }
                        }
                        //旧默认快递
                        else if (templateId == 252)
                        {
                            if (ptBranchAccountInfo.BrandCode != "FW")
                            {
                                continue;
                            }
                        }

                        // Each remaining account contributes all of its addresses, so two accounts
                        // holding the same address produce duplicate entries.
                        var addressList = ptBranchAccountInfo.ShippAddressCols;

                        if (addressList.Count > 0)
                        {
                            foreach (var item in addressList)
                            {
                                string pname = item.Province;
                                string cname = item.City;
                                string dname = item.District;
                                string adetail = item.Detail;
                                // Parts are joined with no separator, and a null part adds
                                // nothing: province "A", city "B", null district and detail "C"
                                // give "ABC".
                                address = pname + cname + dname + adetail;
                                // Name and Value hold the same text; no account or address id is
                                // kept in the entry.
                                Bean temp = new Bean();
                                temp.Name = address;
                                temp.Value = address;
                                outList.Add(temp);
                            }
                        }
                    }
                }
            }

            return outList;
        }

        //获取TMS快递公司的发货地址
        public List<Bean> GetTMSAddress(int logisticscompanyid)
        {
            List<Bean> outList = new List<Bean>();
            // The company id is mapped to a company string and then to the CP code the query
            // expects; the provider id comes from the TMSTOKEN user configuration and defaults to
            // an empty string.
            string logisticsCompany = LogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);
            logisticsCompany = PrintCommonService.GetCPCode(logisticsCompany);
            string providerId = ToolServer.ConfigData.GetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", "");

            var BranchAccountCols = tmsWaybillSubscriptionQuery(logisticsCompany, providerId);
            // The query returns the first entry's BranchAccountCols as is, which can be null, so
            // this check is needed. No brand filtering applies here, so every account's addresses
            // are listed.
            if (BranchAccountCols != null)
            {
                foreach (var ptBranchAccountInfo in BranchAccountCols)
                {
                    string address = string.Empty;
                    var addressList = ptBranchAccountInfo.ShippAddressCols;
                    if (addressList.Count > 0)
                    {
                        foreach (var item in addressList)
                        {
                            string pname = item.Province;
                            string cname = item.City;
                            string dname = item.District;
                            string adetail = item.Detail;
                            address = pname + cname + dname + adetail;
                            Bean temp = new Bean();
                            temp.Name = address;
                            temp.Value = address;
                            outList.Add(temp);
                        }
                    }
                }
            }
            return outList;
        }

        //发件地址查询
        public List<TMSSDK.response.WaybillBranchAccount> tmsWaybillSubscriptionQuery(string cpcode, string providerId)
        {
            // This empty list is what comes back when the response text is empty, does not
            // deserialize, reports failure or has no subscription entries. It is also returned
            // when any exception is thrown, because the catch swallows all of them.
            List<TMSSDK.response.WaybillBranchAccount> outList = new List<TMSSDK.response.WaybillBranchAccount>();
            TMSSDK.request.WaybillSubscriptionQueryRequest request = new TMSSDK.request.WaybillSubscriptionQueryRequest();
            request.LogisticProviderId = providerId;
            // The body is a JSON object with one cpCode field; cpcode "XY" gives {"cpCode":"XY"}.
            request.Content = "{\"cpCode\":\"" + cpcode + "\"}";
            try
            {
                string s = TMSSDK.TMSClient.QuerySubmit(request);
                if (!string.IsNullOrEmpty(s))
                {
                    // The as-cast yields null for any other result type, which falls through to
                    // the empty list.
                    TMSSDK.response.WaybillSubscriptionQueryResponse respResponse = TMSSDK.TMSClient.JsonStringToEntity(s, typeof(TMSSDK.response.WaybillSubscriptionQueryResponse)) as TMSSDK.response.WaybillSubscriptionQueryResponse;
                    if (respResponse != null)
                    {
                        bool success = respResponse.Success;
                        if (success)
                        {
                            //网点信息
                            List<TMSSDK.response.WaybillApplySubscriptionInfo> list = respResponse.WaybillApplySubscriptionCols;
                            if (list != null && list.Count > 0)
                            {
                                // The first entry's list is returned by reference, and it may
                                // itself be null.
                                outList = list[0].BranchAccountCols;
                            }
                        }
                    }
                }
            }
            catch { }
            return outList;
        }

        /// <summary>
        /// Searches waybill subscriptions for the carrier code mapped from the company id and lists
        /// the addresses of the first subscription entry's branch accounts. The search is
        /// authorised by shop id.
        /// </summary>
        public List<Bean> GetPDDAddress(int shopId, int logisticscompanyid)
        {
            List<Bean> outList = new List<Bean>();
            IList<OBLALIA.Response.dzmd.waybill_apply_subscription_col> WaybillApplySubscriptionCols = null;
            IList<OBLALIA.Response.dzmd.branch_account_col> BranchAccountCols = null;

            string logisticsCompany = PddLogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);

            OBLALIA.Request.dzmd.PddWaybillSearchRequest request = new OBLALIA.Request.dzmd.PddWaybillSearchRequest();
            request.WpCode = logisticsCompany;
            OBLALIA.Response.dzmd.PddWaybillSearchResponse temp = ToolServer.PDD.NewOrder.PddWaybillSearch(request, shopId);
            // A null response, null inner response, or missing or empty subscription list yields
            // the empty list.
            if (temp != null && temp.Response != null && temp.Response.waybill_apply_subscription_cols != null && temp.Response.waybill_apply_subscription_cols.Count > 0)
            {
                WaybillApplySubscriptionCols = temp.Response.waybill_apply_subscription_cols;

                if (WaybillApplySubscriptionCols != null && WaybillApplySubscriptionCols.Count > 0)
                {
                    BranchAccountCols = WaybillApplySubscriptionCols[0].branch_account_cols;
                }

                if (BranchAccountCols != null)
                {
                    // When the first entry's wp_type is "1", accounts with an empty or "0"
                    // quantity are skipped; for any other wp_type every account is kept. Example:
                    // wp_type "1" with quantities "", "0" and "5" keeps only the third account.
                    foreach (var ptBranchAccountInfo in BranchAccountCols)
                    {
                        //拼多多电子面单
                        if (WaybillApplySubscriptionCols[0].wp_type == "1" &&
                            (string.IsNullOrEmpty(ptBranchAccountInfo.quantity) ||
                            ptBranchAccountInfo.quantity == "0"))  //sku额度，为空或为"0"代表企业没有购买sku
                        {
                            continue;
                        }

                        string address = string.Empty;
                        // In this response the shipping addresses sit in a nested collection that
                        // is also named branch_account_cols, with lower-case field names.
                        var addressList = ptBranchAccountInfo.branch_account_cols;
                        if (addressList.Count > 0)
                        {
                            foreach (var item in addressList)
                            {
                                string pname = item.province;
                                string cname = item.city;
                                string dname = item.district;
                                string adetail = item.detail;
                                address = pname + cname + dname + adetail;
                                Bean temp2 = new Bean();
                                temp2.Name = address;
                                temp2.Value = address;
                                outList.Add(temp2);
                            }
                        }
                    }
                }
            }

            return outList;
        }

        /// <summary>
        /// Same flow and filtering as GetPDDAddress, but the search is authorised with the token
        /// and refresh token stored under PDD / PDDDzmdAccount in user configuration, each
        /// defaulting to an empty string.
        /// </summary>
        public List<Bean> GetNotPddShopAddress(int logisticscompanyid)
        {
            List<Bean> outList = new List<Bean>();
            IList<OBLALIA.Response.dzmd.waybill_apply_subscription_col> WaybillApplySubscriptionCols = null;
            IList<OBLALIA.Response.dzmd.branch_account_col> BranchAccountCols = null;

            string logisticsCompany = PddLogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);
            string token = ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "");
            string refreshToken = ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "refreshToken", "");

            OBLALIA.Request.dzmd.PddWaybillSearchRequest request = new OBLALIA.Request.dzmd.PddWaybillSearchRequest();
            request.WpCode = logisticsCompany;
            OBLALIA.Response.dzmd.PddWaybillSearchResponse temp = ToolServer.PDD.NewOrder.PddWaybillSearch(request, token, refreshToken);
            if (temp != null && temp.Response != null && temp.Response.waybill_apply_subscription_cols != null && temp.Response.waybill_apply_subscription_cols.Count > 0)
            {
                WaybillApplySubscriptionCols = temp.Response.waybill_apply_subscription_cols;

                if (WaybillApplySubscriptionCols != null && WaybillApplySubscriptionCols.Count > 0)
                {
                    BranchAccountCols = WaybillApplySubscriptionCols[0].branch_account_cols;
                }

                if (BranchAccountCols != null)
                {
                    // The quantity rule again depends on the first subscription entry's wp_type,
                    // not on a per-account type.
                    foreach (var ptBranchAccountInfo in BranchAccountCols)
                    {
                        //拼多多电子面单
                        if (WaybillApplySubscriptionCols[0].wp_type == "1" &&
                            (string.IsNullOrEmpty(ptBranchAccountInfo.quantity) ||
                            ptBranchAccountInfo.quantity == "0"))  //sku额度，为空或为"0"代表企业没有购买sku
                        {
                            continue;
                        }

                        string address = string.Empty;
                        var addressList = ptBranchAccountInfo.branch_account_cols;
                        if (addressList.Count > 0)
                        {
                            foreach (var item in addressList)
                            {
                                string pname = item.province;
                                string cname = item.city;
                                string dname = item.district;
                                string adetail = item.detail;
                                address = pname + cname + dname + adetail;
                                Bean temp2 = new Bean();
                                temp2.Name = address;
                                temp2.Value = address;
                                outList.Add(temp2);
                            }
                        }
                    }
                }
            }

            return outList;
        }

        /// <summary>
        /// 获取抖音小店的发货地
        /// </summary>
        /// <param name="shopId">服务器上的店铺id</param>
        /// <param name="logisticsCompanyId">小店对应的物流公司id</param>
        /// <param name="dicAvailableNum">outparam key=shopId,logisticsCompanyId,地址 value=可用数量</param>
        /// <returns></returns>
        public List<Bean> GetMELLEDORAddress(int shopId, int logisticsCompanyId, ref Dictionary<string, string> dicAvailableNum)
        {
            // Entries are only ever added to dicAvailableNum, never removed, so it can gather
            // counts across several calls. It must not be null, since ContainsKey is called on it.
            List<Bean> outList = new List<Bean>();

            JALDATRO.Request.LogisticsListShopNetsiteRequest requestData = new JALDATRO.Request.LogisticsListShopNetsiteRequest();
            // The logistics company id is mapped to the code the netsite query expects.
            requestData.logistics_code = Jalrero.OrderCommon.Common.DbEntity.Enum.MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(logisticsCompanyId);

            // A null response or null data yields the empty list and leaves the dictionary
            // unchanged.
            JALDATRO.Response.LogisticsListShopNetsiteResponse awr = ToolServer.MELLEDOR.Order.LogisticsListShopNetsite(requestData, shopId);
            if (awr != null && awr.data != null)
            {
                JALDATRO.Response.LogisticsListShopNetsiteData wad = awr.data;
                if (wad.netsites != null && wad.netsites.Count > 0)
                {
                    foreach (JALDATRO.Response.Netsites nsite in wad.netsites)
                    {
                        //剩余可用数：
                        //  company_type = 1：固定填“不限”
                        //  其他：取网点返回的可用数量
                        string availableNum = "0";
                        // company_type is read from the response data, not from each netsite, so
                        // one value decides the rule for every netsite in the call.
                        if (wad.company_type == 1)
                        {
                            availableNum = "不限";
                        }
                        else
                        {
                            // The amount is stored as the string the service returned, without
                            // parsing.
                            availableNum = nsite.amount;
                        }

                        // Every sender address of a netsite shares that netsite's availableNum.
                        foreach (JALDATRO.Response.Netsites_SenderAddress add in nsite.sender_address)
                        {
                            string province = add.province_name;
                            string city = add.city_name;
                            string dst = add.district_name;
                            string detail = add.detail_address;
                            string addStr = province + city + dst + detail;

                            Bean t = new Bean();
                            t.Name = addStr;
                            t.Value = addStr;
                            outList.Add(t);

                            // The key joins shop id, company id and the address text with commas:
                            // shop 12, company 3 and address "ABC" give "12,3,ABC". If two
                            // netsites return the same address, the first count is kept and later
                            // ones are ignored, though the address still appears twice in the
                            // returned list.
                            string key = shopId.ToString() + "," + logisticsCompanyId.ToString() + "," + addStr;
                            if (!dicAvailableNum.ContainsKey(key))
                            {
                                dicAvailableNum.Add(key, availableNum);
                            }
                        }
                    }
                }
            }
            return outList;
        }

    }
}
