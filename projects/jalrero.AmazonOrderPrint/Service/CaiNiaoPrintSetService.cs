/*
 * Builds Cainiao electronic waybill pages from orders through the CaiNiaoPrintX SDK, then prints
 * them on a chosen printer or shows a preview. CaiNiaoPrint receives a map from print key to order
 * list. The first order of the first non-empty list fixes the shop, seller id, print template and
 * address mode for the whole job. After that, each key adds at most one page, and its fields come
 * from that key's first order. GetzdyValue builds the custom-area text from every order under the
 * key, and GetServiceTypeKey turns configured service labels into SDK field names. Seller ids are
 * cached in user config and fetched from Taobao when the cache is empty.
 */
using System;
using System.Collections.Generic;

using CaiNiaoPrint;

using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using IShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.IDao.IShipTemplateDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Service {
    ///<summary>
    /// 菜鸟电子面单设定服务
    ///</summary>
    public class CaiNiaoPrintSetService : ICaiNiaoPrintSetService {

        /// <summary>
        /// Looks up the sender address for each page, using the order's delivery address id.
        /// </summary>
        private IManageDeleveryDao _manageDeleveryDao;

        /// <summary>
        /// Supplies order products and product short titles for the custom-area text built by
        /// GetzdyValue.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        /// <summary>
        /// Finds the print template by the template name stored on the first order.
        /// </summary>
        private IShipTemplateDao _shipTemplateDao;

        /// <summary>
        /// All three data-access objects come from the caller, and nothing here checks them for
        /// null.
        /// </summary>
        public CaiNiaoPrintSetService(IManageDeleveryDao manageDeleveryDao, IOrdersPrintDao ordersPrintDao, IShipTemplateDao shipTemplateDao) {
            this._manageDeleveryDao = manageDeleveryDao;
            this._ordersPrintDao = ordersPrintDao;
            this._shipTemplateDao = shipTemplateDao;
        }

        /// <summary>
        /// 菜鸟电子面单打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="isPrint"></param>
        /// <param name="txtPrinter"></param>
        public void CaiNiaoPrint(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter) {

            // These four job-wide settings are read from only one order. When every list is empty,
            // shopId stays 0, both flags stay false and printTemplate stays null.
            int shopId = 0;
            bool isFenxiao = false; //是否淘宝分销订单
            bool isUseJoin = false; //是否使用连合物流订单信息
            Sys_shipTemplate printTemplate = null;
            // The break stops at the first non-empty list, so later keys cannot change the shop,
            // template or address mode.
            foreach (var printNo in dicPrintNoAndOrderList.Keys) {
                var orders = dicPrintNoAndOrderList[printNo];
                if (orders.Count > 0) {
                    var order = orders[0];
                    shopId = order.CN_ShopID;
                    isFenxiao = order.CN_IsFenxiao;
                    isUseJoin = order.CN_IsJoin;
                    printTemplate = _shipTemplateDao.GetTemplateByName(order.Logisticsprinttmpname);
                    break;
                }
            }

            string UserId = string.Empty;
            // Distribution orders get the seller id from the distribution login-user call; all
            // other orders use the plain seller call. Both calls read and write the same cache
            // key.
            if (isFenxiao) {
                UserId = GetFenxiaoUserId(shopId);
            } else {
                UserId = GetUserId(shopId);
            }
            string appKey = "YOUR_APP_KEY";

            //创建菜鸟电子面单打印SDK对象实例
            CaiNiaoPrint.CaiNiaoPrintX cndzmdPrint = new CaiNiaoPrintX();
            // This instance is replaced by each key's first order inside the page loop.
            Bill_order order1 = new Bill_order();

            //打印身份验证
            cndzmdPrint.SET_PRINT_IDENTITY("AppKey=" + appKey + "&Seller_ID=" + UserId);

            // Offsets default to "0mm". A template offset of 0 keeps that default, and a non-zero
            // offset such as 3 becomes "3mm".
            string left = "0mm";
            string top = "0mm";
            if (printTemplate != null && printTemplate.TopOffSet != 0) {
                if (!string.IsNullOrEmpty(printTemplate.TopOffSet.ToString())) {
                    top = printTemplate.TopOffSet + "mm";
                }
            }
            if (printTemplate != null && printTemplate.LeftOffSet != 0) {
                if (!string.IsNullOrEmpty(printTemplate.LeftOffSet.ToString())) {
                    left = printTemplate.LeftOffSet + "mm";
                }
            }

            // The task and page size are set once, before any page is added, so every page in the
            // job shares them.
            cndzmdPrint.PRINT_INITA(top, left, 100, 180, "云店菜鸟电子面单打印任务");
            cndzmdPrint.SET_PRINT_PAGESIZE(1, 1000, 1800, "CreateCustomPage");

            // Each key with a non-empty list produces at most one page, filled from that list's
            // first order.
            foreach (var printNo in dicPrintNoAndOrderList.Keys) {

                IList<Bill_order> orders = dicPrintNoAndOrderList[printNo];
                if (orders.Count > 0) {
                    order1 = orders[0];
                } else {
                    // An empty list yields no page for this key.
                    continue;
                }

                // A key makes no page when the seller id is empty or its first order has no
                // tracking number; the loop simply moves on.
                if (string.IsNullOrEmpty(UserId)) {

                } else if (string.IsNullOrEmpty(order1.Logisticsno)) {

                } else {

                    // The logistics company code chooses the SDK print mode. It also builds the
                    // config keys for product type and service type further down.
                    string CP_CODE = LogisticsCompanyGetter.GetLogisticsCompany(order1.Logisticscompanyid);
                    cndzmdPrint.SET_PRINT_MODE("CAINIAOPRINT_MODE", "CP_CODE=" + CP_CODE + "&CONFIG=" + order1.PrintConfig);

                    // Only the exact string "true" sets flag 0 on both logo items. Any other
                    // value, including the empty default, sets flag 2.
                    string logoLeftUp = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoPrintLogo", "");
                    if (logoLeftUp == "true") {
                        cndzmdPrint.SET_PRINT_STYLEA("ali_waybill_cp_logo_up", "PreviewOnly", 0);
                        cndzmdPrint.SET_PRINT_STYLEA("ali_waybill_cp_logo_down", "PreviewOnly", 0);
                    } else {
                        cndzmdPrint.SET_PRINT_STYLEA("ali_waybill_cp_logo_up", "PreviewOnly", 2);
                        cndzmdPrint.SET_PRINT_STYLEA("ali_waybill_cp_logo_down", "PreviewOnly", 2);
                    }

                    string province = string.Empty;
                    string city = string.Empty;
                    string area = string.Empty;
                    Sys_sysDistrict distrct = null;
                    Sys_sysDistrict distrct2 = null;

                    // The receiver district id gives the region names. If the district's
                    // grandparent id is 0, the district is treated as a city. Otherwise it is
                    // treated as an area, its parent is the city, and the grandparent's parent
                    // name is the province.
                    distrct = ToolServer.BaseData.GetDistrictById(order1.Receiverdistrictid);
                    // If the district is found but its parent is not, province, city and area all
                    // stay empty.
                    if (distrct != null) {
                        distrct2 = ToolServer.BaseData.GetDistrictById(distrct.Parentid);
                        if (distrct2 != null) {
                            if (distrct2.Parentid == 0) {
                                city = distrct.District;
                                province = distrct.Parent;
                            } else {
                                city = distrct.Parent;
                                area = distrct.District;
                                province = distrct2.Parent;
                            }
                        }
                    } else if (order1 != null) {
                        // When there is no district record, the space-separated district text is
                        // used instead. "A B C" gives province A, city B, area C; "A B" gives only
                        // province and city; any other number of parts leaves all three empty.
                        string[] areaList = order1.Receiverdistrict.Split(' ');
                        if (areaList.Length == 3) {
                            province = areaList[0];
                            city = areaList[1];
                            area = areaList[2];
                        } else if (areaList.Length == 2) {
                            province = areaList[0];
                            city = areaList[1];
                        }
                    }

                    // A mobile number is preferred and used trimmed at full length. A fixed-line
                    // number is used only when there is no mobile, and it is cut to 19 characters,
                    // so a 25-character phone keeps its first 19.
                    string receiverMobile = String.Empty; //收件人电话号码
                    if (string.IsNullOrEmpty(order1.Receivermobile)) {
                        if (!string.IsNullOrEmpty(order1.Receiverphone)) {
                            if (order1.Receiverphone.Trim().Length > 19) {
                                receiverMobile = order1.Receiverphone.Trim().Substring(0, 19);
                            } else {
                                receiverMobile = order1.Receiverphone.Trim();
                            }
                        }
                    } else {
                        receiverMobile = order1.Receivermobile.Trim();
                    }

                    Bill_deliveryAddress deliveryAddress = null;
                    // The sender address is read for every page, using that page's own order.
                    deliveryAddress = _manageDeleveryDao.GetBillDeliveryAddress(order1.Deliveryaddressid);

                    // The sender phone follows the same rule as the receiver phone: mobile first,
                    // otherwise the telephone cut to 19 characters. With no address record it is
                    // empty.
                    string sender_mobile = string.Empty;
                    if (deliveryAddress != null) {
                        if (string.IsNullOrEmpty(deliveryAddress.Mobile)) {
                            if (!string.IsNullOrEmpty(deliveryAddress.Telephone)) {
                                if (deliveryAddress.Telephone.Trim().Length > 19) {
                                    sender_mobile = deliveryAddress.Telephone.Trim().Substring(0, 19);
                                } else {
                                    sender_mobile = deliveryAddress.Telephone.Trim();
                                }
                            }
                        } else {
                            sender_mobile = deliveryAddress.Mobile.Trim();
                        }
                    } //发件人电话号码

                    string default_sender_province = string.Empty;
                    string default_sender_city = string.Empty;
                    string default_sender_area = string.Empty;
                    string default_sender_address = string.Empty;
                    string default_sender_name = string.Empty;
                    if (deliveryAddress != null) {
                        default_sender_province = string.IsNullOrEmpty(deliveryAddress.Province) ? string.Empty : deliveryAddress.Province.Trim();
                        default_sender_city = string.IsNullOrEmpty(deliveryAddress.City) ? string.Empty : deliveryAddress.City.Trim();
                        default_sender_area = string.IsNullOrEmpty(deliveryAddress.District) ? string.Empty : deliveryAddress.District.Trim();
                        // Backslashes are removed from free-text street fields before they go into
                        // the SDK content.
                        default_sender_address = string.IsNullOrEmpty(deliveryAddress.Streetaddress) ? string.Empty : deliveryAddress.Streetaddress.Trim().Replace("\\","");
                        // Only the contact name is used without trimming or a null check.
                        default_sender_name = deliveryAddress.Contact;
                    }

                    string receiver_street_address = string.Empty;
                    string receiver_name = string.Empty;
                    string JoinProvince = string.Empty; //连合地址-省
                    string JoinCity = string.Empty; //连合地址-市
                    string JoinArea = string.Empty; //连合地址-区/县
                    string JoinDetailAddress = string.Empty; //连合地址-详细地址
                    // This block fills the receiver name and street, plus the joint-logistics
                    // address used when isUseJoin is set.
                    if (order1 != null) {
                        receiver_street_address = string.IsNullOrEmpty(order1.Receiverstreetaddress) ? string.Empty : order1.Receiverstreetaddress.Trim().Replace("\\", "");
                        receiver_name = string.IsNullOrEmpty(order1.Receivername) ? string.Empty : order1.Receivername.Trim().Replace("\\", "");
                        JoinProvince = string.IsNullOrEmpty(order1.JoinProvince) ? string.Empty : order1.JoinProvince.Trim();
                        JoinCity = string.IsNullOrEmpty(order1.JoinCity) ? string.Empty : order1.JoinCity.Trim();
                        JoinArea = string.IsNullOrEmpty(order1.JoinArea) ? string.Empty : order1.JoinArea.Trim();
                        // The joint detail address also has its backslashes removed, like the
                        // other street fields.
                        JoinDetailAddress = string.IsNullOrEmpty(order1.JoinDetailAddress) ? string.Empty : order1.JoinDetailAddress.Trim().Replace("\\","");
                    }

                    //设置邮包格口信息
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_short_address", order1.ShortAddress);
                    //设置集包地
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_package_center_name", order1.PackageCenterName);
                    //设置集包地简码
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_package_center_code", order1.PackageCenterCode);

                    //设置寄件人相关信息
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_send_name", default_sender_name); //发件人姓名
                    // Sender name and phone always come from the delivery address record, even
                    // when the shipping address comes from the joint fields.
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_send_phone", sender_mobile); //发件人电话号码

                    //设置寄件地址省/市/区/街道
                    if (isUseJoin) {
                        // The parts are joined with no separator, so province "P", city "C", area
                        // "D" and street "S" print as "PCDS".
                        cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_shipping_address", JoinProvince
                            + JoinCity
                            + JoinArea
                            + JoinDetailAddress);
                    } else {
                        cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_shipping_address", default_sender_province
                            + default_sender_city
                            + default_sender_area
                            + default_sender_address);
                    }

                    //设置收件人相关信息
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_consignee_name",receiver_name); //收件人姓名
                    // Backslashes are removed from the receiver phone only at this point; its
                    // value was trimmed earlier.
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_consignee_phone",receiverMobile.Replace("\\","")); //收件人电话号码
                    // The receiver address uses the same separator-less join, built from the
                    // resolved region names plus the cleaned street.
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_consignee_address", province.Trim()
                        + city.Trim()
                        + area.Trim()
                        + receiver_street_address);

                    //设置快递单号
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_waybill_code", order1.Logisticsno);
                    //设置集包地区/网点
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_shipping_brach_name", order1.ShippingBranchName);
                    // Branch name and code are copied from the order unchanged.
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_shipping_brach_code", order1.ShippingBranchCode);

                    //设置默认隐藏型号
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_ext_send_data", "");
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_ext_sf_biz_type", "");
                    cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_shipping_address_city", "");

                    //设置产品类型
                    string producttype = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", CP_CODE + "ProductType", "");
                    if (!string.IsNullOrEmpty(producttype)) {
                        cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_product_type", producttype);
                    }

                    //设置服务类型
                    string serviceTypeAndValues = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", CP_CODE + "ServiceType", "");
                    string keyServiceType = string.Empty, valServiceType = string.Empty, CN_ServiceType = string.Empty;
                    if (!string.IsNullOrEmpty(serviceTypeAndValues)) {
                        if (serviceTypeAndValues.Contains("_")) {
                            // The pairs are then joined back with ';' and '=' into the single
                            // string the SDK's service field expects.
                            string[] arrServiceTypeAndVals = serviceTypeAndValues.Split('_');
                            if (arrServiceTypeAndVals.Length > 0) {
                                foreach (var serviceTypeAndVal in arrServiceTypeAndVals) {
                                    // The name runs up to the first ':' and the value starts after
                                    // the last ':'; a pair without ':' is skipped.
                                    if (serviceTypeAndVal.IndexOf(':') < 0) {
                                        continue;
                                    }
                                    // The label is the text before the first ':', and the value is
                                    // the text after the last ':'. For "a:b:c", the label is "a"
                                    // and the value is "c".
                                    keyServiceType = GetServiceTypeKey(serviceTypeAndVal.Substring(0, serviceTypeAndVal.IndexOf(':')));
                                    valServiceType = serviceTypeAndVal.Substring(serviceTypeAndVal.LastIndexOf(':') + 1, serviceTypeAndVal.Length - serviceTypeAndVal.LastIndexOf(':') - 1);
                                    // The first pair starts the string, and each pair after it is
                                    // added with a ';' separator.
                                    if (string.IsNullOrEmpty(CN_ServiceType)) {
                                        CN_ServiceType = keyServiceType + "=" + valServiceType;
                                    } else {
                                        CN_ServiceType = CN_ServiceType + ";" + keyServiceType + "=" + valServiceType;
                                    }
                                }
                            }
                        } else {
                            // With no '_' in the config, the whole string is read as one
                            // label:value pair.
                            keyServiceType = GetServiceTypeKey(serviceTypeAndValues.Substring(0, serviceTypeAndValues.IndexOf(':')));
                            valServiceType = serviceTypeAndValues.Substring(serviceTypeAndValues.LastIndexOf(':') + 1, serviceTypeAndValues.Length - serviceTypeAndValues.LastIndexOf(':') - 1);
                            CN_ServiceType = keyServiceType + "=" + valServiceType;
                        }
                        // The service field is set only when the config value is non-empty;
                        // otherwise no service content is set.
                        cndzmdPrint.SET_PRINT_CONTENT("ali_waybill_service", CN_ServiceType);
                    }

                    //设置打印模板
                    if (printTemplate != null) {
                        // The template's encrypted program data is attached to every page, but
                        // only when a template was found.
                        cndzmdPrint.ADD_PRINT_DATA("ProgramData", printTemplate.CNPrintEncryptionString);
                    }
                    // With no template, the product-info setting is null, so both custom fields
                    // are set empty.
                    string CNPrintPrdInfo = printTemplate != null ? printTemplate.CNPrintPrdInfo : null;
                    string zdySet = string.Empty;

                    if (!string.IsNullOrEmpty(CNPrintPrdInfo)) {
                        // The custom text covers every order under this key, not just the first
                        // one used for the other fields.
                        zdySet = GetzdyValue(orders, CNPrintPrdInfo);
                        cndzmdPrint.SET_PRINT_CONTENT("zdySet", zdySet);
                        // The print date appears only when the template's product-info string
                        // contains "PrintTime". It uses the current culture's short date format.
                        if (CNPrintPrdInfo.IndexOf("PrintTime") >= 0) {
                            cndzmdPrint.SET_PRINT_CONTENT("zdyTime", DateTime.Now.ToShortDateString());
                        } else {
                            cndzmdPrint.SET_PRINT_CONTENT("zdyTime", "");
                        }
                    } else {
                        cndzmdPrint.SET_PRINT_CONTENT("zdySet", "");
                        cndzmdPrint.SET_PRINT_CONTENT("zdyTime", "");
                    }

                    //增加一个打印页面
                    cndzmdPrint.NewPageA();
                }
            }

            // Printing or previewing happens once, after every key's page has been added.
            if (isPrint) {
                //用户从客户端界面勾选的打印机,传入的为打印机的索引号
                cndzmdPrint.SET_PRINTER_INDEX(txtPrinter);
                cndzmdPrint.PRINT();
            } else {
                cndzmdPrint.PREVIEW();
            }
        }

        /// <summary>
        /// The seller id is cached in user config as "user_id_" plus the shop id. The Taobao seller
        /// call runs only when that entry is empty.
        /// </summary>
        public string GetUserId(int shopID) {
            string UserId = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, "");
            if (string.IsNullOrEmpty(UserId)) {
                Top.Api.Request.UserSellerGetRequest req = new Top.Api.Request.UserSellerGetRequest();
                req.Fields = ("user_id");
                // Only the user_id field is requested for the given shop.
                Top.Api.Response.UserSellerGetResponse reg = Renrafen.ToolBox.Tool.ToolServer.Taobao.UserSellerGet(req, shopID);
                if (reg != null) {
                    // An error message is logged and the empty id is returned. A null response
                    // also returns empty without logging.
                    if (!string.IsNullOrEmpty(reg.ErrMsg)) {
                        Log.WriteLog("获取卖家用户信息错误：" + reg.ErrMsg);
                    } else {
                        Top.Api.Domain.User Data = reg.User;
                        UserId = Data.UserId.ToString();
                        // A fetched id is stored back to the config, so later calls for this shop
                        // skip the API.
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, UserId);
                    }
                }
            }
            return UserId;
        }

        public string GetFenxiaoUserId(int shopId) {
            // This reads the same "user_id_" cache key as GetUserId, so an id cached by either
            // method is returned by both.
            string UserId = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, "");
            if (string.IsNullOrEmpty(UserId)) {
                Top.Api.Request.FenxiaoLoginUserGetRequest req = new Top.Api.Request.FenxiaoLoginUserGetRequest();
                // On a cache miss, the distribution login-user call is used for this shop.
                Top.Api.Response.FenxiaoLoginUserGetResponse reg = Renrafen.ToolBox.Tool.ToolServer.Taobao.Fenxiao.FenxiaoLoginUserGet(req, shopId);
                if (reg != null) {
                    if (!string.IsNullOrEmpty(reg.ErrMsg)) {
                        Log.WriteLog("获取卖家用户信息错误：" + reg.ErrMsg);
                    } else {
                        Top.Api.Domain.LoginUser Data = reg.LoginUser;
                        // The fetched login user's id is cached under the shared key, just as
                        // GetUserId does.
                        UserId = Data.UserId.ToString();

                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, UserId);
                    }
                }
            }

            // Returns an empty string when there is no cache entry and the call fails or returns
            // null.
            return UserId;
        }

        /// <summary>
        /// 获取自定义区的值
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="CNPrintPrdInfo"></param>
        /// <returns></returns>
        public string GetzdyValue(IList<Bill_order> orders,string CNPrintPrdInfo) {
            // Both prdStr and prdNumsCount build up across all orders in the list. Each order's
            // total line therefore shows the running sum: orders with 2 and 3 pieces print "总计：2件"
            // and then "总计：5件".
            string prdStr = string.Empty;
            int prdNumsCount = 0;
            foreach (var order in orders) {
                
                //基本信息：订单编号、店铺名称、买家昵称
                //商品信息：商品名称、商品简称、规格编码、商品属性、备注信息、订单备注,总件数
                var shop = ToolServer.ShopData.GetShopById(order.Shopid);
                // Products are loaded for every order, even when no product field is selected.
                var ordrPrds = _ordersPrintDao.GetBillOrderProducts(order.Id);
                // Each field is chosen by a substring test on the template's product-info string,
                // so token names act as flags inside one string.
                if (!string.IsNullOrEmpty(CNPrintPrdInfo)) {

                    // Order code, buyer nick and shop name are joined with '/' on one header line
                    // per order.
                    if (CNPrintPrdInfo.Contains("BillNum") && !string.IsNullOrEmpty(order.Ordercode)) {
                        prdStr = prdStr + order.Ordercode + "/";
                    }

                    if (CNPrintPrdInfo.Contains("BuyerNickname") && !string.IsNullOrEmpty(order.Buyernick)) {
                        prdStr = prdStr + order.Buyernick + "/";
                    }

                    if (CNPrintPrdInfo.Contains("ShopName") && shop != null && !string.IsNullOrEmpty(shop.Name)) {
                        prdStr = prdStr + shop.Name + "/";
                    }

                    // The header line ends with a newline only if one of the header fields was
                    // requested. Trailing slashes are trimmed first, so "C1/nick/" becomes
                    // "C1/nick".
                    if (CNPrintPrdInfo.Contains("BillNum") || CNPrintPrdInfo.Contains("BuyerNickname") || CNPrintPrdInfo.Contains("ShopName")) {
                        prdStr = prdStr.Trim('/') + Environment.NewLine;
                    }
                    foreach (var ordrPrd in ordrPrds) {
                        // Only products whose refund state is negative or exactly 5 add text or
                        // count toward the total.
                        if (ordrPrd.Refundstate < 0 || ordrPrd.Refundstate == 5) {
                            //商品名称
                            if (CNPrintPrdInfo.Contains("PrdName")) {
                                prdStr = prdStr + ordrPrd.Productname + "/";
                            }


                            //商品简称
                            if (CNPrintPrdInfo.Contains("PrdShortName")) {
                                var onlineKey = ordrPrd.Productonlinekey;
                                // The short title is looked up by the product's online key and is
                                // skipped when empty.
                                var ShortTitle = _ordersPrintDao.GetShortTitleByOnlineKey(onlineKey);
                                if (!string.IsNullOrEmpty(ShortTitle)) {
                                    prdStr = prdStr + ShortTitle + "/";
                                }
                            }

                            //商品编码
                            if (CNPrintPrdInfo.Contains("PrdCode")) {
                                // The SKU outer code is preferred, with the product outer code as
                                // the fallback. Nothing is added when both are empty.
                                var outerCode = ordrPrd.Skuoutercode;
                                if (string.IsNullOrEmpty(outerCode)) {
                                    outerCode = ordrPrd.Outercode;
                                }
                                if (!string.IsNullOrEmpty(outerCode)) {
                                    prdStr = prdStr + outerCode + "/";
                                }

                            }
                            //商品属性
                            if (CNPrintPrdInfo.Contains("SellProperty") && !string.IsNullOrEmpty(ordrPrd.Productsellproperty)) {
                                prdStr = prdStr + ordrPrd.Productsellproperty + "/";
                            }

                            //商品件数
                            if (CNPrintPrdInfo.Contains("PrdNumCount")) {
                                // A quantity of 2 adds "(2件)/" to the product line.
                                prdStr = prdStr + "(" + ordrPrd.Nums + "件)" + "/";
                            }


                            // Each kept product gets its own line when any per-product field is
                            // selected.
                            if (CNPrintPrdInfo.Contains("PrdName") || CNPrintPrdInfo.Contains("PrdShortName") || CNPrintPrdInfo.Contains("PrdCode") || CNPrintPrdInfo.Contains("SellProperty") || CNPrintPrdInfo.Contains("PrdNumCount")) {
                                prdStr = prdStr.Trim('/') + Environment.NewLine;
                            }

                            if (CNPrintPrdInfo.Contains("PrdNums")) {
                                // PrdNums adds to the running piece count instead of printing per
                                // product. DataConvert.ToInt converts Nums.
                                prdNumsCount = prdNumsCount + DataConvert.ToInt(ordrPrd.Nums);
                            }

                        }
                    }

                    // The total line is added only when at least one piece was counted.
                    if (CNPrintPrdInfo.Contains("PrdNums") && prdNumsCount > 0) {
                        prdStr = prdStr + "总计：" + prdNumsCount + "件";
                        prdStr = prdStr.Trim('/') + Environment.NewLine;

                    }

                    if (CNPrintPrdInfo.Contains("BuyerMessage") && !string.IsNullOrEmpty(order.Buyermessage)) {
                        // A buyer message is followed by '/', and the seller remark is appended
                        // right after, so "M" and "R" give "M/R".
                        prdStr = prdStr + order.Buyermessage + "/";
                    }

                    if (CNPrintPrdInfo.Contains("SalerMessage") && !string.IsNullOrEmpty(order.Orderremark)) {
                        prdStr += order.Orderremark;
                    }

                    // Every order's block ends by trimming '/' and adding a newline, even when
                    // nothing was added for that order.
                    prdStr = prdStr.Trim('/') + Environment.NewLine;

                }
            }
            return prdStr;
        }

        /// <summary>
        /// Maps Chinese service labels from the config to Cainiao content field names. Labels are
        /// matched exactly, and any label not listed gives an empty string.
        /// </summary>
        public string GetServiceTypeKey(string serviceTypeName) {
            string serviceTypeKey = string.Empty;
            if (serviceTypeName == "保价金额") {
                serviceTypeKey = "ali_waybill_serv_insure_amount";
            }
            if (serviceTypeName == "保价费用") {
                serviceTypeKey = "ali_waybill_serv_insure_fee";
            }
            if (serviceTypeName == "代收金额") {
                serviceTypeKey = "ali_waybill_serv_cod_amount";
            }
            if (serviceTypeName == "到付金额") {
                serviceTypeKey = "ali_waybill_serv_dest_amount";
            }
            if (serviceTypeName == "返款周期") {
                serviceTypeKey = "ali_waybill_serv_cod_arrival_days";
            }
            if (serviceTypeName == "签单返回") {
                serviceTypeKey = "ali_waybill_serv_receipt_return_type";
            }
            if (serviceTypeName == "送货进仓") {
                serviceTypeKey = "ali_waybill_serv_door_delivery";
            }
            if (serviceTypeName == "夜间服务") {
                serviceTypeKey = "ali_waybill_serv_night_delivery";
            }
            if (serviceTypeName == "限时达") {
                serviceTypeKey = "ali_waybill_serv_delivery_time_limit";
            }
            if (serviceTypeName == "配送环境") {
                serviceTypeKey = "ali_waybill_serv_delivery_enc";
            }
            if (serviceTypeName == "计费重量") {
                serviceTypeKey = "ali_waybill_ext_weight";
            }
            if (serviceTypeName == "投递费用") {
                serviceTypeKey = "ali_waybill_ext_delivery_fee";
            }
            if (serviceTypeName == "业务类型") {
                serviceTypeKey = "ali_waybill_ext_sf_biz_type";
            }
            if (serviceTypeName == "第三方地区") {
                serviceTypeKey = "ali_waybill_ext_sf_third_area";
            }
            if (serviceTypeName == "发件日期") {
                serviceTypeKey = "ali_waybill_ext_send_data";
            }
            if (serviceTypeName == "付款方式") {
                serviceTypeKey = "ali_waybill_ext_payment_type";
            }
            if (serviceTypeName == "月结账号") {
                serviceTypeKey = "ali_waybill_ext_custom_code";
            }
            // Each label matches at most one branch, so the result is the single mapped name or
            // empty.
            return serviceTypeKey;
        }
    }
}
