// PrintLogisticsBaseService: no part of this tool holds it; written after the 1688 order tool's PrintLogisticsBaseService (projects/jalrero.IxvonexOrderPrint/Service/PrintLogisticsBaseService.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.Define;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Common;

namespace jalrero.AliC2MOrderPrint.Service
{
    public class PrintLogisticsBaseService : CommonBaseService, IPrintLogisticsBaseService, IServiceBase
    {
        private IOrdersPrintDao _ordersPrintDao;

        public PrintLogisticsBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            this.RegisterDao(_ordersPrintDao);
        }

        /// <summary>
        /// This builds one print row per key of the dictionary and passes the rows to the report as
        /// its record source.
        /// </summary>
        public void ReportFetchRecord(grproLib.GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            DataTable dt = GetCombimeLogisticsPrintDatatable(dicPrintNoAndOrderList, shipTemp);
            GridReportUtil.FillRecordToReport(Report, dt.DefaultView);
        }

        /// <summary>
        /// An empty or null dictionary still gives a table with every column and no rows. The
        /// static texts are applied after the loop, so they only ever reach rows that already
        /// exist.
        /// </summary>
        private DataTable GetCombimeLogisticsPrintDatatable(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            DataTable LogisticsPrintDatatable = this.GetLogisticsPrintDatatable();
            LoginsiticsLabelShowEntity LableEnityInfo = _ordersPrintDao.LableGetShow(shipTemp.Id);
            LoginsiticsLabelShowEntity labelEnityInfo1 = new LoginsiticsLabelShowEntity();
            LoginsiticsLabelShowEntity labelEnityInfo2 = new LoginsiticsLabelShowEntity();
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    DataRow logisticsPrintRow = LogisticsPrintDatatable.Rows.Add();
                    string dzmdPrdInfoStr = _ordersPrintDao.SelectDzmdPrdInfo(shipTemp.Id.ToString());
                    // The setting holds up to three semicolon-separated groups of comma-separated
                    // field names. Group 0 drives the item block, group 1 drives "proInfo1" and
                    // group 2 drives "proInfo2". For example "PrdName,Nums;PrdCode" turns on name
                    // and count for the item block and the product code for proInfo1, and leaves
                    // proInfo2 with every flag off.
                    string[] strs = dzmdPrdInfoStr.Split(';');
                    string[] proStr = strs[0].Split(',');
                    // The flags are only ever set to true and never reset, so once a name is seen
                    // for one key it stays on for every later key. Names that are not listed here
                    // are ignored.
                    for (int i = 0; i < proStr.Length; i++)
                    {
                        if (proStr[i] == "PrdName")
                        {
                            LableEnityInfo.ProNameIsShow = true;
                        }
                        else if (proStr[i] == "PrdShortName")
                        {
                            LableEnityInfo.ProShortNameIsShow = true;
                        }
                        else if (proStr[i] == "PrdCode")
                        {
                            LableEnityInfo.ProCodeIsShow = true;
                        }
                        else if (proStr[i] == "PrdNums")
                        {
                            LableEnityInfo.ProNumsIsShow = true;
                        }
                        else if (proStr[i] == "SellProperty")
                        {
                            LableEnityInfo.ProSellPropertyIsShow = true;
                        }
                        else if (proStr[i] == "Nums")
                        {
                            LableEnityInfo.Nums = true;
                        }
                        else if (proStr[i] == "BillNum")
                        {
                            LableEnityInfo.BillNum = true;
                        }
                        else if (proStr[i] == "BuyerNickname")
                        {
                            LableEnityInfo.BuyerNickname = true;
                        }
                        else if (proStr[i] == "ShopName")
                        {
                            LableEnityInfo.ShopName = true;
                        }
                        else if (proStr[i] == "BuyerMessage")
                        {
                            LableEnityInfo.BuyerMessage = true;
                        }
                        else if (proStr[i] == "SalerMessage")
                        {
                            LableEnityInfo.SalerMessage = true;
                        }
                    }
                    // The second and third groups are optional. A flag object whose group is
                    // absent keeps all flags off, so its custom section gets only the per-order
                    // line breaks.
                    if (strs.Length > 1)
                    {
                        string[] proStr1 = strs[1].Split(',');
                        for (int i = 0; i < proStr1.Length; i++)
                        {
                            if (proStr1[i] == "PrdName")
                            {
                                labelEnityInfo1.ProNameIsShow = true;
                            }
                            else if (proStr1[i] == "PrdShortName")
                            {
                                labelEnityInfo1.ProShortNameIsShow = true;
                            }
                            else if (proStr1[i] == "PrdCode")
                            {
                                labelEnityInfo1.ProCodeIsShow = true;
                            }
                            else if (proStr1[i] == "PrdNums")
                            {
                                labelEnityInfo1.ProNumsIsShow = true;
                            }
                            else if (proStr1[i] == "SellProperty")
                            {
                                labelEnityInfo1.ProSellPropertyIsShow = true;
                            }
                            else if (proStr1[i] == "Nums")
                            {
                                labelEnityInfo1.Nums = true;
                            }
                            else if (proStr1[i] == "BillNum")
                            {
                                labelEnityInfo1.BillNum = true;
                            }
                            else if (proStr1[i] == "BuyerNickname")
                            {
                                labelEnityInfo1.BuyerNickname = true;
                            }
                            else if (proStr1[i] == "ShopName")
                            {
                                labelEnityInfo1.ShopName = true;
                            }
                            else if (proStr1[i] == "BuyerMessage")
                            {
                                labelEnityInfo1.BuyerMessage = true;
                            }
                            else if (proStr1[i] == "SalerMessage")
                            {
                                labelEnityInfo1.SalerMessage = true;
                            }
                        }
                        if (strs.Length > 2)
                        {
                        string[] proStr2 = strs[2].Split(',');
                        for (int i = 0; i < proStr2.Length; i++)
                        {
                            if (proStr2[i] == "PrdName")
                            {
                                labelEnityInfo2.ProNameIsShow = true;
                            }
                            else if (proStr2[i] == "PrdShortName")
                            {
                                labelEnityInfo2.ProShortNameIsShow = true;
                            }
                            else if (proStr2[i] == "PrdCode")
                            {
                                labelEnityInfo2.ProCodeIsShow = true;
                            }
                            else if (proStr2[i] == "PrdNums")
                            {
                                labelEnityInfo2.ProNumsIsShow = true;
                            }
                            else if (proStr2[i] == "SellProperty")
                            {
                                labelEnityInfo2.ProSellPropertyIsShow = true;
                            }
                            else if (proStr2[i] == "Nums")
                            {
                                labelEnityInfo2.Nums = true;
                            }
                            else if (proStr2[i] == "BillNum")
                            {
                                labelEnityInfo2.BillNum = true;
                            }
                            else if (proStr2[i] == "BuyerNickname")
                            {
                                labelEnityInfo2.BuyerNickname = true;
                            }
                            else if (proStr2[i] == "ShopName")
                            {
                                labelEnityInfo2.ShopName = true;
                            }
                            else if (proStr2[i] == "BuyerMessage")
                            {
                                labelEnityInfo2.BuyerMessage = true;
                            }
                            else if (proStr2[i] == "SalerMessage")
                            {
                                labelEnityInfo2.SalerMessage = true;
                            }
                        }
                        }
                    }
                    // The item block is written first, then the two custom sections. Each one
                    // writes only its own column of the same row.
                    this.AssignRowData(logisticsPrintRow, dicPrintNoAndOrderList[key], LableEnityInfo,shipTemp.IsDzmd);
                    if (labelEnityInfo1 != null)
                    {
                        this.AssignRowDataCustom(logisticsPrintRow, dicPrintNoAndOrderList[key], labelEnityInfo1, shipTemp.IsDzmd,"proInfo1");
                    }
                    if (labelEnityInfo2 != null)
                    {
                        this.AssignRowDataCustom(logisticsPrintRow, dicPrintNoAndOrderList[key], labelEnityInfo2, shipTemp.IsDzmd,"proInfo2");
                    }
                }
            }
            LogisticsPrintDatatable = this.GetLogisticsPrintData(LogisticsPrintDatatable, shipTemp.Id);

            return LogisticsPrintDatatable;
        }

        /// <summary>
        /// The column names must match the field names in the .grf templates, because the report
        /// binds its fields by these names. All columns hold strings.
        /// </summary>
        private DataTable GetLogisticsPrintDatatable()
        {
            DataTable LogisticsPrintDatatable = new DataTable();
            LogisticsPrintDatatable.Columns.Add("receiverName");
            LogisticsPrintDatatable.Columns.Add("receiverAddress");
            LogisticsPrintDatatable.Columns.Add("receiverCompanyName");
            LogisticsPrintDatatable.Columns.Add("receiverPhone");
            LogisticsPrintDatatable.Columns.Add("receiverMobile");
            LogisticsPrintDatatable.Columns.Add("receiverZip");
            LogisticsPrintDatatable.Columns.Add("receiverCity");
            LogisticsPrintDatatable.Columns.Add("buyerAccount");
            LogisticsPrintDatatable.Columns.Add("buyerCustom1");
            LogisticsPrintDatatable.Columns.Add("buyerCustom2");
            LogisticsPrintDatatable.Columns.Add("buyerCustom3");
            LogisticsPrintDatatable.Columns.Add("senderName");
            LogisticsPrintDatatable.Columns.Add("senderPhone");
            LogisticsPrintDatatable.Columns.Add("senderMobile");
            LogisticsPrintDatatable.Columns.Add("senderCompanyName");
            LogisticsPrintDatatable.Columns.Add("senderAddress");
            LogisticsPrintDatatable.Columns.Add("senderZip");
            LogisticsPrintDatatable.Columns.Add("startCity");
            LogisticsPrintDatatable.Columns.Add("sendDate");
            LogisticsPrintDatatable.Columns.Add("senderSingner");
            LogisticsPrintDatatable.Columns.Add("salerCustom1");
            LogisticsPrintDatatable.Columns.Add("salerCustom2");
            LogisticsPrintDatatable.Columns.Add("salerCustom3");
            LogisticsPrintDatatable.Columns.Add("staticInfo1");
            LogisticsPrintDatatable.Columns.Add("staticInfo2");
            LogisticsPrintDatatable.Columns.Add("staticInfo3");
            LogisticsPrintDatatable.Columns.Add("salerMemo");
            LogisticsPrintDatatable.Columns.Add("buyerMemo");
            LogisticsPrintDatatable.Columns.Add("notepad");
            LogisticsPrintDatatable.Columns.Add("billId");
            LogisticsPrintDatatable.Columns.Add("billNo");
            LogisticsPrintDatatable.Columns.Add("itemInfo");
            LogisticsPrintDatatable.Columns.Add("receiverProCityCounty");
            LogisticsPrintDatatable.Columns.Add("receiverCityCounty");
            LogisticsPrintDatatable.Columns.Add("receiverProvince");
            LogisticsPrintDatatable.Columns.Add("receiverCounty");
            LogisticsPrintDatatable.Columns.Add("logisticsNo");
            LogisticsPrintDatatable.Columns.Add("sellShopName");
            LogisticsPrintDatatable.Columns.Add("insuredAmount");
            LogisticsPrintDatatable.Columns.Add("weight");
            LogisticsPrintDatatable.Columns.Add("prepareInfo");
            LogisticsPrintDatatable.Columns.Add("HTKYServiceType");
            LogisticsPrintDatatable.Columns.Add("HTKYDestAddress");
            LogisticsPrintDatatable.Columns.Add("startStation");
            LogisticsPrintDatatable.Columns.Add("endStation");
            LogisticsPrintDatatable.Columns.Add("deliveryTime");
            LogisticsPrintDatatable.Columns.Add("buyerShopName");
            LogisticsPrintDatatable.Columns.Add("STODesteAddress");
            LogisticsPrintDatatable.Columns.Add("SFPromptArea");
            LogisticsPrintDatatable.Columns.Add("SFServiceTypeE");
            LogisticsPrintDatatable.Columns.Add("SFSendTime");
            LogisticsPrintDatatable.Columns.Add("cityCode");
            LogisticsPrintDatatable.Columns.Add("reCityCode");
            LogisticsPrintDatatable.Columns.Add("SFServiceTypeC");
            LogisticsPrintDatatable.Columns.Add("monthAccount");
            LogisticsPrintDatatable.Columns.Add("itemPrice");
            LogisticsPrintDatatable.Columns.Add("cardNumber");
            LogisticsPrintDatatable.Columns.Add("acceptingUnit");
            LogisticsPrintDatatable.Columns.Add("acceptingDate");
            LogisticsPrintDatatable.Columns.Add("itemNums");
            LogisticsPrintDatatable.Columns.Add("UCCode");
            LogisticsPrintDatatable.Columns.Add("ShortAddress");
            LogisticsPrintDatatable.Columns.Add("ZTOSiteName");
            LogisticsPrintDatatable.Columns.Add("HTKYSorting");
            LogisticsPrintDatatable.Columns.Add("Payment");
            LogisticsPrintDatatable.Columns.Add("PPCOD");
            LogisticsPrintDatatable.Columns.Add("proInfo1");
            LogisticsPrintDatatable.Columns.Add("proInfo2");
            LogisticsPrintDatatable.Columns.Add("PackageCenterCode");
            LogisticsPrintDatatable.Columns.Add("PackageCenterName");
            LogisticsPrintDatatable.Columns.Add("packCenterCode");
            LogisticsPrintDatatable.Columns.Add("serviceName");
            LogisticsPrintDatatable.Columns.Add("serviceContent");
            LogisticsPrintDatatable.Columns.Add("printTime");
            return LogisticsPrintDatatable;
        }

        private void AssignRowDataCustom(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd,string NameStr)
        {
            // This fills one custom column, proInfo1 or proInfo2, using the same flag names as the
            // item block, but with its own refund filter and short-title rules.
            int totalNum = 0;
            string orderCode = string.Empty;
            foreach (Bill_order orders in orderList)
            {
                totalNum = 0;
                // The collected bill numbers are never written anywhere. The "billNo" column is
                // filled only by the item block.
                orderCode += orders.Ordercode + ",";
                IList<Bill_orderProduct> listOrderProducts = _ordersPrintDao.GetBillOrderProducts(orders.Id);
                if (listOrderProducts != null)
                {
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(orders.Ordercode))
                        {
                            logisticsPrintRow[NameStr] += orders.Ordercode + "/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(orders.Buyernick))
                        {
                            logisticsPrintRow[NameStr] += orders.Buyernick + "/";
                        }
                        if (showDTO.ShopName)
                        {
                            Sys_shop shop = ToolServer.ShopData.GetShopById(orders.Shopid);
                            if (!string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow[NameStr] += shop.Name + "/";
                            }
                        }
                        // The header line is closed only when a header field is on, so no blank
                        // line is added.
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + System.Environment.NewLine;
                        }
                    }

                    foreach (Bill_orderProduct orderProd in listOrderProducts)
                    {
                        // Only products whose refund state is negative or exactly 5 are listed in
                        // the custom sections, and of those only ones whose product state is not
                        // 4.
                        if(orderProd.Refundstate < 0 || orderProd.Refundstate == 5)
                        {
                        if (orderProd.Productstate != 4)
                        {
                            if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderProd.Productname))
                            {
                                logisticsPrintRow[NameStr] += DataConvert.ToString(orderProd.Productname) + "/";
                            }
                            // For these templates the short title is added without a count, and
                            // only when it is not empty.
                            if (isDzmd && showDTO.ProShortNameIsShow)
                            {
                                string configKey = orderProd.Productonlinekey;
                                string shortName = _ordersPrintDao.GetShortTitleByOnlineKey(orderProd);
                                if (!string.IsNullOrEmpty(shortName))
                                {
                                    logisticsPrintRow[NameStr] += shortName + "/";
                                }
                            }
                            if (showDTO.ProCodeIsShow)
                            {
                                string outCode = orderProd.Skuoutercode;
                                if (string.IsNullOrEmpty(outCode))
                                {
                                    outCode = orderProd.Outercode;
                                }
                                if (!string.IsNullOrEmpty(outCode))
                                {
                                    logisticsPrintRow[NameStr] += outCode + "/";
                                }
                            }
                            if (showDTO.ProSellPropertyIsShow)
                            {
                                if (!string.IsNullOrEmpty(orderProd.Productsellproperty))
                                {
                                    logisticsPrintRow[NameStr] += orderProd.Productsellproperty + "/";
                                }
                            }
                            // The total line for this section counts only products listed while
                            // the product-count flag is on.
                            if (showDTO.ProNumsIsShow)
                            {
                                totalNum += DataConvert.ToInt(orderProd.Nums);
                            }
                            // For the other template type the short title is always followed by
                            // its count, even when the title is empty.
                            if (!isDzmd)
                            {
                                if (showDTO.ProShortNameIsShow)
                                {
                                    string configKey = orderProd.Productonlinekey;
                                    string shortName = _ordersPrintDao.GetShortTitleByOnlineKey(orderProd);
                                    logisticsPrintRow[NameStr] += shortName + "(" + orderProd.Nums + "件)/";
                                }
                            }
                            else if (isDzmd && showDTO.Nums)
                            {
                                logisticsPrintRow[NameStr] += "(" + orderProd.Nums + "件)/";
                            }
                            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + System.Environment.NewLine;
                            }
                        }
                        }
                    }

                    // The count is reset for each order, so the total is that order's own.
                    if (showDTO.ProNumsIsShow)
                    {
                        if (totalNum > 0)
                        {
                            logisticsPrintRow[NameStr] += "总计：" + totalNum + "件";
                        }
                    }
                    if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + System.Environment.NewLine;
                    }
                    if (showDTO.BuyerMessage)
                    {
                        if (!string.IsNullOrEmpty(orders.Buyermessage))
                        {
                            logisticsPrintRow[NameStr] += orders.Buyermessage + "/";
                        }
                    }
                    // The seller remark is appended as it is, with no check for empty text.
                    if (showDTO.SalerMessage)
                    {
                        logisticsPrintRow[NameStr] += orders.Orderremark;
                    }
                    // Every order's part of the section ends with a line break, even when nothing
                    // was added.
                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + System.Environment.NewLine;
                }
            }
        }

        private void AssignRowData(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd)
        {
            // Receiver, sender and carrier fields all come from the first order in the group, so
            // the group must hold at least one order. Only the item text, the bill numbers and the
            // item count cover every order in the group.
            Bill_order orders = orderList[0];
            logisticsPrintRow["billId"] = orders.Id;
            logisticsPrintRow["receiverName"] = orders.Receivername;
            // The district text is put in front of the street address only when the address does
            // not already contain it, so it is not printed twice.
            if (orders.Receiverstreetaddress.Contains(orders.Receiverdistrict ?? string.Empty))
            {
                logisticsPrintRow["receiverAddress"] = orders.Receiverstreetaddress;
            }
            else
            {
                logisticsPrintRow["receiverAddress"] = orders.Receiverdistrict + orders.Receiverstreetaddress;
            }

            logisticsPrintRow["receiverPhone"] = orders.Receiverphone;
            // The phone number stands in when the mobile number is empty, so the mobile field on
            // the label is still filled.
            logisticsPrintRow["receiverMobile"] = !string.IsNullOrEmpty(orders.Receivermobile) ? orders.Receivermobile : orders.Receiverphone;
            logisticsPrintRow["receiverZip"] = orders.Receiverzip;
            logisticsPrintRow["receiverCompanyName"] = "";
            string district = orders.Receiverdistrict;
            string city = string.Empty;
            string county = string.Empty;
            int parentId = 0;
            string province = "";
            Sys_sysDistrict sysDistrict = ToolServer.BaseData.GetDistrictById(orders.Receiverdistrictid);
            if (sysDistrict != null)
            {
                city = sysDistrict.Parent;
                county = sysDistrict.District;
                parentId = sysDistrict.Parentid;
                // The province comes from the parent district record. It stays empty when there is
                // no parent id.
                if (parentId > 0)
                {
                    sysDistrict = ToolServer.BaseData.GetDistrictById(parentId);
                    province = sysDistrict.Parent;
                }
            }
            // When the lookup gives no city, the raw district text is used as the city.
            if (string.IsNullOrEmpty(city))
            {
                city = district;
            }
            logisticsPrintRow["receiverCity"] = city;
            logisticsPrintRow["receiverProCityCounty"] = district;
            logisticsPrintRow["receiverCityCounty"] = city + county;
            logisticsPrintRow["receiverCounty"] = county;
            logisticsPrintRow["receiverProvince"] = province; ///处理独立出来的省份信息
            logisticsPrintRow["buyerAccount"] = orders.Buyeraccount;

            // Each custom buyer field is appended to the value already in the cell, which is empty
            // on a new row.
            logisticsPrintRow["buyerCustom1"] = logisticsPrintRow["buyerCustom1"].ToString() + orders.Buyercustom1;
            logisticsPrintRow["buyerCustom2"] = logisticsPrintRow["buyerCustom2"].ToString() + orders.Buyercustom2;
            logisticsPrintRow["buyerCustom3"] = logisticsPrintRow["buyerCustom3"].ToString() + orders.Buyercustom3;

            Bill_deliveryAddress deliveryAddr = this._ordersPrintDao.GetDeliveryAddress(orders.Deliveryaddressid);
            if (deliveryAddr != null)
            {
                // A special sender address is used for the name and mobile only when it has both
                // of them. The company, address and custom fields still come from the regular
                // delivery address.
                Bill_deliveryAddress spDeliveryAddr = this._ordersPrintDao.GetDeliverySpAddress(orders.Buyernick, orders.Billtype, orders.Shopid);
                if (spDeliveryAddr != null && !string.IsNullOrEmpty(spDeliveryAddr.Mobile) && !string.IsNullOrEmpty(spDeliveryAddr.Deliveryname))
                {
                    logisticsPrintRow["senderName"] = spDeliveryAddr.Deliveryname;
                    logisticsPrintRow["senderMobile"] = spDeliveryAddr.Mobile;
                }
                else
                {
                    logisticsPrintRow["senderName"] = deliveryAddr.Contact;
                    logisticsPrintRow["senderPhone"] = deliveryAddr.Telephone;
                    logisticsPrintRow["senderMobile"] = deliveryAddr.Mobile;
                }
                logisticsPrintRow["senderCompanyName"] = deliveryAddr.Companyname;
                logisticsPrintRow["senderAddress"] = deliveryAddr.Province.Trim() + deliveryAddr.City.Trim() + deliveryAddr.District.Trim() + " " + deliveryAddr.Streetaddress;
                logisticsPrintRow["senderZip"] = deliveryAddr.Zip;
                logisticsPrintRow["startCity"] = deliveryAddr.City;
                logisticsPrintRow["senderSingner"] = deliveryAddr.Companyname;
                logisticsPrintRow["salerCustom1"] = deliveryAddr.Custom1;
                logisticsPrintRow["salerCustom2"] = deliveryAddr.Custom2;
                logisticsPrintRow["salerCustom3"] = deliveryAddr.Custom3;
            }
            else
            {
                logisticsPrintRow["senderName"] = string.Empty;
                logisticsPrintRow["senderPhone"] = string.Empty;
                logisticsPrintRow["senderMobile"] = string.Empty;
                logisticsPrintRow["senderCompanyName"] = string.Empty;
                logisticsPrintRow["senderAddress"] = string.Empty;
                logisticsPrintRow["senderZip"] = string.Empty;
                logisticsPrintRow["startCity"] = string.Empty;
                logisticsPrintRow["senderSingner"] = string.Empty;
                logisticsPrintRow["salerCustom1"] = string.Empty;
                logisticsPrintRow["salerCustom2"] = string.Empty;
                logisticsPrintRow["salerCustom3"] = string.Empty;
            }
            logisticsPrintRow["sendDate"] = DateTime.Now.ToString();
            logisticsPrintRow["buyerMemo"] = orders.Buyermessage;
            logisticsPrintRow["salerMemo"] = orders.Orderremark;
            logisticsPrintRow["notepad"] = orders.Buyermessage;

            int totalNum = 0;
            string orderCode = string.Empty;
            foreach (Bill_order orders1 in orderList)
            {
                orderCode += orders1.Ordercode + ",";
                IList<Bill_orderProduct> listOrderProducts = _ordersPrintDao.GetBillOrderProducts(orders1.Id);
                if (listOrderProducts != null)
                {
                    // For these templates each order first gets a header line made of its bill
                    // number, buyer nick and shop name, separated by "/".
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(orders1.Ordercode))
                        {
                            logisticsPrintRow["itemInfo"] += orders1.Ordercode + "/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(orders1.Buyernick))
                        {
                            logisticsPrintRow["itemInfo"] += orders1.Buyernick + "/";
                        }
                        if (showDTO.ShopName)
                        {
                            Sys_shop shop = ToolServer.ShopData.GetShopById(orders1.Shopid);
                            if (!string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow["itemInfo"] += shop.Name + "/";
                            }
                        }
                        // The header line is closed only when at least one header field is
                        // switched on, so no empty line is added.
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + System.Environment.NewLine;
                        }
                    }
                    foreach (Bill_orderProduct orderProd in listOrderProducts)
                    {
                        // The main item block is stricter than the custom sections: it lists a
                        // product only when the refund state is negative and the product state is
                        // not 4, so state 5 is left out here.
                        if (orderProd.Refundstate < 0 && orderProd.Productstate != 4)
                        {
                            if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderProd.Productname))
                            {
                                logisticsPrintRow["itemInfo"] += DataConvert.ToString(orderProd.Productname) + "/";
                            }
                            // Here the short title is added in both template modes. The custom
                            // sections add it differently depending on the mode.
                            if (showDTO.ProShortNameIsShow)
                            {
                                string configKey = orderProd.Productonlinekey;
                                string shortName = _ordersPrintDao.GetShortTitleByOnlineKey(orderProd);
                                if (!string.IsNullOrEmpty(shortName))
                                {
                                    logisticsPrintRow["itemInfo"] += shortName + "/";
                                }
                            }
                            if (showDTO.ProCodeIsShow)
                            {
                                // The SKU's own outer code is preferred, and the product's outer
                                // code is used when it is empty.
                                string outCode = orderProd.Skuoutercode;
                                if (string.IsNullOrEmpty(outCode))
                                {
                                    outCode = orderProd.Outercode;
                                }
                                if (!string.IsNullOrEmpty(outCode))
                                {
                                    logisticsPrintRow["itemInfo"] += outCode + "/";
                                }
                            }
                            if (showDTO.ProSellPropertyIsShow)
                            {
                                if (!string.IsNullOrEmpty(orderProd.Productsellproperty))
                                {
                                    logisticsPrintRow["itemInfo"] += orderProd.Productsellproperty + "/";
                                }
                            }
                            // The item count adds up every listed product whatever the flags say.
                            // It is printed in the total line only when the product-count flag is
                            // on, but it always goes into "itemNums".
                            totalNum += DataConvert.ToInt(orderProd.Nums);
                            if (showDTO.Nums)
                            {
                                logisticsPrintRow["itemInfo"] += "(" + orderProd.Nums + "件)/";
                            }
                            // Each product ends its own line: trailing "/" characters are trimmed
                            // and a line break is added. For example "Cup/S/(2件)/" becomes
                            // "Cup/S/(2件)" followed by a new line.
                            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + System.Environment.NewLine;
                            }
                        }
                    }
                }
            }
            // The bill numbers of all orders in the group are joined with commas. The trailing
            // comma is trimmed, so "A,B," becomes "A,B".
            if (!string.IsNullOrEmpty(orderCode))
            {
                logisticsPrintRow["billNo"] = orderCode.Trim(',');
            }
            if (showDTO.ProNumsIsShow && totalNum > 0)
            {
                logisticsPrintRow["itemInfo"] += "总计：" + totalNum + "件";
            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + System.Environment.NewLine;
            }


            // Buyer messages from all orders are joined with ";". The trailing ";" is then swapped
            // for a "/", which separates them from the seller remarks added next.
            foreach (Bill_order orders1 in orderList)
            {
                if (showDTO.BuyerMessage)
                {
                    if (!string.IsNullOrEmpty(orders1.Buyermessage) && !string.IsNullOrEmpty(orders1.Buyermessage))
                    {
                        logisticsPrintRow["itemInfo"] += orders1.Buyermessage + ";";
                    }
                }
            }

            // A "/" is added even when there are no messages. The final trim takes off any
            // leftover separators, and the text always ends with a line break.
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(';') + "/";
            foreach (Bill_order orders1 in orderList)
            {
                if (showDTO.SalerMessage)
                {
                    logisticsPrintRow["itemInfo"] += orders1.Orderremark + ";";
                }
            }
            // The order of the trims matters: ";" first, then "/". That leaves no dangling
            // separator between the message and remark parts.
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(';');
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + System.Environment.NewLine;

            logisticsPrintRow["logisticsNo"] = orders.Logisticsno;
            logisticsPrintRow["sellShopName"] = orders.SellShopName;
            logisticsPrintRow["insuredAmount"] = orders.InsuredAmount;
            logisticsPrintRow["weight"] = orders.Weight;
            logisticsPrintRow["HTKYServiceType"] = orders.HTKYServiceType;
            logisticsPrintRow["HTKYDestAddress"] = orders.HTKYDestAddress;
            logisticsPrintRow["startStation"] = orders.StartStation;
            logisticsPrintRow["endStation"] = orders.EndStation;
            logisticsPrintRow["deliveryTime"] = orders.DeliveryTime;
            logisticsPrintRow["STODesteAddress"] = orders.STODesteAddress;
            logisticsPrintRow["SFPromptArea"] = orders.SFPromptArea;
            logisticsPrintRow["SFServiceTypeE"] = orders.SFServiceTypeE;
            logisticsPrintRow["SFSendTime"] = orders.SFSendTime;
            logisticsPrintRow["cityCode"] = orders.CityCode;
            logisticsPrintRow["reCityCode"] = orders.ReCityCode;
            logisticsPrintRow["SFServiceTypeC"] = orders.SFServiceTypeC;
            logisticsPrintRow["monthAccount"] = orders.MonthAccount;
            logisticsPrintRow["itemPrice"] = orders.ItemPrice;
            logisticsPrintRow["cardNumber"] = orders.CardNumber;
            logisticsPrintRow["acceptingUnit"] = orders.AcceptingUnit;
            logisticsPrintRow["acceptingDate"] = orders.AcceptingDate;
            logisticsPrintRow["itemNums"] = totalNum;
            logisticsPrintRow["UCCode"] = "http://www.uc56.com/";
            logisticsPrintRow["ZTOSiteName"] = orders.ZTOSiteName;
            logisticsPrintRow["HTKYSorting"] = "B01";

            // The short address is followed by the route code, or by the check-in code when there
            // is no route code.
            if (string.IsNullOrEmpty(orders.RouteCode))
            {
                logisticsPrintRow["ShortAddress"] = orders.ShortAddress + orders.KcSaleCheckInCode;
            }
            else
            {
                logisticsPrintRow["ShortAddress"] = orders.ShortAddress + orders.RouteCode;
            }

            logisticsPrintRow["Payment"] ="￥"+ orders.Payment;
            logisticsPrintRow["PPCOD"] = orders.PPCod;

            logisticsPrintRow["PackageCenterCode"] = orders.PackageCenterCode;
            logisticsPrintRow["PackageCenterName"] = orders.PackageCenterName;
            logisticsPrintRow["packCenterCode"] = orders.PackageCenterCode;

            // The print time is taken from the order, not from the current clock. "sendDate" uses
            // the current time.
            logisticsPrintRow["printTime"] = orders.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// This puts the three fixed template texts into every row. A text is picked by its exact
        /// label name, "直接打印1" to "直接打印3".
        /// </summary>
        private DataTable GetLogisticsPrintData(DataTable logistintPrintData, int shipTemplateId)
        {
            IList<Sys_shipTemplateLable> list = _ordersPrintDao.GetTemplateStaticInfos(shipTemplateId);
            // When the template has no labels, the static columns stay unset on every row.
            if (list != null && list.Count > 0)
            {
                string staticInfo1 = string.Empty;
                string staticInfo2 = string.Empty;
                string staticInfo3 = string.Empty;
                // If a label name appears more than once, the last one wins.
                foreach (Sys_shipTemplateLable item in list)
                {
                    if (item.Name == "直接打印1")
                    {
                        staticInfo1 = item.Remark;
                    }
                    else if (item.Name == "直接打印2")
                    {
                        staticInfo2 = item.Remark;
                    }
                    else if (item.Name == "直接打印3")
                    {
                        staticInfo3 = item.Remark;
                    }
                }
                foreach (DataRow row in logistintPrintData.Rows)
                {
                    row["staticInfo1"] = staticInfo1;
                    row["staticInfo2"] = staticInfo2;
                    row["staticInfo3"] = staticInfo3;
                }
            }
            return logistintPrintData;
        }

        /// <summary>
        /// This loads the template file named after the ship template, then sets the printer and
        /// paper from the saved template and prints without showing a dialog.
        /// </summary>
        public void Print(grproLib.GridppReport Report,  string printName, Sys_shipTemplate shipTemp)
        {
            string strName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + shipTemp.ShipTemplateName + ".grf";
            // When the template file is missing, the method writes a log entry and returns without
            // printing.
            if (System.IO.File.Exists(strName))
            {
                Report.LoadFromFile(strName);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            // Only the two exact strings below change the orientation. An empty or unknown value
            // leaves whatever the loaded template sets.
            string paperdirector = ToolServer.ConfigData.GetUserConfig("NetShopClient", "LogisticsPrint", "PrinterPaperOrientation", "");
            if (!string.IsNullOrEmpty(paperdirector))
            {
                if (paperdirector == "grpoLandscape")
                {
                    Report.Printer.PaperOrientation = grproLib.GRPaperOrientation.grpoLandscape;
                }
                else if (paperdirector == "grpoPortrait")
                {
                    Report.Printer.PaperOrientation = grproLib.GRPaperOrientation.grpoPortrait;
                }
            }

            Report.Printer.PrinterName = printName;
            Report.Printer.PaperSize = DataConvert.ToShort("256");
            // The template stores its sizes and offsets in units ten times smaller than the report
            // expects. For example, a saved height of 1270 becomes 127.
            Report.Printer.PaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.Printer.PaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.Printer.PrintOffsetX = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.Printer.PrintOffsetY = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            Report.Print(false);
        }

        /// <summary>
        /// The preview does not set the printer's paper fields. It sets the report's design paper
        /// size and margins from the same template values, each divided by ten.
        /// </summary>
        public void PrintView(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            string strName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + shipTemp.ShipTemplateName + ".grf";
            if (System.IO.File.Exists(strName))
            {
                Report.LoadFromFile(strName);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;
            Report.DesignPaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.DesignPaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.DesignPaperSize = DataConvert.ToShort("256");
            Report.DesignLeftMargin = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.DesignTopMargin = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;

            // The preview opens as a modal dialog, so this call returns only after the viewer is
            // closed.
            View.ReportPrintViewer oPreview = new View.ReportPrintViewer() {  printName = "LogisticsPrint" };
            oPreview.AttachReport(Report);
            oPreview.ShowDialog();
        }


        public string ToolCode { get; set; }
    }
}
