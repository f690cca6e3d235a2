/*
 * Builds the data for shipping-label printing with the Grid++Report GridppReport control, then
 * prints or previews the label layout. ReportFetchRecord drives the data path:
 * GetCombimeLogisticsPrintDatatable creates a table with a fixed column set and adds one row per
 * dictionary key. It reads the template's display-flag string and fills receiver, sender, goods
 * and carrier fields with AssignRowData, and the two extra text columns with AssignRowDataCustom.
 * It then stamps the template's static texts onto every row, and the table's default view goes to
 * the report. Print and PrintView are separate entry points. They load the .grf layout named after
 * the ship template and set paper size and offsets from the template's stored dimensions.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.View;
using Jalrero.OrderCommon.Common.DbEntity;
using grproLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// Stateless apart from the injected DAO, so one instance can build and print labels for any
    /// template passed in; every database read goes through _ordersPrintDao and the static
    /// ToolServer lookups.
    /// </summary>
    public class PrintLogisticsBaseService : CommonBaseService, IPrintLogisticsBaseService
    {
        /// <summary>
        /// Source of the label-flag string, order products, delivery addresses and template static
        /// labels; it is set once in the constructor and never replaced.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        /// <summary>
        /// The DAO is kept for the queries below and also handed to the base class through
        /// RegisterDao, which it must receive before any method here runs a query.
        /// </summary>
        public PrintLogisticsBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            RegisterDao(_ordersPrintDao);
        }

        /// <summary>
        /// 报表赋值
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="shipTemp"></param>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            // Each dictionary key becomes one table row, so the report prints one label per key no
            // matter how many orders the key groups.
            DataTable dtLogisticsPrint = GetCombimeLogisticsPrintDatatable(dicPrintNoAndOrderList, shipTemp);
            // The report is fed the table's DefaultView rather than the table, so it reads the
            // rows through the view's current sort and filter, which are unset here.
            GridReportUtil.FillRecordToReport(Report, dtLogisticsPrint.DefaultView);
        }

        /// <summary>
        /// 构造物流打印数据Datable
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="shipTemp"></param>
        /// <returns></returns>
        private DataTable GetCombimeLogisticsPrintDatatable(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            //1)基本信息
            DataTable dtLogisticsPrint = GetLogisticsPrintDatatable();
            //2)订单信息
            LoginsiticsLabelShowEntity labelShow = _ordersPrintDao.LableGetShow(shipTemp.Id);//获得电子面单

            //商品信息1
            LoginsiticsLabelShowEntity proinfo1 = new LoginsiticsLabelShowEntity();
            //商品信息2
            LoginsiticsLabelShowEntity proinfo2 = new LoginsiticsLabelShowEntity();
            // A null or empty dictionary skips row building entirely; the empty table still goes
            // through the static-info step, which then has no rows to touch.
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // The rows follow the dictionary's key enumeration order, and the key string
                // itself is never written into the row; only the orders stored under it are.
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    // Adding an empty value array gives a row whose every column is DBNull. The
                    // concatenations below rely on this, because object + string treats DBNull as
                    // an empty string, so the first append to a cell just yields the appended
                    // text.
                    DataRow row = dtLogisticsPrint.Rows.Add(new object[] { });
                    //电子面单
                    string DZMDstr = _ordersPrintDao.SelectDzmdPrdInfo(shipTemp.Id.ToString());
                    // The flag string is fetched again for every key with the same template id, so
                    // every pass sets the same flags. Its layout is groups split by ';' with
                    // tokens split by ','. Group 0 drives the main itemInfo text, group 1 proInfo1
                    // and group 2 proInfo2. For example "PrdName,Nums;PrdCode;BuyerMessage" shows
                    // name and quantity in itemInfo, codes in proInfo1 and the buyer message in
                    // proInfo2.
                    string[] getProinfo = DZMDstr.Split(';');
                    // Tokens are compared exactly and case-sensitively with no trimming, so
                    // "PrdName, Nums" turns on the name but not " Nums". Unknown tokens are
                    // ignored. Flags are only ever set to true here, never cleared.
                    string[] MyShowPro = getProinfo[0].Split(',');
                    for (int m = 0; m < MyShowPro.Length; m++)
                    {
                        // The same eleven token names map to the same eleven flags in all three
                        // groups; a new token has to be added to each of the three chains to work
                        // in every column.
                        if (MyShowPro[m] == "PrdName")
                        {
                            labelShow.ProNameIsShow = true;
                        }
                        else if (MyShowPro[m] == "PrdShortName")
                        {
                            labelShow.ProShortNameIsShow = true;
                        }
                        else if (MyShowPro[m] == "PrdCode")
                        {
                            labelShow.ProCodeIsShow = true;
                        }
                        else if (MyShowPro[m] == "PrdNums")
                        {
                            labelShow.ProNumsIsShow = true;
                        }
                        else if (MyShowPro[m] == "SellProperty")
                        {
                            labelShow.ProSellPropertyIsShow = true;
                        }
                        else if (MyShowPro[m] == "Nums")
                        {
                            labelShow.Nums = true;
                        }
                        else if (MyShowPro[m] == "BillNum")
                        {
                            labelShow.BillNum = true;
                        }
                        else if (MyShowPro[m] == "BuyerNickname")
                        {
                            labelShow.BuyerNickname = true;
                        }
                        else if (MyShowPro[m] == "ShopName")
                        {
                            labelShow.ShopName = true;
                        }
                        else if (MyShowPro[m] == "BuyerMessage")
                        {
                            labelShow.BuyerMessage = true;
                        }
                        else if (MyShowPro[m] == "SalerMessage")
                        {
                            labelShow.SalerMessage = true;
                        }
                    }
                    // With only one group, proinfo1 and proinfo2 keep whatever flags a newly
                    // constructed LoginsiticsLabelShowEntity carries, yet both custom columns are
                    // still built from them below.
                    if (getProinfo.Length > 1)
                    {
                        // Group 1 is parsed only when a ';' is present. An empty group such as
                        // "PrdName;;SellProperty" yields a single empty token that matches
                        // nothing.
                        string[] MyShowPro1 = getProinfo[1].Split(',');
                        for (int m = 0; m < MyShowPro1.Length; m++)
                        {
                            if (MyShowPro1[m] == "PrdName")
                            {
                                proinfo1.ProNameIsShow = true;
                            }
                            else if (MyShowPro1[m] == "PrdShortName")
                            {
                                proinfo1.ProShortNameIsShow = true;
                            }
                            else if (MyShowPro1[m] == "PrdCode")
                            {
                                proinfo1.ProCodeIsShow = true;
                            }
                            else if (MyShowPro1[m] == "PrdNums")
                            {
                                proinfo1.ProNumsIsShow = true;
                            }
                            else if (MyShowPro1[m] == "SellProperty")
                            {
                                proinfo1.ProSellPropertyIsShow = true;
                            }
                            else if (MyShowPro1[m] == "Nums")
                            {
                                proinfo1.Nums = true;
                            }
                            else if (MyShowPro1[m] == "BillNum")
                            {
                                proinfo1.BillNum = true;
                            }
                            else if (MyShowPro1[m] == "BuyerNickname")
                            {
                                proinfo1.BuyerNickname = true;
                            }
                            else if (MyShowPro1[m] == "ShopName")
                            {
                                proinfo1.ShopName = true;
                            }
                            else if (MyShowPro1[m] == "BuyerMessage")
                            {
                                proinfo1.BuyerMessage = true;
                            }
                            else if (MyShowPro1[m] == "SalerMessage")
                            {
                                proinfo1.SalerMessage = true;
                            }
                        }
                        // Group 2 is optional even when group 1 exists. A missing third group
                        // becomes an empty array, so the loop runs zero times and proinfo2 keeps
                        // its defaults.
                        string[] MyShowPro2 = getProinfo.Length > 2 ? getProinfo[2].Split(',') : new string[0];
                        for (int m = 0; m < MyShowPro2.Length; m++)
                        {
                            if (MyShowPro2[m] == "PrdName")
                            {
                                proinfo2.ProNameIsShow = true;
                            }
                            else if (MyShowPro2[m] == "PrdShortName")
                            {
                                proinfo2.ProShortNameIsShow = true;
                            }
                            else if (MyShowPro2[m] == "PrdCode")
                            {
                                proinfo2.ProCodeIsShow = true;
                            }
                            else if (MyShowPro2[m] == "PrdNums")
                            {
                                proinfo2.ProNumsIsShow = true;
                            }
                            else if (MyShowPro2[m] == "SellProperty")
                            {
                                proinfo2.ProSellPropertyIsShow = true;
                            }
                            else if (MyShowPro2[m] == "Nums")
                            {
                                proinfo2.Nums = true;
                            }
                            else if (MyShowPro2[m] == "BillNum")
                            {
                                proinfo2.BillNum = true;
                            }
                            else if (MyShowPro2[m] == "BuyerNickname")
                            {
                                proinfo2.BuyerNickname = true;
                            }
                            else if (MyShowPro2[m] == "ShopName")
                            {
                                proinfo2.ShopName = true;
                            }
                            else if (MyShowPro2[m] == "BuyerMessage")
                            {
                                proinfo2.BuyerMessage = true;
                            }
                            else if (MyShowPro2[m] == "SalerMessage")
                            {
                                proinfo2.SalerMessage = true;
                            }
                        }
                    }

                    // AssignRowData fills every fixed column plus itemInfo. It must run first
                    // because it reads orderList[0], and it also sets columns the custom calls
                    // never touch.
                    AssignRowData(row, dicPrintNoAndOrderList[key], labelShow, shipTemp.IsDzmd);
                    if (proinfo1 != null)
                    {
                        // The same order list is rendered a second time into the proInfo1 column,
                        // this time under the group 1 flags.
                        AssignRowDataCustom(row, dicPrintNoAndOrderList[key], proinfo1, shipTemp.IsDzmd, "proInfo1");
                    }
                    if (proinfo2 != null)
                    {
                        // A third rendering goes into proInfo2 under the group 2 flags. Each
                        // custom call queries the order products again for every order.
                        AssignRowDataCustom(row, dicPrintNoAndOrderList[key], proinfo2, shipTemp.IsDzmd, "proInfo2");
                    }
                }
            }
            //3)直接打印的静态信息
            dtLogisticsPrint = GetLogisticsPrintData(dtLogisticsPrint, shipTemp.Id);
            // The returned table is the same instance that was passed into GetLogisticsPrintData,
            // now with staticInfo1 to 3 filled whenever the template has labels.
            return dtLogisticsPrint;
        }

        /// <summary>
        /// 物流打印数据
        /// </summary>
        /// <returns></returns>
        private DataTable GetLogisticsPrintDatatable()
        {
            // Column names here are the keys every row indexer in this class uses. Renaming or
            // removing one makes the matching DataRow indexer throw ArgumentException. All columns
            // are untyped (string type by default), so numeric values such as weight or itemNums
            // are stored as text.
            return new DataTable()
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
                             "PackageCenterName"
                   }
            };

        }

        /// <summary>
        /// 打印面单用户自定义信息
        /// </summary>
        /// <param name="logisticsPrintRow"></param>
        /// <param name="orderList"></param>
        /// <param name="showDTO"></param>
        /// <param name="isDzmd"></param>
        /// <param name="NameStr"></param>
        private void AssignRowDataCustom(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd, string NameStr)
        {
            // MaxCount is reset for each order inside the loop, so the "总计" line here totals one
            // order at a time. In AssignRowData the total runs across all orders. Two orders with
            // 2 and 3 pieces give "总计：2件" then "总计：3件" here but a single "总计：5件" in itemInfo.
            int MaxCount = 0;
            // priceNum collects order codes but is not written to any column by this method.
            string priceNum = string.Empty;
            // Every order's block is appended to the same cell, so a row merging several orders
            // gets their blocks one after another, each ending in a line break.
            foreach (Bill_order orderPrintData in orderList)
            {
                MaxCount = 0;
                priceNum = priceNum + orderPrintData.Ordercode + ",";
                // An order with no product list (null) adds nothing to the column at all, not even
                // its header, messages or line break.
                IList<Bill_orderProduct> orderProducts = _ordersPrintDao.GetBillOrderProducts(orderPrintData.Id);
                if (orderProducts != null)
                {

                    // The header line with order code, buyer nick and shop name is produced only
                    // for electronic labels (isDzmd); other templates skip straight to the product
                    // lines.
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(orderPrintData.Ordercode))
                        {
                            // Each piece of text is appended with a trailing "/" separator. The
                            // last one is removed later by Trim('/') before a line break is added,
                            // so "A/B/" becomes "A/B" followed by a newline.
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderPrintData.Ordercode + "/";
                        }

                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(orderPrintData.Buyernick))
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderPrintData.Buyernick + "/";
                        }

                        if (showDTO.ShopName)
                        {
                            // The shop is looked up by the order's Shopid through the shared
                            // ToolServer cache. Its Name is used directly, so the lookup is
                            // expected to return a shop for every order.
                            Sys_shop shop = ToolServer.ShopData.GetShopById(orderPrintData.Shopid);

                            if (!string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shop.Name + "/";
                            }

                        }

                        // The header line is closed whenever any of the three header flags is on,
                        // even if every one of their values was empty. In that case the cell just
                        // gains a line break.
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            // Trim('/') acts on the whole accumulated cell. Earlier lines already
                            // end in a newline, so only the trailing separator of the current line
                            // is removed.
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + System.Environment.NewLine;
                        }
                    }

                    foreach (Bill_orderProduct product in orderProducts)
                    {
                        // Unlike AssignRowData, this filter also accepts Refundstate 5 besides
                        // negative values. Products in that state appear in the custom columns but
                        // not in itemInfo.
                        if (product.Refundstate < 0 || product.Refundstate == 5)
                        {
                            // Products whose Productstate is 4 are skipped here and in
                            // AssignRowData alike.
                            if (product.Productstate != 4)
                            {
                                if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(product.Productname))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + DataConvert.ToString(product.Productname) + "/";
                                }
                                // For electronic labels the short title is added only when
                                // non-empty; for other labels it is handled further down together
                                // with the quantity.
                                if (isDzmd && showDTO.ProShortNameIsShow)
                                {
                                    string shorttitle = product.Shorttitle;
                                    if (!string.IsNullOrEmpty(shorttitle))
                                    {
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shorttitle + "/";
                                    }
                                }
                                // The SKU outer code is preferred; the product's own outer code is
                                // used only when the SKU code is null or empty, and nothing is
                                // added when both are empty.
                                if (showDTO.ProCodeIsShow)
                                {
                                    string code = product.Skuoutercode;
                                    if (string.IsNullOrEmpty(code))
                                    {
                                        code = product.Outercode;
                                    }
                                    if (!string.IsNullOrEmpty(code))
                                    {
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + code + "/";
                                    }
                                }
                                if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(product.Productsellproperty))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + product.Productsellproperty + "/";
                                }
                                // The quantity is summed for every product that passes the filter,
                                // whether or not any quantity flag is on, so the total below
                                // counts all shown products.
                                MaxCount += DataConvert.ToInt(product.Nums);
                                // The quantity format depends on label type: non-electronic labels
                                // print "shortTitle(n件)" under the short-name flag, while
                                // electronic labels print "(n件)" under the Nums flag.
                                if (!isDzmd)
                                {
                                    if (showDTO.ProShortNameIsShow)
                                    {
                                        string shorttitle = product.Shorttitle;
                                        // The short title is appended even when it is empty, which
                                        // gives a bare "(n件)" for products without one.
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shorttitle + "(" + product.Nums + "件)/";
                                    }
                                }
                                else
                                {
                                    if (showDTO.Nums)
                                    {
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "(" + product.Nums + "件)/";
                                    }
                                }
                                // Once the cell holds any text, each product closes its line. A
                                // product that added nothing therefore still contributes a line
                                // break.
                                if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + System.Environment.NewLine;
                                }
                            }
                        }
                    }

                    // The total line is written only when the quantity-total flag is on and at
                    // least one piece was counted, so an order whose products were all filtered
                    // out gets no "总计：0件".
                    if (showDTO.ProNumsIsShow && MaxCount > 0)
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "总计：" + MaxCount.ToString() + "件";
                    }
                    // Closes the total line, or adds another line break after the product lines
                    // when the total is not shown.
                    if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + System.Environment.NewLine;
                    }
                    if (showDTO.BuyerMessage && !string.IsNullOrEmpty(orderPrintData.Buyermessage))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderPrintData.Buyermessage + "/";
                    }
                    // The seller remark is appended without a "/" separator and without an empty
                    // check, so a null remark adds nothing.
                    if (showDTO.SalerMessage)
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderPrintData.Orderremark;
                    }
                    // Each order always ends with a line break here, so the cell ends with a
                    // newline even when no message was added.
                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + System.Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// 自定义数据表
        /// </summary>
        /// <param name="logisticsPrintRow"></param>
        /// <param name="orderList"></param>
        /// <param name="showDTO"></param>
        /// <param name="isDzmd"></param>
        private void AssignRowData(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd)
        {
            #region  一张快递单关联的多个订单信息累加

            // 汇总的默认获取
            Bill_order orderPrintData = orderList[0];
            // The summary fields come from the first order only; orderList must hold at least one
            // order, and the later orders contribute only to itemInfo, billNo and the piece count.
            logisticsPrintRow["billId"] = orderPrintData.Id;  //订单ID
            logisticsPrintRow["receiverName"] = orderPrintData.Receivername;  //买家姓名
            // The address is the district text joined directly to the street address with no
            // separator.
            logisticsPrintRow["receiverAddress"] = orderPrintData.Receiverdistrict + orderPrintData.Receiverstreetaddress;//买家地址
            logisticsPrintRow["receiverPhone"] = orderPrintData.Receiverphone; //买家电话
            // The mobile column falls back to the landline number when the mobile is null or
            // empty, so a label never shows an empty mobile while a phone number exists.
            logisticsPrintRow["receiverMobile"] = !string.IsNullOrEmpty(orderPrintData.Receivermobile) ? orderPrintData.Receivermobile : orderPrintData.Receiverphone;//买家手机
            logisticsPrintRow["receiverZip"] = orderPrintData.Receiverzip;//买家邮编
            logisticsPrintRow["receiverCompanyName"] = "";//买家公司
            string receiverdistrict = orderPrintData.Receiverdistrict;
            string city = string.Empty, district = string.Empty;
            int parentid = 0;
            string sheng = "";
            // District resolution takes two steps. The district record gives the city (its Parent
            // field) and county; if it has a parent id, the parent record's Parent value becomes
            // sheng, the province column.
            Sys_sysDistrict Distcrict = ToolServer.BaseData.GetDistrictById(orderPrintData.Receiverdistrictid);
            if (Distcrict != null)
            {
                city = Distcrict.Parent;
                district = Distcrict.District;
                parentid = Distcrict.Parentid;
                // A parent id of 0 or less leaves sheng empty, so receiverProvince stays blank for
                // top-level districts.
                if (parentid > 0)
                {
                    Distcrict = ToolServer.BaseData.GetDistrictById(parentid);
                    sheng = Distcrict.Parent;
                }
            }
            // When the district id resolves to nothing or has no parent name, the raw district
            // text stands in for the city. receiverCityCounty then becomes that text plus an empty
            // county.
            if (string.IsNullOrEmpty(city))
            {
                city = receiverdistrict;
            }
            logisticsPrintRow["receiverCity"] = city;//省市
            logisticsPrintRow["receiverProCityCounty"] = receiverdistrict;
            logisticsPrintRow["receiverCityCounty"] = city + district;
            logisticsPrintRow["receiverCounty"] = district;
            logisticsPrintRow["receiverProvince"] = sheng;
            logisticsPrintRow["buyerAccount"] = orderPrintData.Buyeraccount;//买家掌柜
            // On the fresh row these cells are DBNull, so the concatenation simply yields the
            // order's custom value.
            logisticsPrintRow["buyerCustom1"] = logisticsPrintRow["buyerCustom1"] + orderPrintData.Buyercustom1;
            logisticsPrintRow["buyerCustom2"] = logisticsPrintRow["buyerCustom2"] + orderPrintData.Buyercustom2;
            logisticsPrintRow["buyerCustom3"] = logisticsPrintRow["buyerCustom3"] + orderPrintData.Buyercustom3;
            // The sender block comes from the delivery address chosen on the first order; a null
            // result blanks every sender column instead of leaving DBNull.
            Bill_deliveryAddress deliveryAddress = _ordersPrintDao.GetDeliveryAddress(orderPrintData.Deliveryaddressid);
            if (deliveryAddress != null)
            {
                logisticsPrintRow["senderName"] = deliveryAddress.Contact;   //发件人名字
                logisticsPrintRow["senderPhone"] = deliveryAddress.Telephone; //发件人电话
                logisticsPrintRow["senderMobile"] = deliveryAddress.Mobile;//发件手机
                logisticsPrintRow["senderCompanyName"] = deliveryAddress.Companyname;   //公司名称
                // Province, city and district are trimmed and joined with no separator, and one
                // space precedes the street address. Any of them being null would fail at Trim().
                logisticsPrintRow["senderAddress"] = deliveryAddress.Province.Trim() + deliveryAddress.City.Trim() + deliveryAddress.District.Trim() + " " + deliveryAddress.Streetaddress;
                logisticsPrintRow["senderZip"] = deliveryAddress.Zip;
                logisticsPrintRow["startCity"] = deliveryAddress.City;     //起始城市
                logisticsPrintRow["senderSingner"] = deliveryAddress.Companyname;   //发件人
                logisticsPrintRow["salerCustom1"] = deliveryAddress.Custom1;
                logisticsPrintRow["salerCustom2"] = deliveryAddress.Custom2;
                logisticsPrintRow["salerCustom3"] = deliveryAddress.Custom3;
            }
            else
            {
                // Empty strings are written explicitly so the sender fields hold "" rather than
                // DBNull when no address is found.
                logisticsPrintRow["senderName"] = string.Empty;   //发件人名字
                logisticsPrintRow["senderPhone"] = string.Empty;  //发件人电话
                logisticsPrintRow["senderMobile"] = string.Empty; //发件手机
                logisticsPrintRow["senderCompanyName"] = string.Empty;   //公司名称
                logisticsPrintRow["senderAddress"] = string.Empty;  //发件人地址
                logisticsPrintRow["senderZip"] = string.Empty;      //发件邮编
                logisticsPrintRow["startCity"] = string.Empty;      //起始城市
                logisticsPrintRow["senderSingner"] = string.Empty;  //发件人
                logisticsPrintRow["salerCustom1"] = string.Empty;
                logisticsPrintRow["salerCustom2"] = string.Empty;
                logisticsPrintRow["salerCustom3"] = string.Empty;
            }
            // The send date is the local time at row build, formatted with the current culture's
            // default DateTime format.
            logisticsPrintRow["sendDate"] = System.DateTime.Now.ToString();  //发件时间
            logisticsPrintRow["buyerMemo"] = orderPrintData.Buyermessage;    //买家留言
            logisticsPrintRow["salerMemo"] = orderPrintData.Orderremark;     //卖家备注
            logisticsPrintRow["notepad"] = orderPrintData.Buyermessage;
            // Unlike AssignRowDataCustom, MaxCount here is never reset, so it totals pieces across
            // every order on the label and is reused for itemNums.
            int MaxCount = 0;
            string priceNum = string.Empty;
            // Every order in the group is visited, including the first, so its code and products
            // are counted along with the rest.
            foreach (Bill_order billPrintData in orderList)
            {
                // Order codes are collected with a trailing comma and become billNo after the
                // loop; orders with no product list still add their code.
                priceNum = priceNum + billPrintData.Ordercode + ",";// 拼接订单编号
                IList<Bill_orderProduct> orderProducts = _ordersPrintDao.GetBillOrderProducts(billPrintData.Id);
                if (orderProducts != null)
                {
                    // Same header logic as AssignRowDataCustom: order code, buyer nick and shop
                    // name go on one line, for electronic labels only.
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(billPrintData.Ordercode))
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + billPrintData.Ordercode + "/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(billPrintData.Buyernick))
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + billPrintData.Buyernick + "/";
                        }
                        if (showDTO.ShopName)
                        {
                            Sys_shop shop = ToolServer.ShopData.GetShopById(billPrintData.Shopid);
                            if (!string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shop.Name + "/";
                            }

                        }
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + System.Environment.NewLine;
                        }
                    }
                    // Products build itemInfo one line each, with the flag-selected fields
                    // separated by "/". For example name "Cup", code "C1" and quantity 2 give
                    // "Cup/C1/(2件)" once the trailing slash is trimmed.
                    foreach (Bill_orderProduct product in orderProducts)
                    {
                        // Only products with a negative Refundstate and a Productstate other than
                        // 4 are printed or counted. This is narrower than the custom columns,
                        // which also accept Refundstate 5.
                        if (product.Refundstate < 0 && product.Productstate != 4)
                        {
                            if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(product.Productname))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + DataConvert.ToString(product.Productname) + "/";
                            }
                            if (showDTO.ProShortNameIsShow)
                            {
                                string shorttitle = product.Shorttitle;
                                if (!string.IsNullOrEmpty(shorttitle))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shorttitle + "/";
                                }
                            }
                            if (showDTO.ProCodeIsShow)
                            {
                                string code = product.Skuoutercode;
                                if (string.IsNullOrEmpty(code))
                                {
                                    code = product.Outercode;
                                }
                                if (!string.IsNullOrEmpty(code))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + code + "/";
                                }
                            }
                            if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(product.Productsellproperty))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + product.Productsellproperty + "/";
                            }
                            // Counted for every product that passes the filter, independent of the
                            // display flags; the sum feeds both the "总计" line and itemNums.
                            MaxCount += DataConvert.ToInt(product.Nums);
                            if (showDTO.Nums)
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "(" + product.Nums + "件)/";
                            }
                            // The same per-product line closing as in the custom method. A product
                            // that adds no text still adds a line break once itemInfo is
                            // non-empty.
                            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"]))) //拼接回车
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + System.Environment.NewLine;
                            }
                        }
                    }
                }
            }

            // priceNum is empty only when the order list is empty. Otherwise billNo stays DBNull
            // only if this branch is skipped.
            if (!string.IsNullOrEmpty(priceNum))
            {
                // Trim(',') drops the trailing comma and also any leading comma from an empty
                // first code, so "A1,B2," becomes "A1,B2".
                logisticsPrintRow["billNo"] = priceNum.Trim(',');  //合并打印顺序号
            }
            // The total is printed once for the whole label, after all orders' product lines, and
            // only when at least one piece was counted.
            if (showDTO.ProNumsIsShow && MaxCount > 0)
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "总计：" + MaxCount.ToString() + "件";
            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
            {
                // Closes the total line so the messages below start on their own line.
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + System.Environment.NewLine;
            }
            // The messages come from the first order only, whereas the custom columns add each
            // order's messages.
            if (showDTO.BuyerMessage && !string.IsNullOrEmpty(orderPrintData.Buyermessage) && !string.IsNullOrEmpty(orderPrintData.Buyermessage))
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orderPrintData.Buyermessage + "/";
            }
            if (showDTO.SalerMessage)
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orderPrintData.Orderremark;
            }
            // itemInfo always ends with a line break, even when no message or remark was appended.
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + System.Environment.NewLine;

            #endregion

            logisticsPrintRow["logisticsNo"] = orderPrintData.Logisticsno;  //物流单号 
            logisticsPrintRow["sellShopName"] = orderPrintData.SellShopName; //卖家公司
            // Carrier-specific fields are copied straight from the first order; this method does
            // no formatting or validation on them.
            logisticsPrintRow["insuredAmount"] = (orderPrintData.InsuredAmount); //保价金额
            logisticsPrintRow["weight"] = orderPrintData.Weight;  //订单重量
            logisticsPrintRow["HTKYServiceType"] = orderPrintData.HTKYServiceType;
            logisticsPrintRow["HTKYDestAddress"] = orderPrintData.HTKYDestAddress;
            logisticsPrintRow["startStation"] = orderPrintData.StartStation;
            logisticsPrintRow["endStation"] = orderPrintData.EndStation;
            logisticsPrintRow["deliveryTime"] = orderPrintData.DeliveryTime;
            logisticsPrintRow["STODesteAddress"] = orderPrintData.STODesteAddress;
            logisticsPrintRow["SFPromptArea"] = orderPrintData.SFPromptArea;
            logisticsPrintRow["SFServiceTypeE"] = orderPrintData.SFServiceTypeE;//顺丰中英按文
            logisticsPrintRow["SFSendTime"] = orderPrintData.SFSendTime;
            logisticsPrintRow["cityCode"] = orderPrintData.CityCode;
            logisticsPrintRow["reCityCode"] = orderPrintData.ReCityCode;
            logisticsPrintRow["SFServiceTypeC"] = orderPrintData.SFServiceTypeC;
            logisticsPrintRow["monthAccount"] = orderPrintData.MonthAccount;
            logisticsPrintRow["itemPrice"] = orderPrintData.ItemPrice;
            logisticsPrintRow["cardNumber"] = orderPrintData.CardNumber;
            logisticsPrintRow["acceptingUnit"] = orderPrintData.AcceptingUnit;
            logisticsPrintRow["acceptingDate"] = orderPrintData.AcceptingDate;
            // itemNums carries the same cross-order piece count as the "总计" line, but is set even
            // when that line is hidden or the count is 0.
            logisticsPrintRow["itemNums"] = MaxCount;
            logisticsPrintRow["UCCode"] = "http://www.uc56.com/";
            logisticsPrintRow["ZTOSiteName"] = orderPrintData.ZTOSiteName;//中通站点编码
            logisticsPrintRow["HTKYSorting"] = "B01";
            logisticsPrintRow["ShortAddress"] = orderPrintData.ShortAddress;
            // The payment value is prefixed with a full-width yuan sign and otherwise printed as
            // stored; a null payment gives just the sign.
            logisticsPrintRow["Payment"] = "￥" + orderPrintData.Payment;
            logisticsPrintRow["PPCOD"] = orderPrintData.PPCod;
            logisticsPrintRow["PackageCenterCode"] = orderPrintData.PackageCenterCode;
            logisticsPrintRow["PackageCenterName"] = orderPrintData.PackageCenterName;
        }

        /// <summary>
        /// logisticsPrintData赋值静态信息
        /// </summary>
        /// <param name="logistintPrintData"></param>
        /// <param name="shipTemplateId"></param>
        /// <returns></returns>
        private DataTable GetLogisticsPrintData(DataTable logistintPrintData, int shipTemplateId)
        {
            // Static texts are read per template, not per order, so every row built for this
            // template receives the same three values.
            IList<Sys_shipTemplateLable> shipTemplateLables = _ordersPrintDao.GetTemplateStaticInfos(shipTemplateId);
            // With no labels the three static columns stay DBNull on every row.
            if (shipTemplateLables != null && shipTemplateLables.Count > 0)
            {
                string staticInfo1 = string.Empty;
                string staticInfo2 = string.Empty;
                string staticInfo3 = string.Empty;
                // Labels are matched by exact name; if a name repeats, the last match in the list
                // wins, and labels with other names are ignored.
                foreach (var templateLable in shipTemplateLables)
                {
                    // A template without a label of a given name still overwrites that column with
                    // an empty string, since the variables start empty.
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

                // Runs after all rows exist, so rows added later would not get the static texts.
                foreach (DataRow row in logistintPrintData.Rows)
                {
                    row["staticInfo1"] = staticInfo1;
                    row["staticInfo2"] = staticInfo2;
                    row["staticInfo3"] = staticInfo3;
                }
            }

            // The table is modified in place and returned for the caller's convenience.
            return logistintPrintData;
        }

        /// <summary>
        /// 打印报表
        /// </summary>
        public void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            // The layout file is looked up under the application directory by the template's name
            // plus ".grf", so the template name must match a file name exactly.
            string FileName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + shipTemp.ShipTemplateName + ".grf";
            // A missing layout file logs a message and returns without printing, so callers get no
            // exception or return value that signals the failure.
            if (System.IO.File.Exists(FileName))
            {
                Report.LoadFromFile(FileName);
            }
            else
            {
                // Logging is the only trace of a missing template; the report object is left as it
                // was.
                Log.WriteLog("快递单模版不成在");
                return;
            }

            // The orientation comes from the user config with an empty default. Any value other
            // than the two names below keeps the orientation stored in the .grf file.
            string pageOrientation = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("NetShopClient", "LogisticsPrint", "PrinterPaperOrientation", "");
            if (!string.IsNullOrEmpty(pageOrientation))
            {
                // The string is compared exactly, so a differently cased value is ignored just
                // like an empty one.
                if (pageOrientation == "grpoLandscape")//纸张打印方向
                {
                    Report.Printer.PaperOrientation = grproLib.GRPaperOrientation.grpoLandscape;
                }
                else if (pageOrientation == "grpoPortrait")
                {
                    Report.Printer.PaperOrientation = GRPaperOrientation.grpoPortrait;
                }
            }

            //设置打印机       
            Report.Printer.PrinterName = printName;
            // The size dimensions and offsets must be set after LoadFromFile, because loading the
            // layout would otherwise replace them with the file's own printer settings.
            Report.Printer.PaperSize = DataConvert.ToShort("256"); //纸张尺寸，256表示设置为用户自定义纸张大小       
            // The template values are divided by 10 before being set, so a stored height of 1800
            // becomes a paper length of 180.
            Report.Printer.PaperLength = (DataConvert.ToDouble(shipTemp.Height) / 10);   //纸长，毫米为单位      
            Report.Printer.PaperWidth = (DataConvert.ToDouble(shipTemp.Width) / 10);     //纸宽，毫米为单位      
            Report.Printer.PrintOffsetX = (DataConvert.ToDouble(shipTemp.LeftOffSet) / 10); ;//横向偏移,单位：毫米       
            Report.Printer.PrintOffsetY = (DataConvert.ToDouble(shipTemp.TopOffSet) / 10); //纵向偏移，单位：毫米
            // Printing goes straight to the named printer with the false argument; no preview is
            // shown on this path.
            Report.Print(false);

        }

        /// <summary>
        /// 预览打印
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="printName"></param>
        /// <param name="shipTemp"></param>
        public void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            //设置报表打印模板
            string FileName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + shipTemp.ShipTemplateName + ".grf";
            // Same template file lookup as Print; a missing file aborts the preview after logging.
            if (System.IO.File.Exists(FileName))
            {
                Report.LoadFromFile(FileName);
            }
            else
            {
                // Returns before the viewer is created, so the user sees no preview and no message
                // box.
                Log.WriteLog("快递单模版不成在");
                return;
            }

            //设置打印机       
            Report.Printer.PrinterName = printName;
            // The preview sets the report's design paper and margin properties instead of the
            // Printer settings Print uses, and does not apply the configured orientation. Offsets
            // become margins, again divided by 10.
            Report.DesignPaperLength = (DataConvert.ToDouble(shipTemp.Height) / 10);   //纸长，毫米为单位      
            Report.DesignPaperWidth = (DataConvert.ToDouble(shipTemp.Width) / 10);     //纸宽，毫米为单位      
            Report.DesignPaperSize = DataConvert.ToShort("256"); //纸张尺寸，256表示设置为用户自定义纸张大小       
            Report.DesignLeftMargin = (DataConvert.ToDouble(shipTemp.LeftOffSet) / 10); ;//横向偏移,单位：毫米       
            Report.DesignTopMargin = (DataConvert.ToDouble(shipTemp.TopOffSet) / 10); //纵向偏移，单位：毫米

            // The viewer receives the report after its layout and paper settings are applied;
            // changing them after AttachReport is not done here.
            ReportPrintViewer preview = new ReportPrintViewer();
            // The viewer is given the fixed name "LogisticsPrint" rather than the printName
            // argument, which only reaches Report.Printer above.
            preview.printName = "LogisticsPrint";

            // The same GridppReport instance is shared with the viewer, so data already filled
            // into it through ReportFetchRecord is what the preview shows.
            preview.AttachReport(Report);
            // ShowDialog is modal, so PrintView does not return until the preview window is
            // closed.
            preview.ShowDialog();
        }


    }
}
