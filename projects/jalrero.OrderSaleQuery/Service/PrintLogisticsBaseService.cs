/*
 * Builds and prints shipping labels with a GridppReport template. ReportFetchRecord asks
 * GetCombimeLogisticsPrintDatatable for a DataTable. That method adds one row per dictionary key
 * and reads the template's field-token string to decide which product and order details to print.
 * AssignRowData writes the header fields and the itemInfo text, and AssignRowDataCustom writes the
 * proInfo1 and proInfo2 texts. GetLogisticsPrintData then copies the template's static label texts
 * onto every row. Print and PrintView load the same .grf file, scale the template's size and
 * offsets by ten, and either print it or show it in a modal viewer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using grproLib;
using System.Windows.Forms;

namespace jalrero.OrderSaleQuery.Service
{
    /// <summary>
    /// Turns groups of orders into label rows and drives the report for printing or preview. The
    /// only state is the injected DAO, which every data lookup here goes through.
    /// </summary>
    public class PrintLogisticsBaseService:CommonBaseService, IPrintLogisticsBaseService
    {

        
        /// <summary>
        /// Source of the display flags, the field-token string, the order products, the sender
        /// addresses and the template's static labels; it is set once in the constructor.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// Keeps the DAO and hands it to the base class's RegisterDao, so the base class also knows
        /// about the same instance this class uses.
        /// </summary>
        public PrintLogisticsBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            RegisterDao(_ordersPrintDao);

        }

        #region 填充报表数据集
        #region 填充物流单数据集
        /// <summary>
        /// Fills the report from the built table's DefaultView. Each key in dicPrintNoAndOrderList
        /// becomes one label row, and that key's order list is merged onto that single row.
        /// shipTemp must not be null, because its Id is read before any emptiness check.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            // The table is built in full, static texts included, before the report sees it, so the
            // report never gets a partly filled row.
            DataTable table = GetCombimeLogisticsPrintDatatable(dicPrintNoAndOrderList,shipTemp);
            GridReportUtil.FillRecordToReport(Report, table.DefaultView);
            
        }

        /// <summary>
        /// Builds the label table. For each key it parses the template's token string into three
        /// sets of flags, fills the row, and then applies the static label texts to all rows at the
        /// end. A null or empty dictionary gives a table with the full column set but no rows.
        /// </summary>
        private DataTable GetCombimeLogisticsPrintDatatable(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            DataTable combimeLogisticsPrintDatatable=GetLogisticsPrintDatatable();
            // showDTO starts from the flags stored for this template and drives itemInfo. showDTO2
            // and showDTO3 start as fresh instances with no stored flags, and only the token
            // string turns them on, for proInfo1 and proInfo2.
            LoginsiticsLabelShowEntity showDTO = _ordersPrintDao.LableGetShow(shipTemp.Id);
            LoginsiticsLabelShowEntity showDTO2 = new LoginsiticsLabelShowEntity();
            LoginsiticsLabelShowEntity showDTO3 = new LoginsiticsLabelShowEntity();
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // Rows come out in the dictionary's enumeration order. Every row is parsed against
                // the same template Id, so each key sees the same flags.
                foreach (var ordersKey in dicPrintNoAndOrderList.Keys)
                {
                    DataRow dataRow = combimeLogisticsPrintDatatable.Rows.Add();
                    // The value is up to three ';'-separated segments, each a comma list of
                    // tokens. For example, "PrdName,Nums;PrdCode;BillNum" sets ProNameIsShow and
                    // Nums on showDTO, ProCodeIsShow on showDTO2, and BillNum on showDTO3.
                    string value = _ordersPrintDao.SelectDzmdPrdInfo(shipTemp.Id.ToString());
                    // Split on an empty string still returns one element, so fieldLists[0] always
                    // exists. Unknown tokens and empty tokens match no branch and are ignored.
                    string[] fieldLists = value.Split(';');
                    string[] mainFields = fieldLists[0].Split(',');
                    // Matching is exact and case-sensitive, so " PrdName" with a space does
                    // nothing. Flags are only ever set to true and never cleared, so duplicate
                    // tokens, and repeating the parse for later keys, leave the result unchanged.
                    for (int i = 0; i < mainFields.Length; i++)
                    {
                        if(mainFields[i] == "PrdName")
                        {
                            showDTO.ProNameIsShow = true;
                        }
                        else if (mainFields[i] == "PrdShortName")
                        {
                            showDTO.ProShortNameIsShow = true;
                        }
                        else if (mainFields[i] == "PrdCode")
                        {
                            showDTO.ProCodeIsShow = true;
                        }
                        else if (mainFields[i] == "PrdNums")
                        {
                            showDTO.ProNumsIsShow = true;
                        }
                        else if (mainFields[i] == "SellProperty")
                        {
                            showDTO.ProSellPropertyIsShow = true;
                        }
                        else if (mainFields[i] == "Nums")
                        {
                            showDTO.Nums = true;
                        }
                        else if (mainFields[i] == "BillNum")
                        {
                            showDTO.BillNum = true;
                        }
                        else if (mainFields[i] == "BuyerNickname")
                        {
                            showDTO.BuyerNickname = true;
                        }
                        else if (mainFields[i] == "ShopName")
                        {
                            showDTO.ShopName = true;
                        }
                        else if (mainFields[i] == "BuyerMessage")
                        {
                            showDTO.BuyerMessage = true;
                        }
                        else if (mainFields[i] == "SalerMessage")
                        {
                            showDTO.SalerMessage = true;
                        }
                    }
                    // A value with exactly one ';' has no third segment, which is then read as
                    // empty.
                    if(fieldLists.Length > 1)
                    {
                        string[] customFields2 = fieldLists[1].Split(',');
                        for (int i = 0; i < customFields2.Length; i++)
                        {
                            if (customFields2[i] == "PrdName")
                            {
                                showDTO2.ProNameIsShow = true;
                            }
                            else if (customFields2[i] == "PrdShortName")
                            {
                                showDTO2.ProShortNameIsShow = true;
                            }
                            else if (customFields2[i] == "PrdCode")
                            {
                                showDTO2.ProCodeIsShow = true;
                            }
                            else if (customFields2[i] == "PrdNums")
                            {
                                showDTO2.ProNumsIsShow = true;
                            }
                            else if (customFields2[i] == "SellProperty")
                            {
                                showDTO2.ProSellPropertyIsShow = true;
                            }
                            else if (customFields2[i] == "Nums")
                            {
                                showDTO2.Nums = true;
                            }
                            else if (customFields2[i] == "BillNum")
                            {
                                showDTO2.BillNum = true;
                            }
                            else if (customFields2[i] == "BuyerNickname")
                            {
                                showDTO2.BuyerNickname = true;
                            }
                            else if (customFields2[i] == "ShopName")
                            {
                                showDTO2.ShopName = true;
                            }
                            else if (customFields2[i] == "BuyerMessage")
                            {
                                showDTO2.BuyerMessage = true;
                            }
                            else if (customFields2[i] == "SalerMessage")
                            {
                                showDTO2.SalerMessage = true;
                            }
                        }
                        // A missing third segment becomes an empty array, so the loop below runs
                        // zero times and showDTO3 keeps whatever it started with.
                        string[] customFields3 = fieldLists.Length > 2 ? fieldLists[2].Split(',') : new string[0];
                        for (int i = 0; i < customFields3.Length; i++)
                        {
                            if (customFields3[i] == "PrdName")
                            {
                                showDTO3.ProNameIsShow = true;
                            }
                            else if (customFields3[i] == "PrdShortName")
                            {
                                showDTO3.ProShortNameIsShow = true;
                            }
                            else if (customFields3[i] == "PrdCode")
                            {
                                showDTO3.ProCodeIsShow = true;
                            }
                            else if (customFields3[i] == "PrdNums")
                            {
                                showDTO3.ProNumsIsShow = true;
                            }
                            else if (customFields3[i] == "SellProperty")
                            {
                                showDTO3.ProSellPropertyIsShow = true;
                            }
                            else if (customFields3[i] == "Nums")
                            {
                                showDTO3.Nums = true;
                            }
                            else if (customFields3[i] == "BillNum")
                            {
                                showDTO3.BillNum = true;
                            }
                            else if (customFields3[i] == "BuyerNickname")
                            {
                                showDTO3.BuyerNickname = true;
                            }
                            else if (customFields3[i] == "ShopName")
                            {
                                showDTO3.ShopName = true;
                            }
                            else if (customFields3[i] == "BuyerMessage")
                            {
                                showDTO3.BuyerMessage = true;
                            }
                            else if (customFields3[i] == "SalerMessage")
                            {
                                showDTO3.SalerMessage = true;
                            }
                        }
                    }

                    // AssignRowData must run first: it writes the header columns and itemInfo. The
                    // two custom calls then fill only their own named column from the same order
                    // list.
                    AssignRowData(dataRow, dicPrintNoAndOrderList[ordersKey], showDTO,shipTemp.IsDzmd);
                    // Both variables were assigned new instances before the loop, so these checks
                    // pass for every key and both custom columns are always filled.
                    if(showDTO2 != null)
                    {
                        AssignRowDataCustom(dataRow, dicPrintNoAndOrderList[ordersKey], showDTO2, shipTemp.IsDzmd, "proInfo1");
                    }
                    if (showDTO3 != null)
                    {
                        AssignRowDataCustom(dataRow, dicPrintNoAndOrderList[ordersKey], showDTO3, shipTemp.IsDzmd, "proInfo2");
                    }
                }
            }
            // The static texts are applied after all rows exist, because GetLogisticsPrintData
            // writes to every row of the table it is given.
            combimeLogisticsPrintDatatable = GetLogisticsPrintData(combimeLogisticsPrintDatatable, shipTemp.Id);
            return combimeLogisticsPrintDatatable;
        }

        /// <summary>
        /// Defines the columns that the row fillers index by name. Columns.Add(name) creates string
        /// columns, so numbers written later, such as itemNums, are stored as text. Writing to a
        /// name that is not added here makes the DataRow indexer throw.
        /// </summary>
        private DataTable GetLogisticsPrintDatatable()
        {
            DataTable logisticsPrintDatatable = new DataTable();
            logisticsPrintDatatable.Columns.Add("receiverName");
            logisticsPrintDatatable.Columns.Add("receiverAddress");
            logisticsPrintDatatable.Columns.Add("receiverCompanyName");
            logisticsPrintDatatable.Columns.Add("receiverPhone");
            logisticsPrintDatatable.Columns.Add("receiverMobile");
            logisticsPrintDatatable.Columns.Add("receiverZip");
            logisticsPrintDatatable.Columns.Add("receiverCity");
            logisticsPrintDatatable.Columns.Add("buyerAccount");
            logisticsPrintDatatable.Columns.Add("buyerCustom1");
            logisticsPrintDatatable.Columns.Add("buyerCustom2");
            logisticsPrintDatatable.Columns.Add("buyerCustom3");
            logisticsPrintDatatable.Columns.Add("senderName");
            logisticsPrintDatatable.Columns.Add("senderPhone");
            logisticsPrintDatatable.Columns.Add("senderMobile");
            logisticsPrintDatatable.Columns.Add("senderCompanyName");
            logisticsPrintDatatable.Columns.Add("senderAddress");
            logisticsPrintDatatable.Columns.Add("senderZip");
            logisticsPrintDatatable.Columns.Add("startCity");
            logisticsPrintDatatable.Columns.Add("sendDate");
            logisticsPrintDatatable.Columns.Add("senderSingner");
            logisticsPrintDatatable.Columns.Add("salerCustom1");
            logisticsPrintDatatable.Columns.Add("salerCustom2");
            logisticsPrintDatatable.Columns.Add("salerCustom3");
            logisticsPrintDatatable.Columns.Add("staticInfo1");
            logisticsPrintDatatable.Columns.Add("staticInfo2");
            logisticsPrintDatatable.Columns.Add("staticInfo3");
            logisticsPrintDatatable.Columns.Add("salerMemo");
            logisticsPrintDatatable.Columns.Add("buyerMemo");
            logisticsPrintDatatable.Columns.Add("notepad");

            // billId holds the first order's Id, and billNo holds all the merged order codes
            // joined by commas.
            logisticsPrintDatatable.Columns.Add("billId");  
            logisticsPrintDatatable.Columns.Add("billNo");
            logisticsPrintDatatable.Columns.Add("itemInfo");
            logisticsPrintDatatable.Columns.Add("receiverProCityCounty");
            logisticsPrintDatatable.Columns.Add("receiverCityCounty");
            logisticsPrintDatatable.Columns.Add("receiverProvince");
            logisticsPrintDatatable.Columns.Add("receiverCounty");
            logisticsPrintDatatable.Columns.Add("logisticsNo");
            logisticsPrintDatatable.Columns.Add("sellShopName");
            logisticsPrintDatatable.Columns.Add("insuredAmount");
            logisticsPrintDatatable.Columns.Add("weight");
            logisticsPrintDatatable.Columns.Add("prepareInfo");
            logisticsPrintDatatable.Columns.Add("HTKYServiceType");
            logisticsPrintDatatable.Columns.Add("HTKYDestAddress");
            logisticsPrintDatatable.Columns.Add("startStation");
              logisticsPrintDatatable.Columns.Add("endStation");
              logisticsPrintDatatable.Columns.Add("deliveryTime");
              logisticsPrintDatatable.Columns.Add("buyerShopName");
              logisticsPrintDatatable.Columns.Add("STODesteAddress");
              logisticsPrintDatatable.Columns.Add("SFPromptArea");
              logisticsPrintDatatable.Columns.Add("SFServiceTypeE");
              logisticsPrintDatatable.Columns.Add("SFSendTime");
              logisticsPrintDatatable.Columns.Add("cityCode");
              logisticsPrintDatatable.Columns.Add("reCityCode");
              logisticsPrintDatatable.Columns.Add("SFServiceTypeC");
              logisticsPrintDatatable.Columns.Add("monthAccount");
              logisticsPrintDatatable.Columns.Add("itemPrice");
              logisticsPrintDatatable.Columns.Add("cardNumber");
              logisticsPrintDatatable.Columns.Add("acceptingUnit");
              logisticsPrintDatatable.Columns.Add("acceptingDate");
            logisticsPrintDatatable.Columns.Add("itemNums");
            logisticsPrintDatatable.Columns.Add("UCCode");
            logisticsPrintDatatable.Columns.Add("ShortAddress");
            logisticsPrintDatatable.Columns.Add("ZTOSiteName");
            logisticsPrintDatatable.Columns.Add("HTKYSorting");
            logisticsPrintDatatable.Columns.Add("Payment");
            logisticsPrintDatatable.Columns.Add("PPCOD");
            // proInfo1 and proInfo2 are the columns that AssignRowDataCustom fills, with the
            // second and third token segments in that order.
            logisticsPrintDatatable.Columns.Add("proInfo1");
            logisticsPrintDatatable.Columns.Add("proInfo2");
            logisticsPrintDatatable.Columns.Add("PackageCenterCode");
            logisticsPrintDatatable.Columns.Add("PackageCenterName");
            return logisticsPrintDatatable;
        }

        /// <summary>
        /// Writes one text column, named by NameStr, for all orders on the row. Each order adds an
        /// optional header line, one line per kept product, an optional per-order total, and notes,
        /// and ends with a newline. The cell starts as DBNull, and concatenating it with a string
        /// gives just the string, so the first append needs no special case.
        /// </summary>
        private void AssignRowDataCustom(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO,bool isDzmd, string NameStr)
        {
            int itemNums = 0;
            string billNo = string.Empty;
            foreach (Bill_order orderInfo in orderList)
            {
                // The count is reset for each order, so the "总计" total below is per order. With
                // two orders of 2 and 3 items, the column shows one total of 2, then one of 3.
                itemNums = 0;
                billNo = billNo + orderInfo.Ordercode + ",";
                // An order whose product list is null adds nothing to this column, not even its
                // notes or its closing newline.
                IList<Bill_orderProduct> orderProductList = _ordersPrintDao.GetBillOrderProducts(orderInfo.Id);
                if (orderProductList != null)
                {
                    // In the isDzmd mode an order may first get a line of order code, buyer nick
                    // and shop name, joined by "/", in that fixed order.
                    if (isDzmd)
                    {
                        if (showDTO.BillNum &&　!string.IsNullOrEmpty(orderInfo.Ordercode))
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderInfo.Ordercode + "/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(orderInfo.Buyernick))
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderInfo.Buyernick + "/";
                        }
                        if (showDTO.ShopName)
                        {
                            // The shop comes from the shared ToolServer lookup by Shopid, and only
                            // a non-empty Name is appended.
                            Sys_shop shopInfo = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderInfo.Shopid);
                            if (!string.IsNullOrEmpty(shopInfo.Name))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shopInfo.Name + "/";
                            }
                        }
                        // The header line is closed only when at least one of its three flags is
                        // on. If all the flagged values are empty, the result is just a newline
                        // added to the cell.
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            // Trim('/') strips slashes at both ends of the whole cell text, not
                            // only the last segment. "A001/Tom/" becomes "A001/Tom" and then gets
                            // the line break.
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                        }
                    }
                    foreach (Bill_orderProduct orderPordctInfo in orderProductList)
                    {
                        // This column keeps products with a negative Refundstate or a Refundstate
                        // of exactly 5, while itemInfo keeps only negative ones. So the same order
                        // can list different products in the two places.
                        if (orderPordctInfo.Refundstate < 0 || orderPordctInfo.Refundstate == 5)
                        {
                            #region 基本信息
                            // Products with Productstate 4 are skipped entirely: they add no text
                            // and no count.
                            if(orderPordctInfo.Productstate != 4)
                            {
                                if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderPordctInfo.Productname))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + DataConvert.ToString(orderPordctInfo.Productname) + "/";
                                }
                                // In the isDzmd mode the short title is printed after the name, as
                                // its own segment, and only when it is non-empty.
                                if (isDzmd)
                                {
                                    if (showDTO.ProShortNameIsShow)
                                    {
                                        string shorttitle = orderPordctInfo.Shorttitle;
                                        if (!string.IsNullOrEmpty(shorttitle))
                                        {
                                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shorttitle + "/";
                                        }
                                    }
                                }
                                if (showDTO.ProCodeIsShow)
                                {
                                    // The SKU outer code takes priority, and the product's
                                    // Outercode is used only when the SKU code is null or empty.
                                    string outercode = orderPordctInfo.Skuoutercode;
                                    if (string.IsNullOrEmpty(outercode))
                                    {
                                        outercode = orderPordctInfo.Outercode;
                                    }
                                    if (!string.IsNullOrEmpty(outercode))
                                    {
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + outercode + "/";
                                    }
                                }
                                if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(orderPordctInfo.Productsellproperty))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderPordctInfo.Productsellproperty + "/";
                                }
                                // Nums is converted with DataConvert.ToInt before it is summed,
                                // and the sum feeds only the per-order total below.
                                itemNums = itemNums + DataConvert.ToInt(orderPordctInfo.Nums);
                                // Outside the isDzmd mode the short title is always written
                                // together with its count, even when the title is empty. For
                                // example, an empty title with Nums 2 gives "(2件)/". The Nums flag
                                // is used only in the isDzmd branch.
                                if (!isDzmd)
                                {
                                    if (showDTO.ProShortNameIsShow)
                                    {
                                        string shorttitle = orderPordctInfo.Shorttitle;
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shorttitle + "(" + orderPordctInfo.Nums + "件)/";
                                    }
                                }
                                else if (showDTO.Nums)
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "(" + orderPordctInfo.Nums + "件)/";
                                }
                                // Each kept product closes its own line once the cell has any
                                // text, so every product ends up on a separate line.
                                if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                                }
                            }
                            #endregion
                        }
                    }
                    // The total is added only when it is positive. An order whose products were
                    // all filtered out shows no total.
                    if (showDTO.ProNumsIsShow && itemNums > 0)
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "总计：" + itemNums.ToString() + "件";
                    }
                    if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                    }
                    #region 备注信息
                    // The buyer message is followed by "/", and the seller remark is appended
                    // right after it. Trimming at the end removes the slash when the remark is
                    // empty or absent.
                    if (showDTO.BuyerMessage && !string.IsNullOrEmpty(orderInfo.Buyermessage) && !string.IsNullOrEmpty(orderInfo.Buyermessage))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderInfo.Buyermessage + "/";
                    }
                    if (showDTO.SalerMessage)
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderInfo.Orderremark;
                    }
                    #endregion
                    // This line runs for every order with a non-null product list, so a blank line
                    // is added even when nothing was written for that order.
                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                }
            }
        }
        /// <summary>
        /// Fills the header columns from the first order and builds itemInfo from all the orders.
        /// orderList must hold at least one order, because index 0 is read without a check.
        /// </summary>
        private void AssignRowData(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO,bool isDzmd)
        {
            #region 基本信息
            Bill_order batchOrder = orderList[0];
            logisticsPrintRow["billId"] = batchOrder.Id;
            logisticsPrintRow["receiverName"] = batchOrder.Receivername;
            logisticsPrintRow["receiverAddress"] = batchOrder.Receiverdistrict + batchOrder.Receiverstreetaddress;
            logisticsPrintRow["receiverPhone"] = batchOrder.Receiverphone;
            // The mobile column falls back to the fixed-line phone when the mobile number is null
            // or empty.
            logisticsPrintRow["receiverMobile"] = (!string.IsNullOrEmpty(batchOrder.Receivermobile)) ? batchOrder.Receivermobile : batchOrder.Receiverphone;
            logisticsPrintRow["receiverZip"] = batchOrder.Receiverzip;
            logisticsPrintRow["receiverCompanyName"] = "";
            string city = batchOrder.Receiverdistrict;  //"江苏 南京市 玄武区";
            string pro = string.Empty;//江苏
            string cou = string.Empty;//玄武区
            int parendId = 0;
            string province = "";

            #region 省市区地址拼接

            // The district record looked up by Receiverdistrictid supplies the city part (its
            // Parent) and the county part (its District). The province is read only when the
            // record has a positive Parentid, from the Parent of that parent record.
            Sys_sysDistrict district = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(batchOrder.Receiverdistrictid);
            if (district != null)
            {
                pro = district.Parent;
                cou = district.District;
                parendId = district.Parentid;
                // With a zero or negative Parentid, province stays an empty string, and
                // receiverProvince is printed blank.
                if (parendId > 0)
                {
                    district = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(parendId);
                    province = district.Parent;
                }
            }
            // If no district record was found, or its Parent is empty, the whole Receiverdistrict
            // string is used as the city. In that case receiverCityCounty becomes that string
            // followed by an empty county.
            if (string.IsNullOrEmpty(pro))
            {
                pro = city;

            }

            logisticsPrintRow["receiverCity"] = pro;
            logisticsPrintRow["receiverProCityCounty"] = city;  //省市区组合
            // With a Parent of "南京市" and a District of "玄武区", this column becomes "南京市玄武区".
            logisticsPrintRow["receiverCityCounty"] = pro + cou;//市区组合
            logisticsPrintRow["receiverCounty"] = cou; //区信息
            logisticsPrintRow["receiverProvince"] = province; //省
            #endregion

            logisticsPrintRow["buyerAccount"] = batchOrder.Buyeraccount;
            // On a new row these cells are DBNull, so each result is just the order's value. The
            // concatenation matters only if something filled the cell earlier.
            logisticsPrintRow["buyerCustom1"] = logisticsPrintRow["buyerCustom1"] + batchOrder.Buyercustom1;
            logisticsPrintRow["buyerCustom2"] = logisticsPrintRow["buyerCustom2"] + batchOrder.Buyercustom2;
            logisticsPrintRow["buyerCustom3"] = logisticsPrintRow["buyerCustom3"] + batchOrder.Buyercustom3;
            // The sender block comes from the first order's Deliveryaddressid. When there is no
            // address, every sender column is set to an empty string, not left as DBNull.
            Bill_deliveryAddress deliveryAddressInfo = _ordersPrintDao.GetDeliveryAddress(batchOrder.Deliveryaddressid);
            if (deliveryAddressInfo != null)
            {
                logisticsPrintRow["senderName"] = deliveryAddressInfo.Contact;
                logisticsPrintRow["senderPhone"] = deliveryAddressInfo.Telephone;
                logisticsPrintRow["senderMobile"] = deliveryAddressInfo.Mobile;
                logisticsPrintRow["senderCompanyName"] = deliveryAddressInfo.Companyname;
                // Province, city and district are trimmed and joined with no separator, followed
                // by a space and the street address, for example "江苏南京市玄武区 " plus the street.
                logisticsPrintRow["senderAddress"] = deliveryAddressInfo.Province.Trim() + deliveryAddressInfo.City.Trim()
                    + deliveryAddressInfo.District.Trim() + " " + deliveryAddressInfo.Streetaddress;
                logisticsPrintRow["senderZip"] = deliveryAddressInfo.Zip;
                logisticsPrintRow["startCity"] = deliveryAddressInfo.City;
                logisticsPrintRow["senderSingner"] = deliveryAddressInfo.Companyname;
                logisticsPrintRow["salerCustom1"] = deliveryAddressInfo.Custom1;
                logisticsPrintRow["salerCustom2"] = deliveryAddressInfo.Custom2;
                logisticsPrintRow["salerCustom3"] = deliveryAddressInfo.Custom3;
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
            // The send date is the local time at the moment the table is filled, in the current
            // culture's default format, and not a date stored on the order.
            logisticsPrintRow["sendDate"] = DateTime.Now.ToString();
            logisticsPrintRow["buyerMemo"] = batchOrder.Buyermessage;
            logisticsPrintRow["salerMemo"] = batchOrder.Orderremark;
            // notepad repeats the buyer message, so templates can show it in either field.
            logisticsPrintRow["notepad"] = batchOrder.Buyermessage;
            #endregion

            #region 商品信息
            int itemNums = 0;
            string billNo = string.Empty;
            // Unlike the header, this loop covers every merged order. Each order code is collected
            // for billNo, and each order's kept products are listed in itemInfo.
            foreach (Bill_order orderInfo in orderList)
            {
                billNo = billNo + orderInfo.Ordercode + ",";
                IList<Bill_orderProduct> orderProductList = _ordersPrintDao.GetBillOrderProducts(orderInfo.Id);
                if (orderProductList != null)
                {
                    if (isDzmd)
                    {
                        if (showDTO.BillNum &&　!string.IsNullOrEmpty(orderInfo.Ordercode))
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orderInfo.Ordercode + "/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(orderInfo.Buyernick))
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orderInfo.Buyernick + "/";
                        }
                        if (showDTO.ShopName)
                        {
                            Sys_shop shopInfo = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderInfo.Shopid);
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
                    foreach (Bill_orderProduct orderPordctInfo in orderProductList)
                    {
                        // Only products with a negative Refundstate are listed here, and products
                        // with Productstate 4 are dropped below.
                        if (orderPordctInfo.Refundstate < 0)
                        {
                            if(orderPordctInfo.Productstate != 4)
                            {
                                #region 基本信息
                                if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderPordctInfo.Productname))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + DataConvert.ToString(orderPordctInfo.Productname) + "/";
                                }
                                // Here the short title follows the ShortName flag in both modes,
                                // and the count follows the Nums flag, unlike the custom columns.
                                if (showDTO.ProShortNameIsShow)
                                {
                                    string shorttitle = orderPordctInfo.Shorttitle;
                                    if (!string.IsNullOrEmpty(shorttitle))
                                    {
                                        logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shorttitle + "/";
                                    }
                                }
                                if (showDTO.ProCodeIsShow)
                                {
                                    string outercode = orderPordctInfo.Skuoutercode;
                                    if (string.IsNullOrEmpty(outercode))
                                    {
                                        outercode = orderPordctInfo.Outercode;
                                    }
                                    if (!string.IsNullOrEmpty(outercode))
                                    {
                                        logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + outercode + "/";
                                    }
                                }
                                if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(orderPordctInfo.Productsellproperty))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orderPordctInfo.Productsellproperty + "/";
                                }
                                // Unlike the custom columns, this sum runs across all orders on
                                // the row. Kept items of 2 and 3 give one "总计：5件" line and an
                                // itemNums value of 5.
                                itemNums = itemNums + DataConvert.ToInt(orderPordctInfo.Nums);
                                if (showDTO.Nums)
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "(" + orderPordctInfo.Nums + "件)/";
                                }
                                if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
                                }

                                #endregion
                            }
                        }
                    }
                }
            }
            // billNo gets a trailing comma per order, and Trim(',') removes it. Codes "A1" and
            // "A2" become "A1,A2".
            if (!string.IsNullOrEmpty(billNo))
            {
                logisticsPrintRow["billNo"] = billNo.Trim(',');
            }
            if (showDTO.ProNumsIsShow && itemNums > 0)
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "总计：" + itemNums.ToString() + "件";
            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
            }
            #region 备注信息
            // The notes come only from the first order, even when several orders are merged on
            // this row.
            if (showDTO.BuyerMessage && !string.IsNullOrEmpty(batchOrder.Buyermessage) && !string.IsNullOrEmpty(batchOrder.Buyermessage))
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + batchOrder.Buyermessage + "/";
            }
            if (showDTO.SalerMessage)
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + batchOrder.Orderremark;
            }
            #endregion
            // itemInfo always ends with a newline, even when no flags produced any text.
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
            //其他快递运单信息
            logisticsPrintRow["logisticsNo"] = batchOrder.Logisticsno;
            // From here on, the carrier-specific fields are copied as they are from the first
            // order.
            logisticsPrintRow["sellShopName"] = batchOrder.SellShopName;
            logisticsPrintRow["insuredAmount"] = batchOrder.InsuredAmount;
            logisticsPrintRow["weight"] = batchOrder.Weight;
            logisticsPrintRow["HTKYServiceType"] = batchOrder.HTKYServiceType;//快运服务
            logisticsPrintRow["HTKYDestAddress"] = batchOrder.HTKYDestAddress;//快运发往的地址
            logisticsPrintRow["startStation"] = batchOrder.StartStation;//始发营业点
            logisticsPrintRow["endStation"] = batchOrder.EndStation;//终点营业点
            logisticsPrintRow["deliveryTime"] = batchOrder.DeliveryTime;//快运时间 上午 下午 
            logisticsPrintRow["STODesteAddress"] = batchOrder.STODesteAddress;
            logisticsPrintRow["SFPromptArea"] = batchOrder.SFPromptArea;
            logisticsPrintRow["SFServiceTypeE"] = batchOrder.SFServiceTypeE;
            logisticsPrintRow["SFSendTime"] = batchOrder.SFSendTime;
            logisticsPrintRow["cityCode"] = batchOrder.CityCode;
            logisticsPrintRow["reCityCode"] = batchOrder.ReCityCode;
            logisticsPrintRow["SFServiceTypeC"] = batchOrder.SFServiceTypeC;
            logisticsPrintRow["monthAccount"] = batchOrder.MonthAccount;
            logisticsPrintRow["itemPrice"] = batchOrder.ItemPrice;
            logisticsPrintRow["cardNumber"] = batchOrder.CardNumber;
            logisticsPrintRow["acceptingUnit"] = batchOrder.AcceptingUnit;
            logisticsPrintRow["acceptingDate"] = batchOrder.AcceptingDate;
            // The column is a string column, so the count is stored as its text form, for example
            // "5".
            logisticsPrintRow["itemNums"] = itemNums;
            logisticsPrintRow["UCCode"] = "http://www.uc56.com/";
            logisticsPrintRow["ZTOSiteName"] = batchOrder.ZTOSiteName;//始发地
            logisticsPrintRow["HTKYSorting"] = "B01";
            logisticsPrintRow["ShortAddress"] = batchOrder.ShortAddress;
            // The payment is prefixed with the full-width currency sign as it stands, and no
            // number formatting is applied.
            logisticsPrintRow["Payment"] = "￥" + batchOrder.Payment;
            logisticsPrintRow["PPCOD"] = batchOrder.PPCod;
            logisticsPrintRow["PackageCenterCode"] = batchOrder.PackageCenterCode;
            logisticsPrintRow["PackageCenterName"] = batchOrder.PackageCenterName;
            #endregion
        }

        /// <summary>
        /// Reads the template's labels and copies the remarks of the three labels named "直接打印1" to
        /// "直接打印3" into staticInfo1 to staticInfo3 on every row. With no labels, those columns stay
        /// DBNull. A matched name is required for a column to be non-empty.
        /// </summary>
        private  DataTable GetLogisticsPrintData(DataTable logistintPrintData, int shipTemplateId)
        {
            IList<Sys_shipTemplateLable> templateLableList = _ordersPrintDao.GetTemplateStaticInfos(shipTemplateId);
            if (templateLableList != null && templateLableList.Count > 0)
            {
                string templateInfoStr1 = string.Empty;
                string templateInfoStr2 = string.Empty;
                string templateInfoStr3 = string.Empty;
                foreach (Sys_shipTemplateLable templateInfo in templateLableList)
                {
                    // Names are matched exactly. If a name appears more than once, the last label
                    // in list order wins.
                    if (templateInfo.Name == "直接打印1")
                    {
                        templateInfoStr1 = templateInfo.Remark;
                    }
                    else if (templateInfo.Name == "直接打印2")
                    {
                        templateInfoStr2 = templateInfo.Remark;
                    }
                    else if (templateInfo.Name == "直接打印3")
                    {
                        templateInfoStr3 = templateInfo.Remark;
                    }
                }
                // Every row gets the same three texts, because all rows were built against the
                // same template.
                foreach (DataRow row in logistintPrintData.Rows)
                {
                    row["staticInfo1"] = templateInfoStr1;
                    row["staticInfo2"] = templateInfoStr2;
                    row["staticInfo3"] = templateInfoStr3;
                }
            }
            return logistintPrintData;
        }
        #endregion
        #endregion

        #region 程序打印
        /// <summary>
        /// Loads "&lt;app dir&gt;Tool\ORDERCOMMON\Report\&lt;ShipTemplateName&gt;.grf", applies the
        /// printer name, paper and offsets, and prints. The report must be filled elsewhere, for
        /// example through ReportFetchRecord. If the file is missing, the method logs and returns
        /// without printing.
        /// </summary>
        public void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            //加载模板
            string reportFileFullName = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + shipTemp.ShipTemplateName + ".grf";
            if (!System.IO.File.Exists(reportFileFullName))
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.LoadFromFile(reportFileFullName);
            // The saved user setting overrides the orientation only when it is exactly
            // "grpoLandscape" or "grpoPortrait". Any other value, or an empty one, keeps the
            // template's orientation.
            string pageOrientation = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig(
                "NetShopClient", "LogisticsPrint", "PrinterPaperOrientation", "");
            if (!string.IsNullOrEmpty(pageOrientation))
            {
                if (pageOrientation == "grpoLandscape")
                {
                    Report.Printer.PaperOrientation = GRPaperOrientation.grpoLandscape;
                }
                else if (pageOrientation == "grpoPortrait")
                {
                    Report.Printer.PaperOrientation = GRPaperOrientation.grpoPortrait;
                }
            }
            //设置模块和纸张相关属性
            Report.Printer.PrinterName = printName;
            Report.Printer.PaperSize = DataConvert.ToShort("256");
            //纸张宽高 快递模版的宽高都要缩小10倍
            Report.Printer.PaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.Printer.PaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            //偏移量同宽高
            Report.Printer.PrintOffsetX = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.Printer.PrintOffsetY = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            //打印该页
            Report.Print(false);
        }
        #endregion

        #region 设计打印效果
        /// <summary>
        /// Loads the same .grf file as Print, but writes the template sizes into the report's
        /// design paper and margins instead of the printer settings, then shows the report in a
        /// modal viewer. The orientation setting is not read here.
        /// </summary>
        public void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            
            //加载模板
            string reportFileFullName = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + shipTemp.ShipTemplateName + ".grf";
            if (!System.IO.File.Exists(reportFileFullName))
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            // If the file is missing, the method returns before any viewer is created, so the
            // caller gets no dialog and only a log entry.
            Report.LoadFromFile(reportFileFullName);
            //设置模块和纸张相关属性
            Report.Printer.PrinterName = printName;
            //纸张宽高 快递模版的宽高都要缩小10倍
            Report.DesignPaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.DesignPaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            // The margins are set from the template's offsets divided by ten. A LeftOffSet of 30
            // gives a DesignLeftMargin of 3.
            Report.DesignPaperSize = DataConvert.ToShort("256");
            //偏移量同宽高
            Report.DesignLeftMargin = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.DesignTopMargin = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;

            // The viewer receives the fixed name "LogisticsPrint", separate from the printer name
            // applied to the report above. ShowDialog blocks until the user closes the viewer.
            ReportPrintViewer frmDesigner = new ReportPrintViewer();
            frmDesigner.printName = "LogisticsPrint";
            frmDesigner.AttachReport(Report);
            frmDesigner.ShowDialog();
        }
        #endregion

        public string ToolCode { get; set; }
    }
}
