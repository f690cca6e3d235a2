/*
 * Fetches electronic waybill numbers for batches of orders through an FDS waybill-get request,
 * then writes the returned numbers and print data back onto the orders. The params entry point
 * wraps each order group in a print entity. It hands the whole batch to one background thread,
 * keyed by a ManualResetEvent held in _waits, and blocks until that event is set. The worker reads
 * the first group's template to store a template URL in user config, then passes queued groups in
 * chunks of ten to either the split path or PddCJDDWaybillGet. PddCJDDWaybillGet requests one
 * waybill per group using its first order and copies the result to the rest, while the
 * single-order overload builds the request JSON by hand, parses print_data and persists the order.
 * Instance state shared across these methods includes _waits, ordercodeAndNumDic, _service and
 * _pddShopId.
 */
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Newtonsoft.Json.Linq;
using OBLALIA.Response.dzmd;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Threading;
using js = Newtonsoft.Json.JsonConvert;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 拼多多电子面单号的获取和打印
    /// </summary>
    public partial class PddWaybillCodeGetPresenter : IPddWaybillCodeGetPresenter, IPresenterBase
    {
        /// <summary>
        /// Expects six positional arguments in this order: a map from order code to the orders
        /// grouped under it, the isnew flag, the system id, the split flag, the isPrintDic map and
        /// the sender delivery data. It runs the whole batch on one worker thread, blocks until
        /// that thread signals, and returns an empty string; the worker writes results onto the
        /// orders and persists them.
        /// </summary>
        private string PddCJDDWaybillPrint(params object[] parms)
        {
            // Arguments are unpacked with as-casts, so one of the wrong type becomes null instead
            // of throwing here; paras is enumerated right below, so it is expected to be non-null.
            Dictionary<string, IList<Bill_orders>> paras = parms[0] as Dictionary<string, IList<Bill_orders>>;
            bool isnew = DataConvert.ToBoolean(parms[1]);
            int sysid = DataConvert.ToInt(parms[2]);
            bool issplit = DataConvert.ToBoolean(parms[3]);
            Dictionary<string, bool> isPrintDic = parms[4] as Dictionary<string, bool>;
            PddWaybillDelivery pdd = parms[5] as PddWaybillDelivery;
            // The shared wait list is replaced on every call, so handles from an earlier batch are
            // no longer waited on by WaitAllThreadListClose below.
            _waits = new List<EventWaitHandle>();
            IList<PddWaybillPrintEntity> newOrders = new List<PddWaybillPrintEntity>();
            PddWaybillPrintEntity sx = null;
            // Keys are copied into a list so they can be read by index; its count equals the loop
            // bound.
            List<string> keys = new List<string>(paras.Keys);
            for (int i = 0; i < paras.Keys.Count; i++)
            {
                string ordercode = string.Empty;
                // Inside the loop the key list is never empty, so each iteration takes the key at
                // its index; an empty-string key leaves the group as an empty order list.
                if (keys.Count > 0)
                    ordercode = keys[i];
                IList<Bill_orders> orderss = new List<Bill_orders>();

                if (!string.IsNullOrEmpty(ordercode))
                    orderss = paras[ordercode];
                // Every entity gets the same sysid, split flag, print map and delivery, and only
                // the order list differs, so the worker can read these shared values from any
                // entity in the batch.
                sx = new PddWaybillPrintEntity();
                sx.isCaiNiaoTool = isnew;
                sx.OrderList = orderss;
                sx.SysId = sysid;
                sx.IsSplit = issplit;
                sx.isPrintDic = isPrintDic;
                sx.pddDelivery = pdd;
                newOrders.Add(sx);
            }
            // With no keys nothing is started and _waits stays empty, so the method returns at
            // once.
            if (newOrders.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>> orderss = new Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>>();
                // The event starts unset and is also the dictionary key the worker calls Set on
                // once it has processed the batch.
                ManualResetEvent waits = new ManualResetEvent(false);
                _waits.Add(waits);
                orderss.Add(waits, newOrders);
                // The method group resolves to the single-object overload, the only one matching
                // the ParameterizedThreadStart signature; IsBackground keeps the thread from
                // holding the process open.
                Thread tr = new Thread(PddCJDDWaybillPrint);
                tr.IsBackground = true;
                tr.Start(orderss);
            }
            if (_waits.Count > 0)
            {
                // Blocks the calling thread until the worker signals its event.
                PrintCommonPresenter.WaitAllThreadListClose(_waits);
            }
            return "";
        }


        /// <summary>
        /// 拼多多(厂家代打面单)-电子面单号获取
        /// </summary>
        /// <param name="item"></param>
        public void PddCJDDWaybillPrint(object item)
        {
            // Thread entry point: reads the split flag and print map from the first entity of each
            // entry and forwards the whole dictionary to the three-argument overload.
            var data = item as Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>>;

            if (!(item is Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>>))
            {
                PddCJDDWaybillPrint(item, false, null);
            }

            // The overload ends the thread after signalling the first entry it processes, so
            // control does not come back to this loop; with the single-entry dictionary built by
            // the params method, that one hand-off covers the whole batch.
            foreach (var mode in data)
            {
                var dxx = mode.Value;
                if (dxx != null && dxx.Count > 0)
                {
                    // All entities in a batch share IsSplit and isPrintDic, so the first one
                    // stands for the batch.
                    PddCJDDWaybillPrint(item, dxx[0].IsSplit, dxx[0].isPrintDic);
                }
                else
                {
                    PddCJDDWaybillPrint(item, false, null);
                }
            }

        }

        /// <summary>
        /// 拼多多(厂家代打面单)-电子面单号获取
        /// </summary>
        /// <param name="item"></param>
        /// <param name="isSplit"></param>
        public void PddCJDDWaybillPrint(object item, bool isSplit, Dictionary<string, bool> isPrintDic)
        {

            // reSetordercodeAndNumDic runs once per batch before any split fetch;
            // PddCJDDWaybillGetBySplit then registers order codes into ordercodeAndNumDic.
            if (isSplit)
            {
                reSetordercodeAndNumDic();
            }



            var data = item as Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>>;

            foreach (var mode in data)
            {
                // el counts every entity visited so the last one can be detected, while wb counts
                // only the entities queued into tempXdos and drives the chunk size of ten.
                int el = 0;
                int wb = 0;
                IList<IList<Bill_orders>> tempXdos = new List<IList<Bill_orders>>();

                IList<PddWaybillPrintEntity> newOrders = mode.Value;
                // This loop runs for the first entity only, since it ends with break: it resolves
                // that entity's print template and caches a template URL in user config before any
                // waybill is requested. It reads OrderList[0], so the first entity's order list is
                // expected to hold at least one order.
                foreach (var newOrdera in newOrders)
                {
                    int templateType = 0;
                    // The lookup tries the print template name first and falls back to the
                    // logistics company id; with neither found, templateType stays 0.
                    Sys_shipTemplate shipTemplate = this._caiNiaoPrintSetService.GetTemplateByName(newOrdera.OrderList[0].Logisticsprinttmpname);
                    if (shipTemplate == null)
                    {
                        shipTemplate = this._caiNiaoPrintSetService.GetTemplateById(newOrdera.OrderList[0].Logisticscompanyid);
                    }

                    if (shipTemplate != null)
                    {
                        templateType = shipTemplate.Id;
                    }

                    string pddLogisticsCompany = PddLogisticsCompanyGetter.GetLogisticsCompany(newOrdera.OrderList[0].Logisticscompanyid);

                    // The print page setting is stored per template id: for template id 12 the key
                    // is 12CaiNiaoPrintPageValue, and with no stored value the model is
                    // secondPage.
                    string caiNiaoPrintModel = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", templateType.ToString() + "CaiNiaoPrintPageValue", "secondPage");
                    string tempalteUrl = this.PddWaybillTemplateUrlGet(pddLogisticsCompany, caiNiaoPrintModel);
                    // The URL is saved under a key built from the company code and print model, so
                    // company code C with model secondPage gives C_secondPage_pddTempalteUrlValue.
                    ConfigData.SetUserConfig("AppConfig", "pddTempalteUrl", pddLogisticsCompany + "_" + caiNiaoPrintModel + "_" + "pddTempalteUrlValue", tempalteUrl);


                    break;
                }
                // This second pass queues groups and flushes them to the waybill fetchers in
                // chunks of ten; the delivery, system id and print map passed on come from
                // whichever entity triggers the flush.
                foreach (var neworder in newOrders)
                {
                    el++;
                    IList<Bill_orders> orders = neworder.OrderList;
                    Bill_orders order = new Bill_orders();
                    if (orders != null && orders.Count > 0)
                    {
                        order = orders[0];
                    }
                    //判断订单是否合并打单
                    if (order.IsPackage == 0 || isSplit)
                    {

                        // When splitting, every group is queued whatever its IsPackage; otherwise
                        // only groups whose first order has IsPackage 0 are queued.
                        wb++;
                        tempXdos.Add(orders);

                        // Flushes on every tenth queued group; 23 queued groups go out as 10, then
                        // 10, then the last 3 through the final-entity branch below.
                        if (wb % 10 == 0)
                        {
                            if (tempXdos.Count > 0)
                            {
                                if (isSplit)
                                {
                                    PddCJDDWaybillGetBySplit(tempXdos, neworder.pddDelivery, neworder.SysId, neworder.isPrintDic);
                                }
                                else
                                {
                                    PddCJDDWaybillGet(tempXdos, neworder.pddDelivery, neworder.SysId);

                                }
                                // Clearing after each flush keeps a group from being sent twice;
                                // when the tenth group is also the last entity, this branch sends
                                // it and the final-entity branch is not reached.
                                tempXdos.Clear();
                            }
                        }
                        else
                        {
                            // The remainder is sent only when the last entity itself lands in this
                            // branch; the IsPackage 1 branch below also flushes on the last
                            // entity, so a trailing group of that kind still sends what is queued.
                            if (el == newOrders.Count)
                                if (tempXdos.Count > 0)
                                {
                                    if (isSplit)
                                    {
                                        PddCJDDWaybillGetBySplit(tempXdos, neworder.pddDelivery, neworder.SysId, neworder.isPrintDic);
                                    }
                                    else
                                    {
                                        PddCJDDWaybillGet(tempXdos, neworder.pddDelivery, neworder.SysId);

                                    }
                                }
                        }
                    }
                    else if (order.IsPackage == 1)
                    {
                        // Reached only when not splitting, since split batches always take the
                        // branch above. A group whose first order has IsPackage 1 is not queued or
                        // fetched here, and only its template URL is refreshed; a group with any
                        // other IsPackage value matches neither branch and does not trigger the
                        // final flush.
                        int templateType = 0;
                        string pddLogisticsCompany = PddLogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
                        Sys_shipTemplate shipTemplate = this._caiNiaoPrintSetService.GetTemplateByName(order.Logisticsprinttmpname);
                        if (shipTemplate == null)
                        {
                            shipTemplate = this._caiNiaoPrintSetService.GetTemplateById(order.Logisticscompanyid);
                        }

                        if (shipTemplate != null)
                        {
                            templateType = shipTemplate.Id;
                        }
                        string caiNiaoPrintModel = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", templateType.ToString() + "CaiNiaoPrintPageValue", "secondPage");
                        string tempalteUrl = this.PddWaybillTemplateUrlGet(pddLogisticsCompany, caiNiaoPrintModel);

                        // Unlike the first pass, this stores the URL under the fixed key
                        // pddTempalteUrlValue, without the company and model prefix.
                        ConfigData.SetUserConfig("AppConfig", "pddTempalteUrl", "pddTempalteUrlValue", tempalteUrl);
                        // When this group is the last entity, anything still queued goes through
                        // the non-split fetch, which matches this branch running only with isSplit
                        // false.
                        if (el == newOrders.Count && tempXdos.Count > 0)
                            PddCJDDWaybillGet(tempXdos, neworder.pddDelivery, neworder.SysId);
                    }

                }
                // Set comes before Abort because it releases WaitAllThreadListClose in the calling
                // method; Abort then ends the worker by raising an exception, so no later
                // dictionary entry is processed.
                mode.Key.Set();
                Thread.CurrentThread.Abort();
            }

        }

        /// <summary>
        /// 获取订单面单
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="dicDelivery"></param>
        /// <param name="sysId"></param>
        public void PddCJDDWaybillGet(IList<IList<Bill_orders>> orderList, PddWaybillDelivery dicDelivery, int sysId)
        {
            // Requests one waybill per group, using the group's first order as the request order
            // along with the group's comma-joined order codes; for group A, B, C the code string
            // is A,B,C and the request's item count is 3.
            foreach (var orders in orderList)
            {
                string ordercode = string.Empty;
                Bill_orders order = new Bill_orders();
                // order is set to the first element on each pass; an empty group leaves it as a
                // fresh Bill_orders and the code string empty.
                foreach (var o in orders)
                {
                    order = orders[0];
                    ordercode += o.Ordercode + ",";
                }
                // Trim removes the comma added after the last code.
                if (!string.IsNullOrEmpty(ordercode))
                    ordercode = ordercode.Trim(',');
                // The single-order overload updates and persists the first order itself and
                // returns that same instance, which then serves as the source for the group's
                // other orders.
                var x = PddCJDDWaybillGet(order, dicDelivery, ordercode, sysId, false);
                if (orders.Count > 1)
                {
                    // Each order after the first gets the fetched result through
                    // PrintCommonPresenter.GetBill and is persisted on its own with
                    // UpdateOrderLogisticNo.
                    for (int j = 1; j < orders.Count; j++)
                    {
                        PrintCommonPresenter.GetBill(orders[j], x, _pddShopId);
                        IList<Bill_orders> orss = new List<Bill_orders>();
                        orss.Add(orders[j]);
                        _service.UpdateOrderLogisticNo(sysId, orss);
                    }
                }
            }
        }

        /// <summary>
        /// 获取订单面单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="dicDelivery"></param>
        /// <param name="ordercode"></param>
        /// <param name="sysId"></param>
        /// <param name="isGetNew"></param>
        public Bill_orders PddCJDDWaybillGet(Bill_orders order, PddWaybillDelivery dicDelivery, string ordercode, int sysId, bool isGetNew)
        {

            // Builds the FDS waybill-get JSON for one order, sends it for the order's shop, copies
            // the returned waybill number and print data onto the order, persists it and returns
            // the same instance. Failures inside the request and response handling are logged
            // rather than thrown, and the order is returned either way.
            string shipAddr = string.Empty;
            string shipName = string.Empty;
            string ordercodes = string.Empty;
            PddWaybillDelivery delivery = dicDelivery;
            // The split array also sets the package item count and total_packages_count: A,B gives
            // 2, and an empty code string still splits into one element, giving 1.
            string[] ordercodesArry = ordercode.Split(',');
            if (!string.IsNullOrEmpty(ordercode))
            {
                // The bracketed, quoted list, e.g. ["A","B"] for A,B, appears only in the log line
                // written when the parameter lookup fails.
                ordercodes = "[";
                for (int i = 0; i < ordercodesArry.Length; i++)
                {
                    if (i == ordercodesArry.Length - 1)
                    {
                        ordercodes += "\"" + ordercodesArry[i] + "\"";
                    }
                    else
                    {
                        ordercodes += "\"" + ordercodesArry[i] + "\",";
                    }
                }
                ordercodes += "]";
            }
            PddWaybillParasEntity paras = new PddWaybillParasEntity();
            try
            {
                // If PddWaybillParasGet throws, the failure is logged and the empty
                // PddWaybillParasEntity created above is used for the rest of the request.
                paras = PddWaybillParasGet(order, ordercode, sysId);
            }
            catch
            {
                Log.WriteLog("获取拼多多电子面单Paras错误：" + ordercodes);
            }

            // Without sender delivery data no request is made and the order comes back as
            // received.
            if (delivery == null)
                return order;
            OBLALIA.Request.fds.FdsWaybillGetRequest request = new OBLALIA.Request.fds.FdsWaybillGetRequest();
            if (order != null)
            {
                // The receiver address prefers PddReceiverStreetAddress and falls back to
                // Receiverstreetaddress; address and name are used only by SaveLogisticsNos for
                // the system ids listed further down.
                if (!string.IsNullOrEmpty(order.PddReceiverStreetAddress))
                {
                    shipAddr = PrintCommonPresenter.GetConvertStr(order.PddReceiverStreetAddress);
                }
                else
                {
                    shipAddr = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                }
                shipName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receivername);
            }
            // A missing item name is replaced with a fixed one, so the package item always carries
            // a name.
            if (string.IsNullOrEmpty(paras.ItemName))
                paras.ItemName = "星禾商品";
            Guid guid = System.Guid.NewGuid();
            // The N format gives 32 hex digits without hyphens, and a fresh value goes into
            // object_id for each request.
            string objectId = guid.ToString("N");
            string sendPhone = "";
            // The sender mobile field is sent only for an 11-character value without a hyphen; the
            // phone field below always carries SendPhone as it is.
            if (paras.SendPhone.Length == 11 && paras.SendPhone.IndexOf("-") < 0)
            {
                sendPhone = paras.SendPhone;
            }
            decimal weight = 0;
            // Weight is scaled by 1000 before sending, so 1.5 becomes 1500, and a zero weight
            // leaves the weight field out.
            if (order.Weight != 0)
            {
                try
                {
                    weight = DataConvert.ToDecimal(order.Weight) * 1000;
                }
                catch (Exception)
                {
                    Log.WriteLog("体重只能为数字");
                }
            }
            // The request body is assembled by concatenation in a fixed order; only the street
            // address goes through ConvertJsons and the contact name through GetConvertStr, while
            // the other values are inserted unchanged.
            request.param_fds_waybill_get_request = "{\"sender\":{\"address\":{\"city\":\"" + delivery.pdd_city + "\",\"detail\":\"" + PrintCommonService.ConvertJsons(delivery.pdd_streetaddress) + "\"" +
                    ",\"district\":\"" + delivery.pdd_district + "\",\"province\":\"" + delivery.pdd_province + "\",\"town\":\"\"}";
            if (!string.IsNullOrEmpty(sendPhone))
            {
                request.param_fds_waybill_get_request += ",\"mobile\":\"" + sendPhone + "\"";
            }


            // Each request carries exactly one trade order entry, built from the first order's
            // Buyercustom1 and Ordercode. It includes the service fragment GetPddService returns
            // for the carrier code and payment, plus an item count equal to the number of merged
            // order codes.
            request.param_fds_waybill_get_request += ",\"name\":\"" + PrintCommonPresenter.GetConvertStr(paras.DeliveryAddress.Contact) + "\"" +
                ",\"phone\":\"" + paras.SendPhone + "\"},\"trade_order_info_dtos\":[{" + this.PrintCommonPresenter.GetPddService(paras.CpCode, order.Payment) + "" +
                ",\"object_id\":\"" + objectId + "\",\"order_info\":{\"order_channels_type\":\"" + paras.SourceFrom + "\",\"trade_order_list\":[{\"mall_mask_id\"" +
                ":\"" + order.Buyercustom1 + "\",\"order_mask_sn\":\"" + order.Ordercode + "\"}]},\"package_info\"" +
                ":{\"items\":[{\"count\":\"" + ordercodesArry.Length + "\",\"name\":\"" + paras.ItemName + "\"}]";
            if (weight != 0)
            { request.param_fds_waybill_get_request += ",\"weight\":" + weight + ""; }
            // isGetNew adds SplitPackageId as the package id, and the same flag later sets
            // IsPackage on the saved order to 1.
            if (isGetNew)
            {
                request.param_fds_waybill_get_request += ",\"id\":\"" + order.SplitPackageId + "\"";
            }
            // For carriers CheckPddKY accepts, total_packages_count is added, and on the response
            // side the parent waybill code becomes the logistics number.
            if (this.PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
            {
                request.param_fds_waybill_get_request += ",\"total_packages_count\":\"" + ordercodesArry.Length + "\"";
            }

            // Closes package_info and the trade order entry, then adds template_url, user_id and
            // wp_code, which takes the same carrier code as the service fragment.
            request.param_fds_waybill_get_request += "},\"template_url\":\"" + paras.TemplateUrl + "\",\"user_id\":\"" + paras.UserId + "\"}],\"wp_code\":\"" + paras.CpCode + "\"}";
            try
            {

                OBLALIA.Response.fds.FdsWaybillGetResponse response = null;

                // The call is made under the order's own shop id.
                response = CJDD.Order.FdsWaybillGet(request, order.Shopid);

                if (response != null)
                {
                    if (response.Response != null)
                    {
                        if (response.Response.modules != null)
                        {
                            List<OBLALIA.Response.dzmd.pdd_waybill_get_response_module> modules = response.Response.modules;
                            pdd_waybill_get_response_module module = null;
                            if (modules != null && modules.Count > 0)
                            {
                                // Only the first returned module is used.
                                module = modules[0];
                            }
                            if (module != null)
                            {
                                //返回数据
                                string centercode = string.Empty;//集包地代码 "437B"
                                string centername = string.Empty;//集包地名称
                                // Shipping branch code, shipping code, service and title are never
                                // filled from the response and are saved as empty strings.
                                string shippingbranchname = string.Empty;
                                string shippingbranchcode = string.Empty;
                                string shortaddress = string.Empty;
                                string routecode = string.Empty;
                                string shippingcode = string.Empty;
                                string shippingservice = string.Empty;
                                string shippingtitle = string.Empty;
                                string codingmapping = string.Empty;
                                string codingmappingout = string.Empty;
                                string limittypecode = string.Empty;
                                string sourcetransfercode = string.Empty;
                                string twodimensioncode = string.Empty;
                                string paytype = string.Empty;//快递运费方式
                                string printicon = string.Empty;
                                string procode = string.Empty;
                                string prodcodeurl = string.Empty;
                                string eleDataStr = string.Empty;
                                string eleSignatureStr = string.Empty;
                                string eleVersionStr = string.Empty;
                                try
                                {
                                    // print_data is parsed as a JSON object, but the branch is
                                    // chosen by a plain substring test on the raw text, so the
                                    // encrypted branch wins whenever encryptedData appears
                                    // anywhere in it.
                                    JObject printDataJson = (JObject)js.DeserializeObject(module.print_data);
                                    if (module.print_data.Contains("encryptedData"))
                                    {
                                        if (printDataJson != null)
                                        {
                                            // The encrypted form yields only encryptedData,
                                            // signature and ver; all routing fields stay empty.
                                            JValue encryptedDataJV = (JValue)printDataJson["encryptedData"];
                                            if (encryptedDataJV != null)
                                            {
                                                eleDataStr = DataConvert.ToString(encryptedDataJV.Value);
                                            }
                                            JValue signatureJV = (JValue)printDataJson["signature"];
                                            if (signatureJV != null)
                                            {

                                                eleSignatureStr = DataConvert.ToString(signatureJV.Value);
                                            }
                                            JValue verJV = (JValue)printDataJson["ver"];
                                            if (verJV != null)
                                            {

                                                eleVersionStr = DataConvert.ToString(verJV.Value);
                                            }
                                        }
                                    }
                                    else if (module.print_data.Contains("routingInfo"))
                                    {
                                        if (printDataJson != null)
                                        {
                                            // In the plain form, routingInfo supplies the package
                                            // centre name and code, the three-segment code and the
                                            // short address, and the top-level signature is stored
                                            // as the shipping branch name.
                                            JValue endBranchNameJV = (JValue)printDataJson["routingInfo"]["endBranchName"];
                                            if (endBranchNameJV != null)
                                            {
                                                centername = DataConvert.ToString(endBranchNameJV.Value);
                                            }
                                            //编码
                                            JValue endBranchCodeJV = (JValue)printDataJson["routingInfo"]["endBranchCode"];
                                            if (endBranchCodeJV != null)
                                            {
                                                centercode = DataConvert.ToString(endBranchCodeJV.Value);

                                            }
                                            JValue threeSegmentCodeJV = (JValue)printDataJson["routingInfo"]["threeSegmentCode"];
                                            if (threeSegmentCodeJV != null)
                                            {
                                                routecode = DataConvert.ToString(threeSegmentCodeJV.Value);
                                            }
                                            JValue signatureJV = (JValue)printDataJson["signature"];
                                            if (signatureJV != null)
                                            {
                                                shippingbranchname = DataConvert.ToString(signatureJV.Value);
                                            }
                                            JValue bigShotCodeJV = (JValue)printDataJson["routingInfo"]["bigShotCode"];
                                            if (bigShotCodeJV != null)
                                            {
                                                shortaddress = DataConvert.ToString(bigShotCodeJV.Value);
                                            }

                                            // commonPrintDto fields are read only when that text
                                            // appears in print_data.
                                            if (module.print_data.Contains("commonPrintDto"))
                                            {
                                                JValue sourceTransferCodeJV = (JValue)printDataJson["commonPrintDto"]["sourceTransferCode"];
                                                if (sourceTransferCodeJV != null)
                                                {
                                                    sourcetransfercode = DataConvert.ToString(sourceTransferCodeJV.Value);
                                                }
                                                JValue twoDimensionCodeJV = (JValue)printDataJson["commonPrintDto"]["twoDimensionCode"];
                                                if (twoDimensionCodeJV != null)
                                                {
                                                    twodimensioncode = DataConvert.ToString(twoDimensionCodeJV.Value);
                                                }
                                                //快递运费方式
                                                JValue payTypeJV = (JValue)printDataJson["commonPrintDto"]["payType"];
                                                if (payTypeJV != null)
                                                {
                                                    paytype = DataConvert.ToString(payTypeJV.Value);
                                                }
                                                JValue proCodeJV = (JValue)printDataJson["commonPrintDto"]["proCode"];
                                                if (proCodeJV != null)
                                                {
                                                    procode = DataConvert.ToString(proCodeJV.Value);
                                                }
                                                //需要打印的图片的URL地址 ,不需要的为空
                                                JValue proCodeUrlJV = (JValue)printDataJson["commonPrintDto"]["proCodeUrl"];
                                                if (proCodeUrlJV != null)
                                                {
                                                    prodcodeurl = DataConvert.ToString(proCodeUrlJV.Value);
                                                }
                                                JValue codingMappingJV = (JValue)printDataJson["commonPrintDto"]["codingMapping"];
                                                if (codingMappingJV != null)
                                                {
                                                    codingmapping = DataConvert.ToString(codingMappingJV.Value);
                                                }
                                                JValue codingMappingOutJV = (JValue)printDataJson["commonPrintDto"]["codingMappingOut"];
                                                if (codingMappingOutJV != null)
                                                {
                                                    codingmappingout = DataConvert.ToString(codingMappingOutJV.Value);
                                                }
                                                JValue limitTypeCodeJV = (JValue)printDataJson["commonPrintDto"]["limitTypeCode"];
                                                if (limitTypeCodeJV != null)
                                                {
                                                    limittypecode = DataConvert.ToString(limitTypeCodeJV.Value);
                                                }
                                                //是否需要打印印花章
                                                JValue printIconJV = (JValue)printDataJson["commonPrintDto"]["printIcon"];
                                                if (printIconJV != null)
                                                {
                                                    printicon = DataConvert.ToString(printIconJV.Value);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A parse or cast failure is logged, and the order is still
                                    // written with whatever fields were read before it.
                                    Log.WriteLog(ex);
                                }
                                // For carriers CheckPddKY accepts, the logistics number is the
                                // parent waybill code and the module's own waybill code goes into
                                // CodingMapping; otherwise the waybill code is the logistics
                                // number and CodingMapping comes from print data.
                                if (PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
                                {
                                    order.Logisticsno = module.parent_waybill_code;
                                    order.CodingMapping = module.waybill_code;
                                }
                                else
                                {
                                    order.Logisticsno = module.waybill_code;
                                }
                                order.EncryptedData = eleDataStr;
                                order.Signature = eleSignatureStr;
                                order.Ver = eleVersionStr;
                                if (!PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
                                    order.CodingMapping = codingmapping;
                                order.CodingMappingOut = codingmappingout;
                                order.LimitTypeCode = limittypecode;
                                order.PayType = paytype;
                                order.PrintIcon = printicon;
                                order.ProCode = procode;
                                order.ProCodeUrl = prodcodeurl;
                                order.SourceTransferCode = sourcetransfercode;
                                order.TwoDimensionCode = twodimensioncode;
                                order.ShortAddress = shortaddress;
                                order.PackageCenterCode = centercode;
                                order.PackageCenterName = centername;
                                // Centre code and name are joined with a comma, so code C and name
                                // N give C,N.
                                order.KcSaleCheckCode = centercode + "," + centername;
                                order.ShippingBranchName = shippingbranchname;
                                order.RouteCode = routecode;
                                order.KcSaleCheckInCode = routecode;
                                // Marks the saved order as a split package only when a new package
                                // id was requested.
                                order.IsPackage = isGetNew ? 1 : 0;
                                order.ShippingBranchCode = shippingbranchcode;
                                order.ShippingCode = shippingcode;
                                order.ShippingService = shippingservice;
                                order.ShippingTitle = shippingtitle;
                                order.PrintedShopId = _pddShopId;
                                IList<Bill_orders> neworder = new List<Bill_orders>();
                                neworder.Add(order);
                                // The order is persisted here, before the usage record and the
                                // encrypted-data row are written.
                                _service.UpdateOrderLogisticNo(sysId, neworder);
                                //记录每个商家使用信息
                                PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "厂家代打电子面单接口", 1);
                                // A separate row keyed by the logistics number stores the
                                // encrypted print data, signature and version.
                                Bill_SplitEncryptedDatas splitData = new Bill_SplitEncryptedDatas();
                                splitData.LogisticsNo = order.Logisticsno;
                                splitData.EncryptedData = eleDataStr;
                                splitData.Signature = eleSignatureStr;
                                splitData.Ver = eleVersionStr;
                                splitData.Modifytime = System.DateTime.Now;
                                _service.InsertSplitEncryptedData(splitData);
                                // Only system ids 50, 63 and 26 also record the logistics number
                                // with sender and receiver details through SaveLogisticsNos.
                                switch (sysId)
                                {
                                    case 50:
                                    case 63:
                                    case 26:
                                        {
                                            PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, "true",
                                            paras.SendPhone, delivery.pdd_province, delivery.pdd_city, delivery.pdd_district, delivery.pdd_streetaddress,
                                             shipName, paras.ConsigneePhone, paras.Province, paras.City, paras.Area, shipAddr, order.Ordercode, order.Shopid, order.Postfee.ToString());
                                            break;
                                        }
                                }
                            }

                            // Request and response are logged whenever modules is non-null,
                            // including when the list is empty and nothing was written.
                            Log.WriteLog("获取厂家代打电子面单号接口正确,请求参数为：" + request.param_fds_waybill_get_request);
                            Log.WriteLog("获取厂家代打电子面单号接口正确,返回结果为：" + response.Body);
                        }
                    }
                    else
                    {
                        // This branch runs when the response object exists but its Response part
                        // is null; the error message is logged and copied into the order's
                        // ErrorMsg.
                        Log.WriteLog("获取厂家代打电子面单号接口错误,请求参数为：" + request.param_fds_waybill_get_request);
                        Log.WriteLog("获取厂家代打电子面单号接口错误,错误原因：" + response.errorResponse.error_msg);
                        order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：" + response.errorResponse.error_msg;
                    }
                }
            }
            catch (Exception ex)
            {

                // Any exception from the call or the writes is logged by message only, and the
                // order is returned in whatever state it reached.
                Log.WriteLog(ex.Message);
            }
            return order;

        }

        /// <summary>
        /// 拼多多厂家代货面单-拆分面单
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="dicDelivery"></param>
        /// <param name="sysId"></param>
        /// <param name="isPrintedDic"></param>
        public void PddCJDDWaybillGetBySplit(IList<IList<Bill_orders>> orders, PddWaybillDelivery dicDelivery, int sysId, Dictionary<String, bool> isPrintedDic)
        {
            // The first pass registers the first order code of every group in ordercodeAndNumDic
            // with a count of 0 and leaves existing entries alone, so every code in the chunk is
            // present before any fetch starts.
            foreach (IList<Bill_orders> shopOrder in orders)
            {
                Bill_orders order = new Bill_orders();
                // An empty or null group falls back to a fresh Bill_orders.
                if (shopOrder != null && shopOrder.Count > 0)
                {
                    order = shopOrder[0];
                }
                //不包含订单编号把订单编号加入到订单编号集合中去
                if (order != null)
                {
                    if (!ordercodeAndNumDic.ContainsKey(order.Ordercode))
                    {
                        ordercodeAndNumDic.Add(order.Ordercode, 0);
                    }
                }
            }
            foreach (IList<Bill_orders> shopOrder in orders)
            {
                Bill_orders order = new Bill_orders();
                if (shopOrder != null && shopOrder.Count > 0)
                {
                    order = shopOrder[0];
                }
                // The second pass fetches each group through the per-order split overload, passing
                // the first order's OrderCodes and the shared ordercodeAndNumDic.
                PddCJDDWaybillGetBySplit(order, dicDelivery, order.OrderCodes, sysId, isPrintedDic, ordercodeAndNumDic);

            }
        }
    }
}
