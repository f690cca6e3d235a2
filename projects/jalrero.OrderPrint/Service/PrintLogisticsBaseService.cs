/*
 * Builds the data rows for courier label printing and sends the report to a printer or to a
 * preview window. ReportFetchRecord is the entry point for data. Each dictionary key becomes one
 * DataTable row: AssignRowData fills the address, sender and itemInfo columns from that key's
 * orders, AssignRowDataCustom fills proInfo1 and proInfo2, and GetLogisticsPrintData then writes
 * the template's static texts onto every row. Which fields appear in the item text is decided per
 * template by a ';'-separated list of ','-separated field tokens read through the DAO. Print and
 * PrintView load the template's .grf file and size the page from the Sys_shipTemplate dimensions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
namespace jalrero.OrderPrint.Service
{
    /// <summary>
    /// Every lookup goes through the injected IOrdersPrintDao or the ToolServer data helpers. Each
    /// DataTable and each label flag object is created inside a single call, so nothing carries
    /// over from one print to the next except the DAO.
    /// </summary>
    public class PrintLogisticsBaseService : CommonBaseService, IPrintLogisticsBaseService
    {
        /// <summary>
        /// Set once in the constructor and used by every data method for products, delivery
        /// addresses, short titles, template labels and the field-token string.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        #region 服务相关
        
        public PrintLogisticsBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            this._ordersPrintDao = OrdersPrintDao;

            // Hands the same DAO to the base class's RegisterDao before any method here uses it.
            this.RegisterDao(_ordersPrintDao);
        }
        #endregion

        #region 小工具
        /// <summary>
        /// 填充订单数据
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void ReportFetchRecord(grproLib.GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            // The table is complete at this point: rows, item text and static texts are all filled
            // before the report sees it.
            DataTable table = this.GetCombimeLogisticsPrintDatatable(dicPrintNoAndOrderList, shipTemp);
            // The unsorted DefaultView keeps the rows in insertion order, which is the order in
            // which the dictionary enumerated its keys.
            GridReportUtil.FillRecordToReport(Report, table.DefaultView);
        }
        /// <summary>
        /// 获取快递单打印数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>
        private DataTable GetCombimeLogisticsPrintDatatable(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            // Starts with an empty table whose columns are the only names the Assign methods may
            // write; any other name would make the DataRow indexer throw.
            DataTable logisticsPrint = this.GetLogisticsPrintDatatable();
            // The flags stored for this template drive the default itemInfo column; the token
            // parse below can only switch more of them on, never off.
            LoginsiticsLabelShowEntity loginsiticsLabelShowEntity = _ordersPrintDao.LableGetShow(shipTemp.Id);
            // Fresh instances that collect the second and third token groups, for the proInfo1 and
            // proInfo2 columns respectively.
            LoginsiticsLabelShowEntity labelEntity = new LoginsiticsLabelShowEntity();
            LoginsiticsLabelShowEntity labelEntity2 = new LoginsiticsLabelShowEntity();
            //赋值列表和地址和备忘录
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // One row per print-number key; a null or empty dictionary yields a table with no
                // rows, which still passes through GetLogisticsPrintData.
                foreach (string str in dicPrintNoAndOrderList.Keys)
                {
                    // Adding with an empty value array leaves every column DBNull, which the later
                    // '+=' appends treat as empty text.
                    DataRow dataRow = logisticsPrint.Rows.Add(new object[0]);
                    // The token string is read again for each key and split on ';': group 0 feeds
                    // the default entity, group 1 labelEntity and group 2 labelEntity2. For
                    // "PrdName,PrdCode;BillNum;ShopName", itemInfo shows product names and codes,
                    // proInfo1 the order code and proInfo2 the shop name, the last two only when
                    // IsDzmd is set.
                    string[] dzmdArr = _ordersPrintDao.SelectDzmdPrdInfo(shipTemp.Id.ToString()).Split(';');
                    
                    #region 判断从那个系统取系统字段到打印界面
                    // Tokens must match exactly, case included, and unknown tokens are ignored.
                    // Flags are only ever set and the entities live across loop iterations, so
                    // every later key reuses the same flags.
                    string[] proArr = dzmdArr[0].Split(',');
                    for (int i = 0; i < proArr.Length; i++)
                    {
                        if (proArr[i] == "PrdName")
                        {
                            loginsiticsLabelShowEntity.ProNameIsShow = true;
                        }
                        else if (proArr[i] == "PrdShortName")
                        {
                            loginsiticsLabelShowEntity.ProShortNameIsShow = true;
                        }
                        else if (proArr[i] == "PrdCode")
                        {
                            loginsiticsLabelShowEntity.ProCodeIsShow = true;
                        }
                        else if (proArr[i] == "PrdNums")
                        {
                            loginsiticsLabelShowEntity.ProNumsIsShow = true;
                        }
                        else if (proArr[i] == "SellProperty")
                        {
                            loginsiticsLabelShowEntity.ProSellPropertyIsShow = true;
                        }
                        else if (proArr[i] == "Nums")
                        {
                            loginsiticsLabelShowEntity.Nums = true;
                        }
                        else if (proArr[i] == "BillNum")
                        {
                            loginsiticsLabelShowEntity.BillNum = true;
                        }
                        else if (proArr[i] == "BuyerNickname")
                        {
                            loginsiticsLabelShowEntity.BuyerNickname = true;
                        }
                        else if (proArr[i] == "ShopName")
                        {
                            loginsiticsLabelShowEntity.ShopName = true;
                        }
                        else if (proArr[i] == "BuyerMessage")
                        {
                            loginsiticsLabelShowEntity.BuyerMessage = true;
                        }
                        else if (proArr[i] == "SalerMessage")
                        {
                            loginsiticsLabelShowEntity.SalerMessage = true;
                        }
                    }
                    // A string without ';' leaves both custom entities with whatever flags a new
                    // instance has.
                    if (dzmdArr.Length > 1)
                    {
                        string[] proArr2 = dzmdArr[1].Split(',');
                        for (int i = 0; i < proArr2.Length; i++)
                        {
                            if (proArr2[i] == "PrdName")
                            {
                                labelEntity.ProNameIsShow = true;
                            }
                            else if (proArr2[i] == "PrdShortName")
                            {
                                labelEntity.ProShortNameIsShow = true;
                            }
                            else if (proArr2[i] == "PrdCode")
                            {
                                labelEntity.ProCodeIsShow = true;
                            }
                            else if (proArr2[i] == "PrdNums")
                            {
                                labelEntity.ProNumsIsShow = true;
                            }
                            else if (proArr2[i] == "SellProperty")
                            {
                                labelEntity.ProSellPropertyIsShow = true;
                            }
                            else if (proArr2[i] == "Nums")
                            {
                                labelEntity.Nums = true;
                            }
                            else if (proArr2[i] == "BillNum")
                            {
                                labelEntity.BillNum = true;
                            }
                            else if (proArr2[i] == "BuyerNickname")
                            {
                                labelEntity.BuyerNickname = true;
                            }
                            else if (proArr2[i] == "ShopName")
                            {
                                labelEntity.ShopName = true;
                            }
                            else if (proArr2[i] == "BuyerMessage")
                            {
                                labelEntity.BuyerMessage = true;
                            }
                            else if (proArr2[i] == "SalerMessage")
                            {
                                labelEntity.SalerMessage = true;
                            }
                        }

                        // A missing third group yields an empty token list, so labelEntity2 keeps
                        // the flags of a new instance.
                        string[] proArr3 = dzmdArr.Length > 2 ? dzmdArr[2].Split(',') : new string[0];
                        for (int i = 0; i < proArr3.Length; i++)
                        {
                            if (proArr3[i] == "PrdName")
                            {
                                labelEntity2.ProNameIsShow = true;
                            }
                            else if (proArr3[i] == "PrdShortName")
                            {
                                labelEntity2.ProShortNameIsShow = true;
                            }
                            else if (proArr3[i] == "PrdCode")
                            {
                                labelEntity2.ProCodeIsShow = true;
                            }
                            else if (proArr3[i] == "PrdNums")
                            {
                                labelEntity2.ProNumsIsShow = true;
                            }
                            else if (proArr3[i] == "SellProperty")
                            {
                                labelEntity2.ProSellPropertyIsShow = true;
                            }
                            else if (proArr3[i] == "Nums")
                            {
                                labelEntity2.Nums = true;
                            }
                            else if (proArr3[i] == "BillNum")
                            {
                                labelEntity2.BillNum = true;
                            }
                            else if (proArr3[i] == "BuyerNickname")
                            {
                                labelEntity2.BuyerNickname = true;
                            }
                            else if (proArr3[i] == "ShopName")
                            {
                                labelEntity2.ShopName = true;
                            }
                            else if (proArr3[i] == "BuyerMessage")
                            {
                                labelEntity2.BuyerMessage = true;
                            }
                            else if (proArr3[i] == "SalerMessage")
                            {
                                labelEntity2.SalerMessage = true;
                            }
                        }
                    }

                    #endregion
                    
                    // AssignRowData runs first and writes billId, the addresses and the itemInfo
                    // text from the default entity; the two custom calls after it only append to
                    // their own proInfo column.
                    AssignRowData(dataRow, dicPrintNoAndOrderList[str], loginsiticsLabelShowEntity, shipTemp.IsDzmd);
                    if (labelEntity != null)
                    {
                        AssignRowDataCustom(dataRow, dicPrintNoAndOrderList[str], labelEntity, shipTemp.IsDzmd,"proInfo1");
                    }
                    if (labelEntity2 != null)
                    {
                        AssignRowDataCustom(dataRow, dicPrintNoAndOrderList[str], labelEntity2, shipTemp.IsDzmd,"proInfo2");
                    }
                }
            }
            // Runs after all rows exist because it writes the static texts onto each row already
            // in the table; it returns the same table instance it was given.
            logisticsPrint = this.GetLogisticsPrintData(logisticsPrint, shipTemp.Id);
            return logisticsPrint;
        }
        /// <summary>
        /// 获取列表数
        /// </summary>
        /// <returns></returns>
        private DataTable GetLogisticsPrintDatatable()
        {
            // Every column is created by name only, so each gets the DataColumn default type,
            // string, and numbers such as billId and itemNums are stored as text.
            return new DataTable
            {
                Columns = 
				{
					"receiverName",
					"receiverAddress",
					"receiverCompanyName",
					"receiverPhone",
					"receiverMobile",
					"receiverZip",
					"receiverCity",
					"buyerAccount",
					"buyerCustom1",
					"buyerCustom2",
					"buyerCustom3",
					"senderName",
					"senderPhone",
					"senderMobile",
					"senderCompanyName",
					"senderAddress",
					"senderZip",
					"startCity",
					"sendDate",
					"senderSingner",
					"salerCustom1",
					"salerCustom2",
					"salerCustom3",
					"staticInfo1",
					"staticInfo2",
					"staticInfo3",
					"salerMemo",
					"buyerMemo",
					"notepad",
					"billId",
					"billNo",
					"itemInfo",
					"receiverProCityCounty",
					"receiverCityCounty",
					"receiverProvince",
					"receiverCounty",
					"logisticsNo",
					"sellShopName",
					"insuredAmount",
					"weight",
					"prepareInfo",
					"HTKYServiceType",
					"HTKYDestAddress",
					"startStation",
					"endStation",
					"deliveryTime",
					"buyerShopName",
					"STODesteAddress",
					"SFPromptArea",
					"SFServiceTypeE",
					"SFSendTime",
					"cityCode",
					"reCityCode",
					"SFServiceTypeC",
					"monthAccount",
					"itemPrice",
					"cardNumber",
					"acceptingUnit",
					"acceptingDate",
					"itemNums",
					"UCCode",
					"ShortAddress",
					"ZTOSiteName",
					"HTKYSorting",
					"Payment",
					"PPCOD",
                    "proInfo1",
                    "proInfo2",
					"PackageCenterCode",
					"PackageCenterName",
					"packCenterCode",
					"serviceName",
					"serviceContent",
					"printTime",
                    "Photo"
				}
            };
        }
        /// <summary>
        /// 设置商品中商家自定义商品数据
        /// </summary>
        /// <param name="logisticsPrintRow"></param>
        /// <param name="orderList"></param>
        private void AssignRowDataCustom(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO,bool isDzmd,string NameStr)
        {
            int itemNums = 0;
            string orderCodes = string.Empty;
            // Text from all of the key's orders accumulates in the single NameStr cell, so each
            // Trim('/') below acts on the whole cell and only strips slashes at its very start and
            // end.
            foreach (Bill_order bill in orderList)
            {
                itemNums = 0;
                orderCodes = orderCodes + bill.Ordercode + ",";

                // Products are fetched per order. A null list skips the order entirely, including
                // its messages and closing line break, while an empty list still adds them.
                IList<Bill_orderProduct> orderGoods = _ordersPrintDao.GetBillOrderProducts(bill.Id);
                if (orderGoods != null)
                {

                    // With IsDzmd set, a header line of order code, buyer nick and shop name, each
                    // followed by '/', comes before the product lines. The line is closed only if
                    // at least one of those three flags is on.
                    if (isDzmd)
                    {
                        #region 电子面单
                        if (showDTO.BillNum && !string.IsNullOrEmpty(bill.Ordercode))
                        {
                            logisticsPrintRow[NameStr] += bill.Ordercode + "/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(bill.Buyernick))
                        {
                            logisticsPrintRow[NameStr] += bill.Buyernick + "/";
                        }
                        if (showDTO.ShopName)
                        {
                            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(bill.Shopid);
                            if (!string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow[NameStr] += shop.Name + "/";
                            }
                        }
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            // Drops the slash after the last header part and ends the line, so
                            // "A1/tom/" becomes "A1/tom" plus a newline.
                            logisticsPrintRow[NameStr] = Convert.ToString(logisticsPrintRow[NameStr]).Trim('/') + Environment.NewLine;
                        }
                        #endregion
                    }
                    // Unlike AssignRowData, every product is listed here, with no refund or state
                    // filter.
                    foreach (Bill_orderProduct bill_product in orderGoods)
                    {

                        if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(bill_product.Productname))
                        {
                            logisticsPrintRow[NameStr] += DataConvert.ToString(bill_product.Productname) + "/";
                        }
                        // With IsDzmd the short title is its own '/'-separated part; without it
                        // the title is written further down together with the piece count.
                        if (isDzmd && showDTO.ProShortNameIsShow)
                        {
                            #region 商品简称
                            string onlinekey = bill_product.Productonlinekey;
                            string shortname = _ordersPrintDao.GetShortTitleByOnlineKey(onlinekey);
                            if (!string.IsNullOrEmpty(shortname))
                            {
                                logisticsPrintRow[NameStr] += shortname + "/";
                            }
                            #endregion
                        }
                        #region 商家编码
                        // The SKU-level merchant code wins. The product-level code is used only
                        // when the SKU code is null or empty, and nothing is written when both
                        // are.
                        if (showDTO.ProCodeIsShow)
                        {
                            string proCode = bill_product.Skuoutercode;
                            if (string.IsNullOrEmpty(proCode))//如果规格商家编码为空，取商品商家编码
                            {
                                proCode = bill_product.Outercode;
                            }
                            if (!string.IsNullOrEmpty(proCode))
                            {
                                logisticsPrintRow[NameStr] += proCode + "/";
                            }
                        }
                        #endregion
                        if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(bill_product.Productsellproperty))
                        {
                            logisticsPrintRow[NameStr] += bill_product.Productsellproperty + "/";
                        }
                        if (showDTO.ProNumsIsShow)
                        {
                            // Counted only while ProNumsIsShow is on, so the order's total line
                            // below depends on the same flag.
                            itemNums += DataConvert.ToInt(bill_product.Nums);
                        }
                        // Without IsDzmd the short title is followed by the count: title "Tea"
                        // with Nums 2 gives "Tea(2件)/". An empty title still leaves "(2件)/".
                        if (!isDzmd)//电子面单是最后输入商品件数   添加在此
                        {
                            if (showDTO.ProShortNameIsShow)
                            {
                                string onlinekey = bill_product.Productonlinekey;
                                string shortname = _ordersPrintDao.GetShortTitleByOnlineKey(onlinekey);
                                logisticsPrintRow[NameStr] += shortname + "(" + bill_product.Nums + "件)/";
                            }
                        }
                        else //电子面单单独打印商品件数
                        {
                            // With IsDzmd the count is a part of its own, controlled by the Nums
                            // flag instead of the short-name flag.
                            if (showDTO.Nums)
                            {
                                logisticsPrintRow[NameStr] += "(" + bill_product.Nums + "件)/";
                            }
                        }
                        // Each product closes its line once the cell holds any text. Because the
                        // cell keeps earlier lines, a product that added nothing still adds an
                        // empty line after the first text appears.
                        if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                        {
                            logisticsPrintRow[NameStr] = Convert.ToString(logisticsPrintRow[NameStr]).Trim('/') + Environment.NewLine;
                        }
                    }
                    // Unlike the default column, this total is added once for each order, and
                    // itemNums is reset for each order, so each total line is that order's own.
                    if (showDTO.ProNumsIsShow && itemNums > 0)
                    {
                        // For one order with product "Tea", PrdName and PrdNums on, and Nums 2,
                        // the cell now reads "Tea", a newline, then "总计：2件".
                        logisticsPrintRow[NameStr] += "总计：" + itemNums + "件";

                    }
                    if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                    {
                        logisticsPrintRow[NameStr] = Convert.ToString(logisticsPrintRow[NameStr]).Trim('/') + Environment.NewLine;
                    }
                    // Messages follow the product lines. The buyer message ends in '/' so the
                    // seller remark joins it on the same line, and the final Trim strips that '/'
                    // when no remark text follows.
                    if (showDTO.BuyerMessage && !string.IsNullOrEmpty(bill.Buyermessage))
                    {
                        logisticsPrintRow[NameStr] += bill.Buyermessage + "/";
                    }

                    if (showDTO.SalerMessage)
                    {
                        // Appended without an empty check; a null remark concatenates as nothing.
                        logisticsPrintRow[NameStr] += bill.Orderremark;
                    }
                    // Always runs for an order with a product list, so each such order ends with a
                    // line break even when it added no text.
                    logisticsPrintRow[NameStr] = Convert.ToString(logisticsPrintRow[NameStr]).Trim('/') + Environment.NewLine;
                }
            }
        }
        /// <summary>
        /// 赋值默认标签数据
        /// </summary>
        /// <param name="logisticsPrintRow"></param>
        /// <param name="orderList"></param>
        private void AssignRowData(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd)
        {
            // The list must hold at least one order. The first order alone supplies the receiver,
            // sender, memo and carrier columns, while only itemInfo, billNo and itemNums draw on
            // every order in the list.
            Bill_order firstOrder = orderList[0];
            logisticsPrintRow["billId"] = firstOrder.Id;

            #region 收货地址
            logisticsPrintRow["receiverName"] = firstOrder.Receivername;
            // The district is prefixed only when the street address does not already start with
            // it: district "X区" with street "Y路1号" gives "X区Y路1号", and "X区Y路1号" stays as it is. A
            // null district counts as empty, which matches at index 0, so the street is then used
            // alone.
            if (firstOrder.Receiverstreetaddress.Contains(firstOrder.Receiverdistrict ?? string.Empty)
                && firstOrder.Receiverstreetaddress.IndexOf(firstOrder.Receiverdistrict ?? string.Empty) == 0)
            {//收货地址是否包含所在区域信息
                logisticsPrintRow["receiverAddress"] = firstOrder.Receiverstreetaddress;
            }
            else
            {
                logisticsPrintRow["receiverAddress"] = firstOrder.Receiverdistrict + firstOrder.Receiverstreetaddress;
            }
            logisticsPrintRow["receiverPhone"] = firstOrder.Receiverphone;
            // Falls back to the receiver's phone when the mobile number is null or empty.
            logisticsPrintRow["receiverMobile"] = !string.IsNullOrEmpty(firstOrder.Receivermobile) ? firstOrder.Receivermobile : firstOrder.Receiverphone;
            logisticsPrintRow["receiverZip"] = firstOrder.Receiverzip;
            logisticsPrintRow["receiverCompanyName"] = "";


            string cityName = firstOrder.Receiverdistrict;
            string proCityName = string.Empty;
            string disName = string.Empty;
            int cityId = 0;
            string proName = "";
            // The district record supplies its Parent text and District name. When it has a
            // positive Parentid, that parent record is fetched and its own Parent text becomes the
            // province. Without a district record all three stay empty, and receiverCity falls
            // back to the order's Receiverdistrict text.
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict mode = ToolServer.BaseData.GetDistrictById(firstOrder.Receiverdistrictid);
            if (mode != null)
            {
                proCityName = mode.Parent;
                disName = mode.District;
                cityId = mode.Parentid;
                if (cityId > 0)
                {
                    mode = ToolServer.BaseData.GetDistrictById(cityId);
                    proName = mode.Parent;
                }
            }
            if (string.IsNullOrEmpty(proCityName))
            {
                proCityName = cityName;
            }
            logisticsPrintRow["receiverCity"] = proCityName;//取上级地址信息
            logisticsPrintRow["receiverProCityCounty"] = cityName;
            // Joins the two parts with no separator, so "A" and "B" give "AB".
            logisticsPrintRow["receiverCityCounty"] = proCityName + disName;
            logisticsPrintRow["receiverCounty"] = disName;
            logisticsPrintRow["receiverProvince"] = proName;
            #endregion

            logisticsPrintRow["buyerAccount"] = firstOrder.Buyeraccount;
            // On a new row the cell is DBNull, whose ToString is empty, so in effect this copies
            // the order's value.
            logisticsPrintRow["buyerCustom1"] = logisticsPrintRow["buyerCustom1"]?.ToString() + firstOrder.Buyercustom1;
            logisticsPrintRow["buyerCustom2"] = logisticsPrintRow["buyerCustom2"]?.ToString() + firstOrder.Buyercustom2;
            logisticsPrintRow["buyerCustom3"] = logisticsPrintRow["buyerCustom3"]?.ToString() + firstOrder.Buyercustom3;

            #region 发件人
            // Sender data comes from the first order's delivery address. Without a record, every
            // sender and seller-custom column is set to an empty string rather than left DBNull.
            Bill_deliveryAddress bill_DeliveryAddress = _ordersPrintDao.GetDeliveryAddress(firstOrder.Deliveryaddressid);
            if (bill_DeliveryAddress != null)
            {
                logisticsPrintRow["senderName"] = bill_DeliveryAddress.Contact;
                logisticsPrintRow["senderPhone"] = bill_DeliveryAddress.Telephone;
                logisticsPrintRow["senderMobile"] = bill_DeliveryAddress.Mobile;
                logisticsPrintRow["senderCompanyName"] = bill_DeliveryAddress.Companyname;
                // Province, city and district are trimmed and joined directly, and a single space
                // separates them from the street address.
                logisticsPrintRow["senderAddress"] = bill_DeliveryAddress.Province.Trim() + bill_DeliveryAddress.City.Trim() + bill_DeliveryAddress.District.Trim() 
                    + " " + bill_DeliveryAddress.Streetaddress;
                logisticsPrintRow["senderZip"] = bill_DeliveryAddress.Zip;
                logisticsPrintRow["startCity"] = bill_DeliveryAddress.City;       
                logisticsPrintRow["senderSingner"] = bill_DeliveryAddress.Companyname;										 
                logisticsPrintRow["salerCustom1"] = bill_DeliveryAddress.Custom1;
                logisticsPrintRow["salerCustom2"] = bill_DeliveryAddress.Custom2;
                logisticsPrintRow["salerCustom3"] = bill_DeliveryAddress.Custom3;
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
            #endregion

            // Taken when the row is built, in the current culture's default format. printTime
            // below instead uses the order's own print time with a fixed pattern.
            logisticsPrintRow["sendDate"] = DateTime.Now.ToString();
            // These memo columns carry the first order's texts only; itemInfo below collects the
            // messages of every order.
            logisticsPrintRow["buyerMemo"] = firstOrder.Buyermessage;
            logisticsPrintRow["salerMemo"] = firstOrder.Orderremark;
            logisticsPrintRow["notepad"] = firstOrder.Buyermessage;

            int itemNums = 0;
            string orderCodes = string.Empty;
            // Every order's code goes into orderCodes: "A1" and "A2" give "A1,A2,", which becomes
            // billNo "A1,A2" once the trailing comma is trimmed.
            foreach (Bill_order bill in orderList)
            {
                orderCodes = orderCodes + bill.Ordercode + ",";

                IList<Bill_orderProduct> orderGoods = _ordersPrintDao.GetBillOrderProducts(bill.Id);
                if (orderGoods != null)
                {
                    // Writes the same header line as in AssignRowDataCustom, here into itemInfo.
                    if (isDzmd)
                    {
                        #region 电子面单
                        if (showDTO.BillNum && !string.IsNullOrEmpty(bill.Ordercode))
                        {
                            logisticsPrintRow["itemInfo"] += bill.Ordercode + "/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(bill.Buyernick))
                        {
                            logisticsPrintRow["itemInfo"] += bill.Buyernick + "/";
                        }
                        if (showDTO.ShopName)
                        {
                            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(bill.Shopid);
                            if (!string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow["itemInfo"] += shop.Name + "/";
                            }
                        }
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            logisticsPrintRow["itemInfo"] = Convert.ToString(logisticsPrintRow["itemInfo"]).Trim('/') + Environment.NewLine;
                        }
                       
                        #endregion
                    }
                    foreach (Bill_orderProduct bill_product in orderGoods)
                    {
                        // A product is listed only when Refundstate is below zero or equals 5. It
                        // is still skipped when its order's State is 1 and its Productstate is 4.
                        // A skipped product adds no text, no count and no photo.
                        if (bill_product.Refundstate < 0 || bill_product.Refundstate == 5)
                        {
                            if (bill.State == 1 && bill_product.Productstate == 4)
                            {

                            }
                            else
                            {
                                if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(bill_product.Productname))
                                {
                                    logisticsPrintRow["itemInfo"] += DataConvert.ToString(bill_product.Productname) + "/";
                                }
                                // Unlike AssignRowDataCustom, the short title is added here as its
                                // own part whether or not IsDzmd is set.
                                if (showDTO.ProShortNameIsShow)
                                {
                                    #region 商品简称
                                    string onlinekey = bill_product.Productonlinekey;
                                    string shortname = _ordersPrintDao.GetShortTitleByOnlineKey(onlinekey);
                                    if(!string.IsNullOrEmpty(shortname))
                                    {
                                        logisticsPrintRow["itemInfo"] += shortname + "/";
                                    }
                                    #endregion
                                }
                                if (showDTO.ProCodeIsShow)
                                {
                                    #region  商家编码
                                    string proCode = bill_product.Skuoutercode;
                                    if (string.IsNullOrEmpty(proCode))//如果规格商家编码为空，取商品商家编码
                                    {
                                        proCode = bill_product.Outercode;
                                    }
                                    if (!string.IsNullOrEmpty(proCode))
                                    {
                                        logisticsPrintRow["itemInfo"] += proCode + "/";
                                    }
                                    #endregion
                                }
                                if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(bill_product.Productsellproperty))
                                {
                                    logisticsPrintRow["itemInfo"] += bill_product.Productsellproperty + "/";
                                }

                                // Every listed product is counted regardless of ProNumsIsShow, so
                                // the itemNums column is filled even when the total line is
                                // hidden. Listed products with Nums 2 and 3 across two orders give
                                // itemNums 5 and, with ProNumsIsShow on, the line "总计：5件".
                                itemNums = itemNums + DataConvert.ToInt(bill_product.Nums);

                                // Unlike the custom columns, the per-product count here depends
                                // only on the Nums flag, not on IsDzmd.
                                if (showDTO.Nums)
                                {
                                    logisticsPrintRow["itemInfo"] += "(" + bill_product.Nums + "件)/";
                                }

                                if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
                                {
                                    logisticsPrintRow["itemInfo"] = Convert.ToString(logisticsPrintRow["itemInfo"]).Trim('/') + Environment.NewLine;
                                }
                                // The Photo column is overwritten by each listed product, so the
                                // row keeps the last listed product's photo, with an https address
                                // rewritten to http.
                                if (bill_product.Photo.StartsWith("https"))
                                {
                                    logisticsPrintRow["Photo"] = bill_product.Photo.Replace("https", "http");
                                }
                                else
                                {
                                    logisticsPrintRow["Photo"] = bill_product.Photo;
                                }
                            }
                        }
                    }
                }
            }
            // True whenever the list holds an order, since every order adds at least a comma.
            if (!string.IsNullOrEmpty(orderCodes)) logisticsPrintRow["billNo"] = orderCodes.Trim(',');
            // One total for the whole key, unlike the per-order totals in the custom columns.
            if (showDTO.ProNumsIsShow && itemNums > 0)
            {
                logisticsPrintRow["itemInfo"] += "总计：" + itemNums + "件";
            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
            {
                logisticsPrintRow["itemInfo"] = Convert.ToString(logisticsPrintRow["itemInfo"]).Trim('/') + Environment.NewLine;
            }
            // The buyer messages of all orders are joined with ';' on one line.
            foreach (Bill_order bill in orderList)
            {
                if (showDTO.BuyerMessage && !string.IsNullOrEmpty(bill.Buyermessage) && !string.IsNullOrEmpty(bill.Buyermessage))
                {
                    logisticsPrintRow["itemInfo"] += bill.Buyermessage + ";";
                }
            }
            // After the last ';' is trimmed, a '/' separates the buyer messages from the seller
            // remarks, so "m1;m2;" becomes "m1;m2/".
            logisticsPrintRow["itemInfo"] = Convert.ToString(logisticsPrintRow["itemInfo"]).Trim(';') + "/";

            foreach (Bill_order bill in orderList)
            {
                // Each remark is followed by ';' even when it is null. With SalerMessage on and
                // remarks "r1" and null, the text gains "r1;;", which the Trim below reduces to
                // "r1".
                if (showDTO.SalerMessage)
                {
                    logisticsPrintRow["itemInfo"] += bill.Orderremark + ";";
                }
            }
            logisticsPrintRow["itemInfo"] = Convert.ToString(logisticsPrintRow["itemInfo"]).Trim(';');
            // Strips the '/' added above when no remark followed it, then ends the cell with a
            // line break. With no messages at all, the cell just gains one more line break.
            logisticsPrintRow["itemInfo"] = Convert.ToString(logisticsPrintRow["itemInfo"]).Trim('/') + Environment.NewLine;

            #region 相关属性
            
            // The carrier-specific columns are copied as they are from the first order.
            logisticsPrintRow["logisticsNo"] = firstOrder.Logisticsno;
            logisticsPrintRow["sellShopName"] = firstOrder.SellShopName;
            logisticsPrintRow["insuredAmount"] = firstOrder.InsuredAmount;
            logisticsPrintRow["weight"] = firstOrder.Weight;
            logisticsPrintRow["HTKYServiceType"] = firstOrder.HTKYServiceType;              
            logisticsPrintRow["HTKYDestAddress"] = firstOrder.HTKYDestAddress;           
            logisticsPrintRow["startStation"] = firstOrder.StartStation;
            logisticsPrintRow["endStation"] = firstOrder.EndStation;
            logisticsPrintRow["deliveryTime"] = firstOrder.DeliveryTime;
            logisticsPrintRow["STODesteAddress"] = firstOrder.STODesteAddress;
            logisticsPrintRow["SFPromptArea"] = firstOrder.SFPromptArea;
            logisticsPrintRow["SFServiceTypeE"] = firstOrder.SFServiceTypeE;
            logisticsPrintRow["SFSendTime"] = firstOrder.SFSendTime;
            logisticsPrintRow["cityCode"] = firstOrder.CityCode;
            logisticsPrintRow["reCityCode"] = firstOrder.ReCityCode;
            logisticsPrintRow["SFServiceTypeC"] = firstOrder.SFServiceTypeC;
            logisticsPrintRow["monthAccount"] = firstOrder.MonthAccount;
            logisticsPrintRow["itemPrice"] = firstOrder.ItemPrice;
            logisticsPrintRow["cardNumber"] = firstOrder.CardNumber;
            logisticsPrintRow["acceptingUnit"] = firstOrder.AcceptingUnit;
            logisticsPrintRow["acceptingDate"] = firstOrder.AcceptingDate;
            logisticsPrintRow["itemNums"] = itemNums;

            // UCCode and HTKYSorting are fixed literals, the same on every row.
            logisticsPrintRow["UCCode"] = "http://www.uc56.com/";
            logisticsPrintRow["ZTOSiteName"] = firstOrder.ZTOSiteName;
            logisticsPrintRow["HTKYSorting"] = "B01";

            // ShortAddress is followed by RouteCode when the order has one, and by
            // KcSaleCheckInCode otherwise.
            if (string.IsNullOrEmpty(firstOrder.RouteCode))
            {
                logisticsPrintRow["ShortAddress"] = firstOrder.ShortAddress + firstOrder.KcSaleCheckInCode;
            }
            else
            {
                logisticsPrintRow["ShortAddress"] = firstOrder.ShortAddress + firstOrder.RouteCode;//使用配送路线
            }
            // Prefixes the '￥' sign to the default string form of Payment.
            logisticsPrintRow["Payment"] = "￥" + firstOrder.Payment;
            logisticsPrintRow["PPCOD"] = firstOrder.PPCod;
            // KcSaleCheckCode is split on ','. The first part overwrites the order's
            // PackageCenterCode and the second its PackageCenterName, so "C1,Center" gives code C1
            // and name Center, while "C1" alone leaves the order's existing name. This changes the
            // order object itself, not only the row.
            if (!string.IsNullOrEmpty(firstOrder.KcSaleCheckCode))
            {
                string[] kcSaleCheckArr = firstOrder.KcSaleCheckCode.Split(',');
                if (kcSaleCheckArr.Length > 0) firstOrder.PackageCenterCode = kcSaleCheckArr[0];
                if (kcSaleCheckArr.Length >= 2) firstOrder.PackageCenterName = kcSaleCheckArr[1];
            }
            
            logisticsPrintRow["PackageCenterCode"] = firstOrder.PackageCenterCode;
            logisticsPrintRow["PackageCenterName"] = firstOrder.PackageCenterName;
            // Repeats PackageCenterCode under a second column name.
            logisticsPrintRow["packCenterCode"] = firstOrder.PackageCenterCode;
            // Uses a fixed year-month-day, 24-hour time pattern.
            logisticsPrintRow["printTime"] = firstOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");

            #endregion
        }
        /// <summary>
        /// 处理打印列表基本属性
        /// </summary>
        /// <param name="logistintPrintData"></param>
        /// <returns></returns>
        private DataTable GetLogisticsPrintData(DataTable logistintPrintData, int shipTemplateId)
        {
            // Labels named 直接打印1 to 直接打印3 supply their Remark text, and all other labels are
            // ignored. When several labels share a name, the last one read wins.
            IList<Sys_shipTemplateLable> staticInfos = _ordersPrintDao.GetTemplateStaticInfos(shipTemplateId);
            // With no labels, the staticInfo columns stay DBNull on every row.
            if (staticInfos != null && staticInfos.Count > 0)
            {
                string directPrintStatic1 = string.Empty;
                string directPrintStatic2 = string.Empty;
                string directPrintStatic3 = string.Empty;
                foreach (Sys_shipTemplateLable item in staticInfos)
                {
                    if (item.Name == "直接打印1")
                    {
                        directPrintStatic1 = item.Remark;
                    }
                    else if (item.Name == "直接打印2")
                    {
                        directPrintStatic2 = item.Remark;
                    }
                    else if (item.Name == "直接打印3")
                    {
                        directPrintStatic3 = item.Remark;
                    }
                }
                // The same three texts go onto every row, since they come from the template rather
                // than from any order.
                foreach (DataRow row in logistintPrintData.Rows)
                {
                    row["staticInfo1"] = directPrintStatic1;
                    row["staticInfo2"] = directPrintStatic2;
                    row["staticInfo3"] = directPrintStatic3;
                }
            }
            return logistintPrintData;
        }
        #endregion

        #region 打印相关
        /// <summary>
        /// 直接打印
        /// </summary>
        /// <param name="printName"></param>
        /// <param name="shipTemp"></param>
        public void Print(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            // The .grf file is looked up by ShipTemplateName in the application's report folder.
            // If it is missing, only a log entry is written and nothing is printed.
            string ReportPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + shipTemp.ShipTemplateName + ".grf";
            if (File.Exists(ReportPath))
            {
                Report.LoadFromFile(ReportPath);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }

            // The orientation comes from the user's LogisticsPrint settings. Only the two exact
            // enum names change it; an empty or other value leaves the orientation the template
            // file loaded with.
            string sPaperOrientation = ToolServer.ConfigData.GetUserConfig("NetShopClient", "LogisticsPrint", "PrinterPaperOrientation");
            if (!string.IsNullOrEmpty(sPaperOrientation))
            {
                if (sPaperOrientation == "grpoLandscape")
                {
                    Report.Printer.PaperOrientation = grproLib.GRPaperOrientation.grpoLandscape;
                }
                else if (sPaperOrientation == "grpoPortrait")
                {
                    Report.Printer.PaperOrientation = grproLib.GRPaperOrientation.grpoPortrait;
                }
            }

            Report.Printer.PrinterName = printName;
            Report.Printer.PaperSize = DataConvert.ToShort("256");
            // Template sizes and offsets are divided by 10 before use, so a Height of 1500 gives a
            // paper length of 150 and a LeftOffSet of 20 gives an X offset of 2.
            Report.Printer.PaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.Printer.PaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.Printer.PrintOffsetX = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.Printer.PrintOffsetY = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            // Printing starts only after the template is loaded and every printer setting above is
            // applied.
            Report.Print(false);
        }
        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="printName"></param>
        /// <param name="shipTemp"></param>
        public void PrintView(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            // Uses the same template lookup and missing-file handling as Print.
            string ReportPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + shipTemp.ShipTemplateName + ".grf";
            if (File.Exists(ReportPath))
            {
                Report.LoadFromFile(ReportPath);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // The preview sets the design paper size and margins rather than printer offsets, with
            // the same divide-by-10 scaling, and does not read the orientation setting.
            Report.DesignPaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;//预览长度
            Report.DesignPaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.DesignPaperSize = DataConvert.ToShort("256");
            Report.DesignLeftMargin = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.DesignTopMargin = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            // printName is set to the same LogisticsPrint name that Print uses as its settings
            // key.
            ReportPrintViewer view = new ReportPrintViewer { printName = "LogisticsPrint" };
            view.AttachReport(Report);
            view.ShowDialog();
        }

        #endregion

        #region 接口方法

        /// <summary>
        /// Plain auto-property; nothing in this class reads or sets it.
        /// </summary>
        public string ToolCode { get; set; }

       
        #endregion
    }
}
