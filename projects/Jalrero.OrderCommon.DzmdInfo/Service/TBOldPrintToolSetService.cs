/*
 * Builds Cainiao electronic waybill pages on a CaiNiaoPrintXClass print control. It either sends
 * them to a printer in batches or opens a preview. CaiNiaoPrint first scans the batch for a shop
 * id and a ship template and resolves the seller id from that shop. It then fills one page per
 * print number from the first order of its group and records print state for the group's orders
 * through the DAO. GetServiceTypeKey turns the Chinese service names stored in user config into
 * Cainiao field keys. _dao must be supplied through the second constructor, because CaiNiaoPrint
 * calls it for templates, addresses and print state.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.PrintInfo.Common;
using CaiNiaoPrint;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    public class TBOldPrintToolSetService
    {
        /// <summary>
        /// Source of the ship template and delivery addresses, and the writer of page index, batch
        /// time and print count. It is also handed to PrintZdyDataService for the custom text.
        /// </summary>
        private IOrderPrintByCaiNiaoDao _dao;

        /// <summary>
        /// With this constructor _dao stays null, so CaiNiaoPrint fails at its first DAO call; use
        /// the constructor that takes the DAO before printing.
        /// </summary>
        public TBOldPrintToolSetService()
        {

        }

        public TBOldPrintToolSetService(IOrderPrintByCaiNiaoDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 菜鸟电子面单打印
        /// </summary>
        public void CaiNiaoPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isPrint, string txtPrinter, int sysId)
        {
            
            // The shop id and the ship template are picked once and then used for every page in
            // the batch. The sender address, by contrast, is read again for each page.
            int cnShopId = 0;
            Sys_shipTemplate shipTemplate = null;
            Bill_delivery deliveryMember = null;
            // Only the first order of each group is looked at. The template comes from the same
            // group as the chosen shop id. Example: group A has CN_ShopID 0 and PrintedShopId 0,
            // and group B has CN_ShopID 12. A sets the template first, then B replaces it, sets
            // the shop id to 12 and ends the scan.
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                IList<Bill_orders> values = dicPrintNoAndOrderList[key];
                if (values.Count > 0)
                {
                    Bill_orders param = values[0];
                    cnShopId = param.CN_ShopID;
                    // PrintedShopId is the fallback when the order has no Cainiao shop id of its
                    // own.
                    if(cnShopId==0 && param.PrintedShopId>0)
                    {
                        cnShopId = param.PrintedShopId;
                    }

                    shipTemplate = _dao.GetTemplateByName(param.Logisticsprinttmpname);
                    // The scan stops at the first group that yields a positive shop id. If no
                    // group does, cnShopId stays 0 and the template is the one from the last
                    // non-empty group.
                    if (cnShopId > 0)
                        break;  
                }
            }
            string sellerId = string.Empty;
            // The seller id comes from PrintCommonService first and from the shop's UserId second.
            // If both give nothing, the per-page check below fails for every group. No page is
            // built and no order is marked, and with isPrint false an empty preview still opens.
            sellerId = PrintCommonService.GetUserId(cnShopId);
            if (string.IsNullOrEmpty(sellerId))
            {
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(cnShopId);
                if (shop != null)
                {
                    sellerId = shop.UserId.ToString();
                }
            }

            string AppKey = "YOUR_CAINIAO_APP_KEY";
            CaiNiaoPrintXClass s = new CaiNiaoPrintXClass();
            // A blank order, so param_cn is not null inside the loop; each non-empty group
            // replaces it with its first order.
            Bill_orders param_cn = new Bill_orders();
            //打印参数求值
            s.SET_PRINT_IDENTITY("AppKey=" + AppKey + "&Seller_ID=" + sellerId);
            // Offsets are passed as millimetre strings. A missing template or a zero offset keeps
            // "0mm", and TopOffSet 3 gives "3mm".
            string dy_top = "0mm";
            string dy_left = "0mm";
            if (shipTemplate != null && shipTemplate.TopOffSet != 0)
            {
                if (!string.IsNullOrEmpty(shipTemplate.TopOffSet.ToString()))
                {
                    dy_top = shipTemplate.TopOffSet.ToString() + "mm";
                }
            }
            if (shipTemplate != null && shipTemplate.LeftOffSet != 0)
            {
                if (!string.IsNullOrEmpty(shipTemplate.LeftOffSet.ToString()))
                {
                    dy_left = shipTemplate.LeftOffSet.ToString() + "mm";
                }
            }
            // Opens the print task and page size. The same two calls are repeated after each
            // 40-page send below, so later pages start from the same setup.
            s.PRINT_INITA(dy_top, dy_left, 100, 180, "易掌柜菜鸟电子面单打印任务");
            s.SET_PRINT_PAGESIZE(1, 1000, 1800, "CreateCustomPage");
            // progress counts every key, including empty or skipped groups. It drives the page
            // index, the "page x of N" text and the 40-page send. dtPrint gives all orders in the
            // call one batch time. listSetPrintCount holds the orders laid out since the last
            // send.
            int progress = 0;
            DateTime dtPrint = DateTime.Now;
            IList<Bill_orders> listSetPrintCount = new List<Bill_orders>();
            Log.WriteLog("当前开始打印电子面单，订单总条数是：" + dicPrintNoAndOrderList.Keys.Count.ToString());
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                progress++;
                IList<Bill_orders> values = dicPrintNoAndOrderList[key];
                if (values.Count > 0)
                {
                    param_cn = values[0];
                }

                //构建icommands参数
                if (!string.IsNullOrEmpty(sellerId) && !string.IsNullOrEmpty(param_cn.Logisticsno))
                {
                    // The logistics company id is turned into a company code and then into the
                    // Cainiao CP code. That code is used both in the print mode and in the
                    // per-carrier config keys further down.
                    string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(param_cn.Logisticscompanyid);//物流公司代码
                    cpCode = PrintCommonService.GetCPCode(cpCode);
                    s.SET_PRINT_MODE("CAINIAOPRINT_MODE", "CP_CODE=" + cpCode + "&CONFIG=" + param_cn.PrintConfig);

                    // Only the exact setting "true" selects PreviewOnly value 0 for both carrier
                    // logos; any other value, including empty, selects 2.
                    if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoPrintLogo", "") == "true")
                    {
                        s.SET_PRINT_STYLEA("ali_waybill_cp_logo_up", "PreviewOnly", 0);
                        s.SET_PRINT_STYLEA("ali_waybill_cp_logo_down", "PreviewOnly", 0);
                    }
                    else
                    {
                        s.SET_PRINT_STYLEA("ali_waybill_cp_logo_up", "PreviewOnly", 2);
                        s.SET_PRINT_STYLEA("ali_waybill_cp_logo_down", "PreviewOnly", 2);
                    }

                    //收件人详细地址
                    //收货人
                    string strConsigneeProvince = string.Empty;
                    string strConsigneeCity = string.Empty;
                    string strConsigneeCounty = string.Empty;

                    Sys_sysDistrict district = null;
                    Sys_sysDistrict citydistrict = null;
                    //获取地址信息
                    district = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(param_cn.Receiverdistrictid);
                    if (district != null)
                    {
                        citydistrict = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(district.Parentid);
                        if (citydistrict != null)
                        {
                            if (citydistrict.Parentid == 0)//二层地区  订单收货人市,区
                            {
                                strConsigneeCity = district.District;
                                strConsigneeProvince = district.Parent;
                            }
                            else
                            {
                                strConsigneeCity = district.Parent;
                                strConsigneeCounty = district.District;
                                strConsigneeProvince = citydistrict.Parent;
                            }
                        }
                    }
                    else if (param_cn != null)
                    {
                        // Without a district record, the space-separated Receiverdistrict text is
                        // used. Three parts are province, city and county, and two parts are
                        // province and city. Any other count leaves all three empty.
                        string[] resultArr = param_cn.Receiverdistrict.Split(' ');

                        if (resultArr.Length == 3)
                        {
                            strConsigneeProvince = resultArr[0];
                            strConsigneeCity = resultArr[1];
                            strConsigneeCounty = resultArr[2];
                        }
                        else if (resultArr.Length == 2)
                        {
                            strConsigneeProvince = resultArr[0];
                            strConsigneeCity = resultArr[1];
                        }
                    }

                    string consigneeTel = string.Empty;
                    // The trimmed mobile number is used first. Only when it is empty does the
                    // trimmed phone number apply, cut to 19 characters, so a 25-character phone
                    // keeps its first 19.
                    if (string.IsNullOrEmpty(param_cn.Receivermobile))
                    {
                        if (!string.IsNullOrEmpty(param_cn.Receiverphone))
                        {
                            if (param_cn.Receiverphone.Trim().Length > 19)
                            {
                                consigneeTel = param_cn.Receiverphone.Trim().Substring(0, 19);
                            }
                            else
                            {
                                consigneeTel = param_cn.Receiverphone.Trim();
                            }
                        }
                    }
                    else
                    {
                        consigneeTel = param_cn.Receivermobile.Trim();
                    }



                    deliveryMember = null;

                    // The sender address is looked up per page by the order's Deliveryaddressid. A
                    // null result leaves the sender name, phone and address empty.
                    deliveryMember = _dao.GetBillDeliveryAddress(sysId, param_cn.Deliveryaddressid);

                    string sendTel = string.Empty;
                    // Same rule as for the receiver: mobile first, then telephone cut to 19
                    // characters.
                    if (deliveryMember != null)
                    {
                        if (string.IsNullOrEmpty(deliveryMember.Mobile))
                        {
                            if (!string.IsNullOrEmpty(deliveryMember.Telephone))
                            {
                                if (deliveryMember.Telephone.Trim().Length > 19)
                                {
                                    sendTel = deliveryMember.Telephone.Trim().Substring(0, 19);
                                }
                                else
                                {
                                    sendTel = deliveryMember.Telephone.Trim();
                                }
                            }
                        }
                        else
                        {
                            sendTel = deliveryMember.Mobile.Trim();
                        }
                    }

                    //发件人
                    string strSendProvince = string.Empty;
                    string strSendCity = string.Empty;
                    string strSendDistrict = string.Empty;
                    string strSendStreetAddress = string.Empty;
                    string strSendContact = string.Empty;
                    if (deliveryMember != null)
                    {
                        strSendProvince = string.IsNullOrEmpty(deliveryMember.Province) ? string.Empty : deliveryMember.Province.Trim();
                        strSendCity = string.IsNullOrEmpty(deliveryMember.City) ? string.Empty : deliveryMember.City.Trim();
                        strSendDistrict = string.IsNullOrEmpty(deliveryMember.District) ? string.Empty : deliveryMember.District.Trim();
                        // Backslashes are removed from both street addresses and from the receiver
                        // name and phone before they are set as print content.
                        strSendStreetAddress = string.IsNullOrEmpty(deliveryMember.Streetaddress) ? string.Empty : deliveryMember.Streetaddress.Trim().Replace("\\","");
                        strSendContact = deliveryMember.Contact;
                    }

                    string consigneeAddress = string.Empty;
                    string consigneeName = string.Empty;
                    if (param_cn != null)
                    {
                        consigneeAddress = string.IsNullOrEmpty(param_cn.Receiverstreetaddress) ? string.Empty : param_cn.Receiverstreetaddress.Trim().Replace("\\","");
                        consigneeName = string.IsNullOrEmpty(param_cn.Receivername) ? string.Empty : param_cn.Receivername.Trim().Replace("\\", "");
                    }


                    // Short address and route code share one field, separated by a space.
                    s.SET_PRINT_CONTENT("ali_waybill_short_address", param_cn.ShortAddress + " " + param_cn.RouteCode);
                    s.SET_PRINT_CONTENT("ali_waybill_package_center_name", param_cn.PackageCenterName);
                    s.SET_PRINT_CONTENT("ali_waybill_package_center_code", param_cn.PackageCenterCode);
                    // For every sysId except 7, the sender name and phone come from the delivery
                    // address. For 7, a special address looked up by buyer nick, bill type and
                    // shop replaces them, but only when it has both a mobile and a name. The
                    // printed sender address still comes from the delivery address.
                    if (sysId != 7)
                    {
                        s.SET_PRINT_CONTENT("ali_waybill_send_name", strSendContact);//发件人
                        s.SET_PRINT_CONTENT("ali_waybill_send_phone", sendTel);
                    }
                    else
                    {
                        Bill_delivery spAdrr = _dao.GetDeliverySpAddress(param_cn.Buyernick, param_cn.Billtype, param_cn.Shopid, sysId);
                        if (spAdrr != null && !string.IsNullOrEmpty(spAdrr.Mobile) && !string.IsNullOrEmpty(spAdrr.Deliveryname))
                        {
                            s.SET_PRINT_CONTENT("ali_waybill_send_name", spAdrr.Deliveryname);
                            s.SET_PRINT_CONTENT("ali_waybill_send_phone", spAdrr.Mobile);
                        }
                        else
                        {
                            s.SET_PRINT_CONTENT("ali_waybill_send_name", strSendContact);//发件人
                            s.SET_PRINT_CONTENT("ali_waybill_send_phone", sendTel);
                        }
                    }

                    s.SET_PRINT_CONTENT("ali_waybill_shipping_address", strSendProvince + strSendCity + strSendDistrict + strSendStreetAddress);
                    s.SET_PRINT_CONTENT("ali_waybill_consignee_name", consigneeName);//收件人
                    s.SET_PRINT_CONTENT("ali_waybill_consignee_phone", consigneeTel.Replace("\\", ""));
                    s.SET_PRINT_CONTENT("ali_waybill_consignee_address", strConsigneeProvince.Trim() + strConsigneeCity.Trim() + strConsigneeCounty.Trim() + consigneeAddress);//收件人详细地址
                    s.SET_PRINT_CONTENT("ali_waybill_waybill_code", param_cn.Logisticsno);
                    s.SET_PRINT_CONTENT("ali_waybill_shipping_branch_name", param_cn.ShippingBranchName);
                    s.SET_PRINT_CONTENT("ali_waybill_shipping_branch_code", param_cn.ShippingBranchCode);
                    // This field gets today's date as yyyy-MM-dd when the order has no package
                    // center name, and the package center name otherwise.
                    if (string.IsNullOrEmpty(param_cn.PackageCenterName))
                    {
                        s.SET_PRINT_CONTENT("ali_waybill_ext_send_date", DateTime.Now.ToString("yyyy-MM-dd"));//发件日期
                    }
                    else
                    {
                        s.SET_PRINT_CONTENT("ali_waybill_ext_send_date", param_cn.PackageCenterName);
                    }
                    s.SET_PRINT_CONTENT("ali_waybill_ext_sf_biz_type", "");
                    //商家自定义配置取值 产品类型ali_waybill_product_type  服务类型ali_waybill_service
                    s.SET_PRINT_CONTENT("ali_waybill_shipping_address_city", "");//目的城市
                    // Per-carrier settings are read under the CP code followed by "ProductType" or
                    // "ServiceType". An empty setting leaves that waybill field unset.
                    string productType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cpCode + "ProductType", "");
                    if (!string.IsNullOrEmpty(productType))
                    {
                        s.SET_PRINT_CONTENT("ali_waybill_product_type", productType);
                    }
                    string serviceType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cpCode + "ServiceType", "");
                    string serviceTypeKey = string.Empty;
                    string serviceTypeValue = string.Empty;
                    string serviceTypeRes = string.Empty;
                    // Service config is "name:value" items joined by "_"; e.g. "保价金额:100_代收金额:50"
                    // becomes "ali_waybill_serv_insure_amount=100;ali_waybill_serv_cod_amount=50".
                    // An item without ':' is skipped.
                    if (!string.IsNullOrEmpty(serviceType))
                    {
                        if (serviceType.Contains("_"))
                        {
                            string[] servicetypeArr = serviceType.Split('_');
                            if (servicetypeArr.Length > 0)
                            {
                                foreach (string servictypestr in servicetypeArr)
                                {
                                    if (servictypestr.IndexOf(':') < 0)
                                    {
                                        continue;
                                    }
                                    // The key is the text before the first ':' and the value is
                                    // the text after the last ':'. So "限时达:1:2" gives the key for
                                    // 限时达 and the value "2". A name GetServiceTypeKey does not
                                    // know gives an empty key, producing "=2".
                                    serviceTypeKey = GetServiceTypeKey(servictypestr.Substring(0, servictypestr.IndexOf(':')));
                                    serviceTypeValue = servictypestr.Substring(servictypestr.LastIndexOf(':') + 1, servictypestr.Length - servictypestr.LastIndexOf(':') - 1);
                                    if (string.IsNullOrEmpty(serviceTypeRes))
                                    {
                                        serviceTypeRes = serviceTypeKey + "=" + serviceTypeValue;
                                    }
                                    else
                                    {
                                        serviceTypeRes = serviceTypeRes + ";" + serviceTypeKey + "=" + serviceTypeValue;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without '_' the whole setting is treated as one name:value item.
                            serviceTypeKey = GetServiceTypeKey(serviceType.Substring(0, serviceType.IndexOf(':')));
                            serviceTypeValue = serviceType.Substring(serviceType.LastIndexOf(':') + 1, serviceType.Length - serviceType.LastIndexOf(':') - 1);
                            serviceTypeRes = serviceTypeKey + "=" + serviceTypeValue;
                        }
                        s.SET_PRINT_CONTENT("ali_waybill_service", serviceTypeRes);
                    }
                    //加密物流信息
                    if (shipTemplate != null)
                    {
                        // The template's encryption string is added as ProgramData only when a
                        // template was found.
                        s.ADD_PRINT_DATA("ProgramData", shipTemplate.CNPrintEncryptionString);//加密信息
                    }
                    //自定义打印参数求值 
                    string zdyPrintString = shipTemplate != null ? shipTemplate.CNPrintPrdInfo : null;
                    string zdyValue = string.Empty;
                    int zdyProGess = 0;
                    bool zdyIgnore = false;
                    // The custom text is the template's CNPrintPrdInfo, filled in by
                    // PrintZdyDataService from all orders of the group, not just the first. The
                    // tokens "PrintTime" and "PrintPage" in that text switch on the date and page
                    // fields. Example: the third key of 50 gives "当前第3页,共50页". Without custom
                    // text, all three fields are set empty.
                    PrintZdyDataService pzdyservice = new PrintZdyDataService(_dao);
                    if (!string.IsNullOrEmpty(zdyPrintString))
                    {
                        zdyValue = pzdyservice.GetzdyValue(values, zdyPrintString, sysId, null, null, ref zdyProGess, ref zdyIgnore, ref zdyProGess);
                        s.SET_PRINT_CONTENT("zdySet", zdyValue);
                        if (zdyPrintString.IndexOf("PrintTime") >= 0)
                        {
                            s.SET_PRINT_CONTENT("zdyTime", DateTime.Now.ToShortDateString());
                        }
                        else
                        {
                            s.SET_PRINT_CONTENT("zdyTime", "");
                        }

                        if (zdyPrintString.IndexOf("PrintPage") >= 0)
                        {
                            s.SET_PRINT_CONTENT("zdyPrintPage", "当前第" + progress.ToString() + "页,共" + dicPrintNoAndOrderList.Keys.Count.ToString()+"页");
                        }
                        else
                        {
                            s.SET_PRINT_CONTENT("zdyPrintPage", "");
                        }
                    }
                    else
                    {
                        s.SET_PRINT_CONTENT("zdySet", "");
                        s.SET_PRINT_CONTENT("zdyTime", "");
                        s.SET_PRINT_CONTENT("zdyPrintPage", "");
                    }

                    // Page index and batch time are written to the database at once. The printed
                    // flag is set only on the object and reaches the database together with the
                    // print count, after a send.
                    foreach (Bill_orders order in values)
                    {
                        order.PrintPageIndex = progress;
                        order.PrintBatchTime = dtPrint.ToString("yyyy-MM-dd HH:mm:ss");
                        _dao.UpdatePrintIndexAndTime(sysId, order.PrintPageIndex, order.PrintBatchTime, order.Id);
                        order.Islogisticsprinted = 1;
                        listSetPrintCount.Add(order);
                    }

                    // Ends this waybill page; the following SET_PRINT_CONTENT calls fill the next
                    // page.
                    s.NewPageA();

                    // Sends the job every 40 pages. With 100 keys, sends happen at 40, at 80 and
                    // at 100 through the last-key branch. This check runs only when the current
                    // group built a page. If key 40 was skipped there is no send then, and the
                    // pages wait for the next multiple of 40 or the end.
                    if (isPrint && progress % 40 == 0)
                    {
                        s.SET_PRINTER_INDEX(txtPrinter);
                        s.PRINT();
                        // Each sent order's PrintCount goes up by one and is saved with its
                        // printed flag. The list is then cleared so the next send does not count
                        // those orders again.
                        if (listSetPrintCount != null && listSetPrintCount.Count > 0)
                        {
                            foreach (Bill_orders order in listSetPrintCount)
                            {
                                order.PrintCount = order.PrintCount + 1;
                                _dao.UpdatePrintState(sysId, order.Id, order.Islogisticsprinted, order.PrintCount);
                            }
                            listSetPrintCount.Clear();
                        }
                        Log.WriteLog("已打印" + progress.ToString() + "张");
                        // Re-applies the seller identity, the offsets and the page setup so pages
                        // after this send use the same settings as the first job.
                        s.SET_PRINT_IDENTITY("AppKey=" + AppKey + "&Seller_ID=" + sellerId);
                        if (shipTemplate != null && shipTemplate.TopOffSet != 0)
                        {
                            if (!string.IsNullOrEmpty(shipTemplate.TopOffSet.ToString()))
                            {
                                dy_top = shipTemplate.TopOffSet.ToString() + "mm";
                            }
                        }
                        if (shipTemplate != null && shipTemplate.LeftOffSet != 0)
                        {
                            if (!string.IsNullOrEmpty(shipTemplate.LeftOffSet.ToString()))
                            {
                                dy_left = shipTemplate.LeftOffSet.ToString() + "mm";
                            }
                        }
                        s.PRINT_INITA(dy_top, dy_left, 100, 180, "易掌柜菜鸟电子面单打印任务");
                        s.SET_PRINT_PAGESIZE(1, 1000, 1800, "CreateCustomPage");
                    }
                    else if (isPrint && progress == dicPrintNoAndOrderList.Keys.Count)
                    {
                        s.SET_PRINTER_INDEX(txtPrinter);
                        s.PRINT();
                        if (listSetPrintCount != null && listSetPrintCount.Count > 0)
                        {
                            foreach (Bill_orders order in listSetPrintCount)
                            {
                                order.PrintCount = order.PrintCount + 1;
                                _dao.UpdatePrintState(sysId, order.Id, order.Islogisticsprinted, order.PrintCount);
                            }
                            listSetPrintCount.Clear();
                        }
                        Log.WriteLog("已打印" + progress.ToString() + "张");
                        Log.WriteLog("当前电子面单打印完毕，总共打印电子面单" + progress.ToString() + "条");
                    }

                }
            }
            // Catches pages left unsent when the last key built no page, because the send branches
            // above run only for a built page. Example: with 45 keys, pages 41 to 44 are built,
            // key 45 has no waybill number, and the send happens here. An empty list means
            // everything was already sent.
            if (isPrint && listSetPrintCount.Count > 0)
            {
                s.SET_PRINTER_INDEX(txtPrinter);
                s.PRINT();
                foreach (Bill_orders order in listSetPrintCount)
                {
                    order.PrintCount = order.PrintCount + 1;
                    _dao.UpdatePrintState(sysId, order.Id, order.Islogisticsprinted, order.PrintCount);
                }
                listSetPrintCount.Clear();
                Log.WriteLog("当前电子面单打印完毕，总共打印电子面单" + progress.ToString() + "条");
            }
            if (!isPrint)
            {
                // In preview mode every page is shown in one preview and no PrintCount changes.
                // Page index and batch time were still written for the previewed orders.
                s.PREVIEW();
            }

        }

        /// <summary>
        /// 适合于菜鸟每个的物流公司
        /// </summary>
        /// <param name="serviceTypeName"></param>
        /// <returns></returns>
        public string GetServiceTypeKey(string serviceTypeName)
        {
            // Names are compared exactly, so extra spaces or an unknown name return an empty
            // string. For example, "代收金额" returns "ali_waybill_serv_cod_amount".
            string serviceTypesKey = string.Empty;
            if (serviceTypeName == "保价金额")
            {
                serviceTypesKey = "ali_waybill_serv_insure_amount";
            }
            if (serviceTypeName == "保价费用")
            {
                serviceTypesKey = "ali_waybill_serv_insure_fee";
            }
            if (serviceTypeName == "代收金额")
            {
                serviceTypesKey = "ali_waybill_serv_cod_amount";
            }
            if (serviceTypeName == "到付金额")
            {
                serviceTypesKey = "ali_waybill_serv_dest_amount";
            }
            if (serviceTypeName == "返款周期")
            {
                serviceTypesKey = "ali_waybill_serv_cod_arrival_days";
            }
            if (serviceTypeName == "签单返回")
            {
                serviceTypesKey = "ali_waybill_serv_receipt_return_type";
            }
            if (serviceTypeName == "送货进仓")
            {
                serviceTypesKey = "ali_waybill_serv_door_delivery";
            }
            if (serviceTypeName == "夜间服务")
            {
                serviceTypesKey = "ali_waybill_serv_night_delivery";
            }
            if (serviceTypeName == "限时达")
            {
                serviceTypesKey = "ali_waybill_serv_delivery_time_limit";
            }
            if (serviceTypeName == "配送环境")
            {
                serviceTypesKey = "ali_waybill_serv_delivery_enc";
            }
            if (serviceTypeName == "计费重量")
            {
                serviceTypesKey = "ali_waybill_ext_weight";
            }
            if (serviceTypeName == "投递费用")
            {
                serviceTypesKey = "ali_waybill_ext_delivery_fee";
            }
            if (serviceTypeName == "业务类型")
            {
                serviceTypesKey = "ali_waybill_ext_sf_biz_type";
            }
            if (serviceTypeName == "第三方地区")
            {
                serviceTypesKey = "ali_waybill_ext_sf_third_area";
            }
            if (serviceTypeName == "发件日期")
            {
                serviceTypesKey = "ali_waybill_ext_send_data";
            }
            if (serviceTypeName == "付款方式")
            {
                serviceTypesKey = "ali_waybill_ext_payment_type";
            }
            if (serviceTypeName == "月结账号")
            {
                serviceTypesKey = "ali_waybill_ext_custom_code";
            }
            return serviceTypesKey;
        }
    }
}
