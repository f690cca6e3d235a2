/*
 * Builds the data for courier label printing and drives printing or preview of a GridppReport
 * template. ReportFetchRecord asks GetCombimeLogisticsPrintDatatable for a table with one row per
 * key of the print dictionary. That method reads the template's display settings, fills the header
 * and itemInfo columns through AssignRowData, and fills the proInfo1 and proInfo2 columns through
 * AssignRowDataCustom. It then writes the template's static texts onto every row via
 * GetLogisticsPrintData. Print and PrintView load the template file named after the ship template
 * into the report object, then either send it to a printer or open it in a modal viewer. Lookups
 * go through the DAO passed to the constructor and through the ToolServer shop, district and
 * configuration data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;
using Pop;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.Common.ViewDTO;
using Renrafen.ToolBox.Tool.ViewDTO.Config;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using jalrero.AmazonOrderPrint.View;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.Common;

namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// Its only own field is the DAO, so each table is built from fresh DAO queries on every call.
    /// </summary>
    public class PrintLogisticsBaseService : CommonBaseService, IPrintLogisticsBaseService
    {
        #region base

        /// <summary>
        /// Source of the order, product, label and template-setting reads in this class; set once
        /// in the constructor.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;
        public PrintLogisticsBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            // Passes the same DAO to the base class's registration before any method here uses it.
            RegisterDao(_ordersPrintDao);
        }
        #endregion

        #region 快递单打印
        /// <summary>
        /// Builds the full table for the given orders and template, then hands its DefaultView to
        /// GridReportUtil so the report receives one record per row.
        /// </summary>
        public void ReportFetchRecord(grproLib.GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            DataTable dataTable = GetCombimeLogisticsPrintDatatable(dicPrintNoAndOrderList, shipTemp);
            GridReportUtil.FillRecordToReport(Report, dataTable.DefaultView);
        }

        /// <summary>
        /// Each dictionary key becomes exactly one row, and that key's list of orders is merged
        /// into it. When the dictionary is null or empty, the returned table has no rows.
        /// </summary>
        private DataTable GetCombimeLogisticsPrintDatatable(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            DataTable logistintPrintData = GetLogisticsPrintDatatable();
            // Flags for the itemInfo column start from the DAO record for this template. The two
            // new objects start with the entity's default flags and feed proInfo1 and proInfo2.
            LoginsiticsLabelShowEntity dzmdInfo = _ordersPrintDao.LableGetShow(shipTemp.Id);
            LoginsiticsLabelShowEntity dzmdInfo2 = new LoginsiticsLabelShowEntity();
            LoginsiticsLabelShowEntity dzmdInfo3 = new LoginsiticsLabelShowEntity();
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // The three flag objects are created once, outside this loop, so a flag switched
                // on for one row stays on for every later row; flags are only ever set to true.
                foreach (string orderStr in dicPrintNoAndOrderList.Keys)
                {
                    // The row is added to the table before its cells are filled, so every write
                    // below lands in the table directly.
                    DataRow logisticsPrintRow = logistintPrintData.Rows.Add();
                    // The setting string is split on ';' into up to three sections, and each
                    // section on ',' into field tokens. For example, "PrdName,Nums;PrdCode" turns
                    // on ProNameIsShow and Nums for itemInfo and ProCodeIsShow for proInfo1, and
                    // leaves the third object untouched. Unknown or empty tokens match no branch
                    // and are ignored. The query is repeated for each key with the same template
                    // id.
                    string str = _ordersPrintDao.SelectDzmdPrdInfo(shipTemp.Id.ToString());
                    string[] x = str.Split(';');
                    string[] y = x[0].Split(',');
                    // Tokens are matched exactly and case-sensitively. PrdNums controls the grand
                    // total line, while Nums controls the count written after each product.
                    for (int i = 0; i < y.Length; i++)
                    {
                        if (y[i] == "PrdName")
                        {
                            dzmdInfo.ProNameIsShow = true;
                        }
                        else if (y[i] == "PrdShortName")
                        {
                            dzmdInfo.ProShortNameIsShow = true;
                        }
                        else if (y[i] == "PrdCode")
                        {
                            dzmdInfo.ProCodeIsShow = true;
                        }
                        else if (y[i] == "PrdNums")
                        {
                            dzmdInfo.ProNumsIsShow = true;
                        }
                        else if (y[i] == "SellProperty")
                        {
                            dzmdInfo.ProSellPropertyIsShow = true;
                        }
                        else if (y[i] == "Nums")
                        {
                            dzmdInfo.Nums = true;
                        }
                        else if (y[i] == "BillNum")
                        {
                            dzmdInfo.BillNum = true;
                        }
                        else if (y[i] == "BuyerNickname")
                        {
                            dzmdInfo.BuyerNickname = true;
                        }
                        else if (y[i] == "ShopName")
                        {
                            dzmdInfo.ShopName = true;
                        }
                        else if (y[i] == "BuyerMessage")
                        {
                            dzmdInfo.BuyerMessage = true;
                        }
                        else if (y[i] == "SalerMessage")
                        {
                            dzmdInfo.SalerMessage = true;
                        }
                    }
                    // The second and third sections are parsed only when a second section exists.
                    // With a single section, both extra objects keep whatever flags they already
                    // had.
                    if (x.Length > 1)
                    {
                        string[] z2 = x[1].Split(',');
                        for (int i = 0; i < z2.Length; i++)
                        {
                            if (z2[i] == "PrdName")
                            {
                                dzmdInfo2.ProNameIsShow = true;
                            }
                            else if (z2[i] == "PrdShortName")
                            {
                                dzmdInfo2.ProShortNameIsShow = true;
                            }
                            else if (z2[i] == "PrdCode")
                            {
                                dzmdInfo2.ProCodeIsShow = true;
                            }
                            else if (z2[i] == "PrdNums")
                            {
                                dzmdInfo2.ProNumsIsShow = true;
                            }
                            else if (z2[i] == "SellProperty")
                            {
                                dzmdInfo2.ProSellPropertyIsShow = true;
                            }
                            else if (z2[i] == "Nums")
                            {
                                dzmdInfo2.Nums = true;
                            }
                            else if (z2[i] == "BillNum")
                            {
                                dzmdInfo2.BillNum = true;
                            }
                            else if (z2[i] == "BuyerNickname")
                            {
                                dzmdInfo2.BuyerNickname = true;
                            }
                            else if (z2[i] == "ShopName")
                            {
                                dzmdInfo2.ShopName = true;
                            }
                            else if (z2[i] == "BuyerMessage")
                            {
                                dzmdInfo2.BuyerMessage = true;
                            }
                            else if (z2[i] == "SalerMessage")
                            {
                                dzmdInfo2.SalerMessage = true;
                            }
                        }
                        // A missing third section yields an empty token array, so the loop below
                        // does nothing.
                        string[] z3 = x.Length > 2 ? x[2].Split(',') : new string[0];
                        for (int i = 0; i < z3.Length; i++)
                        {
                            if (z3[i] == "PrdName")
                            {
                                dzmdInfo3.ProNameIsShow = true;
                            }
                            else if (z3[i] == "PrdShortName")
                            {
                                dzmdInfo3.ProShortNameIsShow = true;
                            }
                            else if (z3[i] == "PrdCode")
                            {
                                dzmdInfo3.ProCodeIsShow = true;
                            }
                            else if (z3[i] == "PrdNums")
                            {
                                dzmdInfo3.ProNumsIsShow = true;
                            }
                            else if (z3[i] == "SellProperty")
                            {
                                dzmdInfo3.ProSellPropertyIsShow = true;
                            }
                            else if (z3[i] == "Nums")
                            {
                                dzmdInfo3.Nums = true;
                            }
                            else if (z3[i] == "BillNum")
                            {
                                dzmdInfo3.BillNum = true;
                            }
                            else if (z3[i] == "BuyerNickname")
                            {
                                dzmdInfo3.BuyerNickname = true;
                            }
                            else if (z3[i] == "ShopName")
                            {
                                dzmdInfo3.ShopName = true;
                            }
                            else if (z3[i] == "BuyerMessage")
                            {
                                dzmdInfo3.BuyerMessage = true;
                            }
                            else if (z3[i] == "SalerMessage")
                            {
                                dzmdInfo3.SalerMessage = true;
                            }
                        }
                    }
                    // Header fields and itemInfo are written first. The two custom calls only
                    // append to their own named columns and never read itemInfo.
                    AssignRowData(logisticsPrintRow, dicPrintNoAndOrderList[orderStr], dzmdInfo, shipTemp.IsDzmd);
                    if (dzmdInfo2 != null)
                    {
                        // Both extra columns are filled for every row. Even with no flags set,
                        // they receive one line break per order that has a product list.
                        AssignRowDataCustom(logisticsPrintRow, dicPrintNoAndOrderList[orderStr], dzmdInfo2, shipTemp.IsDzmd, "proInfo1");
                    }
                    if (dzmdInfo3 != null)
                    {
                        AssignRowDataCustom(logisticsPrintRow, dicPrintNoAndOrderList[orderStr], dzmdInfo3, shipTemp.IsDzmd, "proInfo2");
                    }
                }
            }

            // Static texts are applied only after every row exists, because GetLogisticsPrintData
            // writes them into the rows already in the table.
            logistintPrintData = GetLogisticsPrintData(logistintPrintData, shipTemp.Id);
            return logistintPrintData;
        }

        /// <summary>
        /// Adding a column by name alone creates a string column, so numbers such as itemNums are
        /// stored as text. The other methods index cells by these exact names, so renaming a column
        /// means changing every indexer that uses it.
        /// </summary>
        private DataTable GetLogisticsPrintDatatable()
        {
            DataTable dataTable = new DataTable()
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
                                "proInfo1",
                                "proInfo2",
                                //中通包中心代码
                                "PackageCenterCode",
                                "PackageCenterName",
                                "packCenterCode"
                            }
            };
            return dataTable;
        }

        /// <summary>
        /// Builds the text of the column named by NameStr from every order in the list, using only
        /// the flags in showDTO. Text is appended to whatever the cell already holds. A line is
        /// closed by trimming '/' from both ends of the whole cell and adding Environment.NewLine:
        /// "A/B/" becomes "A/B" plus a break, and appending "C/" and closing again gives "A/B",
        /// break, "C", break.
        /// </summary>
        private void AssignRowDataCustom(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd, string NameStr)
        {
            int itemNums = 0;
            string billNos = string.Empty;
            foreach (Bill_order order in orderList)
            {
                // The count restarts for each order, so the total line below covers that order's
                // products only. AssignRowData, by contrast, totals the whole list.
                itemNums = 0;
                billNos += order.Ordercode + ",";
                IList<Bill_orderProduct> orderProductList = _ordersPrintDao.GetBillOrderProducts(order.Id);

                // An order whose product list is null adds nothing to the column.
                if (orderProductList != null)
                {
                    // In isDzmd mode, a heading line with order code, buyer nick and shop name
                    // comes before the products. It is closed with a line break only when at least
                    // one of those three flags is on.
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(order.Ordercode))
                        {
                            // Each part is followed by '/', so the closing trim removes only the
                            // last separator.
                            logisticsPrintRow[NameStr] += order.Ordercode + "/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(order.Buyernick))
                        {
                            logisticsPrintRow[NameStr] += order.Buyernick + "/";
                        }
                        if (showDTO.ShopName)
                        {
                            // The shop name comes from the ToolServer shop data, looked up by the
                            // order's shop id.
                            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(order.Shopid);
                            if (!string.IsNullOrEmpty(shopInfo.Name))
                            {
                                logisticsPrintRow[NameStr] += shopInfo.Name + "/";
                            }
                        }
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                        }
                    }
                    foreach (Bill_orderProduct orderProduct in orderProductList)
                    {
                        // Only products with a negative Refundstate or a Refundstate of 5 are
                        // listed and counted; all others are skipped entirely.
                        if (orderProduct.Refundstate < 0 || orderProduct.Refundstate == 5)
                        {
                            if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderProduct.Productname))
                            {
                                logisticsPrintRow[NameStr] += DataConvert.ToString(orderProduct.Productname) + "/";
                            }
                            // The short title is fetched by the product's online key. In isDzmd
                            // mode it is written on its own here; outside that mode it is written
                            // further down with the count attached.
                            if (isDzmd && showDTO.ProShortNameIsShow)
                            {
                                string onlinekey = orderProduct.Productonlinekey;
                                string shortName = _ordersPrintDao.GetShortTitleByOnlineKey(onlinekey);
                                if (!string.IsNullOrEmpty(shortName))
                                {
                                    logisticsPrintRow[NameStr] += shortName + "/";
                                }
                            }
                            // The SKU outer code is preferred, and the product outer code is used
                            // only when the SKU code is null or empty.
                            if (showDTO.ProCodeIsShow)
                            {
                                //修改赠品商家编码的问题
                                string outerCode = orderProduct.Skuoutercode;
                                if (string.IsNullOrEmpty(outerCode))
                                {
                                    outerCode = orderProduct.Outercode;
                                }
                                if (!string.IsNullOrEmpty(outerCode))
                                {
                                    logisticsPrintRow[NameStr] += outerCode + "/";
                                }
                            }
                            if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(orderProduct.Productsellproperty))
                            {
                                logisticsPrintRow[NameStr] += orderProduct.Productsellproperty + "/";
                            }
                            itemNums += DataConvert.ToInt(orderProduct.Nums);
                            // Outside isDzmd mode, the short title carries the count and the Nums
                            // flag is ignored: short title "Tee" with Nums 2 gives "Tee(2件)/". In
                            // isDzmd mode, the count is a separate "(2件)/" controlled by Nums. The
                            // unflagged branch writes the title even when the DAO returns an empty
                            // one.
                            if (!isDzmd)
                            {
                                if (showDTO.ProShortNameIsShow)
                                {
                                    string onlinekey = orderProduct.Productonlinekey;
                                    string shortName = _ordersPrintDao.GetShortTitleByOnlineKey(onlinekey);
                                    logisticsPrintRow[NameStr] += shortName + "(" + orderProduct.Nums + "件)/";
                                }
                            }
                            else if (showDTO.Nums)
                            {
                                logisticsPrintRow[NameStr] += "(" + orderProduct.Nums + "件)/";
                            }
                            // Each listed product ends its own line. The check skips closing while
                            // nothing has been written to the cell yet.
                            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                            }
                        }
                    }
                    //商品数量
                    if (showDTO.ProNumsIsShow && itemNums > 0)
                    {
                        // The total line for this order is written only when the listed products'
                        // counts sum above zero; counts 2 and 3 give "总计：5件".
                        logisticsPrintRow[NameStr] += "总计：" + itemNums.ToString() + "件";
                    }

                    if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                    }
                    //买家备注
                    if (showDTO.BuyerMessage && !string.IsNullOrEmpty(order.Buyermessage))
                    {
                        // The buyer message ends with '/', which this order's final trim removes.
                        logisticsPrintRow[NameStr] += order.Buyermessage + "/";
                    }
                    //卖家备注
                    if (showDTO.SalerMessage)
                    {
                        // The seller remark is appended whenever the flag is on, even if it is
                        // null or empty.
                        logisticsPrintRow[NameStr] += order.Orderremark;
                    }
                    // Every order that has a product list ends with a line break here, whatever
                    // the flags.
                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                }
            }
        }
        /// <summary>
        /// Fills the header columns and itemInfo for one row. Receiver, sender and carrier fields
        /// come from orderList[0] only, so the list must hold at least one order. Product lines,
        /// billNo, the item count and the messages are gathered from every order in the list.
        /// </summary>
        private void AssignRowData(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd)
        {
            Bill_order order = orderList[0];
            logisticsPrintRow["billId"] = order.Id;
            logisticsPrintRow["receiverName"] = order.Receivername;
            // The district is prefixed to the street address unless the street address already
            // contains it. A null district is treated as empty text, which every string contains,
            // so the street address is then used alone. District "Z" with street "Z Road 8" gives
            // "Z Road 8"; with street "Road 8" it gives "ZRoad 8".
            if(order.Receiverstreetaddress.Contains(order.Receiverdistrict ?? string.Empty))
            { logisticsPrintRow["receiverAddress"] =  order.Receiverstreetaddress; }
            else
            { logisticsPrintRow["receiverAddress"] = order.Receiverdistrict + order.Receiverstreetaddress; }
            logisticsPrintRow["receiverPhone"] = order.Receiverphone;
            logisticsPrintRow["receiverMobile"] = order.Receivermobile;
            logisticsPrintRow["receiverZip"] = order.Receiverzip;
            logisticsPrintRow["receiverCompanyName"] = "";
            string receiverDistrictName = order.Receiverdistrict;
            string receiverCityName = string.Empty;
            string receiverCountyName = string.Empty;
            int r = 0;
            string receiverProvinceName = "";
            // The district record for the order's district id gives the city (Parent) and the
            // county (District). Its Parentid, when positive, leads to a second record whose
            // Parent is taken as the province.
            Sys_sysDistrict sysDistrict = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (sysDistrict != null)
            {
                receiverCityName = sysDistrict.Parent;
                receiverCountyName = sysDistrict.District;
                r = sysDistrict.Parentid;
                if (r > 0)
                {
                    sysDistrict = ToolServer.BaseData.GetDistrictById(r); ;
                    receiverProvinceName = sysDistrict.Parent;
                }
            }
            // Without a district record, or with one that has an empty parent name, the city falls
            // back to the order's full district text.
            if (string.IsNullOrEmpty(receiverCityName))
            {
                receiverCityName = receiverDistrictName;
            }
            logisticsPrintRow["receiverCity"] = receiverCityName;
            // receiverProCityCounty holds the order's district text unchanged. receiverCityCounty
            // is the city and county names joined without a separator.
            logisticsPrintRow["receiverProCityCounty"] = receiverDistrictName;
            logisticsPrintRow["receiverCityCounty"] = receiverCityName + receiverCountyName;
            logisticsPrintRow["receiverCounty"] = receiverCountyName;
            logisticsPrintRow["receiverProvince"] = receiverProvinceName;
            logisticsPrintRow["buyerAccount"] = order.Buyeraccount;
            // A new row's cells hold DBNull, which concatenates as empty text, so these cells end
            // up holding just the order's custom values.
            logisticsPrintRow["buyerCustom1"] = logisticsPrintRow["buyerCustom1"] + order.Buyercustom1;
            logisticsPrintRow["buyerCustom2"] = logisticsPrintRow["buyerCustom2"] + order.Buyercustom2;
            logisticsPrintRow["buyerCustom3"] = logisticsPrintRow["buyerCustom3"] + order.Buyercustom3;

            // Sender data comes from the delivery address record referenced by the order. When
            // none is found, each sender and seller-custom cell is set to empty text rather than
            // left as DBNull.
            Bill_deliveryAddress deliveryAddress = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
            if (deliveryAddress != null)
            {
                logisticsPrintRow["senderName"] = deliveryAddress.Contact;
                logisticsPrintRow["senderPhone"] = deliveryAddress.Telephone;
                logisticsPrintRow["senderMobile"] = deliveryAddress.Mobile;
                logisticsPrintRow["senderCompanyName"] = deliveryAddress.Companyname;
                // Trimmed province, city and district are joined directly, and a single space
                // separates them from the street address.
                logisticsPrintRow["senderAddress"] = deliveryAddress.Province.Trim() + deliveryAddress.City.Trim() + deliveryAddress.District.Trim() + " " + deliveryAddress.Streetaddress;
                logisticsPrintRow["senderZip"] = deliveryAddress.Zip;
                logisticsPrintRow["startCity"] = deliveryAddress.City;
                logisticsPrintRow["senderSingner"] = deliveryAddress.Companyname;
                logisticsPrintRow["salerCustom1"] = deliveryAddress.Custom1;
                logisticsPrintRow["salerCustom2"] = deliveryAddress.Custom2;
                logisticsPrintRow["salerCustom3"] = deliveryAddress.Custom3;
            }
            else
            {
                //发件人信息改为空的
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
            // The send date is the local time at the moment the row is built, formatted with the
            // current culture.
            logisticsPrintRow["sendDate"] = DateTime.Now.ToString();
            logisticsPrintRow["buyerMemo"] = order.Buyermessage;
            logisticsPrintRow["salerMemo"] = order.Orderremark;
            // notepad repeats the buyer message.
            logisticsPrintRow["notepad"] = order.Buyermessage;
            int itemNums = 0;
            string billNos = string.Empty;
            // Unlike AssignRowDataCustom, itemNums accumulates across all orders, so the total
            // line and the itemNums cell cover the whole merged row. Two orders with listed counts
            // 2 and 3 give 5.
            foreach (Bill_order curOrder in orderList)
            {
                billNos += curOrder.Ordercode + ",";
                IList<Bill_orderProduct> orderProducts = _ordersPrintDao.GetBillOrderProducts(curOrder.Id);
                if (orderProducts != null)
                {
                    // In isDzmd mode, this writes to itemInfo the same heading line that
                    // AssignRowDataCustom writes to its own column.
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(curOrder.Ordercode))
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + curOrder.Ordercode + "/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(curOrder.Buyernick))
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + curOrder.Buyernick + "/";
                        }
                        if (showDTO.ShopName)
                        {
                            Sys_shop shopInfo = ToolServer.ShopData.GetShopById(curOrder.Shopid);
                            if (!string.IsNullOrEmpty(shopInfo.Name))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shopInfo.Name + "/";
                            }
                        }
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
                        }
                    }
                    foreach (Bill_orderProduct orderProduct in orderProducts)
                    {
                        if (orderProduct.Refundstate < 0 || orderProduct.Refundstate == 5)
                        {
                            if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderProduct.Productname))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + DataConvert.ToString(orderProduct.Productname) + "/";
                            }
                            // Here the short title is written with '/' whatever the isDzmd value,
                            // and Nums adds a separate count in both modes.
                            if (showDTO.ProShortNameIsShow)
                            {
                                string onlinekey = orderProduct.Productonlinekey;
                                string shortName = _ordersPrintDao.GetShortTitleByOnlineKey(onlinekey);
                                if (!string.IsNullOrEmpty(shortName))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shortName + "/";
                                }
                            }
                            if (showDTO.ProCodeIsShow)
                            {
                                //修改赠品商家编码的问题
                                string outerCode = orderProduct.Skuoutercode;
                                if (string.IsNullOrEmpty(outerCode))
                                {
                                    outerCode = orderProduct.Outercode;
                                }
                                if (!string.IsNullOrEmpty(outerCode))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + outerCode + "/";
                                }
                            }
                            if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(orderProduct.Productsellproperty))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orderProduct.Productsellproperty + "/";
                            }
                            itemNums += DataConvert.ToInt(orderProduct.Nums);
                            if (showDTO.Nums)
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "(" + orderProduct.Nums + "件)/";
                            }
                            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
                            }
                        }
                    }
                }
            }
            // billNo joins the order codes with commas, so codes A and B give "A,B". A comma is
            // appended for each order, so this check passes whenever the list has an order.
            if (!string.IsNullOrEmpty(billNos))
            {
                logisticsPrintRow["billNo"] = billNos.Trim(',');
            }
            if (showDTO.ProNumsIsShow && itemNums > 0)
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "总计：" + itemNums.ToString() + "件";
            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
            }
            // Buyer messages of all orders are joined with ';'. The trailing ';' is then trimmed
            // and a '/' is added before the seller remarks. Messages "a" and "b" with remark "r"
            // end as "a;b/r" followed by a line break.
            foreach (Bill_order curOrder in orderList)
            {
                if (showDTO.BuyerMessage && !string.IsNullOrEmpty(curOrder.Buyermessage) && !string.IsNullOrEmpty(curOrder.Buyermessage))
                {
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + curOrder.Buyermessage + ";";
                }
            }
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(';') + "/";
            foreach (Bill_order curOrder in orderList)
            {
                if (showDTO.SalerMessage)
                {
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + curOrder.Orderremark + ";";
                }
            }
            // When neither messages nor remarks are written, the lone '/' added above is removed
            // by the trims here.
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(';');
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;

            // Carrier-specific fields are copied from the first order as they are.
            logisticsPrintRow["logisticsNo"] = order.Logisticsno;
            logisticsPrintRow["sellShopName"] = order.SellShopName;
            logisticsPrintRow["insuredAmount"] = order.InsuredAmount;
            logisticsPrintRow["weight"] = order.Weight;
            logisticsPrintRow["HTKYServiceType"] = order.HTKYServiceType;
            logisticsPrintRow["HTKYDestAddress"] = order.HTKYDestAddress;
            logisticsPrintRow["startStation"] = order.StartStation;
            logisticsPrintRow["endStation"] = order.EndStation;
            logisticsPrintRow["deliveryTime"] = order.DeliveryTime;
            logisticsPrintRow["STODesteAddress"] = order.STODesteAddress;
            logisticsPrintRow["SFPromptArea"] = order.SFPromptArea;
            logisticsPrintRow["SFServiceTypeE"] = order.SFServiceTypeE;
            logisticsPrintRow["SFSendTime"] = order.SFSendTime;
            logisticsPrintRow["cityCode"] = order.CityCode;
            logisticsPrintRow["reCityCode"] = order.ReCityCode;
            logisticsPrintRow["SFServiceTypeC"] = order.SFServiceTypeC;
            logisticsPrintRow["monthAccount"] = order.MonthAccount;
            logisticsPrintRow["itemPrice"] = order.ItemPrice;
            logisticsPrintRow["cardNumber"] = order.CardNumber;
            logisticsPrintRow["acceptingUnit"] = order.AcceptingUnit;
            logisticsPrintRow["acceptingDate"] = order.AcceptingDate;
            // Stored as text because the column is a string column.
            logisticsPrintRow["itemNums"] = itemNums;
            logisticsPrintRow["UCCode"] = "http://www.uc56.com/";
            logisticsPrintRow["ZTOSiteName"] = order.ZTOSiteName;
            logisticsPrintRow["HTKYSorting"] = "B01";
            // RouteCode, when present, is appended to the short address; otherwise
            // KcSaleCheckInCode is appended instead.
            if (string.IsNullOrEmpty(order.RouteCode))
            {
                logisticsPrintRow["ShortAddress"] = order.ShortAddress + order.KcSaleCheckInCode;
            }
            else
            {
                logisticsPrintRow["ShortAddress"] = order.ShortAddress + order.RouteCode;
            }
            
            // Payment is prefixed with the yuan sign, so a null payment leaves just the sign.
            logisticsPrintRow["Payment"] = "￥" + order.Payment;

            logisticsPrintRow["PackageCenterCode"] = order.PackageCenterCode;
            logisticsPrintRow["PackageCenterName"] = order.PackageCenterName;
            // The package center code is written to both PackageCenterCode and packCenterCode.
            logisticsPrintRow["packCenterCode"] = order.PackageCenterCode;
        }

        /// <summary>
        /// Reads the template's labels and copies the remarks of three fixed label names into
        /// staticInfo1 to staticInfo3 on every row. If a name appears more than once, the last
        /// label wins, and a name that does not appear gives empty text. When the template has no
        /// labels, the static columns are left untouched and keep DBNull.
        /// </summary>
        private DataTable GetLogisticsPrintData(DataTable logistintPrintData, int shipTemplateId)
        {
            IList<Sys_shipTemplateLable> shipLables = _ordersPrintDao.GetTemplateStaticInfos(shipTemplateId);
            if (shipLables != null && shipLables.Count > 0)
            {
                string staticInfo1 = string.Empty;
                string staticInfo2 = string.Empty;
                string staticInfo3 = string.Empty;

                foreach (Sys_shipTemplateLable lable in shipLables)
                {
                    if (lable.Name == "直接打印1")
                    {
                        staticInfo1 = lable.Remark;
                    }
                    else if (lable.Name == "直接打印2")
                    {
                        staticInfo2 = lable.Remark;
                    }
                    else if (lable.Name == "直接打印3")
                    {
                        staticInfo3 = lable.Remark;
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
        /// Loads the .grf template named after the ship template from the application's
        /// Tool\ORDERCOMMON\Report folder, applies printer settings and prints. If the file is
        /// missing, it logs and returns without printing.
        /// </summary>
        public void Print(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            string templateFileName = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + shipTemp.ShipTemplateName + ".grf";
            if (File.Exists(templateFileName))
            {
                Report.LoadFromFile(templateFileName);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            // Orientation comes from the user configuration. Only the two exact enum names are
            // recognised; any other value leaves the template's own orientation.
            string paperOrientation = ToolServer.ConfigData.GetUserConfig("NetShopClient", "LogisticsPrint", "PrinterPaperOrientation", String.Empty);
            if (!String.IsNullOrEmpty(paperOrientation))
            {
                if (paperOrientation == "grpoLandscape") Report.Printer.PaperOrientation = grproLib.GRPaperOrientation.grpoLandscape;
                if (paperOrientation == "grpoPortrait") Report.Printer.PaperOrientation = grproLib.GRPaperOrientation.grpoPortrait;
            }

            Report.Printer.PrinterName = printName;
            // Paper size is set to a fixed code. The template's height, width and offsets are each
            // divided by 10 before being given to the printer.
            Report.Printer.PaperSize = DataConvert.ToShort("256");
            Report.Printer.PaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.Printer.PaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.Printer.PrintOffsetX = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.Printer.PrintOffsetY = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            // Prints without showing the print dialog.
            Report.Print(false);
        }

        /// <summary>
        /// Loads the same template file as Print but sets only the printer name, not paper size,
        /// orientation or offsets. It then shows the report in a modal preview window and returns
        /// after the window closes.
        /// </summary>
        public void PrintView(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {

            string templateFileName = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + shipTemp.ShipTemplateName + ".grf";
            if (File.Exists(templateFileName))
            {
                Report.LoadFromFile(templateFileName);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;
            
            ReportPrintViewer viewWindow = new ReportPrintViewer();
            // The viewer gets a fixed name here; printName goes only to Report.Printer.
            viewWindow.printName = "LogisticsPrint";
            viewWindow.AttachReport(Report);
            viewWindow.ShowDialog();
        }

        #endregion
    }
}
