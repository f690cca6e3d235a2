/*
 * Screens a batch of orders against one shipping template before waybills are printed, deciding
 * for each order whether it can ship with the template's carrier and collecting reasons when it
 * cannot. SmartCheckProvinceWithBill refreshes the shared list of active shops and runs
 * SmartCheckProvince under a progress bar. That method splits the orders three ways, starts one
 * background thread per part running SmartCheck against the same result dictionaries, and blocks
 * in WaitAllThreadListClose until every thread's handle is set. SmartCheck applies keyword, remark
 * and default-province filters, then asks a carrier-specific reachability service chosen by the
 * carrier code. The remaining helpers build sender and receiver address details, sign and send
 * HTTP requests, and normalise text.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Top.Api.Request;
using Top.Api.Response;

namespace Jalrero.OrderCommon.LogisticsTmp.Presenter
{
    /// <summary>
    /// 物流明细
    /// </summary>
    public class LogisticsAddressReachablePresenter : ILogisticsAddressReachablePresenter, IPresenterBase
    {
        #region MyRegion
        /// <summary>
        /// Handles for the worker threads of the current run; SmartCheckProvince replaces the list
        /// at the start of each run and waits on it before returning.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Template of the run in progress, set by SmartCheckProvince before any worker starts and
        /// read by the workers for the carrier id and the template id.
        /// </summary>
        private Sys_shipTemplate ShipTemplate = null;
        /// <summary>
        /// Static, so all instances share it: SmartCheckProvinceWithBill loads it and drops expired
        /// shops, and the workers read it to pick the shop id passed to the reachability call.
        /// </summary>
        private static IList<Sys_shop> shops = null;
        /// <summary>
        /// Starting shop id for that choice; no code here assigns it, so it stays 0 and an order
        /// whose shop is not active falls back to the first active shop.
        /// </summary>
        private static int SmartShop = 0;
        private ILogisticsAddressReachableService _service;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        /// <summary>
        /// The service supplies sender addresses to GetDeleveryDetail and handles the call in
        /// CheckLogistics.
        /// </summary>
        public LogisticsAddressReachablePresenter(ILogisticsAddressReachableService service)
        {
            _service = service;
        }
        public IDefaultProvincePresenter DefaultProvincePresenter
        {
            get
            {
                // Created on first read through ObjectGetter and cached for later reads;
                // CheckProvinces reaches it from the worker threads.
                if (_defaultProvincePresenter == null)
                {
                    _defaultProvincePresenter = ObjectGetter.GetPresenter<IDefaultProvincePresenter>();
                }
                return _defaultProvincePresenter;
            }
        }
        #endregion


        #region 网点预判
        /// <summary>
        /// 智能检测
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        public object[] SmartCheckProvinceWithBill(IList<Bill_orders> _billOrderList, Sys_shipTemplate template)
        {
            // Loads the shops for sys id 1 into the static field, replacing whatever the previous
            // run left there.
            shops = ToolServer.ShopData.GetShopsBySys(new int[] { 1 });
            List<Sys_shop> sys_shops = new List<Sys_shop>();
            // Shops whose OrderDeadLine or R2_expires_in is at or before now are collected first
            // and removed in a second loop, because removing items from a list while a foreach
            // walks it throws.
            foreach (var item in shops)
            {
                if (item.OrderDeadLine <= DateTime.Now || item.R2_expires_in <= DateTime.Now)
                {
                    sys_shops.Add(item);
                }
            }
            foreach (var item in sys_shops)
            {
                shops.Remove(item);
            }
            // Runs SmartCheckProvince through the progress-bar helper with the orders and template
            // packed as parameters; the cast gives null if the helper returns anything other than
            // an object array.
            var result = ExcuteUseProgessBar.Excute("智能检测", this.SmartCheckProvince, new object[] { _billOrderList, template }) as object[];
            return result;
        }
        /// <summary>
        /// 智能检测
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object[] SmartCheckProvince(params object[] parms)
        {
            // A fresh handle list for each run; WaitAllThreadListClose later blocks on every
            // handle added below.
            _waits = new List<EventWaitHandle>();
            var billOrderList = parms[0] as IList<Bill_orders>;
            // Kept in the instance field so the worker threads can read it without it travelling
            // in each work item.
            ShipTemplate = parms[1] as Sys_shipTemplate;
            IList<Bill_orders> newBillOrderList = new List<Bill_orders>();
            newBillOrderList.Clear();
            // Clones are returned to the caller as a separate list; the dictionaries below are
            // keyed by the original order objects, not by these clones.
            for (int i = 0; i < billOrderList.Count; i++)
            {
                newBillOrderList.Add(billOrderList[i].Clone());
            }
            //过滤后的订单
            Dictionary<Bill_orders, bool> DicList = new Dictionary<Bill_orders, bool>();
            //检测结果值
            Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> DicInfo = new Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner>();
            //检测原因
            Dictionary<Bill_orders, string> DicReason = new Dictionary<Bill_orders, string>();
            //问题订单数量
            int wrongNums = 0;
            SmartCheckEntity smartCheckEntity1 = new SmartCheckEntity();
            SmartCheckEntity smartCheckEntity2 = new SmartCheckEntity();
            SmartCheckEntity smartCheckEntity3 = new SmartCheckEntity();
            IList<Bill_orders> billOrderList1 = new List<Bill_orders>();
            IList<Bill_orders> billOrderList2 = new List<Bill_orders>();
            IList<Bill_orders> billOrderList3 = new List<Bill_orders>();
            // Round-robin split by index: with 7 orders, part 1 gets indexes 0, 3 and 6, part 2
            // gets 1 and 4, and part 3 gets 2 and 5. Each part goes to its own worker thread.
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    billOrderList1.Add(billOrderList[i]);
                }
                else if (i % 3 == 1)
                {
                    billOrderList2.Add(billOrderList[i]);
                }
                else if (i % 3 == 2)
                {
                    billOrderList3.Add(billOrderList[i]);
                }
            }
            // Each non-empty part gets a one-entry work item mapping a new unsignalled
            // ManualResetEvent to its entity. All three entities point at the same three
            // dictionaries, so every worker writes into shared results; wrongNums is an int and is
            // copied into each entity.
            if (billOrderList1.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dicList3 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent _manual3 = new ManualResetEvent(false);
                _waits.Add(_manual3);
                smartCheckEntity1.billOrderList = billOrderList1;
                smartCheckEntity1.DicList = DicList;
                smartCheckEntity1.DicInfo = DicInfo;
                smartCheckEntity1.DicReason = DicReason;
                smartCheckEntity1.wrongNums = wrongNums;
                dicList3.Add(_manual3, smartCheckEntity1);
                // A background thread does not keep the process alive; SmartCheck receives the
                // work item as its object argument and sets the handle when it stops.
                new System.Threading.Thread(this.SmartCheck) { IsBackground = true }.Start(dicList3);
            }
            if (billOrderList2.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dicList3 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent _manual3 = new ManualResetEvent(false);
                _waits.Add(_manual3);
                smartCheckEntity2.billOrderList = billOrderList2;
                smartCheckEntity2.DicList = DicList;
                smartCheckEntity2.DicInfo = DicInfo;
                smartCheckEntity2.DicReason = DicReason;
                smartCheckEntity2.wrongNums = wrongNums;
                dicList3.Add(_manual3, smartCheckEntity2);
                new System.Threading.Thread(this.SmartCheck) { IsBackground = true }.Start(dicList3);
            }
            if (billOrderList3.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dicList3 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent _manual3 = new ManualResetEvent(false);
                _waits.Add(_manual3);
                smartCheckEntity3.billOrderList = billOrderList3;
                smartCheckEntity3.DicList = DicList;
                smartCheckEntity3.DicInfo = DicInfo;
                smartCheckEntity3.DicReason = DicReason;
                smartCheckEntity3.wrongNums = wrongNums;
                dicList3.Add(_manual3, smartCheckEntity3);
                new System.Threading.Thread(this.SmartCheck) { IsBackground = true }.Start(dicList3);
            }
            // With no orders no thread is started and the list stays empty, so the wait is skipped
            // and empty dictionaries with a count of 0 come back.
            if (_waits.Count > 0)
                this.WaitAllThreadListClose(_waits);
            // Callers read this array by position: reasons, partner info, pass flags, cloned
            // orders, then the number of orders that have a reason.
            return new object[] { DicReason, DicInfo, DicList, newBillOrderList, DicReason.Count };
        }

        /// <summary>
        /// Static, so one lock is shared by every instance and every worker thread.
        /// </summary>
        private static object _lock = new object();
        /// <summary>
        /// Worker body, run on its own thread. It loads optional filter keywords, then checks each
        /// order of its part: DicList maps an order to true when it passed the checks so far and to
        /// false once any check fails, while DicReason gathers comma-joined reasons. It sets its
        /// handle and ends the thread when done or when an order throws.
        /// </summary>
        private void SmartCheck(Object item)
        {
            Dictionary<EventWaitHandle, SmartCheckEntity> dicList = item as Dictionary<EventWaitHandle, SmartCheckEntity>;
            // Template id for keyword filtering, read from user config; a value of 0 or less turns
            // the keyword filter off.
            int KDFilterTemplate = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("KDFilterTemplate", "KDFilterTemplate", "KDFilterTemplateId", ""));
            IList<string> keyWords = new List<string>();
            if (KDFilterTemplate > 0)
            {
                try
                {
                    // The token from GetSszgpassword depends on the current time of day, so it is
                    // rebuilt for each request.
                    string url = $"http://templates.ordertool.example/Data/GetTemplateByIDEzg?templateId={KDFilterTemplate}&sszgpassword={GetSszgpassword()}";
                    WebClient myWebClient = new WebClient();
                    byte[] myDataBuffer = myWebClient.DownloadData(url);
                    string responseStr = Encoding.UTF8.GetString(myDataBuffer);
                    if (!string.IsNullOrEmpty(responseStr))
                    {
                        Newtonsoft.Json.Linq.JObject jsonObject = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(responseStr);
                        if (jsonObject != null && jsonObject["Template"] != null && !string.IsNullOrEmpty(DataConvert.ToString(jsonObject["Template"]["KeyWords"])))
                        {
                            // Full-width commas become ASCII commas and double quotes are dropped
                            // before splitting, and empty pieces are skipped: a value of A，B,"C",
                            // gives A, B and C.
                            string[] keys = DataConvert.ToString(jsonObject["Template"]["KeyWords"]).Replace("，", ",").Replace("\"", "").Split(',');
                            foreach (var keyWord in keys)
                            {
                                if (!string.IsNullOrEmpty(keyWord))
                                {
                                    keyWords.Add(keyWord);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed download or parse is only logged; the keyword list stays empty, the
                    // keyword filter is skipped and the other checks still run.
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                }
            }
            // The work item holds a single pair, so this loop body runs once per thread.
            foreach (var pair in dicList)
            {
                SmartCheckEntity entity = pair.Value;
                IList<Bill_orders> _billOrderList = null;
                //过滤后的订单
                Dictionary<Bill_orders, bool> DicList = null;
                //检测结果值
                Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> DicInfo = null;
                //检测原因
                Dictionary<Bill_orders, string> DicReason = null;
                if (entity != null)
                {
                    _billOrderList = entity.billOrderList;
                    DicList = entity.DicList;
                    DicInfo = entity.DicInfo;
                    DicReason = entity.DicReason;
                }
                // Because the lock below spans the whole order loop, the workers' loops, network
                // calls included, run one after another rather than side by side.
                IList<Bill_orders> result = new List<Bill_orders>();
                // The workers write into the same dictionaries, which are not safe for two writers at once.
                lock (_lock)
                for (int i = 0; i < _billOrderList.Count; i++)
                {
                    try
                    {
                        #region 订单过滤
                        // Keyword filter: receiver district and street address are joined and
                        // searched for each keyword; every matching keyword marks the order false
                        // and appends one more copy of the same reason.
                        if (KDFilterTemplate > 0 && keyWords.Count > 0)
                        {
                            string address = _billOrderList[i].Receiverdistrict + _billOrderList[i].Receiverstreetaddress;
                            foreach (var keyWord in keyWords)
                            {
                                //存在过滤关键词
                                if (address.IndexOf(keyWord) >= 0)
                                {
                                    // The indexer adds the key when missing, so no ContainsKey
                                    // test is needed for the flag.
                                    DicList[_billOrderList[i]] = false;
                                    if (!DicReason.ContainsKey(_billOrderList[i]))
                                    {
                                        DicReason.Add(_billOrderList[i], "来自快递网点模板过滤");
                                    }
                                    else
                                    {
                                        DicReason[_billOrderList[i]] += ", 来自快递网点模板过滤";
                                    }
                                }
                            }
                        }
                        //卖家备注
                        IList<string> ShipCompanysReceiverMobile = CheckRemark(_billOrderList[i].Orderremark);
                        // Seller remark check: CheckRemark returns the codes of carriers named in
                        // the remark. A remark naming some carrier but not the template's carrier
                        // fails the order; a remark naming no carrier, or naming the template's
                        // carrier among others, leaves it unchanged.
                        if (ShipCompanysReceiverMobile != null && ShipCompanysReceiverMobile.Count > 0 && !ShipCompanysReceiverMobile.Contains(GetShipCompanyCode(ShipTemplate.Shipcompanyid)))
                        {
                            // Both branches end with the order marked false and the reason
                            // appended; the split only chooses between Add and the indexer.
                            if (!DicList.ContainsKey(_billOrderList[i]))
                            {
                                DicList.Add(_billOrderList[i], false);
                                if (!DicReason.ContainsKey(_billOrderList[i]))
                                {
                                    DicReason.Add(_billOrderList[i], "来自卖家备注");
                                }
                                else
                                {
                                    DicReason[_billOrderList[i]] += ", 来自卖家备注";
                                }
                            }
                            else
                            {
                                DicList[_billOrderList[i]] = false;
                                if (!DicReason.ContainsKey(_billOrderList[i]))
                                {
                                    DicReason.Add(_billOrderList[i], "来自卖家备注");
                                }
                                else
                                {
                                    DicReason[_billOrderList[i]] += ", 来自卖家备注";
                                }
                            }
                        }
                        //买家备注
                        IList<string> ShipCompanysReceiverremark = CheckRemark(_billOrderList[i].Buyermessage);
                        // The same rule applied to the buyer's message.
                        if (ShipCompanysReceiverremark != null && ShipCompanysReceiverremark.Count > 0 && !ShipCompanysReceiverremark.Contains(GetShipCompanyCode(ShipTemplate.Shipcompanyid)))
                        {
                            if (!DicList.ContainsKey(_billOrderList[i]))
                            {
                                DicList.Add(_billOrderList[i], false);
                                if (!DicReason.ContainsKey(_billOrderList[i]))
                                {
                                    DicReason.Add(_billOrderList[i], "来自买家留言");
                                }
                                else
                                {
                                    DicReason[_billOrderList[i]] += ", 来自买家留言";
                                }
                            }
                            else
                            {
                                DicList[_billOrderList[i]] = false;
                                if (!DicReason.ContainsKey(_billOrderList[i]))
                                {
                                    DicReason.Add(_billOrderList[i], "来自买家留言");
                                }
                                else
                                {
                                    DicReason[_billOrderList[i]] += ", 来自买家留言";
                                }
                            }
                        }
                        //区域省份检测
                        if (!CheckProvinces(ShipTemplate.Id, _billOrderList[i].Receiverdistrict))
                        {
                            // Default-province check: a district text that matches none of the
                            // template's configured provinces fails the order.
                            if (!DicList.ContainsKey(_billOrderList[i]))
                            {
                                DicList.Add(_billOrderList[i], false);
                                if (!DicReason.ContainsKey(_billOrderList[i]))
                                {
                                    DicReason.Add(_billOrderList[i], "来自省份默认快递");
                                }
                                else
                                {
                                    DicReason[_billOrderList[i]] += ", 来自省份默认快递";
                                }
                            }
                            else
                            {
                                DicList[_billOrderList[i]] = false;
                                if (!DicReason.ContainsKey(_billOrderList[i]))
                                {
                                    DicReason.Add(_billOrderList[i], "来自省份默认快递");
                                }
                                else
                                {
                                    DicReason[_billOrderList[i]] += ", 来自省份默认快递";
                                }
                            }
                        }
                        else
                        {
                            // A passing province check adds true only for an order not yet in
                            // DicList, so a false set by an earlier filter is kept; nothing in
                            // this method turns false back to true.
                            if (!DicList.ContainsKey(_billOrderList[i]))
                            {
                                DicList.Add(_billOrderList[i], true);
                            }
                        }
                        #endregion
                        // Orders with no district id skip all network reachability checks; the
                        // filter results above still stand.
                        if (_billOrderList[i].Receiverdistrictid == 0)
                        {
                            continue;
                        }
                        // The template's carrier id is mapped to its code under sys id 1; the code
                        // decides which reachability service, if any, is asked.
                        string shipCompanyCode = GetShipCompanyCode(ShipTemplate.Shipcompanyid);
                        #region 网点检查
                        // Carriers with these codes go through the batch-judge request built in
                        // GetWuLiuResponse, which needs a shop id.
                        if (shipCompanyCode == "FAST" || shipCompanyCode == "QFKD" || shipCompanyCode == "UC" || shipCompanyCode == "YTO" || shipCompanyCode == "ZJS" || shipCompanyCode == "ZTO" || shipCompanyCode == "SF" || shipCompanyCode == "YUNDA" || shipCompanyCode == "DBKD" || shipCompanyCode == "DISTRIBUTOR_12017865")
                        {
                            // Shop choice, traced: with active shops 3 and 7 and SmartShop at 0,
                            // an order from shop 7 uses 7, while an order from shop 5 leaves
                            // shopId at 0 and falls back to shop 3, the first active shop.
                            int shopId = SmartShop;
                            CainiaoReachableBatchjudgeResponse response = null;
                            // With no active shops the order skips the rest of the loop body.
                            if (shops != null && shops.Count > 0)
                            {
                                foreach (var activeShop in shops)
                                {
                                    if (_billOrderList[i].Shopid == activeShop.Id)
                                    {
                                        shopId = activeShop.Id;
                                        break;
                                    }
                                }
                                if (shopId > 0)
                                {
                                    response = GetWuLiuResponse(_billOrderList[i], shopId, shipCompanyCode);
                                }
                                else
                                {
                                    shopId = shops[0].Id;
                                    response = GetWuLiuResponse(_billOrderList[i], shopId, shipCompanyCode);
                                }
                            }
                            else
                                continue;
                            // Only the first result is read, since the request carries one
                            // address; an interrupt flag there fails the order with the service's
                            // own reason text.
                            if (response != null && response.Result != null && response.Result.Success &&
                                response.Result.Module != null && response.Result.Module.ResultList != null && response.Result.Module.ResultList.Count > 0 &&
                                response.Result.Module.ResultList[0].Module.InterruptApplyWaybillCode)
                            {
                                DicList[_billOrderList[i]] = false;
                                if (!DicReason.ContainsKey(_billOrderList[i]))
                                {
                                    DicReason.Add(_billOrderList[i], response.Result.Module.ResultList[0].Module.InterruptReason);
                                }
                                else
                                {
                                    DicReason[_billOrderList[i]] += response.Result.Module.ResultList[0].Module.InterruptReason;
                                }
                            }
                        }
                        #region 国通
                        // For code GTO the address goes to the carrier's own query service as a
                        // signed GET request.
                        if (shipCompanyCode == "GTO")
                        {
                            try
                            {
                                // The same time string feeds the signature and the timestamp
                                // parameter.
                                string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                string partner_id = "YOUR_PARTNER_ID";
                                string sellernick = "";
                                // The shop's name is sent as the seller nick, with a fixed
                                // fallback text when the shop is missing or unnamed; the nick is
                                // also part of the signature.
                                Sys_shop shop = ToolServer.ShopData.GetShopById(_billOrderList[i].Shopid);
                                if (shop != null && !string.IsNullOrEmpty(shop.Name))
                                {
                                    sellernick = shop.Name;
                                }
                                else
                                {
                                    sellernick = "自由打单客户";
                                }
                                string secret = "YOUR_PARTNER_SECRET";
                                // Signature: uppercase SHA-1 hex over the UTF-8 bytes of partner
                                // id, nick, time and secret joined with no separator.
                                string sign = SHA1(partner_id + sellernick + time + secret, Encoding.GetEncoding("utf-8"));
                                string ApiUrl = "http://intercept.gto365.com:8020/SuperBlockApi/SuperBlockLz/v1?address=";
                                // Address and nick are percent-escaped; the time and signature are
                                // appended as they are.
                                ApiUrl += Uri.EscapeDataString(_billOrderList[i].Receiverdistrict + _billOrderList[i].Receiverstreetaddress);
                                ApiUrl += "&format=json&robot=1&timestamp=" + time + "&partner_id=" + partner_id + "&sellernick=" + Uri.EscapeDataString(sellernick) + "&auth=" + sign;
                                WebClient client = new WebClient();
                                byte[] arrs = client.DownloadData(ApiUrl);
                                string str = Encoding.UTF8.GetString(arrs);
                                Newtonsoft.Json.Linq.JObject jsonObject = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(str);
                                // The first result is read only when the whole result path exists;
                                // otherwise the order gets a query-failure reason and its pass
                                // flag is left as it was.
                                if (jsonObject["logistics_address_reachable_response"] != null && jsonObject["logistics_address_reachable_response"]["reachable_result_list"] != null && jsonObject["logistics_address_reachable_response"]["reachable_result_list"]["address_reachable_result"] != null)
                                {
                                    string reachable = jsonObject["logistics_address_reachable_response"]["reachable_result_list"]["address_reachable_result"][0]["reachable"].ToString();//1:可达，0:网点超区，2：不确定
                                    string errorCode = jsonObject["logistics_address_reachable_response"]["reachable_result_list"]["address_reachable_result"][0]["error_code"].ToString().Replace("\"", "");
                                    Bill_orders order = _billOrderList[i];
                                    // Any value other than "1" fails the order; only "0" and "2"
                                    // add a reachability reason of their own.
                                    if (order != null && reachable != "1")
                                    {
                                        DicList[order] = false;
                                        if (reachable == "0")
                                        {
                                            if (!DicReason.ContainsKey(order))
                                            {
                                                DicReason.Add(order, "来自网点查询:超区");
                                            }
                                            else
                                            {
                                                DicReason[order] += ",来自网点查询:超区";
                                            }
                                        }
                                        else if (reachable == "2")
                                        {
                                            if (!DicReason.ContainsKey(order))
                                            {
                                                DicReason.Add(order, "来自网点查询:未确定");
                                            }
                                            else
                                            {
                                                DicReason[order] += ",来自网点查询:未确定";
                                            }
                                        }
                                        /*
                                        code的取值以及含义：
                                        01 地址未超区但所属网点暂停或内部暂停
                                        02 地址超区且所属网点暂停或内部暂停
                                        03 地址超区未查找到所属网点
                                        04 盲区无点，尚未开通
                                        05 地址超区，且所属网点内部调整
                                        06 地址超区，所属网点正常，地址中有关键字位于不派送范围内
                                        07 地址超区，所属网点正常
                                        21 查询地址为空或太短
                                        22 查询所需的参数部分为空
                                        23 不派送范围标注不规范不完整
                                        24 地址可达但网点内部调整
                                        25 非法请求
                                        26 未找到所在地区的网点，可能是地址定位出错
                                        27 商家未被国通网点授权，不能查询
                                        28 非法请求，签名验证失败
                                        29 查询网点/超区信息时出现异常
                                         */
                                        if (DicReason.ContainsKey(order))
                                        {
                                            // The error description is appended only when the
                                            // order already has a reason; a code outside this
                                            // table adds nothing.
                                            if (errorCode == "01")
                                            {
                                                DicReason[order] += ",地址未超区但所属网点暂停或内部暂停";
                                            }
                                            else if (errorCode == "02")
                                            {
                                                DicReason[order] += ",地址超区且所属网点暂停或内部暂停";
                                            }
                                            else if (errorCode == "03")
                                            {
                                                DicReason[order] += ",地址超区未查找到所属网点";
                                            }
                                            else if (errorCode == "04")
                                            {
                                                DicReason[order] += ",盲区无点，尚未开通";
                                            }
                                            else if (errorCode == "05")
                                            {
                                                DicReason[order] += ",地址超区，且所属网点内部调整";
                                            }
                                            else if (errorCode == "06")
                                            {
                                                DicReason[order] += ",地址超区，所属网点正常，地址中有关键字位于不派送范围内";
                                            }
                                            else if (errorCode == "07")
                                            {
                                                DicReason[order] += ",地址超区，所属网点正常";
                                            }
                                            else if (errorCode == "21")
                                            {
                                                DicReason[order] += ",查询地址为空或太短";
                                            }
                                            else if (errorCode == "22")
                                            {
                                                DicReason[order] += ",查询所需的参数部分为空";
                                            }
                                            else if (errorCode == "23")
                                            {
                                                DicReason[order] += ",不派送范围标注不规范不完整";
                                            }
                                            else if (errorCode == "24")
                                            {
                                                DicReason[order] += ",地址可达但网点内部调整";
                                            }
                                            else if (errorCode == "25")
                                            {
                                                DicReason[order] += ",非法请求";
                                            }
                                            else if (errorCode == "26")
                                            {
                                                DicReason[order] += ",未找到所在地区的网点，可能是地址定位出错";
                                            }
                                            else if (errorCode == "27")
                                            {
                                                DicReason[order] += ",商家未被国通网点授权，不能查询";
                                            }
                                            else if (errorCode == "28")
                                            {
                                                DicReason[order] += ",非法请求，签名验证失败";
                                            }
                                            else if (errorCode == "29")
                                            {
                                                DicReason[order] += ",查询网点/超区信息时出现异常";
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // This loop runs exactly once, for index i, so only the
                                    // current order gets the failure reason.
                                    for (int j = i; j <= i; j++)
                                    {
                                        if (!DicReason.ContainsKey(_billOrderList[j]))
                                        {
                                            DicReason.Add(_billOrderList[j], "国通网点查询失败");
                                        }
                                        else
                                        {
                                            DicReason[_billOrderList[j]] += ",国通网点查询失败";
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Any exception in the GTO query, including a response without the
                                // expected fields, lands here and records the same failure reason
                                // without touching the pass flag.
                                for (int j = i; j <= i; j++)
                                {
                                    if (!DicReason.ContainsKey(_billOrderList[j]))
                                    {
                                        DicReason.Add(_billOrderList[j], "国通网点查询失败");
                                    }
                                    else
                                    {
                                        DicReason[_billOrderList[j]] += ",国通网点查询失败";
                                    }
                                }
                            }
                        }
                        #endregion

                        #region 天天
                        // For code TTKDEX the region names come from the district tree and the
                        // check is sent as a signed form POST.
                        if (shipCompanyCode == "TTKDEX")
                        {
                            //天天
                            string _pRovince = "";
                            string _city = "";
                            string _act = "";
                            // The district's record gives the area name, and its parent's record
                            // gives the city name and, through its Parent text, the province name.
                            var district = ToolServer.BaseData.GetDistrictById(_billOrderList[i].Receiverdistrictid);
                            if (district != null)
                            {
                                var parentDistrict = ToolServer.BaseData.GetDistrictById(district.Parentid);
                                if (parentDistrict != null)
                                {
                                    _pRovince = parentDistrict.Parent;
                                    _city = parentDistrict.District;
                                    _act = district.District;
                                }
                            }
                            // If any of the three names is missing, no query is made and the order
                            // keeps its earlier result.
                            if (!string.IsNullOrEmpty(_pRovince) && !string.IsNullOrEmpty(_city) && !string.IsNullOrEmpty(_act))
                            {
                                Bill_orders orderinfo = _billOrderList[i];
                                string baseUrl = "http://fpapi.suning.com/fpapi-web/gateway/3rdparty/api.do";
                                Dictionary<string, string> parameters = new Dictionary<string, string>();
                                // A one-item JSON payload keyed by the order code, built by string
                                // concatenation, so the values are inserted as they are.
                                string param = "{\"data\":[{\"key\":\"" + orderinfo.Ordercode + "\",\"prov\":\"" + _pRovince + "\",\"city\":\"" + _city + "\",\"area\":\"" + _act + "\",\"addr\": \"" + orderinfo.Receiverstreetaddress + "\"}]}";
                                string timestamp = GetTimeStamp();
                                parameters.Add("params", param);
                                parameters.Add("appKey", "YOUR_APP_KEY");
                                parameters.Add("serviceCode", "Waybill_DeliveryCheck");
                                // Digest input is app key, service code, payload, timestamp and
                                // secret concatenated in that order; GetMD5 gives lowercase hex,
                                // which is then Base64-encoded. The same payload and timestamp
                                // strings are also sent as parameters.
                                string waitAll = "YOUR_APP_KEY" + "Waybill_DeliveryCheck" + param + timestamp + "YOUR_APP_SECRET";
                                parameters.Add("digest", Base64.ToBase64(GetMD5(waitAll)));
                                parameters.Add("timestamp", timestamp);
                                try
                                {
                                    // PostDate returns the exception message in place of a body
                                    // when the request fails; text that is not a JSON object makes
                                    // this line throw, and the catch below logs it.
                                    Newtonsoft.Json.Linq.JObject jsonObject = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(PostDate(baseUrl, parameters));
                                    if (jsonObject != null && jsonObject["data"] != null && jsonObject["data"][0] != null)
                                    {
                                        var results = DataConvert.ToString(jsonObject["data"][0]["result"]);
                                        if (!string.IsNullOrEmpty(results))
                                        {
                                            results = results.Replace("\"", "");
                                        }
                                        // Results "1" and "2" each fail the order with their own
                                        // reason; any other value leaves the order untouched.
                                        if (results == "1")
                                        {
                                            DicList[orderinfo] = false;
                                            if (!DicReason.ContainsKey(orderinfo))
                                            {
                                                DicReason.Add(orderinfo, "盲区,来自网点查询");
                                            }
                                            else
                                            {
                                                DicReason[orderinfo] += ",盲区,来自网点查询";
                                            }
                                        }
                                        else if (results == "2")
                                        {
                                            DicList[orderinfo] = false;
                                            if (!DicReason.ContainsKey(orderinfo))
                                            {
                                                DicReason.Add(orderinfo, "超区,来自网点查询");
                                            }
                                            else
                                            {
                                                DicReason[orderinfo] += ",超区,来自网点查询";
                                            }
                                        }
                                    }

                                }
                                catch (Exception ex)
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("检测天天报错1：" + ex.Message);
                                    Renrafen.CommonUtil.Log.WriteLog(ex);
                                }
                            }
                        }
                        #endregion
                        #endregion
                    }
                    catch (Exception)
                    {
                        // An exception from any order signals this worker's handle, so the waiting
                        // run is released, then ends the thread; the lock is released as the abort
                        // unwinds, and later orders in this part are not checked.
                        pair.Key.Set();
                        Thread.CurrentThread.Abort();
                    }
                }
                #region 处理问题订单
                // Normal completion: the handle is set first so WaitAllThreadListClose can return,
                // then the thread is ended.
                pair.Key.Set();
                Thread.CurrentThread.Abort();
                #endregion
            }
        }


        /// <summary>
        ///  判断地址可达
        /// </summary>
        /// <param name="order"></param>
        /// <param name="shopid"></param>
        /// <param name="companyCode"></param>
        /// <returns></returns>
        private CainiaoReachableBatchjudgeResponse GetWuLiuResponse(Bill_orders order, int shopid, string companyCode)
        {
            // Builds a batch reachability request holding a single address and sends it for the
            // given shop; the response comes back as is for SmartCheck to inspect.
            CainiaoReachableBatchjudgeRequest req = new CainiaoReachableBatchjudgeRequest();
            CainiaoReachableBatchjudgeRequest.RoutingReachableBatchRequestDtoDomain routingRequest = new CainiaoReachableBatchjudgeRequest.RoutingReachableBatchRequestDtoDomain();
            CainiaoReachableBatchjudgeRequest.ReachableAddressAndServiceDtoDomain reachableAddressAndServiceDtoDomain = new CainiaoReachableBatchjudgeRequest.ReachableAddressAndServiceDtoDomain();
            CainiaoReachableBatchjudgeRequest.ReceiveAddressDomain receiveAddressDomain = new CainiaoReachableBatchjudgeRequest.ReceiveAddressDomain();
            CainiaoReachableBatchjudgeRequest.ClientInfoDtoDomain clientInfoDtoDomain = new CainiaoReachableBatchjudgeRequest.ClientInfoDtoDomain();
            string province = string.Empty, city = string.Empty, county = string.Empty, address = string.Empty;
            // Province, city, area and full address come from GetRecipientMsg, which fills these
            // ref strings in place.
            GetRecipientMsg(order, ref province, ref city, ref county, ref address);
            receiveAddressDomain.ProvinceName = province;
            receiveAddressDomain.CityName = city;
            receiveAddressDomain.AreaName = county;
            receiveAddressDomain.AddressDetail = address;

            // A new GUID serves as the object id of the single entry.
            reachableAddressAndServiceDtoDomain.ObjectId = Guid.NewGuid().ToString();
            reachableAddressAndServiceDtoDomain.ReceiveAddress = receiveAddressDomain;
            // OAID and CAID are set only when present, so orders without them are sent with just
            // the plain address.
            if (!string.IsNullOrEmpty(order.OAID))
            {
                reachableAddressAndServiceDtoDomain.Oaid = order.OAID;
            }

            if (!string.IsNullOrEmpty(order.CAID))
            {
                reachableAddressAndServiceDtoDomain.Caid = order.CAID;
            }
            routingRequest.CpCode = companyCode;
            routingRequest.AddressAndServiceList = new List<CainiaoReachableBatchjudgeRequest.ReachableAddressAndServiceDtoDomain> { reachableAddressAndServiceDtoDomain };
            clientInfoDtoDomain.Description = "打单助手";

            req.Data_ = routingRequest;
            req.AddressType = 1;
            req.ClientInfo_ = clientInfoDtoDomain;
            return ToolServer.Taobao.WuliuNew.CainiaoReachableBatchjudge(req, shopid);
        }
        /// <summary>
        /// 获取地址信息
        /// </summary>
        /// <param name="order"></param>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <param name="area"></param>
        /// <param name="address"></param>
        private void GetRecipientMsg(Bill_orders order, ref string province, ref string city, ref string area, ref string address)
        {
            // Fills the address parts from the district tree when the order's district id
            // resolves, and from the district text otherwise.
            Sys_sysDistrict districtA = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            Sys_sysDistrict districtB = null;
            if (districtA != null)
            {
                districtB = ToolServer.BaseData.GetDistrictById(districtA.Parentid);
                if (districtB != null)
                {
                    // A parent whose own Parentid is 0 is treated as top level: the order's
                    // district is then a city and the area stays empty. Otherwise the district is
                    // an area, its Parent text is the city, and the parent record's Parent text is
                    // the province.
                    if (districtB.Parentid == 0)
                    {
                        city = GetConvertStr(districtA.District);
                        province = GetConvertStr(districtA.Parent);
                    }
                    else
                    {
                        city = GetConvertStr(districtA.Parent);
                        area = GetConvertStr(districtA.District);
                        province = GetConvertStr(districtB.Parent);
                    }
                }
            }
            // Text fallback, used only when the tree gave no province: the district string is
            // split on spaces into province, city and area, so "P C A X" gives P, C and A and
            // ignores X. Text without a space sets nothing.
            if (string.IsNullOrEmpty(province))
            {
                string DistrictString = order.Receiverdistrict;
                // PddReceiverDistrict wins over Receiverdistrict when it is not empty.
                if (!string.IsNullOrEmpty(order.PddReceiverDistrict))
                {
                    DistrictString = order.PddReceiverDistrict;
                }
                if (DistrictString.Contains(" "))
                {
                    string[] districts = DistrictString.Split(' ');
                    for (int i = 0; i < districts.Length; i++)
                    {
                        if (i == 0)
                        {
                            province = districts[i];
                        }
                        else if (i == 1)
                        {
                            city = districts[i];
                        }
                        else if (i == 2)
                        {
                            area = districts[i];
                        }
                    }
                }
            }
            // The detail address is always the district text plus the street address, each
            // preferring its Pdd field when set, whatever the tree lookup found.
            string s_district = !string.IsNullOrEmpty(order.PddReceiverDistrict) ? order.PddReceiverDistrict : order.Receiverdistrict;
            string a_district = !string.IsNullOrEmpty(order.PddReceiverStreetAddress) ? order.PddReceiverStreetAddress : order.Receiverstreetaddress;
            address = s_district + a_district;
        }


        /// <summary>
        /// 根据模板获取发件人详细信息实体
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="deliveryaddressid"></param>
        /// <returns></returns>
        public DeliveryDetail GetDeleveryDetail(int sysId, int deliveryaddressid)
        {
            // Returns sender details for the given delivery address; when the service finds none,
            // every field of the result is an empty string.
            var entity = _service.GetBillDeliveryAddress(sysId, deliveryaddressid);
            string proivnce = string.Empty;
            string city = string.Empty;
            string distrit = string.Empty;
            string streetaddress = string.Empty;
            string deliveryContact = string.Empty;
            string deleveryPhone = string.Empty;
            if (entity != null)
            {

                //发件信息
                proivnce = string.IsNullOrEmpty(entity.Province) ? string.Empty : GetConvertStr(entity.Province);
                city = string.IsNullOrEmpty(entity.City) ? string.Empty : GetConvertStr(entity.City);
                distrit = string.IsNullOrEmpty(entity.District) ? string.Empty : GetConvertStr(entity.District);
                streetaddress = string.IsNullOrEmpty(entity.Streetaddress) ? string.Empty : GetConvertStr(entity.Streetaddress);
                deliveryContact = GetConvertStr(entity.Contact);
                // Mobile is preferred; the telephone is used only when mobile is empty, and is cut
                // to its first 19 characters when its trimmed length is over 19.
                if (string.IsNullOrEmpty(entity.Mobile))
                {
                    if (!string.IsNullOrEmpty(entity.Telephone))
                    {
                        if (entity.Telephone.Trim().Length > 19)
                        {
                            deleveryPhone = GetConvertStr(entity.Telephone).Substring(0, 19);
                        }
                        else
                            deleveryPhone = GetConvertStr(entity.Telephone);
                    }
                }
                else
                    deleveryPhone = GetConvertStr(entity.Mobile);
            }
            DeliveryDetail deliveryDetail = new DeliveryDetail()
            {
                DeliveryProvince = proivnce,
                DeliveryCity = city,
                DeliveryDistrict = distrit,
                DeliveryStreetaddress = streetaddress,
                DeliveryContact = deliveryContact,
                DeleveryPhone = deleveryPhone
            };
            return deliveryDetail;
        }
        /// <summary>
        /// 获取收件人详细信息
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public ReceiverDetail GetReceiverDetail(Bill_orders order)
        {
            string orderReceiverstreetaddress = string.Empty;
            string orderReceivername = string.Empty;
            string city = string.Empty;
            string distrit = string.Empty;
            string province = string.Empty;
            string consigneePhone = string.Empty;
            Sys_sysDistrict districtB = null;
            // Same tree rule as GetRecipientMsg for province, city and area, but here the text
            // fallback runs only when the district id does not resolve.
            Sys_sysDistrict districtA = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (districtA != null)
            {
                districtB = ToolServer.BaseData.GetDistrictById(districtA.Parentid);
                if (districtB != null)
                {
                    if (districtB.Parentid == 0)
                    {
                        city = GetConvertStr(districtA.District);
                        province = GetConvertStr(districtA.Parent);
                    }
                    else
                    {
                        city = GetConvertStr(districtA.Parent);
                        distrit = GetConvertStr(districtA.District);
                        province = GetConvertStr(districtB.Parent);
                    }
                }
            }
            else if (order != null)
            {
                // "P C A" fills all three parts, "P C" fills province and city, and any other part
                // count leaves all three empty.
                var districts = order.Receiverdistrict.Split(' ');
                if (districts.Length == 3)
                {
                    province = GetConvertStr(districts[0]);
                    city = GetConvertStr(districts[1]);
                    distrit = GetConvertStr(districts[2]);
                }
                else if (districts.Length == 2)
                {
                    province = GetConvertStr(districts[0]);
                    city = GetConvertStr(districts[1]);
                }
            }

            // Street and name pass through GetConvertStr only when not empty, since that method
            // throws on null.
            orderReceiverstreetaddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : GetConvertStr(order.Receiverstreetaddress);
            orderReceivername = string.IsNullOrEmpty(order.Receivername) ? string.Empty : GetConvertStr(order.Receivername);
            // Phone follows the same mobile-first, 19-character rule as the sender phone.
            if (string.IsNullOrEmpty(order.Receivermobile))
            {
                if (!string.IsNullOrEmpty(order.Receiverphone))
                {
                    if (order.Receiverphone.Trim().Length > 19)
                    {
                        consigneePhone = GetConvertStr(order.Receiverphone).Substring(0, 19);
                    }
                    else
                        consigneePhone = GetConvertStr(order.Receiverphone);
                }
            }
            else
                consigneePhone = GetConvertStr(order.Receivermobile);
            ReceiverDetail receiverDetail = new ReceiverDetail()
            {
                OrderReceiverstreetaddress = orderReceiverstreetaddress,
                OrderReceivername = orderReceivername,
                Province = province,
                City = city,
                Area = distrit,
                ConsigneePhone = consigneePhone
            };
            return receiverDetail;
        }

        /// <summary>
        /// 转义特殊字符
        /// </summary>
        /// <param name="strContent"></param>
        /// <returns></returns>
        public string GetConvertStr(string strContent)
        {
            // Strips double quotes and backslashes, turns line feeds into carriage returns and
            // removes one specific emoji, so a"b\c becomes abc. Null input throws on the first
            // Contains call.
            if (strContent.Contains("\""))
            {
                strContent = strContent.Replace("\"", "");
            }
            if (strContent.Contains("\\"))
            {
                strContent = strContent.Replace("\\", "");
            }
            if (strContent.Contains(@"\/"))
            {
                strContent = strContent.Replace(@"\/", "");
            }
            if (strContent.Contains("\n"))
            {
                strContent = strContent.Replace("\n", "\r");
            }
            if (strContent.Contains("🙄"))
            {
                strContent = strContent.Replace("🙄", "");
            }
            return strContent;
        }

        /// <summary>
        /// 生成Sszgpassword令牌
        /// </summary>
        /// <returns></returns>
        public string GetSszgpassword()
        {
            // Token is the fixed key followed by the minutes since local midnight, fraction
            // included: at 08:30:00 the suffix is 510, and at 08:30:30 it is 510.5, formatted with
            // the current culture.
            string key = "YOUR_PASSWORD_KEY";
            DateTime now = DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan tsNow = System.DateTime.Now.Subtract(now);
            return key + tsNow.TotalMinutes;
        }
        /// <summary>
        /// 使用POST提交请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string PostDate(string url, IDictionary<string, string> parameters)
        {
            // Sends the parameters as a UTF-8 form body and reads the reply with the charset the
            // server names, or UTF-8 when it names none. On any failure the exception message is
            // returned in place of a body, so the result need not be JSON.
            string result = "";
            try
            {
                var req = GetWebRequest(url, "POST");
                byte[] data = null;
                req.ContentType = ("application/x-www-form-urlencoded" + ";charset=utf-8");
                string postData = BuildQuery(parameters);
                data = Encoding.UTF8.GetBytes(postData);
                using (var reqStream = req.GetRequestStream())
                {
                    reqStream.Write(data, 0, data.Length);
                    reqStream.Close();
                }
                // GetResponseAsString closes this response after reading it.
                var rsp = (HttpWebResponse)req.GetResponse();
                var encoding = rsp.CharacterSet;
                if (string.IsNullOrEmpty(encoding))
                {
                    encoding = "UTF-8";
                }
                Encoding charset = Encoding.GetEncoding(encoding);
                result = GetResponseAsString(rsp, charset);
            }
            catch (Exception exp)
            {
                return exp.Message;
            }
            finally
            {
                // A full garbage collection is forced after every call, whether it succeeded or
                // failed.
                GC.Collect();
            }

            return result;
        }
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            // Reads the whole body with the given encoding, then closes reader, stream and
            // response in that order, even when reading throws.
            System.IO.Stream stream = null;
            System.IO.StreamReader reader = null;

            try
            {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new System.IO.StreamReader(stream, encoding);

                return reader.ReadToEnd();
            }
            finally
            {
                // 释放资源
                if (reader != null) reader.Close();
                if (stream != null) stream.Close();
                if (rsp != null) rsp.Close();
            }
        }


        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            try
            {
                StringBuilder postData = new StringBuilder();
                bool hasParam = false;
                // Joins pairs as name=value with &, in the dictionary's enumeration order,
                // skipping any pair whose name or value is empty and URL-encoding values as UTF-8:
                // {a: "x y", b: "", c: "1"} gives a=x+y&c=1. Names are appended unencoded, and any
                // failure yields an empty string.
                IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();

                while (dem.MoveNext())
                {
                    string name = dem.Current.Key;
                    string value = dem.Current.Value;
                    // 忽略参数名或参数值为空的参数
                    if (!string.IsNullOrEmpty(name))
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (hasParam)
                            {
                                postData.Append("&");
                            }

                            postData.Append(name);
                            postData.Append("=");
                            string encodedValue = null;
                            try
                            {
                                encodedValue = HttpUtility.UrlEncode(value, System.Text.Encoding.UTF8);
                            }
                            catch
                            {
                                // Fallback used only if UrlEncode throws; it escapes a space as
                                // %20 rather than +.
                                encodedValue = Uri.EscapeDataString(value);
                            }
                            postData.Append(encodedValue);
                            hasParam = true;
                        }
                    }
                }

                return postData.ToString();
            }
            catch
            {
                return "";
            }
            finally
            {
                GC.Collect();
            }
        }

        public static HttpWebRequest GetWebRequest(string url, string method)
        {
            // Creates a request with a 10-second timeout (Timeout is in milliseconds), keep-alive
            // on and a fixed user agent.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Timeout = 10000;
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";

            return req;
        }
        /// <summary>
        /// 获取MD5
        /// </summary>
        /// <param name="ConvertString"></param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            // MD5 of the UTF-8 bytes, written as 32 lowercase hex characters, two per byte via x2.
            byte[] bytes = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                builder.Append(bytes[i].ToString("x2"));
            }
            return builder.ToString();
        }

        private string GetTimeStamp()
        {
            // Whole seconds since the Unix epoch in UTC, as text; Convert.ToInt64 rounds the
            // fractional seconds to the nearest whole number.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }


        /// <summary>
        /// SHA1加密,返回大写字符
        /// </summary>
        /// <param name="content">需要加密字符</param>
        /// <param name="encode">指定加密编码</param>
        /// <returns>返回40位大写字符</returns>
        public static string SHA1(string content, Encoding encode)
        {
            try
            {
                // BitConverter gives uppercase hex pairs joined by dashes; removing the dashes
                // leaves 40 uppercase characters. Any failure is rethrown as a plain Exception
                // carrying only the original message.
                SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
                byte[] bytes_in = encode.GetBytes(content);
                byte[] bytes_out = sha1.ComputeHash(bytes_in);
                sha1.Clear();
                string result = BitConverter.ToString(bytes_out);
                result = result.Replace("-", "");
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("SHA1加密出错：" + ex.Message);
            }
        }
        /// <summary>
        /// 根据ID获取快递公司唯一编码
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetShipCompanyCode(int id)
        {
            // Maps a carrier id to its code under sys id 1; an unknown id yields an empty string,
            // which matches none of the codes SmartCheck tests.
            var shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            if (shipCompany != null)
            {
                return shipCompany.Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// 检测可达
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private bool CheckLogistics(Bill_orders order)
        {
            // Calls the service for the order's shop and ignores its outcome; the method returns
            // true unless the call throws.
            _service.LogisticsAddressReachable(order, order.Shopid);
            return true;
        }

        /// <summary>
        /// 检测备注
        /// </summary>
        /// <param name="remark"></param>
        /// <returns></returns>
        private IList<string> CheckRemark(string remark)
        {
            // Collects the codes of carriers named in the remark, matching on the first two
            // characters of each carrier name, or the whole name when it is shorter: a carrier
            // named ABCD matches any remark containing AB. Carriers with no code under sys id 1
            // are skipped, and a null remark throws.
            IList<string> shipList = new List<string>();
            var shipCompanyLsit = ToolServer.BaseData.GetShipCompanyList();
            foreach (var shipCompany in shipCompanyLsit)
            {
                string ShipKey = "";
                if (shipCompany.Name.Length > 2)
                    ShipKey = shipCompany.Name.Substring(0, 2);
                else
                    ShipKey = shipCompany.Name;
                if (remark.IndexOf(ShipKey) >= 0)
                {
                    Sys_sysShipCompany sysShip = ToolServer.BaseData.ConvertShipCompanyBySysId(shipCompany.Id, 1);
                    if (sysShip != null)
                    {
                        shipList.Add(sysShip.Value);
                    }
                }
            }
            return shipList;
        }

        /// <summary>
        /// 检测默认省份设置
        /// </summary>
        /// <param name="tempId"></param>
        /// <param name="Address"></param>
        private bool CheckProvinces(int tempId, string Address)
        {
            // No configured provinces means no restriction. Otherwise the list is split on
            // semicolons and the address passes if it contains any entry: with "P1;P2", an address
            // containing P2 passes.
            string tempProvinces = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(tempProvinces))
                return true;
            string[] arrProvinces = tempProvinces.Split(';');
            foreach (var item in arrProvinces)
            {
                if (Address.IndexOf(item) >= 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 等待线程队列关闭
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are waited on in
            // groups of 64, one group after another. With 130 handles the groups are 0–63 and
            // 64–127, then a last group holds the 2 left over.
            Dictionary<int, List<EventWaitHandle>> DicMain = new Dictionary<int, List<EventWaitHandle>>();
            // Fewer than 64 handles go to a single WaitAll in the else branch.
            if (waits.Count / 64 > 0)
            {
                int main = waits.Count / 64;
                var _last = 0;
                for (int j = 0; j < main; j++)
                {
                    var _newWaits = new List<EventWaitHandle>();
                    int a = 0;
                    for (int i = j * 64; i < (j + 1) * 64; i++)
                    {
                        _newWaits.Add(waits[i]);
                        a++;
                    }
                    DicMain.Add(j, _newWaits);
                }
                // Leftover count is the total minus the full groups: 130 - 2 * 64 = 2.
                if ((waits.Count % 64) > 0)
                {
                    _last = waits.Count - main * 64;
                }
                if (_last > 0)
                {
                    var _newWaits = new List<EventWaitHandle>();
                    int b = 0;
                    for (int i = 0; i < _last; i++)
                    {
                        _newWaits.Add(waits[main * 64 + i]);
                        b++;
                    }
                    DicMain.Add(main + 1, _newWaits);
                }
                foreach (var item in DicMain)
                {
                    if (item.Value.Count > 0)
                    {
                        var _waits = item.Value.ToArray();
                        // Groups are awaited in turn; once the loop ends, every handle in all
                        // groups is set.
                        WaitHandle.WaitAll(_waits);
                    }
                }
            }
            else
            {
                // All handles fit in one call, so WaitAll returns only once every handle is set.
                var _waits = waits.ToArray();
                WaitHandle.WaitAll(_waits);
            }
        }
        #endregion

    }
}
