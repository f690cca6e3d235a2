/*
 * Requests a fresh electronic waybill number for an order from the Cainiao cloud-print waybill
 * API, and cancels printed waybills through the same API. GetNewDzmdCodeCopy first works out the
 * encryption flag from user and system config. It then derives a print sequence number from
 * earlier split records or stored waybill counts, builds the request JSON by string concatenation,
 * and copies each returned module's routing or encryption fields onto the order. After a
 * successful response it saves the order, a split record, the appended list of waybill numbers and
 * the encrypted print data, so the next call's sequence number builds on this one.
 * CancelPrintedOrder resolves the carrier code and tries one shop or a series of shops until a
 * cancel succeeds, returning an error message or an empty string.
 */
namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Jalrero.OrderCommon.Common.DbEntity;
    using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
    using Jalrero.OrderCommon.DzmdInfo.IPresenter;
    using Jalrero.OrderCommon.DzmdInfo.IService;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using Top.Api.Request;
    using Top.Api.Response;
    using Newtonsoft.Json; using Newtonsoft.Json.Linq;
    using Jalrero.OrderCommon.DzmdInfo.Common.Enum;

    /// <summary>
    /// 面单获取
    /// </summary>
    public partial class OrderPrintByCaiNiaoPresenter
    {
        /// <summary>
        /// 重新获取面单号
        /// </summary>
        /// <param name="order">订单</param>
        /// <param name="orderCodes">订单号</param>
        /// <param name="shopId">店铺</param>
        /// <param name="isJoin">是否是菜鸟合并</param>
        /// <param name="sysId">订单来源</param>
        /// <returns>订单</returns>
        public Bill_orders GetNewDzmdCodeCopy(Bill_orders order, string orderCodes, int shopId, bool isJoin, int sysId)
        {
            #region 参数
            // Print sequence base: either the summed PrintIndex of earlier "CN" split records or,
            // when there are none, the stored waybill count plus 5. Each suffix in
            // trade_order_list and the new split record both use splitnums + 1.
            int splitnums = 0;
            bool isTaoBaoShop = false; //是否是淘宝订单
            string trade_order_list = string.Empty;
            string sellerprovince = string.Empty;
            string sellercity = string.Empty;
            string sellerdistrict = string.Empty;
            string selleraddress = string.Empty;
            string sellercontact = string.Empty;
            string consigneeaddress = string.Empty;
            string consigneename = string.Empty;
            string consigneenameprovince = string.Empty;
            string consigneenamecity = string.Empty;
            string consigneenamearea = string.Empty;
            string consigneenamedetailaddress = string.Empty;
            string templateUrl = string.Empty;
            // Waybill number held before the call. After a success it is written first into a new
            // or empty count record, so the stored history keeps both the old and the new number.
            string orgLogisticsNo = order.Logisticsno;
            string strNeedEncrypt = string.Empty;

            // The number of comma-separated entries becomes the item count in the request, and for
            // the four listed freight carriers also the package count.
            string[] arrOrderCodes = orderCodes.Split(',');

            #region 打印加密
            // Defaults to "true" when the user setting is absent. Only the exact string "false"
            // turns encryption off without consulting the system setting.
            string printCNEncypt = ConfigData.GetUserConfig("AppConfig", "CNEncypt", "CNEncyptValue", "true");  //获取用户方的客户端打印加密参数
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ShopData.GetShopById(shopId);

            if (printCNEncypt == "false")
            {
                strNeedEncrypt = "false";
            }
            else
            {
                // A user setting other than "false" is only a precondition: encryption is
                // requested only when sysId appears in the comma-separated system list. For
                // example, a list "3,11" yields "true" for sysId 11 and "false" for sysId 5, and
                // an empty list yields "false".
                bool sysFlag = false;
                string sysEncryptSetting = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "CNEncrypt", "CNEncryptValue", string.Empty);
                if (!string.IsNullOrEmpty(sysEncryptSetting))
                {
                    string[] sysEncryptSettings = sysEncryptSetting.Split(',');
                    if (sysEncryptSettings != null)
                    {
                        foreach (string item in sysEncryptSettings)
                        {
                            if (item == sysId.ToString())
                            {
                                sysFlag = true;
                                break;
                            }
                        }
                    }
                }

                if (sysFlag)
                {
                    // The flag is spliced unquoted into need_encrypt, so it must stay exactly
                    // "true" or "false" for the request body to be valid JSON.
                    strNeedEncrypt = "true";
                }
                else
                {
                    strNeedEncrypt = "false";
                }
            }
            #endregion

            #region 淘宝授权店铺
            // The shop counts as a Taobao shop when shopId is among the shops returned for system
            // id 11. The flag only feeds GetOrderParas.
            int[] sysids = new int[] { 11 };
            IList<Renrafen.ToolBox.DbEntity.Sys_shop> shopsByTao = ShopData.GetShopsBySys(sysids);
            foreach (Renrafen.ToolBox.DbEntity.Sys_shop item in shopsByTao)
            {
                if (item.Id == shopId)
                {
                    isTaoBaoShop = true;
                    break;
                }
            }
            #endregion
            #endregion

            #region 获取电子面单

            #region 计算合单打印次数
            // Split records take priority over stored counts. For example, records with PrintIndex
            // 1 and 2 give splitnums 3 and the suffix E0004. The "CN" type is the same one written
            // on the new record further down.
            IList<Bill_SplitRecord> splitRecordList = this._splitRecordService.GetSplitRecordList(order.Ordercode, "CN");
            if (splitRecordList != null && splitRecordList.Count > 0)
            {
                foreach (Bill_SplitRecord item in splitRecordList)
                {
                    splitnums += item.PrintIndex;
                }
            }
            else
            {
                // Fallback used when no split record exists. Only a stored number list containing
                // at least one comma changes splitnums.
                Bill_LogisticsNoCounts logisticsNoCount = this._service.GetLogisticsNoCount(order.Ordercode, sysId);    //取出已获取的电子面单数目
                if (logisticsNoCount != null && logisticsNoCount.LogisticsNo.Contains(","))
                {
                    // For example, "W1,W2" gives 2 + 5 = 7, so the suffix becomes E0008. A single
                    // stored number without a comma leaves splitnums at 0 and the suffix at E0001.
                    splitnums = logisticsNoCount.LogisticsNo.Split(',').Length + 5;  //数量加5是为了防止不走获取正常面单
                }
            }
            #endregion
            #region 构造合、拆参数
            if (!string.IsNullOrEmpty(orderCodes))
            {
                // Builds a JSON array of quoted strings. For example, orderCodes "A,B" with
                // splitnums 2 gives ["AE0003","BE0003"].
                trade_order_list = "[";
                for (int i = 0; i < arrOrderCodes.Length; i++)
                {
                    // Only the last entry omits the trailing comma, so no separator is left
                    // dangling before the closing bracket.
                    if (i == (arrOrderCodes.Length - 1))
                    {
                        trade_order_list = trade_order_list + "\"" + arrOrderCodes[i] + "E000" + (splitnums + 1) + "\"";
                    }
                    else
                    {
                        trade_order_list = trade_order_list + "\"" + arrOrderCodes[i] + "E000" + (splitnums + 1) + "\",";
                    }
                }

                trade_order_list = trade_order_list + "]";
            }
            #endregion
            #region  获取地址信息和主体参数
            // GetOrderParas supplies the carrier code, source channel, phone numbers, item name,
            // recipient province/city/area, user id and the delivery address. A null
            // DeliveryAddress leaves every seller field empty.
            OrderParasViewEntity paras = this.GetOrderParas(order, shopId, orderCodes, sysId, isTaoBaoShop);
            Bill_delivery delivery = paras.DeliveryAddress;
            if (delivery != null)
            {
                // Each non-empty address part passes through GetConvertStr before it goes into the
                // JSON. The contact on the next lines is converted even when empty.
                sellerprovince = string.IsNullOrEmpty(delivery.Province) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(delivery.Province);
                sellercity = string.IsNullOrEmpty(delivery.City) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(delivery.City);
                sellerdistrict = string.IsNullOrEmpty(delivery.District) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(delivery.District);
                selleraddress = string.IsNullOrEmpty(delivery.Streetaddress) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(delivery.Streetaddress);
                sellercontact = this.PrintCommonPresenter.GetConvertStr(delivery.Contact);
            }

            if (order != null)
            {
                consigneeaddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                consigneename = string.IsNullOrEmpty(order.Receivername) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(order.Receivername);
                consigneenameprovince = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(order.JoinProvince);
                consigneenamecity = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(order.JoinCity);
                consigneenamearea = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(order.JoinArea);
                consigneenamedetailaddress = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(order.JoinDetailAddress);
            }
            // Falls back to a fixed item name when none is provided, so the items entry never
            // carries an empty name.
            if (string.IsNullOrEmpty(paras.ItemName))
            {
                paras.ItemName = "易掌柜商品";
            }

            //京东描单会验证 user_id
            if (shop.Appkey == "YOUR_APP_KEY")
            {
                // Only for a shop whose Appkey equals the configured key is user_id replaced with
                // the shop's UserId. Every other shop sends whatever GetOrderParas set.
                paras.User_id = (shop.UserId).ToString();
            }

            // Tries the template lookup by shop and carrier first. If that yields nothing, a
            // carrier-only template URL is used.
            templateUrl = this.PrintCommonPresenter.GetbzUrl(shopId, paras.CpCode);    //根据新的模板模式获取模板地址
            if (string.IsNullOrEmpty(templateUrl))
            {
                templateUrl = this.PrintCommonPresenter.GetUrl(paras.CpCode);
            }
            #endregion
            #region 构造参数
            // The whole request body is one JSON string built by concatenation, with each value
            // inserted as-is between quotes.
            CainiaoWaybillIiGetRequest req = new CainiaoWaybillIiGetRequest();
            req.ParamWaybillCloudPrintApplyNewRequest = "{\"cp_code\":\"" + paras.CpCode + "\","; //快递公司编号
            // With isJoin, the sender address comes from the order's Join province, city, area and
            // detail fields, while mobile and name still come from the seller side.
            if (isJoin)
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + consigneenamecity + "\",\"detail\":\"" + consigneenamedetailaddress + "\",\"district\":\"" + consigneenamearea + "\",\"province\":\"" + consigneenameprovince + "\"},\"mobile\":\"" + paras.SendPhone + "\",\"name\":\"" + sellercontact + "\"},";
            }
            else
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + sellercity + "\",\"detail\":\"" + selleraddress + "\",\"district\":\"" + sellerdistrict + "\",\"province\":\"" + sellerprovince + "\"},\"mobile\":\"" + paras.SendPhone + "\",\"name\":\"" + sellercontact + "\"},"; //发货方信息
            }
            // Template names containing any of the four listed carrier names get package_info with
            // total_packages_count and a fixed id "0"; all others send only the items list. The
            // same test is repeated after the response to choose the parent waybill code.
            if (order.Logisticsprinttmpname.Contains("韵达快运") || order.Logisticsprinttmpname.Contains("速尔") || order.Logisticsprinttmpname.Contains("德邦快运") || order.Logisticsprinttmpname.Contains("安能快运"))
            {
                // GetService contributes leading members built from the carrier code and the order
                // payment. It sits between "{" and ",", so its output has to be a member fragment
                // without braces.
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + GetService(paras.CpCode, order.Payment) + ",\"object_id\":\"" + order.Ordercode + "\",\"order_info\":{\"order_channels_type\":\"" + paras.SourceFrom + "\",\"trade_order_list\":" + trade_order_list + "},\"package_info\":{\"total_packages_count\":\"" + arrOrderCodes.Length + "\",\"id\":\"0\",\"items\":[{\"count\":\"" + arrOrderCodes.Length + "\",\"name\":\"" + paras.ItemName + "\"}]},\"recipient\":{\"address\":{\"city\":\"" + paras.City + "\",\"detail\":\"" + consigneeaddress + "\",\"district\":\"" + paras.Area + "\",\"province\":\"" + paras.Province + "\"},\"mobile\":\"" + paras.ConsigneePhone + "\",\"name\":\"" + consigneename + "\"},\"template_url\":\"" + templateUrl + "\",\"user_id\":\"" + paras.User_id + "\"}],\"need_encrypt\":" + strNeedEncrypt + "}"; //订单信息
            }
            else
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + GetService(paras.CpCode, order.Payment) + ",\"object_id\":\"" + order.Ordercode + "\",\"order_info\":{\"order_channels_type\":\"" + paras.SourceFrom + "\",\"trade_order_list\":" + trade_order_list + "},\"package_info\":{\"items\":[{\"count\":\"" + arrOrderCodes.Length + "\",\"name\":\"" + paras.ItemName + "\"}]},\"recipient\":{\"address\":{\"city\":\"" + paras.City + "\",\"detail\":\"" + consigneeaddress + "\",\"district\":\"" + paras.Area + "\",\"province\":\"" + paras.Province + "\"},\"mobile\":\"" + paras.ConsigneePhone + "\",\"name\":\"" + consigneename + "\"},\"template_url\":\"" + templateUrl + "\",\"user_id\":\"" + paras.User_id + "\"}],\"need_encrypt\":" + strNeedEncrypt + "}"; //订单信息
            }
            //模板屏蔽的都是 “否”，是不传，需要加密都是 “是”，传真
            #endregion
            #endregion

            //调用获取电子面单接口
            CainiaoWaybillIiGetResponse response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiGet(req, shopId);

            // A null response only sets a generic error message; nothing is saved.
            if (response != null)
            {
                IList<CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain> waybillCloudPrintResponseDoamins = response.Modules;
                // Success means at least one module. A null or empty module list falls through to
                // the error branch, which reads SubErrMsg.
                if (waybillCloudPrintResponseDoamins != null && waybillCloudPrintResponseDoamins.Count > 0)
                {
                    // Every module overwrites the same order's fields and saves it. With several
                    // modules, the order ends up holding the last module's values.
                    foreach (CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain item in waybillCloudPrintResponseDoamins)
                    {
                        string routingtCityName = string.Empty;
                        string routingtCityCode = string.Empty;
                        string originName = string.Empty;
                        string originCode = string.Empty;
                        string shortAddress = string.Empty;
                        string routeCode = string.Empty;
                        string encryptedData = string.Empty;
                        string ver = string.Empty;
                        string signature = string.Empty;
                        string templateURL = string.Empty;

                        // PrintData is a JSON string holding either encrypted print data
                        // (encryptedData, signature, templateURL, ver) or plain data with routing
                        // info under data.routingInfo.
                        JObject printData = (JObject)JsonConvert.DeserializeObject(item.PrintData);
                        // The branch is chosen by a substring test on the raw text. Encrypted data
                        // leaves the routing fields empty and plain data leaves the encryption
                        // fields empty, and both sets are still copied onto the order below.
                        if (item.PrintData.Contains("encryptedData"))
                        {
                            #region 解析出encryptedData参数，获取大头笔，集包地等参数
                            if (printData != null)
                            {
                                // Each cast expects a scalar member. A missing member gives null,
                                // and that field stays empty.
                                JValue jvEncryptedData = (JValue)printData["encryptedData"];
                                if (jvEncryptedData != null)
                                {
                                    encryptedData = DataConvert.ToString(jvEncryptedData.Value);
                                }
                                JValue jvSignature = (JValue)printData["signature"];

                                if (jvSignature != null)
                                {
                                    signature = DataConvert.ToString(jvSignature.Value);
                                }
                                JValue jvTemplateUrl = (JValue)printData["templateURL"];

                                if (jvTemplateUrl != null)
                                {
                                    templateURL = DataConvert.ToString(jvTemplateUrl.Value);
                                }
                                JValue jvVer = (JValue)printData["ver"];

                                if (jvVer != null)
                                {
                                    ver = DataConvert.ToString(jvVer.Value);
                                }

                            }
                            #endregion
                        }
                        else
                        {
                            if (printData != null)
                            {
                                // Each path is looked up as a whole; a missing parent node leaves
                                // the value empty.
                                JValue routingtCityNamevalue = (JValue)printData.SelectToken("data.routingInfo.consolidation.name");
                                // The consolidation entry supplies the package center. Its code
                                // and name go to PackageCenterCode and PackageCenterName, and are
                                // joined into KcSaleCheckCode.
                                if (routingtCityNamevalue != null)
                                {
                                    routingtCityName = DataConvert.ToString(routingtCityNamevalue.Value);
                                }
                                JValue routingtCityCodevalue = (JValue)printData.SelectToken("data.routingInfo.consolidation.code");
                                if (routingtCityCodevalue != null)
                                {
                                    routingtCityCode = DataConvert.ToString(routingtCityCodevalue.Value);
                                }
                                JValue orginNamevalue = (JValue)printData.SelectToken("data.routingInfo.origin.name");
                                if (orginNamevalue != null)
                                {
                                    originName = DataConvert.ToString(orginNamevalue.Value);
                                }
                                JValue orginNamecodevalue = (JValue)printData.SelectToken("data.routingInfo.origin.code");
                                if (orginNamecodevalue != null)
                                {
                                    originCode = DataConvert.ToString(orginNamecodevalue.Value);
                                }
                                // The sortation name is stored as the order's ShortAddress.
                                JValue ShortAddressAddressvalue = (JValue)printData.SelectToken("data.routingInfo.sortation.name");
                                if (ShortAddressAddressvalue != null)
                                {
                                    shortAddress = DataConvert.ToString(ShortAddressAddressvalue.Value);
                                }
                                JValue routeCodervalue = (JValue)printData.SelectToken("data.routingInfo.routeCode");
                                if (routeCodervalue != null)
                                {
                                    routeCode = DataConvert.ToString(routeCodervalue.Value);
                                }
                            }
                        }

                        //快运的单号和发货单号不一样,需要获取父母单
                        if (order.Logisticsprinttmpname.Contains("韵达快运") || order.Logisticsprinttmpname.Contains("速尔") || order.Logisticsprinttmpname.Contains("德邦快运") || order.Logisticsprinttmpname.Contains("安能快运"))
                        {
                            // For those carriers the order keeps the parent waybill code; every
                            // other carrier keeps WaybillCode.
                            order.Logisticsno = item.ParentWaybillCode;
                        }
                        else
                        {
                            order.Logisticsno = item.WaybillCode;

                        }
                        order.EncryptedData = encryptedData;
                        order.Signature = signature;
                        order.TemplateUrl = templateURL;
                        order.Ver = ver;
                        order.ShortAddress = shortAddress;
                        order.RouteCode = routeCode;
                        order.SellShopName = paras.SellShopName;
                        // Both destination fields receive the province immediately followed by the
                        // city, e.g. "P" and "C" give "PC".
                        order.HTKYDestAddress = paras.Province + paras.City;
                        order.STODesteAddress = paras.Province + paras.City;
                        order.PackageCenterCode = routingtCityCode;
                        order.PackageCenterName = routingtCityName;
                        // IsPackage set to 1 together with a cleared ErrorMsg marks the order as
                        // successfully fetched.
                        order.IsPackage = 1;
                        order.ErrorMsg = "";
                        order.KcSaleCheckInCode = routeCode;
                        // Code and name are joined with a comma; for example, "100" and "X" give
                        // "100,X", and two empty values give ",".
                        order.KcSaleCheckCode = routingtCityCode + "," + routingtCityName;
                        IList<Bill_orders> orders = new List<Bill_orders>();
                        orders.Add(order);
                        // Saved once per module, each time as a one-element list.
                        this._service.UpdateOrderLogisticNo(sysId, orders);
                        Log.WriteLog("重新获取面单号接口正确,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                        Log.WriteLog("重新获取面单号接口正确,返回参数为：" + response.Body);

                    }
                    // The sequence index used in this call's trade order suffix. Storing it on the
                    // split record makes the next call's sum include it.
                    int printIndex = splitnums + 1;
                    // Only inserted when no record exists for this order and waybill, so repeated
                    // calls that return the same waybill do not grow the sum.
                    Bill_SplitRecord splitRecord = this._splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "CN");
                    if (splitRecord == null)
                    {
                        splitRecord = new Bill_SplitRecord();
                        splitRecord.OrderCode = order.Ordercode;
                        splitRecord.WaybillCode = order.Logisticsno;
                        splitRecord.PrintType = "CN";
                        splitRecord.IsSplitPrinted = 1;
                        splitRecord.PrintIndex = printIndex;
                        splitRecord.CreateTime = DateTime.Now;
                        this._splitRecordService.InsertOrUpdate(splitRecord);
                    }
                    this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "淘宝菜鸟接口", 1);
                    // Re-reads the count and appends the new waybill to its comma list. An empty
                    // or missing list starts with the original number: original "W1" and new "W2"
                    // give "W1,W2", and an existing "W1,W2" becomes "W1,W2,W3".
                    Bill_LogisticsNoCounts count = this._service.GetLogisticsNoCount(order.Ordercode, sysId);    //取出已获取的电子面单数目
                    if (count != null)
                    {
                        if (string.IsNullOrEmpty(count.LogisticsNo))
                        {
                            count.LogisticsNo = orgLogisticsNo + "," + order.Logisticsno;
                            count.Modifytime = DateTime.Now;
                        }
                        else
                        {
                            count.LogisticsNo = count.LogisticsNo + "," + order.Logisticsno;
                            count.Modifytime = DateTime.Now;
                        }
                    }
                    else
                    {
                        count = new Bill_LogisticsNoCounts();
                        count.ShopId = order.Shopid;
                        count.OrderCode = order.Ordercode;
                        count.LogisticsNo = orgLogisticsNo + "," + order.Logisticsno;
                        count.Modifytime = DateTime.Now;
                    }

                    this._service.InsertOrUpdateLogisticNoCount(count, sysId);

                    // Encrypted data is keyed by the new waybill number. It is written even for
                    // plain print data, in which case the fields are empty strings.
                    Bill_SplitEncryptedDatas data = new Bill_SplitEncryptedDatas();
                    data.LogisticsNo = order.Logisticsno;
                    data.EncryptedData = order.EncryptedData;
                    data.Signature = order.Signature;
                    data.Ver = order.Ver;
                    this._service.InsertSplitEncryptedData(data);        //添加物理加密记录，以供解密物理面单使用

                }
                else
                {
                    // ErrorMsg includes the API's SubErrMsg when one is present.
                    if (string.IsNullOrEmpty(response.SubErrMsg))
                    {
                        order.ErrorMsg = "重新获取失败";
                    }
                    else
                    {
                        order.ErrorMsg = "重新获取失败,原因：" + response.SubErrMsg;
                    }
                    Log.WriteLog("重新获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("重新获取面单号接口错误：" + response.SubErrMsg);
                }

            }
            else
            {
                order.ErrorMsg = "重新获取失败";
                Log.WriteLog("重新获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
            }
            // Returns the same order instance; ErrorMsg and Logisticsno show the outcome.
            return order;

        }

        /// <summary>
        /// Cancels a waybill code through the Cainiao cancel API. Returns an empty string on
        /// success or when no response arrives; otherwise returns a message carrying the last
        /// response's SubErrMsg.
        /// </summary>
        public string CancelPrintedOrder(int isPackage, string ordercode, string logisticsno, int logisticscompanyid, string orderCodes, int shopId)
        {

            #region 参数
            string message = string.Empty;
            // The carrier code comes from two lookups: first the logistics company id, then
            // GetCPCode on that result.
            string cpcode = LogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);
            cpcode = this.PrintCommonPresenter.GetCPCode(cpcode);
            bool isCancelSucess = false;
            #endregion

            #region 取消面单
            // Shops of system id 1 are the candidates tried when no shopId is given.
            int[] taobaoSysid = new int[] { 1 };
            IList<Renrafen.ToolBox.DbEntity.Sys_shop> shopsByTaobao = ShopData.GetShopsBySys(taobaoSysid);
            CainiaoWaybillIiCancelRequest req = new CainiaoWaybillIiCancelRequest();
            req.CpCode = cpcode;
            req.WaybillCode = logisticsno;
            CainiaoWaybillIiCancelResponse response = null;
            // shopId 0 means no shop is known. A configured ChoiceShop is tried first, then the
            // candidate list.
            if (shopId == 0)
            {
                string choiceShop = ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
                if (!string.IsNullOrEmpty(choiceShop) && choiceShop != "0")
                {
                    response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiCancel(req, DataConvert.ToInt(choiceShop));
                    // The fallback loop runs only when the configured shop returned a response
                    // with CancelResult false. A null response ends the attempt here.
                    if (response != null && !response.CancelResult)
                    {
                        // Stops at the first shop whose cancel succeeds. If none succeeds,
                        // response holds the last shop's reply.
                        foreach (Renrafen.ToolBox.DbEntity.Sys_shop item in shopsByTaobao)
                        {
                            response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiCancel(req, item.Id);
                            if (response != null && response.CancelResult)
                            {
                                isCancelSucess = true;
                            }
                            if (isCancelSucess)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without a ChoiceShop setting (empty or "0"), each candidate shop is tried in
                    // order until one succeeds. An empty list leaves response null.
                    if (shopsByTaobao != null && shopsByTaobao.Count > 0)
                    {
                        foreach (Renrafen.ToolBox.DbEntity.Sys_shop item in shopsByTaobao)
                        {
                            response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiCancel(req, item.Id);
                            if (response != null && response.CancelResult)
                            {
                                isCancelSucess = true;
                            }
                            if (isCancelSucess)
                            {
                                break;
                            }
                        }
                    }
                }

            }
            else
            {
                response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiCancel(req, shopId);
            }

            // Only the final response decides the message, so a failure reply yields text even
            // after earlier shops were tried.
            if (response != null && !response.CancelResult)
            {
                message = "取消电子面单：" + logisticsno + "失败，原因：" + response.SubErrMsg;
            }
            #endregion
            return message;

        }
    }
}
