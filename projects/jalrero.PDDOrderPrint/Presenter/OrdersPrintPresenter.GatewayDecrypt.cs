/*
 * Decrypts the masked receiver name, phone and address on orders before printing. It also holds
 * helpers that check logistics partners, waybill quota and the promised carrier. GatewayDecrypt
 * runs LoadGateway under a progress bar. LoadGateway groups encrypted fields by shop, sends them
 * through DecryptBatch (which chunks them with SplitDataTag), writes the decrypted values back
 * onto the orders, and removes orders that are still masked or whose virtual numbers cannot be
 * resolved. OneGatewayDecrypt handles a single order and, when the gateway returns error code
 * "54001", passes it to RiskRequest for an interactive verification and a retry. StartDecryptData
 * and GetDecryptData decrypt orders in blocks on background threads, which share _DecryptResult
 * under _lock and signal per-block wait handles kept in _Gatewaywaits.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Printer;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using System.Collections;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.PDDOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Response;
using Jalrero.OrderCommon.CaiNiaoFace;
using Jalrero.OrderCommon.HangGamenFace;
using Jalrero.OrderCommon.CaiNiaoSetting;
using Drarero;
using Top.Api.Domain;
using Renrafen.ToolBox.Tool.Smaple;
using Top.Api;
using Top.Api.Util;
using OBLALIA.Response;
using OBLALIA.Request;
using jalrero.PDDOrderPrint.View;
using System.Web;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Top.Api.Request;
using Jalrero.OrderCommon.DzmdInfo.Setting;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印主页面Presenter(处理后台逻辑业务)
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, jalrero.PDDOrderPrint.IPresenter.IOrdersPrintPresenter
    {
        #region private
        /// <summary>
        /// 检测菜鸟物流
        /// </summary>
        private bool CheckLogisticsBool(Bill_order order)
        {
            bool checkResult = false;
            //检验省-市-区(县)联合使用是否可达
            LogisticsAddressReachableRequest req = new LogisticsAddressReachableRequest();
            //服务类型
            req.ServiceType = 88;
            //收件人地址区县编码
            string Districtcode = string.Empty;
            // GetDistrictById is called twice, once to test for null and once to read
            // Districtcode. When the receiver's district is unknown or has an empty code, AreaCode
            // is left unset on the request.
            if (ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid) != null)
            {
                Districtcode = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            }
            if (!string.IsNullOrEmpty(Districtcode))
            {
                req.AreaCode = Districtcode;
            }
            return checkResult;
        }
        /// <summary>
        /// 检测物流
        /// </summary>
        /// <returns></returns>
        private LogisticsPartner CheckLogistics(Bill_order order)
        {
            //获取是否可达面单-请求参数
            LogisticsPartnersGetRequest req = new LogisticsPartnersGetRequest();
            //服务类型
            req.ServiceType = "online";//online在线下单、offline离线下单
            //始发地
            if (order.Deliveryaddressid != 0)
            {
                // The origin comes from the order's delivery address; when Deliveryaddressid is 0,
                // SourceId stays unset. The address's District goes into provinceName, and both
                // values are trimmed before lookup. A missing address sends two empty strings to
                // GetDistrictidByCityAndDistrict.
                Bill_deliveryAddress addr = _ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                string provinceName = string.Empty;
                string cityName = string.Empty;
                if (addr != null)
                {
                    if (!string.IsNullOrEmpty(addr.City)) cityName = addr.City.Trim();
                    if (!string.IsNullOrEmpty(addr.District)) provinceName = addr.District.Trim();
                }
                string districtId = GetDistrictidByCityAndDistrict(cityName, provinceName);
                //始发地区县编码
                req.SourceId = districtId;//110101北京市市辖区东城区
            }
            //目的地
            string Districtcode = string.Empty;
            // The destination is the receiver's district code. TargetId stays unset when the
            // district cannot be found or has no code.
            if (ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid) != null)
            {
                //收件人区县编码
                Districtcode = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            }
            if (!string.IsNullOrEmpty(Districtcode))
            {
                //目的地区县编码
                req.TargetId = Districtcode;//440305南山区
            }
            //物流单-发货模板-物流公司Id
            LogisticsPartnersGetResponse wuliuResponse = ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(req, order.Shopid);
            // Returns the first partner in the response whose CompanyCode equals the code of the
            // shipping company on the current ship template. Returns null when no partner matches.
            string companyCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
            //物流单-响应结果
            foreach (LogisticsPartner p in wuliuResponse.LogisticsPartners)
            {
                if (p.Partner.CompanyCode == companyCode)
                    return p;
            }
            return null;
        }
        #region <Dictionary<Bill_orders, string> to  Dictionary<Bill_order, string>>
        /// <summary>
        /// Re-keys each entry through GetConvertOrder. If two source keys convert to equal
        /// Bill_order keys, the later assignment overwrites the earlier value.
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDicOrderString(Dictionary<Bill_orders, string> dic)
        {
            Dictionary<Bill_order, string> result = new Dictionary<Bill_order, string>();
            foreach (var k in dic.Keys)
            {
                result[GetConvertOrder(k)] = dic[k];
            }
            return result;
        }
        #endregion
        #region <Dictionary<Bill_orders, string> to  Dictionary<Bill_order, string>>
        /// <summary>
        /// Same conversion as ConvertDicOrderString: keys go through GetConvertOrder, and a later
        /// duplicate key overwrites an earlier one.
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Bill_orders, string> dic)
        {
            Dictionary<Bill_order, string> result = new Dictionary<Bill_order, string>();
            foreach (var k in dic.Keys)
            {
                result[GetConvertOrder(k)] = dic[k];
            }
            return result;

        }
        #endregion
        #region <Dictionary<Bill_orders, LogisticsPartner> to  Dictionary<Bill_order, LogisticsPartner>>
        /// <summary>
        /// Nothing is converted here. Each key of dic is paired with the first reasonDic key that
        /// has the same Ordercode, so the result reuses reasonDic's Bill_order instances. Keys with
        /// no match are dropped: with dic holding orders A and B and reasonDic only A, the result
        /// has one entry.
        /// </summary>
        private Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, LogisticsPartner> dic)
        {
            Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> result = new Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>();
            foreach (var k in dic.Keys)
            {
                foreach (var p in reasonDic.Keys)
                {
                    if (k.Ordercode == p.Ordercode)
                    {
                        result[p] = dic[k];
                        break;
                    }
                }
            }
            return result;
        }
        #endregion
        #region <Dictionary<Bill_orders, bool> to  Dictionary<Bill_order, bool>>
        /// <summary>
        /// Uses the same Ordercode matching as the LogisticsPartner overload. Values come from dic,
        /// keys are the matching reasonDic instances, and unmatched orders are left out.
        /// </summary>
        private Dictionary<Bill_order, bool> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, bool> dic)
        {
            Dictionary<Bill_order, bool> result = new Dictionary<Bill_order, bool>();
            foreach (var k in dic.Keys)
            {
                foreach (var p in reasonDic.Keys)
                {
                    if (k.Ordercode == p.Ordercode)
                    {
                        result[p] = dic[k];
                        break;
                    }
                }
            }
            return result;
        }
        #endregion
        /// <summary>
        /// 检测商家订单量
        /// </summary>
        /// <returns></returns>
        private bool CheckCount(CaiNiaoEntity entity, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, ref int count)
        {
            // Returns true when the waybill quota is enough. On false, count receives the quantity
            // that fell short of the demand.
            bool bln = true;
            //动态面单商家,多套面单
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false") == "true")
            {
                // Groups the order lists by a per-shop config value read from SetDzmdShop, keyed
                // by the first order's Shopid in each list and converted with DataConvert.ToInt.
                // Empty or null lists are skipped.
                var DzmdItemList = new Dictionary<int, IList<IList<Bill_order>>>();//动态面单的物理面单套
                var DzmdItem = new List<IList<Bill_order>>();
                foreach (var s in dicPrintNoAndOrderList.Keys)
                {
                    var orderList = dicPrintNoAndOrderList[s];
                    if (orderList != null && orderList.Count > 0)
                    {
                        var configType = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDzmdShop", orderList[0].Shopid.ToString(), ""));
                        if (!DzmdItemList.ContainsKey(configType))
                        {
                            DzmdItem = new List<IList<Bill_order>>();
                            DzmdItem.Add(orderList);
                            DzmdItemList.Add(configType, DzmdItem);
                        }
                        else
                        {
                            DzmdItemList[configType].Add(orderList);
                        }
                    }
                }
                foreach (var key in DzmdItemList.Keys)
                {
                    var UseCount = 0;//已使用面单量
                    var orderLists = DzmdItemList[key];
                    // Every config type collected above must exist as a key in dicCount, because
                    // the indexer throws KeyNotFoundException otherwise. The loop stops at the
                    // first type whose count is below its number of order lists. Example:
                    // dicCount[1] = 2 with three lists under type 1 gives false and count 2.
                    if (entity.dicCount != null)
                    {
                        UseCount = entity.dicCount[key];//已使用量
                        if (UseCount < orderLists.Count)
                        {
                            bln = false;
                            count = UseCount;
                            break;
                        }
                    }
                }
            }
            else
            {
                //菜鸟云打印已订购面单数量（后台返回）
                var UseCount = 0;//已使用面单量
                //菜鸟云打印套餐类型
                if (entity.SearchList != null && entity.SearchList[0].CpType == 2)
                {
                    // Reached only when the first SearchList entry has CpType 2, which requires
                    // SearchList to be non-empty. Otherwise bln stays true and count is untouched.
                    if (entity.Branch != null)
                    {
                        UseCount = DataConvert.ToInt(entity.Branch.Quantity);//已使用量
                    }
                    // Needs one waybill per print-number key. Branch.Quantity of 5 against 8 keys
                    // returns false with count 5, and a null Branch compares 0.
                    if (UseCount < dicPrintNoAndOrderList.Keys.Count)
                    {
                        //动态面单量不足,暂不绑定
                        count = UseCount;
                        bln = false;
                    }
                }
            }
            return bln;
        }
        #endregion

        #region 忑芙达订单，过滤指定快递与当前打印快递不一致的问题
        /// <summary>
        /// 忑芙达-过滤指定单号（与当前打印快递不同）
        /// </summary>
        /// <param name="bills"></param>
        public void FiltrationPromise(ref IList<Bill_order> bills)
        {
            // Without a shipping company on the template, or when LogisticsCompanyGetter returns
            // an empty code, the method returns without asking the user or filtering.
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate shipTemplate = this.ShipTmpAndLogisticNoPresenter.ShipTemplate;
            string companyCode = string.Empty;
            if (shipTemplate != null && shipTemplate.Shipcompanyid > 0)
            {
                companyCode = LogisticsCompanyGetter.GetLogisticsCompany(shipTemplate.Shipcompanyid);
            }
            if (string.IsNullOrEmpty(companyCode))
            {
                return;
            }
            bool need = false;
            IList<Bill_order> Filtration = new List<Bill_order>();
            // Collects the orders whose promised logistics code is set and differs from the
            // template's company code. The Contains check keeps an order from being added twice.
            foreach (var b in bills)
            {
                if (!string.IsNullOrEmpty(b.Promiselogisticscode) && b.Promiselogisticscode != companyCode)
                {
                    need = true;//存在指定快递与物流公司不一致的订单
                    if (!Filtration.Contains(b))
                    {
                        Filtration.Add(b);//将该订单添加至过滤数据,即不打印
                    }
                }
            }
            // The dialog appears only when at least one mismatch exists. On Yes the orders are
            // removed from the same list instance the caller passed; on No the list is left
            // intact.
            if (need && System.Windows.Forms.DialogResult.Yes == DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中存在指定快递与当前打印的快递不一致，是否过滤？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information))
            {
                foreach (var d in Filtration)
                {
                    bills.Remove(d);
                }
            }
        }
        #endregion
        #region 网关解密
        public IList<Bill_order> GatewayDecrypt(IList<Bill_order> list, int type, out Dictionary<string, string> ordecode)
        {
            ordecode = new Dictionary<string, string>();
            IList<Bill_order> decryptionFailed = new List<Bill_order>();//解密成功的订单
            // LoadGateway runs through ExcuteUseProgessBar with the list and type packed as
            // arguments. Index 0 of the returned object list holds a single-entry dictionary, and
            // index 1 holds the number of failed orders.
            List<object> _object = Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("数据解密", new ExcuteDelegate(LoadGateway), new object[] { list, type }) as List<object>;
            // The single entry's key is the per-order failure reasons and its value is the orders
            // that remain after failures were removed. The loop reads that entry and stops.
            foreach (KeyValuePair<Dictionary<string, string>, IList<Bill_order>> kvp in _object[0] as Dictionary<Dictionary<string, string>, IList<Bill_order>>)
            {
                ordecode = kvp.Key;
                decryptionFailed = kvp.Value;
                break;
            }
            // When any order failed, a generic message is shown. It is replaced by the quota
            // message only if the first failure reason contains "解密额度不足"; both branches break
            // after the first entry, so later reasons are never examined.
            if (DataConvert.ToInt(_object[1]) > 0)
            {
                string msg = "部分或全部订单解密失败!本次打印将会过滤这部分数据!";
                if (ordecode.Count > 0)
                {
                    foreach (var key in ordecode)
                    {
                        if (key.Value.Contains("解密额度不足"))
                        {
                            msg = "解密失败,解密额度不足请到商家后台申请今日临时额度!";
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                DevExpress.XtraEditors.XtraMessageBox.Show(msg);
            }
            // decryptionFailed holds the orders LoadGateway kept, not the failed ones.
            return decryptionFailed;
        }

        /// <summary>
        /// Expects obj[0] to be an IList&lt;Bill_order&gt; and obj[1] to convert to the int type
        /// code. The result is a List&lt;object&gt; shaped for GatewayDecrypt: the dictionary of
        /// reasons to kept orders, then the failure count.
        /// </summary>
        public object LoadGateway(params object[] obj)
        {
            Dictionary<Dictionary<string, string>, IList<Bill_order>> result = new Dictionary<Dictionary<string, string>, IList<Bill_order>>();
            IList<Bill_order> list = obj[0] as IList<Bill_order>;
            int type = DataConvert.ToInt(obj[1]);
            IList<Bill_order> decryptFails = new List<Bill_order>();
            Dictionary<string, string> failReason = new Dictionary<string, string>();//解密失败原因
            IList<Bill_order> success = new List<Bill_order>();
            List<string> batchs = new List<string>();
            Dictionary<int, IList<string>> orderCodeList = new Dictionary<int, IList<string>>();
            Dictionary<int, IList<DecryptData>> orderDecryptList = new Dictionary<int, IList<DecryptData>>();
            // Every order's code is recorded per shop for WaybillTypeList. Only orders with a
            // non-empty EncryptReceiverPhone get decrypt entries: three DecryptData for name,
            // phone and address, each carrying the Ordercode as DataTag.
            foreach (Bill_order order in list)
            {
                if (!orderCodeList.ContainsKey(order.Shopid))
                {
                    orderCodeList[order.Shopid] = new List<string>();
                }
                orderCodeList[order.Shopid].Add(order.Ordercode);
                if (!string.IsNullOrEmpty(order.EncryptReceiverPhone))
                {
                    if (!orderDecryptList.ContainsKey(order.Shopid))
                    {
                        orderDecryptList[order.Shopid] = new List<DecryptData>();
                    }
                    DecryptData data = new DecryptData();
                    data.DataTag = order.Ordercode;
                    data.Encrypted_Data = order.EncryptReceiverName;
                    orderDecryptList[order.Shopid].Add(data);
                    DecryptData data2 = new DecryptData();
                    data2.DataTag = order.Ordercode;
                    data2.Encrypted_Data = order.EncryptReceiverPhone;
                    orderDecryptList[order.Shopid].Add(data2);
                    DecryptData data3 = new DecryptData();
                    data3.DataTag = order.Ordercode;
                    data3.Encrypted_Data = order.EncryptReceiverAddress;
                    orderDecryptList[order.Shopid].Add(data3);
                }
            }
            ///记录发货单号(聪明发货)
            WaybillTypeList(orderCodeList, type, out batchs);
            if (orderDecryptList.Count > 0)
            {
                // DecryptBatch runs only when at least one order had an encrypted phone. A null
                // result leaves every order's fields as they were.
                IList<DataDecrypt> decryptResult = DecryptBatch(orderDecryptList);
                if (decryptResult != null)
                {
                    // Results are matched to orders by DataTag equal to Ordercode, scanning all
                    // results for each order. A non-"0" ErrorCode records one failure reason per
                    // order, stored as a space followed by order.ErrorMsg.
                    foreach (Bill_order order in list)
                    {
                        foreach (DataDecrypt data in decryptResult)
                        {
                            if (data.DataTag == order.Ordercode)
                            {
                                if (data.ErrorCode != "0")
                                {
                                    if (!failReason.ContainsKey(order.Ordercode))
                                        failReason.Add(order.Ordercode, " " + order.ErrorMsg);
                                }
                                else
                                {
                                    // DataType picks the field: 5 fills Receivername, 6 fills both
                                    // Receiverphone and Receivermobile, and 7 or 8 fills
                                    // Receiverstreetaddress. Other types are ignored. An order
                                    // joins success after its first decrypted field.
                                    if (data.DataType == 5)
                                    {
                                        order.Receivername = data.DecryptedData;
                                        if (success.Contains(order) == false)
                                            success.Add(order);
                                    }
                                    else if (data.DataType == 6)
                                    {
                                        order.Receiverphone = data.DecryptedData;
                                        order.Receivermobile = data.DecryptedData;
                                        if (success.Contains(order) == false)
                                            success.Add(order);
                                    }
                                    else if (data.DataType == 7 || data.DataType == 8)
                                    {
                                        order.Receiverstreetaddress = data.DecryptedData;
                                        if (success.Contains(order) == false)
                                            success.Add(order);
                                    }
                                }

                            }
                        }
                    }
                }
            }
            // An order fails when any of its four receiver fields still contains "*" and either
            // nothing was decrypted for it or a phone field is still masked. Example: name
            // decrypted, address still starred and phones plain means the order is kept. All four
            // fields must be non-null here, since Contains is called on each.
            foreach (Bill_order order in list)
            {
                //解密数据失败
                if ((order.Receivername.Contains("*") ||
                    order.Receiverphone.Contains("*") ||
                    order.Receivermobile.Contains("*") ||
                    order.Receiverstreetaddress.Contains("*")))
                {
                    if (success.Contains(order) == false || order.Receiverphone.Contains("*") || order.Receivermobile.Contains("*"))
                    {
                        if (decryptFails.Contains(order) == false)
                            decryptFails.Add(order);
                    }
                }

                // Phone and mobile are checked independently. A number judged virtual is replaced
                // by GetVirtualNumber's result when that result is non-empty; an empty result
                // marks the order as failed.
                bool v_receiverphone = IsVirtualNumber(order.Receiverphone);
                bool v_receivermobile = IsVirtualNumber(order.Receivermobile);
                if (v_receiverphone || v_receivermobile)
                {
                    if (v_receiverphone)
                    {
                        string v_receiverphoneNumber = GetVirtualNumber(order.Receiverphone);
                        if (!string.IsNullOrEmpty(v_receiverphoneNumber))
                        {
                            order.Receiverphone = v_receiverphoneNumber;
                        }
                        else
                        {
                            if (!decryptFails.Contains(order))
                                decryptFails.Add(order);
                        }
                    }
                    if (v_receivermobile)
                    {
                        string v_receivermobileNumber = GetVirtualNumber(order.Receivermobile);
                        if (!string.IsNullOrEmpty(v_receivermobileNumber))
                        {
                            order.Receivermobile = v_receivermobileNumber;
                        }
                        else
                        {
                            if (!decryptFails.Contains(order))
                                decryptFails.Add(order);
                        }
                    }
                }
            }
            // Failed orders are removed from the input list itself, so the list stored in result
            // is the instance LoadGateway received, minus the failures.
            foreach (var p in decryptFails)
            {
                list.Remove(p);
            }
            result.Add(failReason, list);
            return new List<object>() { result, decryptFails.Count };
        }

        #region 单个解密
        /// <summary>
        /// Defaults to decrypt_report_type 0, the manual type named in the overload's
        /// documentation.
        /// </summary>
        public string OneGatewayDecrypt(ref Bill_order order)
        {
            return OneGatewayDecrypt(ref order, 0);
        }

        /// <summary>
        /// 单个解密
        /// </summary>
        /// <param name="order">订单</param>
        /// <param name="decrypt_report_type">解密类型 0:手工解密 1:自动解密</param>
        /// <returns></returns>
        public string OneGatewayDecrypt(ref Bill_order order, int decrypt_report_type)
        {
            // Sends one order's three encrypted fields, with the report type, in a single gateway
            // request for that order's shop.
            PddGatewayDecryptRequest request = new PddGatewayDecryptRequest();
            request.order_sn = order.Ordercode;
            request.receiver_name = order.EncryptReceiverName;
            request.receiver_phone = order.EncryptReceiverPhone;
            request.receiver_address = order.EncryptReceiverAddress;
            request.decrypt_report_type = decrypt_report_type;
            PddGatewayDecryptResponse response = ToolServer.PDD.NewOrder.PddGatewayDecrypt(request, order.Shopid);
            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
            // On error code "54001", RiskRequest runs the interactive verification and its
            // response replaces the original. reason is then read from whichever response ends up
            // final.
            if (response.error_code == "54001")
            {
                response = RiskRequest(request, response, shop);
            }
            string reason = response.error_msg;
            // The order is overwritten only when name, phone and address all come back non-empty.
            // The phone is copied to both Receiverphone and Receivermobile, and the virtual-number
            // fields are stored as well. The return value is error_msg in both outcomes, so it
            // does not by itself tell success from failure.
            if (response != null && response.data != null && !string.IsNullOrEmpty(response.data.receiver_name) && !string.IsNullOrEmpty(response.data.receiver_phone) && !string.IsNullOrEmpty(response.data.receiver_address))
            {
                order.Receivername = response.data.receiver_name;
                order.Receiverphone = response.data.receiver_phone;
                order.Receivermobile = response.data.receiver_phone;
                order.Receiverstreetaddress = response.data.receiver_address;
                order.virtual_identify_number = response.data.virtual_identify_number;
                order.virtual_number_type = response.data.virtual_number_type;
                return reason;
            }
            Log.WriteLog("网关解密失败!" + response.Body);
            return reason;
        }
        #endregion

        #region 风控请求

        /// <summary>
        /// Runs the verification round-trip: get a client code, show the verification page, fetch a
        /// fresh verify token, save it on the shop, then resend the same decrypt request. On
        /// failure it returns the original response with error_msg replaced.
        /// </summary>
        private PddGatewayDecryptResponse RiskRequest(PddGatewayDecryptRequest request, PddGatewayDecryptResponse response, Sys_shop _shop)
        {
            // mall_id and client_id come from the failing response and feed both the callback URL
            // and the verification URL. The client-code request uses the shop's UserId instead.
            long mall_id = response.mall_id;
            string client_id = response.client_id;


            string verifyAuthToken = response.RiskInfo.verify_auth_token;
            //获取风控验证码
            string client_code = "";
            PddGetClientCodeRequest codeRequest = new PddGetClientCodeRequest();
            codeRequest.mall_id = _shop.UserId;
            codeRequest.type = "0";
            PddGetClientCodeResponse codeResponse = ToolServer.PDD.NewOrder.PddGetCode(codeRequest);
            // A non-empty error_msg from the client-code call stops the flow here. The original
            // response comes back carrying that message, so OneGatewayDecrypt leaves the order
            // untouched.
            if (!string.IsNullOrEmpty(codeResponse.error_msg))
            {
                response.error_msg = codeResponse.error_msg;
                return response;
            }
            else
            {
                client_code = codeResponse.client_code;
            }

            //临时回调地址
            string redirect_url = "http://decrypt-callback.example/pddDecrypt/authCallback?client_code=" + client_code + "&mall_id=" + mall_id + "&client_id=" + client_id;

            //拼装请求url
            string totalUrl = string.Format("https://fuwu.pinduoduo.com/service-market/are-you-robot?mall_id={0}&client_id={1}&verifyAuthToken={2}&redirect_url={3}", mall_id, client_id, verifyAuthToken, HttpUtility.UrlEncode(redirect_url));
            // The redirect URL is URL-encoded before being embedded as a query value, so its own &
            // separators do not split the outer query string.
            PDDVerifyTokenView t = new PDDVerifyTokenView();
            t.url = totalUrl;
            // ShowDialog blocks until the user closes the view. The dialog result is not checked,
            // so the token fetch runs afterwards in every case.
            t.ShowDialog();
            //重新获取verifyAuthToken
            PddVerifyAuthTokenRequest tokenRequest = new PddVerifyAuthTokenRequest();
            tokenRequest.mall_id = mall_id;
            tokenRequest.type = "0";
            PddVerifyAuthTokenResponse tokenResponse = ToolServer.PDD.NewOrder.pddGetVerifyAuthToken(tokenRequest);
            // Makes up to three token fetches in all, the first plus two immediate retries with no
            // delay. If the token is still empty, tokenResponse.error_msg is copied into the
            // original response, which is returned.
            if (string.IsNullOrEmpty(tokenResponse.verifyAuthToken))
            {
                for (int i = 0; i < 2; i++)
                {
                    tokenResponse = ToolServer.PDD.NewOrder.pddGetVerifyAuthToken(tokenRequest);
                    if (!string.IsNullOrEmpty(tokenResponse.verifyAuthToken))
                    {
                        break;
                    }
                }
                if (string.IsNullOrEmpty(tokenResponse.verifyAuthToken))
                {
                    response.error_msg = tokenResponse.error_msg;
                    return response;
                }
            }
            verifyAuthToken = tokenResponse.verifyAuthToken;
            // The new token is stored in Shopshowurl and persisted through InsertOrUpdateShop
            // before the retry.
            _shop.Shopshowurl = verifyAuthToken;
            ToolServer.ShopData.InsertOrUpdateShop(_shop);
            // mustVerify is cleared and the new token set on the same request object, then the
            // decrypt is resent with _shop.Id. The retried response is returned even when it
            // failed, after its error is logged.
            request.mustVerify = "";
            request.verifyAuthToken = verifyAuthToken;
            //重新请求
            response = ToolServer.PDD.NewOrder.PddGatewayDecrypt(request, _shop.Id);
            if (!string.IsNullOrEmpty(response.error_msg))
            {
                Log.WriteLog("网关解密失败(风控)!" + response.error_msg);
            }
            return response;
        }
        #endregion


        private void StartDecryptData(IList<Bill_order> orderList)
        {
            // Splits the orders into blocks of 20 through GetBlockList and starts one background
            // thread per non-empty block. Each block's unsignalled ManualResetEvent joins
            // _Gatewaywaits before its thread starts, so waiting on _Gatewaywaits covers every
            // block. Threads are tracked by ManagedThreadId in _threadList.
            IList<IList<Bill_order>> decryptList = GetBlockList<Bill_order>(orderList, 20);
            foreach (IList<Bill_order> subList in decryptList)
            {
                if (subList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> param = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent waiter = new ManualResetEvent(false);
                    _Gatewaywaits.Add(waiter);
                    Thread t = new Thread(new ParameterizedThreadStart(GetDecryptData));
                    t.IsBackground = true;
                    param.Add(waiter, subList);
                    t.Start(param);
                    if (!_threadList.ContainsKey(t.ManagedThreadId))
                        _threadList.Add(t.ManagedThreadId, t);
                }
            }
        }

        private void GetDecryptData(object obj)
        {
            #region 获取参数
            // When called from StartDecryptData, param holds one entry, so the single
            // semaphore.WaitOne pairs with the Release in finally and limits how many blocks
            // decrypt at once.
            Dictionary<EventWaitHandle, IList<Bill_order>> param = obj as Dictionary<EventWaitHandle, IList<Bill_order>>;
            semaphore.WaitOne();
            foreach (KeyValuePair<EventWaitHandle, IList<Bill_order>> kvp in param)
            {
                try
                {
                    foreach (Bill_order order in kvp.Value)
                    {
                        // Each order in the block gets its own gateway request. No report type is
                        // set, and nothing on the order is modified here.
                        PddGatewayDecryptRequest request = new PddGatewayDecryptRequest();
                        request.order_sn = order.Ordercode;
                        request.receiver_name = order.EncryptReceiverName;
                        request.receiver_phone = order.EncryptReceiverPhone;
                        request.receiver_address = order.EncryptReceiverAddress;
                        PddGatewayDecryptResponse response = ToolServer.PDD.NewOrder.PddGatewayDecrypt(request, order.Shopid);
                        // _lock serialises additions to _DecryptResult across block threads. Only
                        // responses with name, phone and address all non-empty are kept.
                        lock (_lock)
                        {
                            if (response != null && response.data != null && !string.IsNullOrEmpty(response.data.receiver_name) && !string.IsNullOrEmpty(response.data.receiver_phone) && !string.IsNullOrEmpty(response.data.receiver_address))
                            {
                                if (!_DecryptResult.Contains(response))
                                    _DecryptResult.Add(response);
                            }
                        }
                    }

                }
                catch (System.Exception ex)
                {

                    // An exception on any order ends the rest of that block's orders; only the
                    // message is logged.
                    Log.WriteLog("网关数据解密失败!" + ex.Message);
                }
                finally
                {
                    // Release and Set run in finally so the semaphore slot is freed and waiters on
                    // this block's event are signalled even after an exception.
                    semaphore.Release();
                    kvp.Key.Set();
                    System.Threading.Thread.CurrentThread.Abort();//线程操作完成则退出线程

                }
            }
            #endregion
        }

        #region 批量解密
        /// <summary>
        /// Handles each shop in turn: its entries are split into groups of up to 33 orders by
        /// SplitDataTag and sent one request per group. All returned DataDecrypt items are
        /// collected in arrival order. Failed groups are logged and contribute nothing.
        /// </summary>
        public IList<DataDecrypt> DecryptBatch(Dictionary<int, IList<DecryptData>> Decryptdic)
        {
            IList<DataDecrypt> results = new List<DataDecrypt>();
            foreach (KeyValuePair<int, IList<DecryptData>> kvp in Decryptdic)
            {
                int shopId = kvp.Key;
                IList<DecryptData> dataTagList = kvp.Value;
                IList<IList<DecryptData>> _data = SplitDataTag(dataTagList, 33);
                foreach (var decryptData in _data)
                {
                    PddOpenDecryptBatchRequest request = new PddOpenDecryptBatchRequest();
                    request.DataList = decryptData;
                    PddOpenDecryptBatchResponse response = ToolServer.PDD.NewOrder.PddOpenDecryptBatch(request, shopId);
                    if (response != null && response.Response != null && response.Response.DataDecryptList != null)
                    {
                        for (int i = 0; i < response.Response.DataDecryptList.Count; i++)
                        {
                            results.Add(response.Response.DataDecryptList[i]);
                        }
                    }
                    else
                    {
                        if (response != null)
                        {
                            if (response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
                            {
                                Log.WriteLog("解密失败:" + response.errorResponse.error_msg);
                                // Error code "50001" skips the remaining groups of this shop, and
                                // the 500 ms pause, and moves on to the next shop. Every other
                                // group is followed by the pause.
                                if (response.errorResponse.error_code == "50001")
                                    break;
                            }
                            else
                            {
                                Log.WriteLog("解密失败!body:" + response.Body);
                            }
                        }
                        else
                        {
                            Log.WriteLog("解密失败! response为空!");
                        }
                    }
                    //一次解密请求线程休眠0.5秒
                    System.Threading.Thread.Sleep(500);
                }
            }
            return results;
        }

        #endregion


        /// <summary>
        /// Groups entries by DataTag first so all entries of one order land in the same chunk, then
        /// closes a chunk after every GroupCount distinct tags. A GroupCount of zero or less
        /// becomes 33. Example: 70 orders with 3 entries each and GroupCount 33 give chunks of 99,
        /// 99 and 12 entries.
        /// </summary>
        public IList<IList<DecryptData>> SplitDataTag(IList<DecryptData> Arrs, int GroupCount)
        {
            if (GroupCount <= 0)
            {
                GroupCount = 33;
            }
            IList<IList<DecryptData>> resultList = new List<IList<DecryptData>>();
            Dictionary<string, IList<DecryptData>> dataTags = new Dictionary<string, IList<DecryptData>>();
            foreach (DecryptData data in Arrs)
            {
                if (dataTags.ContainsKey(data.DataTag))
                {
                    dataTags[data.DataTag].Add(data);
                }
                else
                {
                    dataTags[data.DataTag] = new List<DecryptData>() { data };
                }
            }

            int MaxSize = GroupCount;

            //一次最多33个订单的3种数据
            List<DecryptData> arrData = new List<DecryptData>();
            int index = 0;
            foreach (var kvp in dataTags)
            {

                foreach (var p in kvp.Value)
                {
                    arrData.Add(p);
                }
                index++;
                //已经33个了，开始循环
                if (index == MaxSize)
                {
                    resultList.Add(arrData);
                    arrData = new List<DecryptData>();
                    index = 0;
                }
            }
            // The last partial chunk is kept. Empty input returns an empty list, so DecryptBatch
            // sends no request for that shop.
            if (arrData.Count > 0)
            {
                resultList.Add(arrData);
            }

            return resultList;
        }
        #endregion

    }
}
