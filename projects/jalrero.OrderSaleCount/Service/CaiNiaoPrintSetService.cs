/*
 * Builds one CaiNiao electronic waybill print job through the CaiNiaoPrintX control, adding at
 * most one page per print number. CaiNiaoPrint first takes job-wide settings (shop, seller ID,
 * ship template offsets) from the first order of the first non-empty list. It then loops over
 * every print number and fills the waybill fields from the first order of that list, using
 * district lookups, the shipper address, per-carrier config values and custom product text. At the
 * end it prints to the named printer or shows a preview. GetUserId and GetFenxiaoUserId resolve
 * the seller ID from a cached user config entry and call the Top API only on a miss. GetzdyValue
 * builds the custom text block, and GetServiceTypeKey maps service labels to waybill field names.
 */
using CaiNiaoPrint;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.DbEntity.Enum;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleCount.DbEntity.Filter;
using Top.Api;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CustomException;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using IShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.IDao.IShipTemplateDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// 菜鸟打印设置服务
    /// </summary>
    public class CaiNiaoPrintSetService : ICaiNiaoPrintSetService
    {
        /// <summary>
        /// Source of the shipper (sender) address, looked up per page by the order's
        /// Deliveryaddressid.
        /// </summary>
        IManageDeleveryDao _manageDeleveryDao;
        /// <summary>
        /// Source of the order product lines read by GetzdyValue.
        /// </summary>
        IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// Looks up the ship template named on the first order; it supplies offsets, encrypted
        /// program data and the custom info flags for the whole job.
        /// </summary>
        IShipTemplateDao _shipTemplateDao;

        /// <summary>
        /// Stores the three DAOs; none of them is used until a print method is called.
        /// </summary>
        public CaiNiaoPrintSetService(IManageDeleveryDao manageDeleveryDao, IOrdersPrintDao ordersPrintDao, IShipTemplateDao shipTemplateDao)
        {
            this._manageDeleveryDao = manageDeleveryDao;
            this._ordersPrintDao = ordersPrintDao;
            this._shipTemplateDao = shipTemplateDao;
        }

        /// <summary>
        /// 菜鸟电子面单打印
        /// </summary>
        public void CaiNiaoPrint(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter)
        {
            // Shop ID, distributor flag and template are chosen once and shared by every page,
            // even when later print numbers belong to other orders.
            int shopID = 0;
            bool isFenxiao = false;
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate shipTemplate = null;
            // Stops at the first print number whose list is non-empty; if every list is empty,
            // shopID stays 0 and shipTemplate stays null.
            foreach (string printNo in dicPrintNoAndOrderList.Keys)
            {
                IList<Bill_order> orders = dicPrintNoAndOrderList[printNo];
                if (orders.Count > 0)
                {
                    Bill_order orderRef = orders[0];
                    shopID = orderRef.CN_ShopID;
                    // CN_ShopID of 0 falls back to PrintedShopId, but only when that is positive;
                    // otherwise shopID remains 0.
                    if (shopID == 0)
                    {
                        if (orderRef.PrintedShopId > 0)
                        {
                            shopID = orderRef.PrintedShopId;
                        }
                    }

                    isFenxiao = orderRef.CN_IsFenxiao;
                    bool isJoin = orderRef.CN_IsJoin;
                    shipTemplate = this._shipTemplateDao.GetTemplateByName(orderRef.Logisticsprinttmpname);
                    break;
                }
            }
            string userID = string.Empty;
            // Both branches read and write the same config key "user_id_" + shopID, so a value
            // cached by either path is returned by the other for the same shop.
            if (isFenxiao)
            {
                userID = GetFenxiaoUserId(shopID);
            }
            else
            {
                userID = GetUserId(shopID);
            }
            string app_key = "YOUR_APP_KEY";
            CaiNiaoPrintX caiNiaoPrint = new CaiNiaoPrintXClass();
            // Starts non-null and is replaced by the first order of each print number inside the
            // page loop.
            Bill_order order = new Bill_order();
            // The print identity combines the app key and the resolved seller ID and is set before
            // the job is initialised.
            caiNiaoPrint.SET_PRINT_IDENTITY("AppKey=" + app_key + "&Seller_ID=" + userID);
            string topOffsetMM = "0mm";
            string leftOffsetMM = "0mm";
            // A zero offset keeps "0mm"; otherwise the number gets "mm" appended, e.g. a TopOffSet
            // of 5 gives "5mm".
            if (shipTemplate != null && shipTemplate.TopOffSet != 0)
            {
                if (!string.IsNullOrEmpty(shipTemplate.TopOffSet.ToString()))
                {
                    topOffsetMM = shipTemplate.TopOffSet + "mm";
                }
            }
            if (shipTemplate != null && shipTemplate.LeftOffSet != 0)
            {
                if (!string.IsNullOrEmpty(shipTemplate.LeftOffSet.ToString()))
                {
                    leftOffsetMM = shipTemplate.LeftOffSet + "mm";
                }
            }
            // 设置打印位置,topOffsetMM是上边距，leftOffsetMM是左边距   
            caiNiaoPrint.PRINT_INITA(topOffsetMM, leftOffsetMM, 100, 180, "星辰菜鸟电子面单打印任务");
            // 设置默认打印机页面纸张大小
            caiNiaoPrint.SET_PRINT_PAGESIZE(1, 1000, 1800, "CreateCustomPage");

            // Second pass over the same dictionary; each print number with a non-empty list can
            // add one page.
            foreach (string printNo in dicPrintNoAndOrderList.Keys)
            {
                IList<Bill_order> orders = dicPrintNoAndOrderList[printNo];
                if (orders.Count > 0)
                {
                    // The first order of each list stands for the whole print number.
                    order = orders[0];
                }
                else
                {
                    // An empty list yields no page for this print number.
                    continue;
                }
                // A page is added only when a seller ID was resolved and the order has a logistics
                // number. An empty userID therefore yields a job with no pages.
                if (!String.IsNullOrEmpty(userID) && !String.IsNullOrEmpty(order.Logisticsno))
                {
                    // The carrier code feeds the print mode and also prefixes the per-carrier
                    // config keys for product type and service type read further down.
                    string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
                    caiNiaoPrint.SET_PRINT_MODE("CAINIAOPRINT_MODE", "CP_CODE=" + cpCode + "&CONFIG=" + order.PrintConfig);
                    string CaiNiaoPrintLogo = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoPrintLogo", ""); ;
                    // Only the exact string "true" shows the carrier logos (style 0); any other
                    // value, including the empty default, uses style 2.
                    if (CaiNiaoPrintLogo == "true")
                    {
                        //上下logo显示开启
                        caiNiaoPrint.SET_PRINT_STYLEA("ali_waybill_cp_logo_up", "PreviewOnly", 0);
                        caiNiaoPrint.SET_PRINT_STYLEA("ali_waybill_cp_logo_down", "PreviewOnly", 0);
                    }
                    else
                    {
                        //上下logo显示关闭
                        caiNiaoPrint.SET_PRINT_STYLEA("ali_waybill_cp_logo_up", "PreviewOnly", 2);
                        caiNiaoPrint.SET_PRINT_STYLEA("ali_waybill_cp_logo_down", "PreviewOnly", 2);
                    }
                    string deliveryProvince = string.Empty;
                    string deliveryCity = string.Empty;
                    string deliveryArea = string.Empty;
                    Sys_sysDistrict districtDelivery = null;
                    Sys_sysDistrict districtDeliveryParent = null;
                    // Prefers the district table. When the district's parent has Parentid 0, the
                    // district is treated as the city and its Parent as the province. Otherwise
                    // the district is the area, its Parent is the city, and the parent record's
                    // Parent is the province.
                    districtDelivery = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                    if (districtDelivery != null)
                    {
                        districtDeliveryParent = ToolServer.BaseData.GetDistrictById(districtDelivery.Parentid);
                        if (districtDeliveryParent != null)
                        {
                            if (districtDeliveryParent.Parentid == 0)
                            {
                                deliveryCity = districtDelivery.District;
                                deliveryProvince = districtDelivery.Parent;
                            }
                            else
                            {
                                deliveryCity = districtDelivery.Parent;
                                deliveryArea = districtDelivery.District;
                                deliveryProvince = districtDeliveryParent.Parent;
                            }
                        }
                    }
                    else if(order != null)
                    {
                        string[] districts = order.Receiverdistrict.Split(' ');
                        if (districts.Length == 3)
                        {
                            deliveryProvince = districts[0];
                            deliveryCity = districts[1];
                            deliveryArea = districts[2];
                        }
                        else if (districts.Length == 2)
                        {
                            deliveryProvince = districts[0];
                            deliveryCity = districts[1];
                        }
                    }
                    string phone = string.Empty;
                    // Mobile wins and is only trimmed; the landline is used only when there is no
                    // mobile and is cut to its first 19 characters, so a 25-character number keeps
                    // 19.
                    if (string.IsNullOrEmpty(order.Receivermobile))
                    {
                        if (!string.IsNullOrEmpty(order.Receiverphone))
                        {
                            if (order.Receiverphone.Trim().Length > 19)
                            {
                                phone = order.Receiverphone.Trim().Substring(0, 19);
                            }
                            else
                            {
                                phone = order.Receiverphone.Trim();
                            }
                        }
                    }
                    else
                    {
                        phone = order.Receivermobile.Trim();
                    }
                    Bill_deliveryAddress deliveryAddress = null;
                    // When no address row is found, the shipper name, phone and address all stay
                    // empty.
                    deliveryAddress = _manageDeleveryDao.GetBillDeliveryAddress(order.Deliveryaddressid);
                    string shipperPhone = string.Empty;
                    if (deliveryAddress != null)
                    {
                        // Same rule as the receiver phone: mobile first, otherwise the telephone
                        // trimmed and cut to 19 characters.
                        if (string.IsNullOrEmpty(deliveryAddress.Mobile))
                        {
                            if (!string.IsNullOrEmpty(deliveryAddress.Telephone))
                            {
                                if (deliveryAddress.Telephone.Trim().Length > 19)
                                {
                                    shipperPhone = deliveryAddress.Telephone.Trim().Substring(0, 19);
                                }
                                else
                                {
                                    shipperPhone = deliveryAddress.Telephone.Trim();
                                }
                            }
                        }
                        else
                        {
                            shipperPhone = deliveryAddress.Mobile.Trim();
                        }
                    }
                    string shipperProvince = string.Empty;
                    string shipperCity = string.Empty;
                    string shipperDist = string.Empty;
                    string shipperAddr = string.Empty;
                    string shipperName = string.Empty;
                    if (deliveryAddress != null)
                    {
                        //发件人区-省市区
                        shipperProvince = string.IsNullOrEmpty(deliveryAddress.Province) ? string.Empty : deliveryAddress.Province.Trim();
                        shipperCity = string.IsNullOrEmpty(deliveryAddress.City) ? string.Empty : deliveryAddress.City.Trim();
                        shipperDist = string.IsNullOrEmpty(deliveryAddress.District) ? string.Empty : deliveryAddress.District.Trim();
                        //发件人
                        shipperAddr = string.IsNullOrEmpty(deliveryAddress.Streetaddress) ? string.Empty : deliveryAddress.Streetaddress.Trim().Replace("\\", "");
                        shipperName = deliveryAddress.Contact;
                    }
                    string receiverPicAddr = string.Empty;
                    string receiverName = string.Empty;
                    string receiverProvince = string.Empty;
                    string receiverCity = string.Empty;
                    string receiverArea = string.Empty;
                    string receiverDetailAddr = string.Empty;
                    if (order != null)
                    {
                        //收件人区-省市区
                        receiverPicAddr = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");
                        receiverName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : order.Receivername.Trim().Replace("\\", "");
                        receiverProvince = !string.IsNullOrEmpty(order.JoinProvince) ? order.JoinProvince.Trim() : string.Empty;
                        receiverCity = !string.IsNullOrEmpty(order.JoinCity) ? order.JoinCity.Trim() : string.Empty;
                        receiverArea = !string.IsNullOrEmpty(order.JoinArea) ? order.JoinArea.Trim() : string.Empty;
                        receiverDetailAddr = !string.IsNullOrEmpty(order.JoinDetailAddress) ? order.JoinDetailAddress.Trim().Replace("\\", "") : string.Empty;
                    }
                    //打印短地址
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_short_address", order.ShortAddress);
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_package_center_name", order.PackageCenterName);
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_package_center_code", order.PackageCenterCode);
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_send_name", shipperName);
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_send_phone", shipperPhone);
                    // Province, city, district and street are joined with no separator, e.g. "P" +
                    // "C" + "D" + "Street 1" gives "PCDStreet 1".
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_shipping_address", shipperProvince + shipperCity + shipperDist + shipperAddr);
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_consignee_name", receiverName);
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_consignee_phone", phone.Replace("\\", ""));
                    // The consignee address uses the district-derived province, city and area plus
                    // the street, not the Join* fields read above.
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_consignee_address", deliveryProvince.Trim() + deliveryCity.Trim() + deliveryArea.Trim() + receiverPicAddr);
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_waybill_code", order.Logisticsno);
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_shipping_brach_name", order.ShippingBranchName);
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_shipping_brach_code", order.ShippingBranchCode);
                    // These three fields are set to empty on every page.
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_ext_send_data", "");
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_ext_sf_biz_type", "");
                    caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_shipping_address_city", "");

                    // Per-carrier product type is read from the config key cpCode + "ProductType"
                    // and is set only when non-empty.
                    string cpCodeProductType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cpCode + "ProductType", ""); ;
                    if (!string.IsNullOrEmpty(cpCodeProductType))
                    {
                        caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_product_type", cpCodeProductType);
                    }
                    // Config format is label:value pairs joined by '_'. For example,
                    // "保价金额:500_代收金额:30" becomes
                    // "ali_waybill_serv_insure_amount=500;ali_waybill_serv_cod_amount=30".
                    string cpCodeServiceType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cpCode + "ServiceType", ""); ;
                    string serviceTypeName = string.Empty;
                    string serviceTypeValue = string.Empty;
                    string caiNiao_ali_waybill_service = string.Empty;
                    if (!string.IsNullOrEmpty(cpCodeServiceType))
                    {
                        if (cpCodeServiceType.Contains("_"))
                        {
                            string[] arrServiceType = cpCodeServiceType.Split('_');
                            if (arrServiceType.Length > 0)
                            {
                                foreach (string item in arrServiceType)
                                {
                                    // A pair without ':' is skipped; an unknown name maps to an
                                    // empty key, giving "=value".
                                    if (item.IndexOf(':') < 0)
                                    {
                                        continue;
                                    }
                                    serviceTypeName = GetServiceTypeKey(item.Substring(0, item.IndexOf(':')));
                                    // The value is everything after the last ':', so with "X:1:2"
                                    // the label is "X" and the value "2".
                                    serviceTypeValue = item.Substring(item.LastIndexOf(':') + 1, item.Length - item.LastIndexOf(':') - 1);
                                    if (string.IsNullOrEmpty(caiNiao_ali_waybill_service))
                                    {
                                        caiNiao_ali_waybill_service = serviceTypeName + "=" + serviceTypeValue;
                                    }
                                    else
                                    {
                                        caiNiao_ali_waybill_service = caiNiao_ali_waybill_service + ";" + serviceTypeName + "=" + serviceTypeValue;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-pair form without '_': the label comes before the first ':'
                            // and the value after the last ':'.
                            serviceTypeName = GetServiceTypeKey(cpCodeServiceType.Substring(0, cpCodeServiceType.IndexOf(':')));
                            serviceTypeValue = cpCodeServiceType.Substring(cpCodeServiceType.LastIndexOf(':') + 1, cpCodeServiceType.Length - cpCodeServiceType.LastIndexOf(':') - 1);
                            caiNiao_ali_waybill_service = serviceTypeName + "=" + serviceTypeValue;
                        }
                        caiNiaoPrint.SET_PRINT_CONTENT("ali_waybill_service", caiNiao_ali_waybill_service);
                    }
                    // The template's encrypted program data is attached to every page when a
                    // template was found.
                    if (shipTemplate != null)
                    {
                        caiNiaoPrint.ADD_PRINT_DATA("ProgramData", shipTemplate.CNPrintEncryptionString);
                    }
                    //加入自定义打印数据信息
                    string prdInfoUrl = shipTemplate != null ? shipTemplate.CNPrintPrdInfo : null;
                    string zdyValue = string.Empty;
                    if (!string.IsNullOrEmpty(prdInfoUrl))
                    {
                        zdyValue = this.GetzdyValue(orders, prdInfoUrl);
                        caiNiaoPrint.SET_PRINT_CONTENT("zdySet", zdyValue);
                        // The print date is added only when the flags contain "PrintTime";
                        // otherwise zdyTime is set empty. Both custom fields are written on every
                        // page either way.
                        if (prdInfoUrl.IndexOf("PrintTime") >= 0)
                        {
                            caiNiaoPrint.SET_PRINT_CONTENT("zdyTime", System.DateTime.Now.ToShortDateString());
                        }
                        else
                        {
                            caiNiaoPrint.SET_PRINT_CONTENT("zdyTime", "");
                        }
                    }
                    else
                    {
                        caiNiaoPrint.SET_PRINT_CONTENT("zdySet", "");
                        caiNiaoPrint.SET_PRINT_CONTENT("zdyTime", ""); 
                    }
                    // Closes this page; the next print number's fields go on a new page of the
                    // same job.
                    caiNiaoPrint.NewPageA();
                }
            }
            // All pages queued above go out in one call, either to the printer named by txtPrinter
            // or to a preview window.
            if (isPrint)
            {
                caiNiaoPrint.SET_PRINTER_INDEX(txtPrinter);
                caiNiaoPrint.PRINT();
            }
            else
            {
                caiNiaoPrint.PREVIEW();
            }
        }

        /// <summary>
        /// Returns the cached seller ID when present. Otherwise it requests the user_id field from
        /// the Top API, caches the result and returns it. On a null response or an error message it
        /// returns an empty string, and the error is logged.
        /// </summary>
        public string GetUserId(int shopID)
        {
            string userId = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, "");
            if (string.IsNullOrEmpty(userId))
            {
                UserSellerGetRequest req = new UserSellerGetRequest();
                req.Fields = "user_id";//支持多个fields输入
                UserSellerGetResponse rsp = ToolServer.Taobao.UserSellerGet(req, shopID);
                if (null != rsp)
                {
                    if (!string.IsNullOrEmpty(rsp.ErrMsg))
                    {
                        Log.WriteLog("获取卖家用户信息错误：" + rsp.ErrMsg);
                    }
                    else
                    {
                        User seller = rsp.User;
                        userId = seller.UserId.ToString();
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, userId);
                    }
                }
            }
            return userId;
        }

        /// <summary>
        /// Same cache key and flow as GetUserId, but resolves the ID from the distributor login
        /// user request instead of the seller request.
        /// </summary>
        public string GetFenxiaoUserId(int shopId)
        {
            string userId = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, "");
            if (string.IsNullOrEmpty(userId))
            {
                FenxiaoLoginUserGetRequest req = new FenxiaoLoginUserGetRequest();
                FenxiaoLoginUserGetResponse rsp = ToolServer.Taobao.Fenxiao.FenxiaoLoginUserGet(req, shopId);
                if (null != rsp)
                {
                    if (!string.IsNullOrEmpty(rsp.ErrMsg))
                    {
                        Log.WriteLog("获取卖家用户信息错误：" + rsp.ErrMsg);
                    }
                    else
                    {
                        LoginUser seller = rsp.LoginUser;
                        userId = seller.UserId.ToString();
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, userId);
                    }
                }
            }
            return userId;
        }

        /// <summary>
        /// 获取自定义打印数据信息
        /// </summary>
        /// <returns></returns>
        public string GetzdyValue(IList<Bill_order> orders, string CNPrintPrdInfo)
        {
            string packageCenterCode = string.Empty;
            string prdInfo = string.Empty;
            int prdNums = 0;
            foreach (Bill_order order in orders)
            {
                // The quantity total is reset per order, so each block shows only that order's own
                // total.
                prdNums = 0;
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                IList<Bill_orderProduct> prds = this._ordersPrintDao.GetBillOrderProducts(order.Id);
                if (!string.IsNullOrEmpty(CNPrintPrdInfo))
                {
                    //交易单号
                    if (CNPrintPrdInfo.Contains("BillNum") && !string.IsNullOrEmpty(order.Ordercode))
                    {
                        prdInfo = prdInfo + order.Ordercode + "/";
                    }
                    //买家昵称
                    if (CNPrintPrdInfo.Contains("BuyerNickname") && !string.IsNullOrEmpty(order.Buyernick))
                    {
                        prdInfo = prdInfo + order.Buyernick + "/";
                    }
                    //店铺名称
                    if (CNPrintPrdInfo.Contains("ShopName") && shop != null && !string.IsNullOrEmpty(shop.Name))
                    {
                        prdInfo = prdInfo + shop.Name + "/";
                    }
                    //换行
                    if (CNPrintPrdInfo.Contains("BillNum") || CNPrintPrdInfo.Contains("BuyerNickname") || CNPrintPrdInfo.Contains("ShopName"))
                    {
                        // Trim removes the trailing separator before the newline, e.g.
                        // "A123/nick/" becomes "A123/nick" followed by a newline.
                        prdInfo = prdInfo.Trim('/') + System.Environment.NewLine;
                    }
                    //订单明细
                    foreach (Bill_orderProduct prd in prds)
                    {
                        // Only lines whose Refundstate is below 0 or equal to 5, and whose
                        // Productstate is not 4, are printed or counted.
                        if (prd.Refundstate < 0 || prd.Refundstate == 5)
                        {
                            if (prd.Productstate != 4)
                            {
                                //商品名称
                                if (CNPrintPrdInfo.Contains("PrdName"))
                                {
                                    prdInfo = prdInfo + prd.Productname + "/";
                                }
                                //商品简称
                                if (CNPrintPrdInfo.Contains("PrdShortName"))
                                {
                                    string shortName = prd.Shorttitle;
                                    if (!string.IsNullOrEmpty(shortName))
                                    {
                                        prdInfo = prdInfo + shortName + "/";
                                    }
                                }
                                //商家编码
                                if (CNPrintPrdInfo.Contains("PrdCode"))
                                {
                                    // The SKU outer code is preferred; Outercode is used only when
                                    // the SKU code is empty, and nothing is added when both are
                                    // empty.
                                    string codeMemo = prd.Skuoutercode;
                                    if (string.IsNullOrEmpty(codeMemo))
                                    {
                                        codeMemo = prd.Outercode;
                                    }
                                    if (!string.IsNullOrEmpty(codeMemo))
                                    {
                                        prdInfo = prdInfo + codeMemo + "/";
                                    }
                                }
                                //规格型号
                                if (CNPrintPrdInfo.Contains("SellProperty") && !string.IsNullOrEmpty(prd.Productsellproperty))
                                {
                                    prdInfo = prdInfo + prd.Productsellproperty + "/";
                                }
                                //商品数量
                                if (CNPrintPrdInfo.Contains("PrdNumCount"))
                                {
                                    // Quantity is written as "(n件)/", e.g. 2 items give "(2件)/".
                                    prdInfo = prdInfo + "(" + prd.Nums + "件)/";
                                }
                                //换行
                                if (CNPrintPrdInfo.Contains("PrdName") || CNPrintPrdInfo.Contains("PrdShortName") || CNPrintPrdInfo.Contains("PrdCode") || CNPrintPrdInfo.Contains("SellProperty") || CNPrintPrdInfo.Contains("PrdNumCount"))
                                {
                                    prdInfo = prdInfo.Trim('/') + System.Environment.NewLine;
                                }
                                //总计数量
                                if (CNPrintPrdInfo.Contains("PrdNums"))
                                {
                                    prdNums += DataConvert.ToInt(prd.Nums);
                                }
                            }
                        }
                    }
                    // The total line appears only when the flag is set and at least one counted
                    // line had a positive quantity, e.g. 1 + 2 gives "总计：3件".
                    if (CNPrintPrdInfo.Contains("PrdNums") && prdNums > 0)
                    {
                        prdInfo = prdInfo + "总计：" + prdNums.ToString() + "件";
                        prdInfo = prdInfo.Trim('/') + System.Environment.NewLine;
                    }
                    if (CNPrintPrdInfo.Contains("BuyerMessage") && !string.IsNullOrEmpty(order.Buyermessage))
                    {
                        prdInfo = prdInfo + order.Buyermessage + "/";
                    }
                    if (CNPrintPrdInfo.Contains("SalerMessage") && !string.IsNullOrEmpty(order.Orderremark))
                    {
                        prdInfo += order.Orderremark;
                    }
                    // Every order block ends here with surrounding slashes trimmed and a newline,
                    // even when no flag added text for that order.
                    prdInfo = prdInfo.Trim('/') + System.Environment.NewLine;
                }
            }
            return prdInfo;
        }

        /// <summary>
        /// 获得打印单中的服务类型属性值
        /// </summary>
        /// <param name="serviceTypeName"></param>
        /// <returns></returns>
        public string GetServiceTypeKey(string serviceTypeName)
        {
            string serviceKey = string.Empty;
            /*保价金额		ali_waybill_serv_insure_amount	保价费用		ali_waybill_serv_insure_fee
            代收金额		ali_waybill_serv_cod_amount		到付金额		ali_waybill_serv_dest_amount
            返款周期		ali_waybill_serv_cod_arrival_days	签单返回		ali_waybill_serv_receipt_return_type
            送货进仓		ali_waybill_serv_door_delivery	夜间服务		ali_waybill_serv_night_delivery
            限时达		ali_waybill_serv_delivery_time_limit	配送环境		ali_waybill_serv_delivery_enc
            计费重量		ali_waybill_ext_weight			投递费用		ali_waybill_ext_delivery_fee
            业务类型		ali_waybill_ext_sf_biz_type		第三方地区		ali_waybill_ext_sf_third_area
            发件日期		ali_waybill_ext_send_data		付款方式		ali_waybill_ext_payment_type
            月结账号		ali_waybill_ext_custom_code*/
            if (serviceTypeName == "保价金额")
            {
                serviceKey = "ali_waybill_serv_insure_amount";
            }
            if (serviceTypeName == "保价费用")
            {
                serviceKey = "ali_waybill_serv_insure_fee";
            }
            if (serviceTypeName == "代收金额")
            {
                serviceKey = "ali_waybill_serv_cod_amount";
            }
            if (serviceTypeName == "到付金额")
            {
                serviceKey = "ali_waybill_serv_dest_amount";
            }
            if (serviceTypeName == "返款周期")
            {
                serviceKey = "ali_waybill_serv_cod_arrival_days";
            }
            if (serviceTypeName == "签单返回")
            {
                serviceKey = "ali_waybill_serv_receipt_return_type";
            }
            if (serviceTypeName == "送货进仓")
            {
                serviceKey = "ali_waybill_serv_door_delivery";
            }
            if (serviceTypeName == "夜间服务")
            {
                serviceKey = "ali_waybill_serv_night_delivery";
            }
            if (serviceTypeName == "限时达")
            {
                serviceKey = "ali_waybill_serv_delivery_time_limit";
            }
            if (serviceTypeName == "配送环境")
            {
                serviceKey = "ali_waybill_serv_delivery_enc";
            }
            if (serviceTypeName == "计费重量")
            {
                serviceKey = "ali_waybill_ext_weight";
            }
            if (serviceTypeName == "投递费用")
            {
                serviceKey = "ali_waybill_ext_delivery_fee";
            }
            if (serviceTypeName == "业务类型")
            {
                serviceKey = "ali_waybill_ext_sf_biz_type";
            }
            if (serviceTypeName == "第三方地区")
            {
                serviceKey = "ali_waybill_ext_sf_third_area";
            }
            if (serviceTypeName == "发件日期")
            {
                serviceKey = "ali_waybill_ext_send_data";
            }
            if (serviceTypeName == "付款方式")
            {
                serviceKey = "ali_waybill_ext_payment_type";
            }
            if (serviceTypeName == "月结账号")
            {
                serviceKey = "ali_waybill_ext_custom_code";
            }
            return serviceKey;
        }
    }
}
