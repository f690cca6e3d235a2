/*
 * Drives a waybill print control so that each waybill number in a batch of orders gets one label
 * page, which is then printed or previewed. CaiNiaoPrint first reads the shop, the distribution
 * flag and the ship template from the first non-empty order list. It then resolves a seller user
 * id through GetUserId or GetFenxiaoUserId and sets identity, offsets and page size on one control
 * object. For each list it fills sender, receiver, waybill, service and custom-area fields from
 * the list's first order and closes the page. GetServiceTypeKey names the service fields, and
 * GetzdyValue builds the custom-area text from every order in the list. The two user id methods
 * share one config cache key per shop, so a successful remote lookup is reused by later calls.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using IShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.IDao.IShipTemplateDao;

namespace jalrero.OrderSaleQuery.Service
{
    /// <summary>
    /// 菜鸟电子面单接口服务
    /// </summary>
    public class CaiNiaoPrintSetService : ICaiNiaoPrintSetService
    {
        #region 参数
        /// <summary>
        /// Supplies the sender address for each page through GetBillDeliveryAddress.
        /// </summary>
        private IManageDeleveryDao _manageDeleveryDao;
        /// <summary>
        /// Used only by GetzdyValue to load each order's product lines.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// Used once per CaiNiaoPrint call to find the ship template named on the first usable
        /// order.
        /// </summary>
        private IShipTemplateDao _shipTemplateDao;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="manageDeleveryDao">出库管理接口</param>
        /// <param name="ordersPrintDao">订单打印接口</param>
        public CaiNiaoPrintSetService(IManageDeleveryDao manageDeleveryDao, IOrdersPrintDao ordersPrintDao, IShipTemplateDao shipTemplateDao)
        {
            // The constructor only stores the three data-access objects, and every other method
            // reads them.
            _manageDeleveryDao = manageDeleveryDao;
            _ordersPrintDao = ordersPrintDao;
            _shipTemplateDao = shipTemplateDao;
        }
        #endregion

        #region 菜鸟打印
        /// <summary>
        /// 菜鸟打印
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="isPrint"设置是打印还是预览视图></param>
        /// <returns></returns>
        public void CaiNiaoPrint(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter)
        {
            //基本变量
            int shopId = 0;
            // The three settings below stay at their defaults (shop 0, not distribution, no
            // template) when every list in the dictionary is empty.
            bool isFenxiao = false;
            Sys_shipTemplate template = null;

            //获取基本变量
            foreach (string logisticsNo in dicPrintNoAndOrderList.Keys)
            {
                // Only the first order of the first non-empty list decides the shop, the
                // distribution flag and the template for the whole batch. The loop breaks right
                // after, so orders from other shops in the same call print under this one
                // identity.
                IList<Bill_order> orderList = dicPrintNoAndOrderList[logisticsNo];
                if (orderList.Count > 0)
                {
                    Bill_order order = orderList[0];
                    shopId = order.CN_ShopID;
                    // When the order has no shop of its own (CN_ShopID is 0), a positive
                    // PrintedShopId takes its place. For example, CN_ShopID 0 with PrintedShopId
                    // 12 gives shopId 12, while CN_ShopID 5 keeps 5 whatever PrintedShopId holds.
                    if (shopId == 0 && order.PrintedShopId > 0) //订单有授权打印情况的  必须以授权店铺的user和appkey进行打印
                    {
                        shopId = order.PrintedShopId;
                    }
                    isFenxiao = order.CN_IsFenxiao;
                    // The template is looked up by the order's print template name. A null result
                    // is allowed, and later steps then skip the offsets, the encryption string and
                    // the custom area.
                    template = _shipTemplateDao.GetTemplateByName(order.Logisticsprinttmpname);
                    break;
                }
            }
            string userId = string.Empty;
            // Distribution orders use the distribution login API and others use the seller API.
            // Both write to the same config key, so whichever runs first for a shop fills the
            // cache for the other.
            if (isFenxiao)
            {
                userId = GetFenxiaoUserId(shopId);
            }
            else
            {
                userId = GetUserId(shopId);
            }

            //文档注册使用的AppKey
            string AppKey = "YOUR_APP_KEY";
            // A single control object collects every page. Its calls must keep this order:
            // identity, task initialisation and page size; then the content of each page followed
            // by NewPageA; and finally PRINT or PREVIEW.
            CaiNiaoPrint.CaiNiaoPrintX CaiNiaoPrintX1 = new CaiNiaoPrint.CaiNiaoPrintXClass();
            // This placeholder order is always replaced before use, because an empty list skips to
            // the next key before any field is read.
            Bill_order order1 = new Bill_order();
            // The identity joins the app key and the seller user id as a query-style string. If
            // the user id lookup failed it is empty here, and the check further down then keeps
            // every page from being built.
            CaiNiaoPrintX1.SET_PRINT_IDENTITY("AppKey=" + AppKey + "&Seller_ID=" + userId);    //设置标识

            // Offsets default to "0mm". A template offset of 0 keeps the default, and any other
            // value is written with an "mm" suffix; for example, TopOffSet 3 gives "3mm".
            string TOP = "0mm";
            string LEFT = "0mm";
            if (template != null && template.TopOffSet != 0)
            {
                if (!string.IsNullOrEmpty(template.TopOffSet.ToString()))
                {
                    TOP = template.TopOffSet + "mm";
                }
            }
            if (template != null && template.LeftOffSet != 0)
            {
                if (!string.IsNullOrEmpty(template.LeftOffSet.ToString()))
                {
                    LEFT = template.LeftOffSet + "mm";
                }
            }
            // The offsets computed above set where the print task starts. The title string is only
            // the task's display name.
            CaiNiaoPrintX1.PRINT_INITA(TOP, LEFT, 100, 180, "示例商家菜鸟电子面单打印任务"); //打印任务初始化
            CaiNiaoPrintX1.SET_PRINT_PAGESIZE(1, 1000, 1800, "CreateCustomPage");                       //设置电子面单大小

            // Each dictionary key becomes at most one page. Its content comes from the first order
            // in its list, while all orders in the list feed the custom area.
            foreach (string logisticsNo in dicPrintNoAndOrderList.Keys)
            {
                IList<Bill_order> orderList = dicPrintNoAndOrderList[logisticsNo];
                if (orderList.Count > 0)
                {
                    order1 = orderList[0];
                }
                else
                {
                    // An empty list yields no page for this waybill number.
                    continue;
                }

                // A page is produced only when a seller user id was resolved and this order has a
                // waybill number. Otherwise the key adds nothing and the loop moves on without
                // calling NewPageA.
                if (!string.IsNullOrEmpty(userId) && !string.IsNullOrEmpty(order1.Logisticsno))
                {
                    // The logistics company id is turned into the company code. That code is used
                    // both in the print mode and as the prefix of the ProductType and ServiceType
                    // config keys below.
                    string cp_code = jalrero.OrderSaleQuery.DbEntity.Enum.LogisticsCompanyGetter.GetLogisticsCompany(order1.Logisticscompanyid);
                    // The print mode carries the company code and the order's own PrintConfig, so
                    // different keys in one batch can use different companies.
                    CaiNiaoPrintX1.SET_PRINT_MODE("CAINIAOPRINT_MODE", "CP_CODE=" + cp_code + "&CONFIG=" + order1.PrintConfig);        //设置生成云模板编号备用模式
                    //Logo
                    string CaiNiaoPrintLogo = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoPrintLogo", "");
                    // Only the exact config text "true" selects style value 0 for both logo
                    // fields. Any other value, including an empty or missing setting, selects 2.
                    if (CaiNiaoPrintLogo == "true")
                    {
                        CaiNiaoPrintX1.SET_PRINT_STYLEA("ali_waybill_cp_logo_up", "PreviewOnly", 0);
                        CaiNiaoPrintX1.SET_PRINT_STYLEA("ali_waybill_cp_logo_down", "PreviewOnly", 0);
                    }
                    else
                    {
                        CaiNiaoPrintX1.SET_PRINT_STYLEA("ali_waybill_cp_logo_up", "PreviewOnly", 2);
                        CaiNiaoPrintX1.SET_PRINT_STYLEA("ali_waybill_cp_logo_down", "PreviewOnly", 2);
                    }
                    string district = string.Empty, city = string.Empty, village = string.Empty;
                    Renrafen.ToolBox.DbEntity.Sys_sysDistrict sysvillage = null;
                    Renrafen.ToolBox.DbEntity.Sys_sysDistrict syscity = null;

                    // The receiver district id is resolved into names. At the end the variable
                    // named district holds the highest level, city the middle one and village the
                    // lowest, if there is one.
                    sysvillage = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order1.Receiverdistrictid);

                    if (sysvillage != null)
                    {
                        syscity = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(sysvillage.Parentid);
                        if (syscity != null)
                        {
                            // If the looked-up node's parent is top-level (Parentid 0), there are
                            // only two levels. The node's own name becomes city, its parent's name
                            // becomes district, and village stays empty.
                            if (syscity.Parentid == 0)
                            {
                                city = sysvillage.District;
                                district = sysvillage.Parent;
                            }
                            else
                            {
                                // With three levels, the node's name is village, its parent's name
                                // is city, and the grandparent's name (read from syscity.Parent)
                                // is district. If the parent lookup returns null, all three stay
                                // empty.
                                city = sysvillage.Parent;
                                village = sysvillage.District;
                                district = syscity.Parent;
                            }
                        }
                    }
                    //以前是外行的  保存的所有区域名字 不包括父名称
                    else if (order1 != null)
                    {
                        // When the id does not resolve, the stored district text is split on
                        // single spaces. For example, "A B C" gives district A, city B, village C;
                        // "A B" fills the first two; any other part count leaves all three empty.
                        string[] addr = order1.Receiverdistrict.Split(' ');
                        if (addr.Length == 3)
                        {
                            district = addr[0]; ;
                            city = addr[1];
                            village = addr[2];
                        }
                        else if (addr.Length == 2)
                        {
                            district = addr[0]; ;
                            city = addr[1];
                        }
                    }
                    string toMobile = string.Empty;
                    // The receiver mobile wins when present. Otherwise the landline is trimmed and
                    // cut to 19 characters, so a 22-character phone keeps its first 19. If both
                    // are empty, the phone field prints as an empty string.
                    if (string.IsNullOrEmpty(order1.Receivermobile))
                    {
                        if (!string.IsNullOrEmpty(order1.Receiverphone))
                        {
                            if (order1.Receiverphone.Trim().Length > 19)
                            {
                                toMobile = order1.Receiverphone.Trim().Substring(0, 19);
                            }
                            else
                            {
                                toMobile = order1.Receiverphone.Trim();
                            }
                        }
                    }
                    else
                    {
                        toMobile = order1.Receivermobile.Trim();
                    }
                    Bill_deliveryAddress billdeliveryaddress = null;
                    // The sender address comes from the order's delivery address id. A null result
                    // leaves every sender field empty but still prints the page.
                    billdeliveryaddress = _manageDeleveryDao.GetBillDeliveryAddress(order1.Deliveryaddressid, 1);

                    //发货地信息
                    string SeMobile = string.Empty;
                    if (billdeliveryaddress != null)
                    {
                        // The sender phone follows the same rule as the receiver's: mobile first,
                        // otherwise the telephone trimmed and cut to 19 characters.
                        if (string.IsNullOrEmpty(billdeliveryaddress.Mobile))
                        {
                            if (!string.IsNullOrEmpty(billdeliveryaddress.Telephone))
                            {
                                if (billdeliveryaddress.Telephone.Trim().Length > 19)
                                {
                                    SeMobile = billdeliveryaddress.Telephone.Trim().Substring(0, 19);
                                }
                                else
                                {
                                    SeMobile = billdeliveryaddress.Telephone.Trim();
                                }
                            }
                        }
                        else
                        {
                            SeMobile = billdeliveryaddress.Mobile.Trim();
                        }
                    }
                    string shprovince = string.Empty, shcity = string.Empty, shdist = string.Empty, shaddr = string.Empty, shname = string.Empty;

                    if (billdeliveryaddress != null)
                    {
                        // Each sender part is trimmed, and backslashes are removed from the street
                        // address only. The contact name is copied as it is, without trimming.
                        shprovince = string.IsNullOrEmpty(billdeliveryaddress.Province) ? string.Empty : billdeliveryaddress.Province.Trim();
                        shcity = string.IsNullOrEmpty(billdeliveryaddress.City) ? string.Empty : billdeliveryaddress.City.Trim();
                        shdist = string.IsNullOrEmpty(billdeliveryaddress.District) ? string.Empty : billdeliveryaddress.District.Trim();
                        shaddr = string.IsNullOrEmpty(billdeliveryaddress.Streetaddress) ? string.Empty : billdeliveryaddress.Streetaddress.Trim().Replace("\\", "");
                        shname = billdeliveryaddress.Contact;
                    }
                    //收件地址和姓名
                    string toAddr = string.Empty, toName = string.Empty;
                    if (order1 != null)
                    {
                        // Receiver street address and name have surrounding spaces and every
                        // backslash removed before they go onto the label.
                        toAddr = string.IsNullOrEmpty(order1.Receiverstreetaddress) ? string.Empty : order1.Receiverstreetaddress.Trim().Replace("\\", "");
                        toName = string.IsNullOrEmpty(order1.Receivername) ? string.Empty : order1.Receivername.Trim().Replace("\\", "");
                    }

                    //发货信息
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_short_address", order1.ShortAddress);              //快递短地址
                    // Short address, package center and branch fields are copied from the order as
                    // stored, with no trimming or checks.
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_package_center_name", order1.PackageCenterName);              //集包地名称
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_package_center_code", order1.PackageCenterCode);              //集包地编码

                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_send_name", shname);                    //发件人姓名
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_send_phone", SeMobile);                  //发件人手机号
                    // The sender address is the plain concatenation of province, city, district
                    // and street with no separators. For example, "省" + "市" + "区" + "路1号" prints
                    // as "省市区路1号".
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_shipping_address", shprovince + shcity + shdist + shaddr);  //发件人地址

                    //收件信息
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_consignee_name", toName);       //收件人姓名
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_consignee_phone", toMobile.Replace("\\", ""));    //收件人手机号
                    // The receiver address joins the three area names, each trimmed, in the order
                    // district, city, village, followed by the cleaned street address and no
                    // separators.
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_consignee_address", district.Trim() + city.Trim() + village.Trim() + toAddr);   //收件人地址
                    //运单信息
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_waybill_code", order1.Logisticsno);  //运单号码
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_shipping_brach_name", order1.ShippingBranchName);  //发货网点名称
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_shipping_brach_code", order1.ShippingBranchCode);  //发货网点编码

                    //订单信息
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_ext_send_data", "");                //订单日期
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_ext_sf_biz_type", ""); //订单业务类型
                    CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_shipping_address_city", "");                //发货城市
                    // A product type is set only if the config has a value under the company code
                    // plus "ProductType". For example, with code "SF" the key is "SFProductType".
                    string product_type = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cp_code + "ProductType", "");
                    if (!string.IsNullOrEmpty(product_type))
                    {
                        CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_product_type", product_type);              //产品类型
                    }
                    // The service setting is read per company code in the same way, under the code
                    // plus "ServiceType". An empty result sets no service field at all.
                    string cnServiceType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cp_code + "ServiceType", "");
                    string servicekey = string.Empty, servicevalue = string.Empty, service = string.Empty;
                    if (!string.IsNullOrEmpty(cnServiceType))
                    {
                        // The setting has the form "name:value_name:value", and it becomes
                        // "key=value;key=value". For example, "保价金额:100_代收金额:50" gives
                        // "ali_waybill_serv_insure_amount=100;ali_waybill_serv_cod_amount=50".
                        // An entry without a colon is skipped. The value is taken from after the
                        // last colon.
                        if (cnServiceType.Contains("_"))
                        {
                            string[] servicetypes = cnServiceType.Split('_');
                            if (servicetypes.Length > 0)
                            {
                                foreach (string type in servicetypes)
                                {
                                    if (type.IndexOf(':') < 0)
                                    {
                                        continue;
                                    }
                                    servicekey = GetServiceTypeKey(type.Substring(0, type.IndexOf(':')));
                                    // The key comes from the text before the first colon and the
                                    // value from the text after the last colon. So "保价金额:1:2"
                                    // yields key ali_waybill_serv_insure_amount and value "2".
                                    servicevalue = type.Substring(type.LastIndexOf(':') + 1, type.Length - type.LastIndexOf(':') - 1);
                                    if (string.IsNullOrEmpty(service))
                                    {
                                        // Pairs are joined with ';', and the first pair gets no
                                        // leading separator.
                                        service = servicekey + '=' + servicevalue;
                                    }
                                    else
                                    {
                                        service = service + ';' + servicekey + '=' + servicevalue;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without an underscore, the whole setting is treated as one
                            // name:value entry and split the same way as each entry above.
                            servicekey = GetServiceTypeKey(cnServiceType.Substring(0, cnServiceType.IndexOf(':')));
                            servicevalue = cnServiceType.Substring(cnServiceType.LastIndexOf(':') + 1, cnServiceType.Length - cnServiceType.LastIndexOf(':') - 1);
                            service = servicekey + '=' + servicevalue;
                        }
                        // The joined service string is set once per page, after all entries have
                        // been parsed.
                        CaiNiaoPrintX1.SET_PRINT_CONTENT("ali_waybill_service", service);
                    }

                    //加密串
                    if (template != null)
                    {
                        // The template's encryption string is passed as the print data. Without a
                        // template no data is added.
                        CaiNiaoPrintX1.ADD_PRINT_DATA("ProgramData", template.CNPrintEncryptionString);   //传入加密串
                    }

                    //拼接自定义字符
                    string zdykey = template != null ? template.CNPrintPrdInfo : null;
                    string zdyValue = string.Empty;
                    // Custom-area text is built only when the template lists custom fields. With
                    // no template or an empty list, both custom fields are set to empty.
                    if (!string.IsNullOrEmpty(zdykey))
                    {
                        // The full order list for this key is passed in, so each order in it adds
                        // its own block of text to this single page.
                        zdyValue = GetzdyValue(orderList, zdykey);
                        CaiNiaoPrintX1.SET_PRINT_CONTENT("zdySet", zdyValue);                             //自定义区内容
                        // The PrintTime token only adds today's short date in the separate zdyTime
                        // field. It does not change the zdySet text.
                        if (zdykey.IndexOf("PrintTime") >= 0)
                        {
                            CaiNiaoPrintX1.SET_PRINT_CONTENT("zdyTime", DateTime.Now.ToShortDateString());              //打印日期,由于这块还要关联一个加密后的自定义区，但那块自定义区是不支持显示时间的，所以这块只能客户端显示了
                        }
                        else
                        {
                            CaiNiaoPrintX1.SET_PRINT_CONTENT("zdyTime", "");                             //自定义区内容
                        }
                    }
                    else
                    {
                        CaiNiaoPrintX1.SET_PRINT_CONTENT("zdySet", "");                             //自定义区内容
                        CaiNiaoPrintX1.SET_PRINT_CONTENT("zdyTime", "");                             //自定义区内容
                    }

                    // NewPageA closes the page filled above. Each key that passed the user id and
                    // waybill check adds exactly one page.
                    CaiNiaoPrintX1.NewPageA();                                        //打印一页
                }
            }
            // Print or preview runs once for the whole batch. The printer name is applied only
            // when printing; the preview ignores txtPrinter.
            if (isPrint)
            {
                CaiNiaoPrintX1.SET_PRINTER_INDEX(txtPrinter);
                CaiNiaoPrintX1.PRINT();
            }
            else
            {
                CaiNiaoPrintX1.PREVIEW();                                         //视图打印
            }
        }
        #endregion;

        #region 根据ShopId(1)获取userId
        /// <summary>
        /// 根据ShopId(1)获取userId
        /// </summary>
        /// <returns></returns>
        public string GetUserId(int shopID)
        {
            //淘宝用户名
            string userId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, "");
            // The user id is first read from the config cache key "user_id_" plus the shop id. The
            // remote seller call runs only when that is empty.
            if (string.IsNullOrEmpty(userId))
            {
                // Only the user_id field is requested, which is the single value this method reads
                // from the response.
                Top.Api.Request.UserSellerGetRequest request = new Top.Api.Request.UserSellerGetRequest();
                request.Fields = "user_id";
                Top.Api.Response.UserSellerGetResponse resp = Renrafen.ToolBox.Tool.ToolServer.Taobao.UserSellerGet(request, shopID);
                if (resp != null)
                {
                    // An error message is logged and an empty user id is returned. A null response
                    // also returns empty without logging, and CaiNiaoPrint then builds no pages.
                    if (!string.IsNullOrEmpty(resp.ErrMsg))
                    {
                        Log.WriteLog("获取卖家用户信息错误：" + resp.ErrMsg);
                    }
                    else
                    {
                        Top.Api.Domain.User user = resp.User;
                        userId = user.UserId.ToString();

                        // A successful id is written back to the same config key, so later calls
                        // for this shop skip the remote call. GetFenxiaoUserId reads that same
                        // key.
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, userId);
                    }
                }
            }
            return userId;
        }
        #endregion

        #region 根据ShopId(1)获取分销userId
        /// <summary>
        /// 根据ShopId(1)获取分销userId
        /// </summary>
        /// <returns></returns>
        public string GetFenxiaoUserId(int shopId)
        {
            //淘宝用户名
            string userId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, "");
            // This uses the same cache key as GetUserId. A shop whose id was cached by either
            // method returns that value here without calling the distribution API.
            if (string.IsNullOrEmpty(userId))
            {
                // The distribution login request is sent with no fields set. The user id is read
                // from LoginUser in the response.
                Top.Api.Request.FenxiaoLoginUserGetRequest request = new Top.Api.Request.FenxiaoLoginUserGetRequest();
                Top.Api.Response.FenxiaoLoginUserGetResponse resp = Renrafen.ToolBox.Tool.ToolServer.Taobao.Fenxiao.FenxiaoLoginUserGet(request, shopId);
                if (resp != null)
                {
                    if (!string.IsNullOrEmpty(resp.ErrMsg))
                    {
                        // Failure handling matches GetUserId: an error message is logged and an
                        // empty string is returned, and a null response also gives empty.
                        Log.WriteLog("获取卖家用户信息错误：" + resp.ErrMsg);
                    }
                    else
                    {
                        Top.Api.Domain.LoginUser user = resp.LoginUser;
                        userId = user.UserId.ToString();

                        // The distribution user id is cached under the shared key for later calls.
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, userId);
                    }
                }
            }
            return userId;
        }
        #endregion

        #region 获取变量的备份值
        /// <summary>
        /// 获取变量的备份值
        /// </summary>
        /// <param name="logisticsName"></param>
        /// <returns></returns>
        public string GetzdyValue(IList<Bill_order> orders, string CNPrintPrdInfo)
        {
            // Text is built by appending for each order in turn. Within an order, items on one
            // line are separated by '/', and each line ends with Environment.NewLine.
            string zdyValues = string.Empty;
            // The piece total is reset for each order, so "总计" counts only that order's products.
            int totalNums = 0;
            foreach (Bill_order order in orders)
            {
                totalNums = 0;
                Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                IList<Bill_orderProduct> orderprducts = _ordersPrintDao.GetBillOrderProducts(order.Id);
                // Tokens are matched by substring anywhere in CNPrintPrdInfo, so any separator
                // between them works. An empty CNPrintPrdInfo makes the method return empty text.
                if (!string.IsNullOrEmpty(CNPrintPrdInfo))
                {
                    if (CNPrintPrdInfo.Contains("BillNum") && !string.IsNullOrEmpty(order.Ordercode))
                    {
                        zdyValues = zdyValues + order.Ordercode + "/";
                    }
                    if (CNPrintPrdInfo.Contains("BuyerNickname") && !string.IsNullOrEmpty(order.Buyernick))
                    {
                        zdyValues = zdyValues + order.Buyernick + "/";
                    }
                    if (CNPrintPrdInfo.Contains("ShopName") && shop != null && !string.IsNullOrEmpty(shop.Name))
                    {
                        zdyValues = zdyValues + shop.Name + "/";
                    }
                    // If any header token is present, the header line is closed by trimming
                    // slashes from both ends of the accumulated text and adding a newline. For
                    // example, "A1/nick/" becomes "A1/nick" followed by a newline.
                    if (CNPrintPrdInfo.Contains("BillNum") || CNPrintPrdInfo.Contains("BuyerNickname") || CNPrintPrdInfo.Contains("ShopName"))
                    {
                        zdyValues = zdyValues.Trim('/') + Environment.NewLine;
                    }

                    foreach (Bill_orderProduct orderproduct in orderprducts)
                    {
                        // Only products with Refundstate below 0 or equal to 5, and with
                        // Productstate other than 4, are printed or counted. Every other product
                        // line is skipped.
                        if ((orderproduct.Refundstate < 0 || orderproduct.Refundstate == 5) && orderproduct.Productstate != 4)//如果有退款状态的  不用打印
                        {
                            if (CNPrintPrdInfo.Contains("PrdName"))
                            {
                                zdyValues = zdyValues + orderproduct.Productname + "/";
                            }
                            if (CNPrintPrdInfo.Contains("PrdShortName"))
                            {
                                string shortTitle = orderproduct.Shorttitle;
                                if (!string.IsNullOrEmpty(shortTitle))
                                {
                                    zdyValues = zdyValues + shortTitle + "/";
                                }
                            }
                            if (CNPrintPrdInfo.Contains("PrdCode"))
                            {
                                // The SKU outer code is preferred, and the product outer code is
                                // used when it is empty. If both are empty, nothing is added.
                                string prdCode = orderproduct.Skuoutercode;
                                if (string.IsNullOrEmpty(prdCode))
                                {
                                    prdCode = orderproduct.Outercode;
                                }
                                if (!string.IsNullOrEmpty(prdCode))
                                {
                                    zdyValues = zdyValues + prdCode + "/"; ;
                                }
                            }
                            if (CNPrintPrdInfo.Contains("SellProperty") && !string.IsNullOrEmpty(orderproduct.Productsellproperty))
                            {
                                zdyValues = zdyValues + orderproduct.Productsellproperty + "/";
                            }
                            if (CNPrintPrdInfo.Contains("PrdNumCount"))
                            {
                                zdyValues = zdyValues + "(" + orderproduct.Nums + "件)/";
                            }
                            // Each printed product gets its own line when any product token is
                            // present. For example, "BillNum,PrdName" on order A1 with products X
                            // and Y gives "A1", "X" and "Y" on separate lines.
                            if (CNPrintPrdInfo.Contains("PrdName") || CNPrintPrdInfo.Contains("PrdShortName") || CNPrintPrdInfo.Contains("PrdCode") || CNPrintPrdInfo.Contains("SellProperty") || CNPrintPrdInfo.Contains("PrdNumCount"))
                            {
                                zdyValues = zdyValues.Trim('/') + Environment.NewLine;
                            }
                            if (CNPrintPrdInfo.Contains("PrdNums"))
                            {
                                // The quantity is converted with DataConvert.ToInt and added to
                                // the order total. The total line is written only when it is above
                                // zero.
                                totalNums += DataConvert.ToInt(orderproduct.Nums);
                            }
                        }
                    }
                    if (CNPrintPrdInfo.Contains("PrdNums") && totalNums > 0)
                    {

                        // For example, products with 2 and 1 pieces append "总计：3件" and a newline.
                        zdyValues = zdyValues + "总计：" + totalNums.ToString() + "件";
                        zdyValues = zdyValues.Trim('/') + Environment.NewLine;
                    }
                    if (CNPrintPrdInfo.Contains("BuyerMessage") && !string.IsNullOrEmpty(order.Buyermessage))
                    {
                        zdyValues = zdyValues + order.Buyermessage + "/";
                    }
                    if (CNPrintPrdInfo.Contains("SalerMessage") && !string.IsNullOrEmpty(order.Orderremark))
                    {
                        zdyValues = zdyValues + order.Orderremark;
                    }
                    // Every order ends with one more trim and newline. After a line that already
                    // ended in a newline, this leaves an empty line between orders.
                    zdyValues = zdyValues.Trim('/') + Environment.NewLine;
                }
            }
            return zdyValues;
        }
        #endregion

        #region 获取增值名称

        /// <summary>
        /// 获取增值名称
        /// </summary>
        /// <param name="logisticsName"></param>
        /// <returns></returns>
        public string GetServiceTypeKey(string serviceTypeName)
        {
            // Exact string matching is used, so a name with extra spaces or any unlisted name
            // returns the empty string. The caller then produces a pair such as "=100".
            string serviceTypeKey = string.Empty;
            // Each Chinese service name maps to one fixed label field name, and all the names
            // differ, so at most one branch sets the key.
            if (serviceTypeName == "保价金额")
            {
                serviceTypeKey = "ali_waybill_serv_insure_amount";
            }
            if (serviceTypeName == "保价费用")
            {
                serviceTypeKey = "ali_waybill_serv_insure_fee";
            }
            if (serviceTypeName == "代收金额")
            {
                serviceTypeKey = "ali_waybill_serv_cod_amount";
            }
            if (serviceTypeName == "到付金额")
            {
                serviceTypeKey = "ali_waybill_serv_dest_amount";
            }
            if (serviceTypeName == "返款周期")
            {
                serviceTypeKey = "ali_waybill_serv_cod_arrival_days";
            }

            if (serviceTypeName == "签单返回")
            {
                serviceTypeKey = "ali_waybill_serv_receipt_return_type";
            }
            if (serviceTypeName == "送货进仓")
            {
                serviceTypeKey = "ali_waybill_serv_door_delivery";
            }
            if (serviceTypeName == "夜间服务")
            {
                serviceTypeKey = "ali_waybill_serv_night_delivery";
            }
            if (serviceTypeName == "限时达")
            {
                serviceTypeKey = "ali_waybill_serv_delivery_time_limit";
            }
            if (serviceTypeName == "配送环境")
            {
                serviceTypeKey = "ali_waybill_serv_delivery_enc";
            }

            if (serviceTypeName == "计费重量")
            {
                serviceTypeKey = "ali_waybill_ext_weight";
            }
            if (serviceTypeName == "投递费用")
            {
                serviceTypeKey = "ali_waybill_ext_delivery_fee";
            }
            if (serviceTypeName == "业务类型")
            {
                serviceTypeKey = "ali_waybill_ext_sf_biz_type";
            }
            if (serviceTypeName == "第三方地区")
            {
                serviceTypeKey = "ali_waybill_ext_sf_third_area";
            }

            if (serviceTypeName == "发件日期")
            {
                serviceTypeKey = "ali_waybill_ext_send_data";
            }
            if (serviceTypeName == "付款方式")
            {
                serviceTypeKey = "ali_waybill_ext_payment_type";
            }
            if (serviceTypeName == "月结账号")
            {
                serviceTypeKey = "ali_waybill_ext_custom_code";
            }
            // The method returns either the matched field name or the empty string set at the
            // start.
            return serviceTypeKey;
        }
        #endregion

    }
}
