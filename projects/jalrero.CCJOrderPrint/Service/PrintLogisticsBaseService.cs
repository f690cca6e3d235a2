/*
 * Builds the data rows for courier waybill printing and drives a report engine to print or preview
 * them. ReportFetchRecord asks GetCombimeLogisticsPrintDatatable for a table with a fixed set of
 * string columns, one row per print number. AssignRowData fills each row's general fields and its
 * itemInfo text, AssignRowDataCustom fills the proInfo1 and proInfo2 texts, and
 * GetLogisticsPrintData fills the three static columns. The table's default view then goes to
 * GridReportUtil. Print and PrintView are separate entry points: each loads the template's .grf
 * file into the report, sizes the page from the template, and then either prints or opens a
 * preview dialog. Neither of them fills records itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Data;
using Renrafen.CommonUtil;
using jalrero.CCJOrderPrint.DbEntity;
using grproLib;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using System.IO;
using jalrero.CCJOrderPrint.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 订单打印基础服务类
    /// </summary>
    public class PrintLogisticsBaseService : CommonBaseService, IPrintLogisticsBaseService
    {

        //订单打印dao实例
        private IOrdersPrintDao _ordersPrintDao;

        /// <summary>
        /// The DAO is kept for the queries below and is also registered with the base service
        /// through RegisterDao.
        /// </summary>
        public PrintLogisticsBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            //设置当前服务所以操作的数据库
            this.RegisterDao(_ordersPrintDao);
        }

        /// <summary>
        /// Builds the whole print table for the given print numbers and template, then fills the
        /// report from the table's DefaultView. With no sort set, report rows follow the order in
        /// which table rows were added, which is the dictionary's key enumeration order.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            DataTable logisticsPrintData = GetCombimeLogisticsPrintDatatable(dicPrintNoAndOrderList, shipTemp);

            GridReportUtil.FillRecordToReport(Report, logisticsPrintData.DefaultView);
        }

        /// <summary>
        /// 获取物流打印项数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="shipTemp"></param>
        /// <returns></returns>
        private DataTable GetCombimeLogisticsPrintDatatable(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            // Starts from an empty table whose columns are the only names the row writers below
            // may use.
            DataTable logisticsPrintData = this.GetLogisticsPrintDatatable();
            //增加商品项文本显示

            LoginsiticsLabelShowEntity showDTO = _ordersPrintDao.LableGetShow(shipTemp.Id);
            // showDTO holds the flags for the itemInfo column and starts from what the DAO returns
            // for the template; showDTO1 and showDTO2 start blank and drive the proInfo1 and
            // proInfo2 columns.
            LoginsiticsLabelShowEntity showDTO1 = new LoginsiticsLabelShowEntity();
            LoginsiticsLabelShowEntity showDTO2 = new LoginsiticsLabelShowEntity();

            // With a null or empty dictionary no rows are added, but the static-info step still
            // runs on the empty table.
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // Each key becomes exactly one waybill row; all orders listed under a key are
                // merged onto that row.
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    // Rows.Add() with no values creates a row whose every column is DBNull;
                    // concatenating a string onto DBNull yields just that string, so the first
                    // append gives only the appended text.
                    DataRow logisticsPrintRow = logisticsPrintData.Rows.Add();
                    //模版商品信息显示配置
                    string proInfo = _ordersPrintDao.SelectDzmdPrdInfo(shipTemp.Id.ToString());
                    // The template setting holds up to three ';'-separated groups of
                    // comma-separated field names. For example,
                    // "PrdName,Nums;PrdCode;BuyerMessage" sets ProNameIsShow and Nums on showDTO,
                    // ProCodeIsShow on showDTO1 and BuyerMessage on showDTO2. The setting is
                    // re-read for every print number, and flags are only ever set to true, never
                    // cleared, on the same three objects.
                    string[] strInfo = proInfo.Split(';');
                    string[] proNameInput = strInfo[0].Split(',');

                    // Names are matched exactly and case-sensitively; unknown or empty entries,
                    // such as the one a trailing comma produces, are ignored.
                    for (int j = 0; j < proNameInput.Length; j++)
                    {
                        if (proNameInput[j] == "PrdName")
                            showDTO.ProNameIsShow = true;
                        else if (proNameInput[j] == "PrdShortName")
                            showDTO.ProShortNameIsShow = true;
                        else if (proNameInput[j] == "PrdCode")
                            showDTO.ProCodeIsShow = true;
                        else if (proNameInput[j] == "PrdNums")
                            showDTO.ProNumsIsShow = true;
                        else if (proNameInput[j] == "SellProperty")
                            showDTO.ProSellPropertyIsShow = true;
                        else if (proNameInput[j] == "Nums")
                            showDTO.Nums = true;
                        else if (proNameInput[j] == "BillNum")
                            showDTO.BillNum = true;
                        else if (proNameInput[j] == "BuyerNickname")
                            showDTO.BuyerNickname = true;
                        else if (proNameInput[j] == "ShopName")
                            showDTO.ShopName = true;
                        else if (proNameInput[j] == "BuyerMessage")
                            showDTO.BuyerMessage = true;
                        else if (proNameInput[j] == "SalerMessage")
                            showDTO.SalerMessage = true;
                    }
                    // With no ';' only the first group exists, and showDTO1 and showDTO2 keep all
                    // their flags false.
                    if (strInfo.Length > 1)
                    {
                        string[] proNameInput1 = strInfo[1].Split(',');
                        for (int j = 0; j < proNameInput1.Length; j++)
                        {
                            if (proNameInput1[j] == "PrdName")
                                showDTO1.ProNameIsShow = true;
                            else if (proNameInput1[j] == "PrdShortName")
                                showDTO1.ProShortNameIsShow = true;
                            else if (proNameInput1[j] == "PrdCode")
                                showDTO1.ProCodeIsShow = true;
                            else if (proNameInput1[j] == "PrdNums")
                                showDTO1.ProNumsIsShow = true;
                            else if (proNameInput1[j] == "SellProperty")
                                showDTO1.ProSellPropertyIsShow = true;
                            else if (proNameInput1[j] == "Nums")
                                showDTO1.Nums = true;
                            else if (proNameInput1[j] == "BillNum")
                                showDTO1.BillNum = true;
                            else if (proNameInput1[j] == "BuyerNickname")
                                showDTO1.BuyerNickname = true;
                            else if (proNameInput1[j] == "ShopName")
                                showDTO1.ShopName = true;
                            else if (proNameInput1[j] == "BuyerMessage")
                                showDTO1.BuyerMessage = true;
                            else if (proNameInput1[j] == "SalerMessage")
                                showDTO1.SalerMessage = true;
                        }
                        // With exactly two groups (one ';'), strInfo[2] does not exist and group 2
                        // is treated as empty.
                        string[] proNameInput2 = strInfo.Length > 2 ? strInfo[2].Split(',') : new string[0];
                        // Same name-to-flag mapping as for the first group, applied to showDTO2.
                        for (int j = 0; j < proNameInput2.Length; j++)
                        {
                            if (proNameInput2[j] == "PrdName")
                                showDTO2.ProNameIsShow = true;
                            else if (proNameInput2[j] == "PrdShortName")
                                showDTO2.ProShortNameIsShow = true;
                            else if (proNameInput2[j] == "PrdCode")
                                showDTO2.ProCodeIsShow = true;
                            else if (proNameInput2[j] == "PrdNums")
                                showDTO2.ProNumsIsShow = true;
                            else if (proNameInput2[j] == "SellProperty")
                                showDTO2.ProSellPropertyIsShow = true;
                            else if (proNameInput2[j] == "Nums")
                                showDTO2.Nums = true;
                            else if (proNameInput2[j] == "BillNum")
                                showDTO2.BillNum = true;
                            else if (proNameInput2[j] == "BuyerNickname")
                                showDTO2.BuyerNickname = true;
                            else if (proNameInput2[j] == "ShopName")
                                showDTO2.ShopName = true;
                            else if (proNameInput2[j] == "BuyerMessage")
                                showDTO2.BuyerMessage = true;
                            else if (proNameInput2[j] == "SalerMessage")
                                showDTO2.SalerMessage = true;
                        }
                    }
                    // AssignRowData needs the key's order list to hold at least one order, because
                    // it reads the first order for the row's general fields.
                    AssignRowData(logisticsPrintRow, dicPrintNoAndOrderList[printNo], showDTO, shipTemp.IsDzmd);
                    // Both objects are created above, so proInfo1 and proInfo2 are built for every
                    // row; with no flags set, the column still gets a line break for each order
                    // that has a product list.
                    if (showDTO1 != null)
                        AssignRowDataCustom(logisticsPrintRow, dicPrintNoAndOrderList[printNo], showDTO1, shipTemp.IsDzmd, "proInfo1");
                    if (showDTO2 != null)
                        AssignRowDataCustom(logisticsPrintRow, dicPrintNoAndOrderList[printNo], showDTO2, shipTemp.IsDzmd, "proInfo2");
                }
            }
            // Static template labels are applied last, across all rows at once.
            logisticsPrintData = this.GetLogisticsPrintData(logisticsPrintData, shipTemp.Id);

            return logisticsPrintData;
        }
        /// <summary>
        /// 创建快递单打印对应的Datatable
        /// </summary>
        /// <returns></returns>
        private DataTable GetLogisticsPrintDatatable()
        {
            // Columns are created by name only, so each is of type string and every value written
            // later, numbers included, is stored as text; writing to a name not in this list
            // throws.
            DataTable logisticsPrintData = new DataTable();
            logisticsPrintData.Columns.AddRange(new DataColumn[]{
                new DataColumn("receiverName"),
                new DataColumn("receiverAddress"),
                new DataColumn("receiverCompanyName"),
                new DataColumn("receiverPhone"),
                new DataColumn("receiverMobile"),
                new DataColumn("receiverZip"),
                new DataColumn("receiverCity"),
                new DataColumn("buyerAccount"),
                new DataColumn("buyerCustom1"),
                new DataColumn("buyerCustom2"),
                new DataColumn("buyerCustom3"),
                new DataColumn("senderName"),
                new DataColumn("senderPhone"),
                new DataColumn("senderMobile"),
                new DataColumn("senderCompanyName"),
                new DataColumn("senderAddress"),
                new DataColumn("senderZip"),
                new DataColumn("startCity"),
                new DataColumn("sendDate"),
                new DataColumn("senderSingner"),
                new DataColumn("salerCustom1"),
                new DataColumn("salerCustom2"),
                new DataColumn("salerCustom3"),
                new DataColumn("staticInfo1"),
                new DataColumn("staticInfo2"),
                new DataColumn("staticInfo3"),
                new DataColumn("salerMemo"),
                new DataColumn("buyerMemo"),
                new DataColumn("notepad"),
                new DataColumn("billId"),
                new DataColumn("billNo"),
                new DataColumn("itemInfo"),
                new DataColumn("receiverProCityCounty"),
                new DataColumn("receiverCityCounty"),
                new DataColumn("receiverProvince"),
                new DataColumn("receiverCounty"),
                new DataColumn("logisticsNo"),
                new DataColumn("sellShopName"),
                new DataColumn("insuredAmount"),
                new DataColumn("weight"),
                new DataColumn("prepareInfo"),
                new DataColumn("HTKYServiceType"),
                new DataColumn("HTKYDestAddress"),
                new DataColumn("startStation"),
                new DataColumn("endStation"),
                new DataColumn("deliveryTime"),
                new DataColumn("buyerShopName"),
                new DataColumn("STODesteAddress"),
                new DataColumn("SFPromptArea"),
                new DataColumn("SFServiceTypeE"),
                new DataColumn("SFSendTime"),
                new DataColumn("cityCode"),
                new DataColumn("reCityCode"),
                new DataColumn("SFServiceTypeC"),
                new DataColumn("monthAccount"),
                new DataColumn("itemPrice"),
                new DataColumn("cardNumber"),
                new DataColumn("acceptingUnit"),
                new DataColumn("acceptingDate"),
                new DataColumn("itemNums"),
                new DataColumn("UCCode"),
                new DataColumn("ShortAddress"),
                new DataColumn("ZTOSiteName"),
                new DataColumn("HTKYSorting"),
                new DataColumn("Payment"),
                new DataColumn("PPCOD"),
                new DataColumn("proInfo1"),
                new DataColumn("proInfo2"),
                new DataColumn("PackageCenterCode"),
                new DataColumn("PackageCenterName"),
                new DataColumn("packCenterCode")
            });
            return logisticsPrintData;
        }

        /// <summary>
        /// Appends one text block per order into the column named by NameStr, using the flags in
        /// showDTO; unlike AssignRowData it writes only this one column.
        /// </summary>
        private void AssignRowDataCustom(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd, string NameStr)
        {
            // nums is reset for each order below, so the 总计 total printed for an order counts only
            // that order's products.
            int nums = 0;
            string billnoCom = string.Empty;
            foreach (Bill_order order in orderList)
            {
                nums = 0;
                billnoCom = billnoCom + order.Ordercode + ",";
                //订单商品
                IList<Bill_orderProduct> orderProducts = _ordersPrintDao.GetBillOrderProducts(order.Id);

                // An order whose product list comes back null adds nothing to the column, not even
                // its messages.
                if (orderProducts != null)
                {
                    // In the isDzmd layout each order opens with a header line of order code,
                    // buyer nick and shop name joined by '/'.
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(order.Ordercode))
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order.Ordercode + "/";
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(order.Buyernick))
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order.Buyernick + "/";
                        if (showDTO.ShopName)
                        {
                            // The shop is looked up once per order, and only when ShopName is set.
                            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                            if (!string.IsNullOrEmpty(shop.Name))
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shop.Name + "/";
                        }
                        // Trim('/') drops the separator after the last header item, e.g.
                        // "C001/tom/" becomes "C001/tom" plus a line break; it runs on the whole
                        // accumulated text, so it would also strip a leading '/'.
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                    }
                    //商品数量
                    //商品简称
                    foreach (Bill_orderProduct orderProduct in orderProducts)
                    {
                        // Products pass when Refundstate is negative or equals 5; AssignRowData
                        // accepts only negative values, so a product in state 5 can appear here
                        // but not in itemInfo.
                        if (orderProduct.Refundstate < 0 || orderProduct.Refundstate == 5)//没有申请退款的商品
                        {
                            //过滤子商品
                            if (orderProduct.Productstate != 4)
                            {
                                // Each enabled part is appended with a trailing '/', and the
                                // product line is closed after its last part.
                                if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderProduct.Productname))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + DataConvert.ToString(orderProduct.Productname) + "/";
                                }
                                // In the isDzmd layout the short title is a part of its own;
                                // outside it, the short title is printed further down together
                                // with the quantity.
                                if (isDzmd && showDTO.ProShortNameIsShow)
                                {
                                    string shortTitle = orderProduct.Shorttitle;
                                    if (!string.IsNullOrEmpty(shortTitle))
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shortTitle + "/";
                                }
                                if (showDTO.ProCodeIsShow)
                                {
                                    // The SKU outer code is preferred and the product outer code
                                    // is the fallback; if both are empty nothing is added.
                                    string prdCode = orderProduct.Skuoutercode;
                                    if (string.IsNullOrEmpty(prdCode))
                                        prdCode = orderProduct.Outercode;
                                    if (!string.IsNullOrEmpty(prdCode))
                                    {
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + prdCode + "/";
                                    }
                                }
                                if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(orderProduct.Productsellproperty))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderProduct.Productsellproperty + "/";
                                }
                                // Quantities are counted for every product that passes the
                                // filters, whether or not any quantity is shown.
                                nums = nums + DataConvert.ToInt(orderProduct.Nums);
                                //商品简称(数量)
                                if (!isDzmd)
                                {
                                    // Outside isDzmd, ProShortNameIsShow alone prints the short
                                    // title with its quantity, e.g. "Tee(2件)/"; it prints even
                                    // when the short title is empty, giving "(2件)/".
                                    if (showDTO.ProShortNameIsShow)
                                    {
                                        string shortTitle = orderProduct.Shorttitle;
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shortTitle + "(" + orderProduct.Nums + "件)/";
                                    }
                                }
                                else
                                {
                                    // In isDzmd the quantity is a separate part, shown only when
                                    // Nums is set.
                                    if (showDTO.Nums)
                                    {
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "(" + orderProduct.Nums + "件)/";
                                    }
                                }
                                // Closes the product line, e.g. "Tee/SKU1/(2件)/" becomes
                                // "Tee/SKU1/(2件)" plus a line break; once the column holds any
                                // text, this adds a line break even when this product appended
                                // nothing.
                                if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                            }
                        }
                    }
                    // The total covers this order only, e.g. products of 2 and 3 give "总计：5件"; a
                    // zero total prints nothing.
                    if (showDTO.ProNumsIsShow)//商品数量
                    {
                        if (nums > 0)
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "总计：" + nums.ToString() + "件";
                    }
                    if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                    // The buyer message is added only when the flag is set and the message is
                    // non-empty, followed by '/'.
                    if (showDTO.BuyerMessage && !string.IsNullOrEmpty(order.Buyermessage))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order.Buyermessage + "/";
                    }
                    //卖家备注  订单备注
                    if (showDTO.SalerMessage)
                    {
                        // The order remark is appended as it is, even when empty; the line break
                        // below is added unconditionally, so every order with a product list ends
                        // with at least one line break.
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order.Orderremark;
                    }
                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                }
            }
        }


        /// <summary>
        /// 赋值当前数据到打印行对象中
        /// </summary>
        /// <param name="logisticsPrintRow"></param>
        /// <param name="orderList"></param>
        private void AssignRowData(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd)
        {
            // Header, address, sender and carrier fields all come from the first order in the
            // list, so the list must hold at least one order.
            Bill_order order = orderList[0];

            // Only the first order's Id is stored in billId, while billNo below lists every
            // order's code.
            logisticsPrintRow["billId"] = order.Id;
            //收件人名称
            logisticsPrintRow["receiverName"] = order.Receivername;
            //收件人地址
            if (order.Receiverstreetaddress.Contains(order.Receiverdistrict ?? string.Empty))
            {
                // The district prefix is added only when the street address does not already
                // contain it. District "A区" with street "A区B路1号" stays "A区B路1号", while street
                // "B路1号" becomes "A区B路1号". A null district is searched as an empty string, which
                // every string contains, so only the street is used.
                logisticsPrintRow["receiverAddress"] = order.Receiverstreetaddress;
            }
            else
            {
                logisticsPrintRow["receiverAddress"] = order.Receiverdistrict + order.Receiverstreetaddress;
            }
            //收件人电话
            logisticsPrintRow["receiverPhone"] = order.Receiverphone;
            //收件人手机
            logisticsPrintRow["receiverMobile"] = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
            //收件人邮编
            logisticsPrintRow["receiverZip"] = order.Receiverzip;
            //收件人公司名称
            logisticsPrintRow["receiverCompanyName"] = "";
            //收件人所在城市
            string city = order.Receiverdistrict;
            string cityName = string.Empty;
            string districtName = string.Empty;
            int parentId = 0;
            string provinceName = "";
            // Resolves the receiver's district record by id, taking the city name from Parent and
            // the county name from District; when the record has a positive parent id, the parent
            // record's Parent value becomes the province name.
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict district = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (district != null)
            {
                cityName = district.Parent;
                districtName = district.District;
                parentId = district.Parentid;
                if (parentId > 0)
                {
                    district = ToolServer.BaseData.GetDistrictById(parentId);
                    provinceName = district.Parent;
                }
            }
            // If the lookup gave no city name, the raw Receiverdistrict text is used as the city
            // instead.
            if (string.IsNullOrEmpty(cityName))
                cityName = city;
            logisticsPrintRow["receiverCity"] = cityName;
            // receiverProCityCounty always gets the raw Receiverdistrict text, not the looked-up
            // names.
            logisticsPrintRow["receiverProCityCounty"] = city;
            // Built from the looked-up names, e.g. city "C市" and county "D区" give "C市D区"; when the
            // lookup found nothing it is just the raw district text.
            logisticsPrintRow["receiverCityCounty"] = cityName + districtName;
            logisticsPrintRow["receiverCounty"] = districtName;
            logisticsPrintRow["receiverProvince"] = provinceName;
            //买家账号（会员账号）
            logisticsPrintRow["buyerAccount"] = order.Buyeraccount;
            //买家客户自定义信息1
            logisticsPrintRow["buyerCustom1"] = logisticsPrintRow["buyerCustom1"] + order.Buyercustom1;
            //买家客户自定义信息2
            logisticsPrintRow["buyerCustom2"] = logisticsPrintRow["buyerCustom2"] + order.Buyercustom2;
            //买家客户自定义信息3
            logisticsPrintRow["buyerCustom3"] = logisticsPrintRow["buyerCustom3"] + order.Buyercustom3;

            //获取发货地址
            Bill_deliveryAddress orderDeliveryAddress = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
            // Without a delivery address record every sender column is set to an empty string
            // rather than left DBNull.
            if (orderDeliveryAddress != null)
            {
                logisticsPrintRow["senderName"] = orderDeliveryAddress.Contact;
                logisticsPrintRow["senderPhone"] = orderDeliveryAddress.Telephone;
                logisticsPrintRow["senderMobile"] = orderDeliveryAddress.Mobile;
                logisticsPrintRow["senderCompanyName"] = orderDeliveryAddress.Companyname;//发件人公司名称
                // Joins the trimmed province, city and district with no separator, then a space
                // and the street, e.g. "P省", "C市", "D区", "E路2号" give "P省C市D区 E路2号".
                logisticsPrintRow["senderAddress"] = orderDeliveryAddress.Province.Trim() + orderDeliveryAddress.City.Trim() + orderDeliveryAddress.District.Trim() + " " + orderDeliveryAddress.Streetaddress;
                logisticsPrintRow["senderZip"] = orderDeliveryAddress.Zip;
                logisticsPrintRow["startCity"] = orderDeliveryAddress.City;
                // The sender's company name is reused as the signer.
                logisticsPrintRow["senderSingner"] = orderDeliveryAddress.Companyname;
                logisticsPrintRow["salerCustom1"] = orderDeliveryAddress.Custom1;
                logisticsPrintRow["salerCustom2"] = orderDeliveryAddress.Custom2;
                logisticsPrintRow["salerCustom3"] = orderDeliveryAddress.Custom3;
            }
            else
            {
                logisticsPrintRow["senderName"] = string.Empty;
                logisticsPrintRow["senderPhone"] = string.Empty;
                logisticsPrintRow["senderMobile"] = string.Empty;
                logisticsPrintRow["senderCompanyName"] = string.Empty;//发件人公司名称
                logisticsPrintRow["senderAddress"] = string.Empty;
                logisticsPrintRow["senderZip"] = string.Empty;
                logisticsPrintRow["startCity"] = string.Empty;
                logisticsPrintRow["senderSingner"] = string.Empty;
                logisticsPrintRow["salerCustom1"] = string.Empty;
                logisticsPrintRow["salerCustom2"] = string.Empty;
                logisticsPrintRow["salerCustom3"] = string.Empty;
            }

            //发货时间
            logisticsPrintRow["sendDate"] = DateTime.Now.ToString();

            //买家备注
            logisticsPrintRow["buyerMemo"] = order.Buyermessage;
            //卖家备注
            logisticsPrintRow["salerMemo"] = order.Orderremark;
            //便签项数据
            logisticsPrintRow["notepad"] = order.Buyermessage;
            // Unlike AssignRowDataCustom, nums is never reset between orders, so the total and
            // itemNums cover all orders on the waybill.
            int nums = 0;
            string billnoCom = string.Empty;
            foreach (Bill_order order1 in orderList)
            {
                // billnoCom collects every order code with a trailing comma, e.g. "A1,B2,", which
                // is trimmed to "A1,B2" before being stored.
                billnoCom = billnoCom + order1.Ordercode + ",";
                //订单商品
                IList<Bill_orderProduct> orderProducts = _ordersPrintDao.GetBillOrderProducts(order1.Id);
                // An order with a null product list adds neither header nor products, but its
                // messages and remarks are still added below, because those loops read the orders
                // directly.
                if (orderProducts != null)
                {
                    // Same isDzmd header line as in AssignRowDataCustom: order code, buyer nick
                    // and shop name joined by '/', then a line break.
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(order1.Ordercode))
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Ordercode + "/";
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(order1.Buyernick))
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Buyernick + "/";
                        if (showDTO.ShopName)
                        {
                            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(order1.Shopid);
                            if (!string.IsNullOrEmpty(shop.Name))
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shop.Name + "/";
                        }
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
                    }
                    foreach (Bill_orderProduct orderProduct in orderProducts)
                    {
                        // A product is printed only when Refundstate is negative and Productstate
                        // is not 4.
                        if (orderProduct.Refundstate < 0 && orderProduct.Productstate != 4)//没有申请退款的商品
                        {
                            if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderProduct.Productname))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + DataConvert.ToString(orderProduct.Productname) + "/";
                            }
                            // Here the short title is a separate part in both layouts, with no
                            // quantity attached.
                            if (showDTO.ProShortNameIsShow)
                            {
                                string shotrName = orderProduct.Shorttitle;
                                if (!string.IsNullOrEmpty(shotrName))
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shotrName + "/";
                            }
                            if (showDTO.ProCodeIsShow)
                            {
                                string prdCode = orderProduct.Skuoutercode;
                                if (string.IsNullOrEmpty(prdCode))
                                    prdCode = orderProduct.Outercode;
                                if (!string.IsNullOrEmpty(prdCode))
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + prdCode + "/";
                            }
                            if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(orderProduct.Productsellproperty))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orderProduct.Productsellproperty + "/";
                            }
                            // Counted before the optional quantity part, so totals include
                            // products whose quantity is hidden.
                            nums = nums + DataConvert.ToInt(orderProduct.Nums);
                            if (showDTO.Nums)
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "(" + orderProduct.Nums + "件)/";
                            // Closes each product's line after trimming its trailing '/'; once the
                            // column holds text, a line break is added even when this product
                            // appended nothing.
                            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
                        }
                    }
                }
            }
            //订单号集合
            if (!string.IsNullOrEmpty(billnoCom))
                logisticsPrintRow["billNo"] = billnoCom.Trim(',');
            // One grand total for all orders, e.g. 2 and 3 across two orders give "总计：5件".
            if (showDTO.ProNumsIsShow)
            {
                if (nums > 0)
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "总计：" + nums.ToString() + "件";
            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;

            //买家备注
            foreach (Bill_order printOrder in orderList)
            {
                // Buyer messages of all orders are joined with ';', and the joined block is then
                // closed with a single '/' even when no message was added.
                if (showDTO.BuyerMessage && !string.IsNullOrEmpty(printOrder.Buyermessage) && !string.IsNullOrEmpty(printOrder.Buyermessage))
                {
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + printOrder.Buyermessage + ";";
                }
            }
            // Trim(';') removes the separator after the last message, e.g. "m1;m2;" becomes
            // "m1;m2" and is then followed by '/'.
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(';') + "/";
            //卖家备注  订单备注
            foreach (Bill_order printOrder in orderList)
            {
                // With SalerMessage set, every order's remark is added with a ';', empty remarks
                // included; remarks "r1" and empty give "r1;;", and the trim below reduces that to
                // "r1".
                if (showDTO.SalerMessage)
                {
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + printOrder.Orderremark + ";";
                }
            }
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(';');
            // Any trailing '/' left by an empty message block is dropped and a final line break is
            // added; with message "m1" and remark "r1" the tail reads "m1/r1".
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
            //物流单号
            logisticsPrintRow["logisticsNo"] = order.Logisticsno;
            //卖家店铺名称
            logisticsPrintRow["sellShopName"] = order.SellShopName;
            //保价
            logisticsPrintRow["insuredAmount"] = order.InsuredAmount;
            //重量
            logisticsPrintRow["weight"] = order.Weight;
            //汇通专用字段
            logisticsPrintRow["HTKYServiceType"] = order.HTKYServiceType;
            //汇通专用字段
            logisticsPrintRow["HTKYDestAddress"] = order.HTKYDestAddress;

            //佳吉物流专用始发站
            logisticsPrintRow["startStation"] = order.StartStation;
            //佳吉物流专用目的站
            logisticsPrintRow["endStation"] = order.EndStation;
            //佳吉物流专用时效
            logisticsPrintRow["deliveryTime"] = order.DeliveryTime;
            //申通目的信息
            logisticsPrintRow["STODesteAddress"] = order.STODesteAddress;
            //顺丰地址简写
            logisticsPrintRow["SFPromptArea"] = order.SFPromptArea;
            //顺丰业务类型
            logisticsPrintRow["SFServiceTypeE"] = order.SFServiceTypeE;
            //顺丰用户发件时间
            logisticsPrintRow["SFSendTime"] = order.SFSendTime;
            //顺丰发件人城市代码
            logisticsPrintRow["cityCode"] = order.CityCode;
            //顺丰收件人城市代码
            logisticsPrintRow["reCityCode"] = order.ReCityCode;
            //顺丰大陆件大类
            logisticsPrintRow["SFServiceTypeC"] = order.SFServiceTypeC;
            //顺丰月结账号
            logisticsPrintRow["monthAccount"] = order.MonthAccount;
            //顺丰计费重量
            logisticsPrintRow["itemPrice"] = order.ItemPrice;
            //顺丰尾单号
            logisticsPrintRow["cardNumber"] = order.CardNumber;
            //优速服务商
            logisticsPrintRow["acceptingUnit"] = order.AcceptingUnit;
            //优速揽件日期
            logisticsPrintRow["acceptingDate"] = order.AcceptingDate;
            //总件数
            logisticsPrintRow["itemNums"] = nums;
            //优速订单号二维码编码
            logisticsPrintRow["UCCode"] = "http://www.uc56.com/";
            //中通子单网点
            logisticsPrintRow["ZTOSiteName"] = order.ZTOSiteName;
            //汇通专用 分拣码
            logisticsPrintRow["HTKYSorting"] = "B01";
            #region 短地址
            // The short-address column is ShortAddress followed by RouteCode when RouteCode is
            // set, otherwise followed by KcSaleCheckInCode.
            if (string.IsNullOrEmpty(order.RouteCode))
            {
                logisticsPrintRow["ShortAddress"] = order.ShortAddress + order.KcSaleCheckInCode;
            }
            else
            {
                logisticsPrintRow["ShortAddress"] = order.ShortAddress + order.RouteCode;
            }
            #endregion 
            // The payment is prefixed with a full-width yen sign; a null Payment leaves just the
            // sign.
            logisticsPrintRow["Payment"] = "￥" + order.Payment;
            logisticsPrintRow["PPCOD"] = order.PPCod;
            // The package center code is written to two columns, PackageCenterCode and
            // packCenterCode.
            logisticsPrintRow["PackageCenterCode"] = order.PackageCenterCode;
            logisticsPrintRow["PackageCenterName"] = order.PackageCenterName;
            logisticsPrintRow["packCenterCode"] = order.PackageCenterCode;
        }

        /// <summary>
        /// 获取物流打印需要的附加项的值
        /// </summary>
        /// <param name="logistintPrintData"></param>
        /// <param name="shipTemplateId"></param>
        /// <returns></returns>
        private DataTable GetLogisticsPrintData(DataTable logistintPrintData, int shipTemplateId)
        {
            // Fetches the template's label records; only labels named 直接打印1, 直接打印2 and 直接打印3 are
            // used, each giving its Remark to staticInfo1, staticInfo2 and staticInfo3 in turn.
            IList<Sys_shipTemplateLable> templateLables = _ordersPrintDao.GetTemplateStaticInfos(shipTemplateId);
            // With no labels the static columns stay DBNull on every row.
            if (templateLables != null && templateLables.Count > 0)
            {
                string staticInfo1 = string.Empty;
                string staticInfo2 = string.Empty;
                string staticInfo3 = string.Empty;
                // If a name appears more than once the last matching label wins; a name that never
                // appears leaves its column as an empty string.
                foreach (Sys_shipTemplateLable templateLable in templateLables)
                {
                    if (templateLable.Name == "直接打印1")
                    {
                        staticInfo1 = templateLable.Remark;
                    }
                    else if (templateLable.Name == "直接打印2")
                    {
                        staticInfo2 = templateLable.Remark;
                    }
                    else if (templateLable.Name == "直接打印3")
                    {
                        staticInfo3 = templateLable.Remark;
                    }
                }
                // The same three values go onto every row, because they come from the template and
                // not from any order.
                foreach (DataRow row in logistintPrintData.Rows)
                {
                    row["staticInfo1"] = staticInfo1;
                    row["staticInfo2"] = staticInfo2;
                    row["staticInfo3"] = staticInfo3;
                }
            }
            // Returns the same table instance it was given, with its rows changed in place.
            return logistintPrintData;
        }

        public void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            // The template file is found by ShipTemplateName under a fixed Report folder below the
            // application directory, e.g. name "T1" gives Tool\ORDERCOMMON\Report\T1.grf.
            string printFile = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + shipTemp.ShipTemplateName + ".grf";
            //验证打印模版是否存在
            if (File.Exists(printFile))
            {
                Report.LoadFromFile(printFile);
            }
            else
            {
                // A missing template file only writes a log entry and returns; nothing is printed
                // and no error reaches the caller.
                Log.WriteLog("快递单模版不成在");
                return;
            }
            //验证是否适用了纸张方向配置
            string configDirect = ToolServer.ConfigData.GetUserConfig("NetShopClient", "LogisticsPrint", "PrinterPaperOrientation", "");
            if (!string.IsNullOrEmpty(configDirect))
            {
                if (configDirect == "grpoLandscape")
                {
                    Report.Printer.PaperOrientation = GRPaperOrientation.grpoLandscape;
                }
                else if (configDirect == "grpoPortrait")
                {
                    Report.Printer.PaperOrientation = GRPaperOrientation.grpoPortrait;
                }
            }
            // Printer name and page geometry are set after loading, so they replace the values
            // read from the .grf file.
            Report.Printer.PrinterName = printName;
            Report.Printer.PaperSize = Renrafen.CommonUtil.DataConvert.ToShort("256");
            // Template sizes and offsets are divided by 10 before use, e.g. Height 1500 gives a
            // paper length of 150.
            Report.Printer.PaperLength = Renrafen.CommonUtil.DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.Printer.PaperWidth = Renrafen.CommonUtil.DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.Printer.PrintOffsetX = (Renrafen.CommonUtil.DataConvert.ToDouble(shipTemp.LeftOffSet) / 10);
            Report.Printer.PrintOffsetY = (Renrafen.CommonUtil.DataConvert.ToDouble(shipTemp.TopOffSet) / 10);
            Report.Print(false);
        }

        public void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            // Same template path rule as Print.
            string printFile = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + shipTemp.ShipTemplateName + ".grf";
            //验证打印模版是否存在
            if (File.Exists(printFile))
            {
                Report.LoadFromFile(printFile);
            }
            else
            {
                // A missing template only logs and returns, so no preview is shown.
                Log.WriteLog("快递单模版不成在");
                return;
            }
            // Unlike Print, no orientation setting is applied, and the template size and offsets
            // go into the report's design page and margins instead of the printer settings, with
            // the same division by 10.
            Report.Printer.PrinterName = printName;
            Report.DesignPaperLength = Renrafen.CommonUtil.DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.DesignPaperWidth = Renrafen.CommonUtil.DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.DesignPaperSize = Renrafen.CommonUtil.DataConvert.ToShort("256");
            Report.DesignLeftMargin = (Renrafen.CommonUtil.DataConvert.ToDouble(shipTemp.LeftOffSet) / 10);
            Report.DesignTopMargin = (Renrafen.CommonUtil.DataConvert.ToDouble(shipTemp.TopOffSet) / 10);
            // The viewer is shown modally with the report attached, so this call returns only when
            // the dialog closes; the viewer's printName is the fixed "LogisticsPrint" value, not
            // the printer name passed in.
            jalrero.CCJOrderPrint.View.ReportPrintViewer printView = new View.ReportPrintViewer();
            printView.printName = "LogisticsPrint";
            printView.AttachReport(Report);
            printView.ShowDialog();
        }
    }
}
