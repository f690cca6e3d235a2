/*
 * Turns groups of orders, keyed by print number, into a shipping-label DataTable, then prints or
 * previews it through a GridppReport template. ReportFetchRecord calls
 * GetCombimeLogisticsPrintDatatable, which builds the column set with GetLogisticsPrintDatatable
 * and adds one row per key. It reads the template's field-visibility string into three
 * LoginsiticsLabelShowEntity flag sets and fills the row through AssignRowData (receiver, sender,
 * carrier fields and itemInfo) and AssignRowDataCustom (proInfo1 and proInfo2).
 * GetLogisticsPrintData then copies the template's fixed texts into the rows. Print and PrintView
 * are separate entry points that load the .grf file named after the template and size the paper
 * from the template's dimensions.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
 
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using CommonUtil = Renrafen.CommonUtil;

//打印库
using grproLib;


using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.View;

using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    /// Label service: every order, product, address and template lookup goes through the
    /// IOrdersPrintDao given to the constructor or through the ToolServer data helpers.
    /// </summary>
    public class PrintLogisticsBaseService : CommonBaseService, IPrintLogisticsBaseService
    {
        /// <summary>
        /// Single data-access object used by every method here for orders, products, delivery
        /// addresses and template settings.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        /// <summary>
        /// Keeps the dao for this class's own queries and also passes it to the base class's
        /// RegisterDao.
        /// </summary>
        public PrintLogisticsBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            this._ordersPrintDao = OrdersPrintDao;
            base.RegisterDao(this._ordersPrintDao);
        }
        /// <summary>
        /// Entry point for filling a report: builds the complete table, static texts included, then
        /// hands its DefaultView to GridReportUtil.FillRecordToReport, so the report receives one
        /// record per print number.
        /// </summary>
        public void ReportFetchRecord(grproLib.GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate shipTemp)
        {
            DataTable logisticsPrintData = GetCombimeLogisticsPrintDatatable(dicPrintNoAndOrderList, shipTemp);
            GridReportUtil.FillRecordToReport(Report, logisticsPrintData.DefaultView);
        }
        /// <summary>
        /// 获取合并打印数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">打印号订单主实体</param>
        /// <param name="shipTemp"></param>
        /// <returns></returns>
        private DataTable GetCombimeLogisticsPrintDatatable(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            // The table starts with no rows; each print number below adds exactly one.
            DataTable logisticsPrintData = GetLogisticsPrintDatatable();
            // Base visibility flags loaded for the template; the first group of the template's key
            // string below can only switch more of them on, never off.
            LoginsiticsLabelShowEntity showDTO = _ordersPrintDao.LableGetShow(shipTemp.Id);
            // Separate flag sets for the proInfo1 and proInfo2 columns; they start as fresh
            // entities and are only changed by the second and third groups of the key string.
            LoginsiticsLabelShowEntity showDTOProInfo1 = new LoginsiticsLabelShowEntity();
            LoginsiticsLabelShowEntity showDTOProInfo2 = new LoginsiticsLabelShowEntity();

            // A null or empty dictionary yields a table with columns but no rows; the static-text
            // step after the loop still runs on it.
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                foreach (string onePrintNo in dicPrintNoAndOrderList.Keys)
                {

                   // Rows.Add() with no values creates the row, appends it to the table and
                   // returns it, so every column starts as DBNull and the assign methods write
                   // straight into the row already in the table.
                   DataRow tempRow = logisticsPrintData.Rows.Add();
                   //大整没面 快递CustomProInfo
                   string[] keyAllString = _ordersPrintDao.SelectDzmdPrdInfo(shipTemp.Id.ToString()).Split(';');

                   // Keys are matched exactly and case-sensitively; an unknown key, or an empty
                   // entry from a doubled comma, matches no branch and is ignored.
                   string[] keyOneString = keyAllString[0].Split(',');

                   for (int i = 0; i < keyOneString.Length; i++)
                   {
                       if (keyOneString[i] == "PrdName")
                       {
                           showDTO.ProNameIsShow = true;
                       }
                       else if (keyOneString[i] == "PrdShortName")
                       {
                           showDTO.ProShortNameIsShow = true;
                       }
                       else if (keyOneString[i] == "PrdCode")
                       {
                           showDTO.ProCodeIsShow = true;
                       }
                       else if (keyOneString[i] == "PrdNums")
                       {
                           showDTO.ProNumsIsShow = true;
                       }
                       else if (keyOneString[i] == "SellProperty")
                       {
                           showDTO.ProSellPropertyIsShow = true;
                       }
                       else if (keyOneString[i] == "Nums")
                       {
                           showDTO.Nums = true;
                       }
                       else if (keyOneString[i] == "BillNum")
                       {
                           showDTO.BillNum = true;
                       }
                       else if (keyOneString[i] == "BuyerNickname")
                       {
                           showDTO.BuyerNickname = true;
                       }
                       else if (keyOneString[i] == "ShopName")
                       {
                           showDTO.ShopName = true;
                       }
                       else if (keyOneString[i] == "BuyerMessage")
                       {
                           showDTO.BuyerMessage = true;
                       }
                       else if (keyOneString[i] == "SalerMessage")
                       {
                           showDTO.SalerMessage = true;
                       }
                   }

                   // The second group is read only when present; without it the proInfo1 flag set
                   // keeps the values it was created with.
                   if (keyAllString.Length > 1)
                   {

                       string[] keyTwoString = keyAllString[1].Split(',');

                       for (int i = 0; i < keyTwoString.Length ; i++)
                       {
                           if (keyTwoString[i] == "PrdName")
                           {
                               showDTOProInfo1.ProNameIsShow = true;
                           }
                           else if (keyTwoString[i] == "PrdShortName")
                           {
                               showDTOProInfo1.ProShortNameIsShow = true;
                           }
                           else if (keyTwoString[i] == "PrdCode")
                           {
                               showDTOProInfo1.ProCodeIsShow = true;
                           }
                           else if (keyTwoString[i] == "PrdNums")
                           {
                               showDTOProInfo1.ProNumsIsShow = true;
                           }
                           else if (keyTwoString[i] == "SellProperty")
                           {
                               showDTOProInfo1.ProSellPropertyIsShow = true;
                           }
                           else if (keyTwoString[i] == "Nums")
                           {
                               showDTOProInfo1.Nums = true;
                           }
                           else if (keyTwoString[i] == "BillNum")
                           {
                               showDTOProInfo1.BillNum = true;
                           }
                           else if (keyTwoString[i] == "BuyerNickname")
                           {
                               showDTOProInfo1.BuyerNickname = true;
                           }
                           else if (keyTwoString[i] == "ShopName")
                           {
                               showDTOProInfo1.ShopName = true;
                           }
                           else if (keyTwoString[i] == "BuyerMessage")
                           {
                               showDTOProInfo1.BuyerMessage = true;
                           }
                           else if (keyTwoString[i] == "SalerMessage")
                           {
                               showDTOProInfo1.SalerMessage = true;
                           }
                       }

                       // The third group feeds proInfo2; any groups after the third are not read.
                       if (keyAllString.Length > 2)
                       {
                           string[] keyThreeString = keyAllString[2].Split(',');

                           for (int i = 0; i < keyThreeString.Length; i++)
                           {
                               if (keyThreeString[i] == "PrdName")
                               {
                                   showDTOProInfo2.ProNameIsShow = true;
                               }
                               else if (keyThreeString[i] == "PrdShortName")
                               {
                                   showDTOProInfo2.ProShortNameIsShow = true;
                               }
                               else if (keyThreeString[i] == "PrdCode")
                               {
                                   showDTOProInfo2.ProCodeIsShow = true;
                               }
                               else if (keyThreeString[i] == "PrdNums")
                               {
                                   showDTOProInfo2.ProNumsIsShow = true;
                               }
                               else if (keyThreeString[i] == "SellProperty")
                               {
                                   showDTOProInfo2.ProSellPropertyIsShow = true;
                               }
                               else if (keyThreeString[i] == "Nums")
                               {
                                   showDTOProInfo2.Nums = true;
                               }
                               else if (keyThreeString[i] == "BillNum")
                               {
                                   showDTOProInfo2.BillNum = true;
                               }
                               else if (keyThreeString[i] == "BuyerNickname")
                               {
                                   showDTOProInfo2.BuyerNickname = true;
                               }
                               else if (keyThreeString[i] == "ShopName")
                               {
                                   showDTOProInfo2.ShopName = true;
                               }
                               else if (keyThreeString[i] == "BuyerMessage")
                               {
                                   showDTOProInfo2.BuyerMessage = true;
                               }
                               else if (keyThreeString[i] == "SalerMessage")
                               {
                                   showDTOProInfo2.SalerMessage = true;
                               }
                           }
                       }
                   }
                    // Only the first order of the group supplies receiver, sender and carrier
                    // fields, while the product text in itemInfo covers all orders of the group.
                    AssignRowData(tempRow, dicPrintNoAndOrderList[onePrintNo], showDTO, shipTemp.IsDzmd);
                    if (showDTOProInfo1 != null)
                    {
                        // Writes to the proInfo1 column only, so it does not disturb the itemInfo
                        // text built just before.
                        AssignRowDataCustom(tempRow, dicPrintNoAndOrderList[onePrintNo], showDTOProInfo1, shipTemp.IsDzmd, "proInfo1");
                    }
                    if (showDTOProInfo2 != null)
                    {
                        AssignRowDataCustom(tempRow, dicPrintNoAndOrderList[onePrintNo], showDTOProInfo2, shipTemp.IsDzmd, "proInfo2");
                    }
                }
               
            }
            // Runs once after all rows exist, because it writes the same static texts into every
            // row of the table.
            logisticsPrintData = GetLogisticsPrintData(logisticsPrintData, shipTemp.Id);
            return logisticsPrintData;
        }
        /// <summary>
        /// 物流打印数据组织
        /// </summary>
        /// <returns></returns>
        private DataTable GetLogisticsPrintDatatable()
        {
            // Columns.Add with only a name creates string columns, so numeric values assigned
            // later, such as billId or itemNums, are stored as text. Column names must match the
            // field names used in the .grf report templates and the keys used by the assign
            // methods.
            DataTable dt = new DataTable();
            dt.Columns.Add("receiverName");
            dt.Columns.Add("receiverAddress");
            dt.Columns.Add("receiverCompanyName");
            dt.Columns.Add("receiverPhone");
            dt.Columns.Add("receiverMobile");

            dt.Columns.Add("receiverZip");
            dt.Columns.Add("receiverCity");
            dt.Columns.Add("buyerAccount");
            dt.Columns.Add("buyerCustom1");
            dt.Columns.Add("buyerCustom2");

            dt.Columns.Add("buyerCustom3");
            dt.Columns.Add("senderName");//寄件人姓名
            dt.Columns.Add("senderPhone");
            dt.Columns.Add("senderMobile");
            dt.Columns.Add("senderCompanyName");//寄件人公司
            dt.Columns.Add("senderAddress");
            dt.Columns.Add("senderZip");
            dt.Columns.Add("startCity");
            dt.Columns.Add("sendDate");//发货日期
            dt.Columns.Add("senderSingner");//寄件人签名


            dt.Columns.Add("salerCustom1");
            dt.Columns.Add("salerCustom2");
            dt.Columns.Add("salerCustom3");
            dt.Columns.Add("staticInfo1");//固定内容1
            dt.Columns.Add("staticInfo2");

            dt.Columns.Add("staticInfo3");
            dt.Columns.Add("salerMemo");
            dt.Columns.Add("buyerMemo");
            dt.Columns.Add("notepad");//记事本（暂存信息）
            dt.Columns.Add("billId");

            dt.Columns.Add("billNo");
            dt.Columns.Add("itemInfo");
            dt.Columns.Add("receiverProCityCounty");
            dt.Columns.Add("receiverCityCounty");//城市地区
            dt.Columns.Add("receiverProvince");//省

            dt.Columns.Add("receiverCounty");//区县
            dt.Columns.Add("logisticsNo");//物流运单号
            dt.Columns.Add("sellShopName");//物流公司发货网点
            dt.Columns.Add("insuredAmount");//保价金额
            dt.Columns.Add("weight");//重量
            dt.Columns.Add("prepareInfo");//代收货款
            dt.Columns.Add("HTKYServiceType");//产品
            dt.Columns.Add("HTKYDestAddress");//始发地
            dt.Columns.Add("startStation");//寄件网点
            dt.Columns.Add("endStation");
            dt.Columns.Add("deliveryTime");//配送时间

            dt.Columns.Add("buyerShopName");
            dt.Columns.Add("STODesteAddress");//圆通配送地址

            //顺丰
            dt.Columns.Add("SFPromptArea");//顺丰配送区
            dt.Columns.Add("SFServiceTypeE");//SF服务类型2
            dt.Columns.Add("SFSendTime");///SF发货月
            dt.Columns.Add("cityCode");
            dt.Columns.Add("reCityCode");
            dt.Columns.Add("SFServiceTypeC");//“SF服务类型1
            dt.Columns.Add("monthAccount");//月结卡号
            dt.Columns.Add("itemPrice");//物件价格
            dt.Columns.Add("cardNumber");//中通卡号
            dt.Columns.Add("acceptingUnit");//收件公司
            dt.Columns.Add("acceptingDate");//提货时间
            dt.Columns.Add("itemNums");//件数
            dt.Columns.Add("UCCode");//U货URL
            dt.Columns.Add("ShortAddress");//地区短名称
            dt.Columns.Add("ZTOSiteName");//中通业务点
            dt.Columns.Add("HTKYSorting");//经转分拣码

            dt.Columns.Add("Payment");
            dt.Columns.Add("PPCOD");

            // Filled only by AssignRowDataCustom, one column per extra flag set read from the
            // template's key string.
            dt.Columns.Add("proInfo1");
            dt.Columns.Add("proInfo2");
            dt.Columns.Add("PackageCenterCode");//分拣码
            dt.Columns.Add("PackageCenterName");//分拣码
            dt.Columns.Add("packCenterCode");//分拣码
           
            return dt;
        }

        //大整没面、快递自定义打印
        private void AssignRowDataCustom(System.Data.DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd, string NameStr)
        {
            //商品信息
            int itemCount = 0;
            // Builds the text of one custom column (NameStr) from every order in the group, using
            // the given flag set. Unlike AssignRowData it writes the item total, buyer message and
            // remark once per order instead of once for the group.
            string keyords = string.Empty;
            foreach (Bill_order order1 in orderList)
            {
                // Reset per order, so the "总计" total below counts only the current order's
                // products; in AssignRowData the total spans the whole group.
                itemCount = 0;
                keyords = keyords + order1.Ordercode + ",";
                // Products are fetched per order; a null list skips that order completely, so none
                // of its text or newline is written.
                IList<Bill_orderProduct> orderProductList = _ordersPrintDao.GetBillOrderProducts(order1.Id);
                
                if (orderProductList != null)
                {
                    // In the isDzmd layout each order first gets a header line of order code,
                    // buyer nick and shop name, joined with '/'.
                    if (isDzmd)
                    {
                        if (showDTO.BillNum)

                        {
                            if (!string.IsNullOrEmpty(order1.Ordercode))
                            {
                                // The column holds DBNull on a new row, and DBNull concatenates as
                                // an empty string, so the first append starts the text.
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order1.Ordercode + "/";
                            }
                        }
                        if (showDTO.BuyerNickname)
                        {
                            if (!string.IsNullOrEmpty(order1.Buyernick))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order1.Buyernick + "/";
                            }
                        }
                        if (showDTO.ShopName)
                        {
                            // A missing shop adds no shop name to the header line.
                            Sys_shop shop = ToolServer.ShopData.GetShopById(order1.Shopid);
                            if (shop != null && !string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shop.Name + "/";
                            }
                        }
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        { 
                            // Trim strips '/' at both ends of the whole field; earlier lines end
                            // in a newline, so only the header's trailing separator goes. Example:
                            // "A100/nick/" becomes "A100/nick" plus a newline.
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine; 
                        }
                    }

                    foreach (Bill_orderProduct product in orderProductList)
                    {
                        // Lists only products whose Refundstate is below zero or equal to 5 and
                        // whose Productstate is not 4; other products add no text and no count.
                        if (product.Refundstate < 0 || product.Refundstate == 5)
                        {
                            if (product.Productstate != 4)
                            {
                                if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(product.Productname))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + CommonUtil.DataConvert.ToString(product.Productname) + "/";
                                }
                                if (isDzmd && showDTO.ProShortNameIsShow)
                                {
                                    string shortTitle = product.Shorttitle;
                                    if (!string.IsNullOrEmpty(shortTitle))
                                    {
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shortTitle + "/";
                                    }
                                }
                                if (showDTO.ProCodeIsShow)
                                {
                                    string outerCode = product.Skuoutercode;
                                    // The SKU outer code takes precedence; the product's Outercode
                                    // is used only when the SKU code is null or empty.
                                    if (string.IsNullOrEmpty(outerCode))
                                    {
                                        outerCode = product.Outercode;

                                    }
                                    if (!string.IsNullOrEmpty(outerCode))
                                    {
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + outerCode + "/";
                                    }
                                }
                                if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(product.Productsellproperty))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + product.Productsellproperty + "/";
                                }
                                // Counts every listed product, whether or not any of its text is
                                // shown.
                                itemCount = itemCount + CommonUtil.DataConvert.ToInt(product.Nums);

                                // Outside the isDzmd layout the short title is always followed by
                                // the quantity, even when the title is empty. A product with Nums
                                // 2 and short title "Tee" adds "Tee(2件)/", and an empty title adds
                                // "(2件)/".
                                if (!isDzmd)
                                {
                                    if (showDTO.ProShortNameIsShow)
                                    {
                                        string shortTitle = product.Shorttitle;
                                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shortTitle + "(" + product.Nums.ToString() + "件)/";
                                    }
                                }
                                else if (showDTO.Nums)
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "(" + product.Nums.ToString() + "件)/";
                                }
                                // The test is on the whole field, not on this product's text, so
                                // once the field holds anything each further listed product ends
                                // with a newline even if it added nothing.
                                if (!string.IsNullOrEmpty(CommonUtil.DataConvert.ToString(logisticsPrintRow[NameStr])))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                                }
                            }
                        }
                    }
                    // Example: two listed products with Nums 2 and 3 in one order append "总计：5件";
                    // an order with no counted items gets no total line.
                    if (showDTO.ProNumsIsShow && itemCount > 0)
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "总计：" + itemCount.ToString() + "件";
                    }
                    if (!string.IsNullOrEmpty(CommonUtil.DataConvert.ToString(logisticsPrintRow[NameStr])))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                    }

                    if (showDTO.BuyerMessage && !string.IsNullOrEmpty(order1.Buyermessage))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order1.Buyermessage + "/";
                    }

                    if (showDTO.SalerMessage)
                    {
                        // The remark is appended with no separator, and a null remark appends
                        // nothing.
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order1.Orderremark;
                    }

                    // Always closes the order with a newline, even if nothing was written for it,
                    // so orders with a product list are separated line by line in the column.
                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim('/') + Environment.NewLine;
                }
            }
           
        }
        /// <summary>
        /// 指定物流信息
        /// </summary>
        /// <param name="logisticsPrintRow"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private void AssignRowData(System.Data.DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd)
        {
            // The group must hold at least one order; indexing an empty list throws.
            Bill_order order = orderList[0];

            logisticsPrintRow["billId"] = order.Id; // 发货单ID
            logisticsPrintRow["receiverName"] = order.Receivername;//收件人姓名
            // The district is put in front of the street address only when the address does not
            // already contain it, which avoids printing it twice. This throws if the street
            // address is null.
            if (order.Receiverdistrict == null || order.Receiverstreetaddress.Contains(order.Receiverdistrict))
            {
                logisticsPrintRow["receiverAddress"] = order.Receiverstreetaddress;
            }
            else
            {
                logisticsPrintRow["receiverAddress"] = order.Receiverdistrict + order.Receiverstreetaddress;
            }
            logisticsPrintRow["receiverPhone"] = order.Receiverphone;
            // An empty or null mobile number falls back to the phone number, so the mobile field
            // on the label is filled whenever a phone exists.
            logisticsPrintRow["receiverMobile"] = (string.IsNullOrEmpty(order.Receivermobile) ? order.Receiverphone : order.Receivermobile);
            logisticsPrintRow["receiverZip"] = order.Receiverzip;//送货邮编
            logisticsPrintRow["receiverCompanyName"] = "";
            string city = order.Receiverdistrict;
            string parentDistrict = string.Empty;
            string CurreDistrict = string.Empty;
            int parentDistrictId = 0;
            string parentPrarentDistrict="";
            // Reads the receiver's district record and, when it has a parent, the parent's record.
            // Example: district "X" with Parent "Y", whose own Parent is "Z", gives receiverCity
            // "Y", receiverCityCounty "YX", receiverCounty "X" and receiverProvince "Z".
            Sys_sysDistrict sysDistrict = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (sysDistrict != null)
            {
                parentDistrict = sysDistrict.Parent;
                CurreDistrict = sysDistrict.District;
                parentDistrictId = sysDistrict.Parentid;

                if (parentDistrictId > 0)
                {
                    sysDistrict = ToolServer.BaseData.GetDistrictById(parentDistrictId);
                    parentPrarentDistrict = sysDistrict.Parent;
                }
            }
            // Without a district record or parent name, the order's own Receiverdistrict text
            // stands in as the city; county and province then stay empty.
            if (string.IsNullOrEmpty(parentDistrict))
            {
                parentDistrict = city;
            }
            logisticsPrintRow["receiverCity"] = parentDistrict;
            logisticsPrintRow["receiverProCityCounty"] = city;
            logisticsPrintRow["receiverCityCounty"] = parentDistrict + CurreDistrict;
            logisticsPrintRow["receiverCounty"] = CurreDistrict;
            logisticsPrintRow["receiverProvince"] = parentPrarentDistrict;

            logisticsPrintRow["buyerAccount"] = order.Buyeraccount;//买家账号
            // These are concatenated onto the row's current value, which is DBNull on a new row,
            // so in practice they take the order's values.
            logisticsPrintRow["buyerCustom1"] = logisticsPrintRow["buyerCustom1"] + order.Buyercustom1;//买家自定义1
            logisticsPrintRow["buyerCustom2"] = logisticsPrintRow["buyerCustom2"] + order.Buyercustom2;//买家自定义2
            logisticsPrintRow["buyerCustom3"] = logisticsPrintRow["buyerCustom3"] + order.Buyercustom3;//买家自定义3

            Bill_deliveryAddress deliveryAddress = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
            if (deliveryAddress != null)
            {
                logisticsPrintRow["senderName"] = deliveryAddress.Contact; 
                logisticsPrintRow["senderPhone"] = deliveryAddress.Telephone;
                logisticsPrintRow["senderMobile"] = deliveryAddress.Mobile;
                logisticsPrintRow["senderCompanyName"] = deliveryAddress.Companyname;
                // Province, city and district are trimmed and run together, then one space
                // separates them from the street address.
                logisticsPrintRow["senderAddress"] = deliveryAddress.Province.Trim() + deliveryAddress.City.Trim() + deliveryAddress.District.Trim() + " " + deliveryAddress.Streetaddress; 
                logisticsPrintRow["senderZip"] = deliveryAddress.Zip;
                logisticsPrintRow["startCity"] = deliveryAddress.City; 
                // The signature field reuses the delivery address's company name.
                logisticsPrintRow["senderSingner"] = deliveryAddress.Companyname; 
                logisticsPrintRow["salerCustom1"] = deliveryAddress.Custom1; 
                logisticsPrintRow["salerCustom2"] = deliveryAddress.Custom2; 
                logisticsPrintRow["salerCustom3"] = deliveryAddress.Custom3;
            }
            else
            {
                logisticsPrintRow["senderName"] = string.Empty; //寄件人姓名
                logisticsPrintRow["senderPhone"] = string.Empty;
                logisticsPrintRow["senderMobile"] = string.Empty;
                logisticsPrintRow["senderCompanyName"] = string.Empty;
                logisticsPrintRow["senderAddress"] = string.Empty; //寄件人地址
                logisticsPrintRow["senderZip"] = string.Empty;
                logisticsPrintRow["senderSingner"] = string.Empty;

                logisticsPrintRow["salerCustom1"] = string.Empty;
                logisticsPrintRow["salerCustom2"] = string.Empty;
                logisticsPrintRow["salerCustom3"] = string.Empty;

                logisticsPrintRow["startCity"] = string.Empty; 
            }
            // Uses local time in the current culture's default format, so the printed date is when
            // the label data is built, not when the order shipped.
            logisticsPrintRow["sendDate"] = DateTime.Now.ToString();
            logisticsPrintRow["buyerMemo"] = order.Buyermessage; //买家留言
            logisticsPrintRow["salerMemo"] = order.Orderremark; //订单备注
            logisticsPrintRow["notepad"] = order.Buyermessage;

            #region 商品批量处理
            //商品数量总数和商品简称
            int itemCount = 0;
            string keyords = string.Empty;
            // Walks every order in the group, so itemInfo and billNo describe all orders merged
            // onto this one label.
            foreach (Bill_order order1 in orderList)
            {
                keyords = keyords + order1.Ordercode + ",";
                IList<Bill_orderProduct> orderProductList = _ordersPrintDao.GetBillOrderProducts(order1.Id);
                if (orderProductList != null)
                {
                    if (isDzmd)
                    {
                        if (showDTO.BillNum)
                        {
                            if (!string.IsNullOrEmpty(order1.Ordercode))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Ordercode + "/";
                            }
                        }
                        if (showDTO.BuyerNickname)
                        {
                            if (!string.IsNullOrEmpty(order1.Buyernick))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Buyernick + "/";
                            }
                        }
                        if (showDTO.ShopName)
                        {
                            Sys_shop shop = ToolServer.ShopData.GetShopById(order1.Shopid);
                            if (shop != null && !string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shop.Name + "/";
                            }
                        }
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
                        }
                    }

                    foreach (Bill_orderProduct product in orderProductList)
                    {
                        // Only products with Refundstate below zero are listed here, unlike
                        // AssignRowDataCustom, which also accepts 5; Productstate 4 is skipped in
                        // both.
                        if (product.Refundstate < 0)
                        {
                            if (product.Productstate != 4)
                            {
                                if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(product.Productname))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + CommonUtil.DataConvert.ToString(product.Productname) + "/";   
                                }
                                // Here the short title is added whenever its flag is set and the
                                // title is non-empty, regardless of isDzmd.
                                if (showDTO.ProShortNameIsShow)
                                {
                                    string shortTitle = product.Shorttitle;
                                    if (!string.IsNullOrEmpty(shortTitle))
                                    {
                                        logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shortTitle + "/";
                                    }
                                }
                                if (showDTO.ProCodeIsShow)
                                {
                                    string outerCode = product.Skuoutercode;
                                    if (string.IsNullOrEmpty(outerCode))
                                    {
                                        outerCode = product.Outercode;
                                    }
                                    if (!string.IsNullOrEmpty(outerCode))
                                    {
                                        logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + outerCode + "/";
                                    }
                                }
                                if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(product.Productsellproperty))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + product.Productsellproperty + "/";
                                }
                                // One group-wide count; it feeds both the "总计" line and the
                                // itemNums column.
                                itemCount = itemCount + CommonUtil.DataConvert.ToInt(product.Nums);

                                if (showDTO.Nums)
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "(" + product.Nums.ToString() + "件)/";
                                }
                                if (!string.IsNullOrEmpty(CommonUtil.DataConvert.ToString(logisticsPrintRow["itemInfo"])))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
                                }
                            }
                        }
                    }
                }

            }
            // Order codes are gathered as "A1,A2," and the trailing comma is trimmed, giving
            // "A1,A2".
            if (!string.IsNullOrEmpty(keyords))
            {
                logisticsPrintRow["billNo"] = keyords.Trim(',');
            }

            // Written once for the whole group, after the product lines of every order.
            if (showDTO.ProNumsIsShow && itemCount > 0)
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "总计：" + itemCount.ToString() + "件";
            }
            if (!string.IsNullOrEmpty(CommonUtil.DataConvert.ToString(logisticsPrintRow["itemInfo"])))
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;
            }

            foreach (Bill_order order1 in orderList)
            {
                // Buyer messages of all orders are joined with ';' on one line.
                if (showDTO.BuyerMessage && !string.IsNullOrEmpty(order1.Buyermessage) && !string.IsNullOrEmpty(order1.Buyermessage))
                {
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Buyermessage + ";";
                }
            }
            // Closes the message part with '/'. Example: messages "fast" and "gift" give
            // "fast;gift/"; a remark "r" then adds "r;", and the trims below leave "fast;gift/r"
            // plus a newline. With messages off but remarks on, the remark line starts with this
            // '/'.
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(';') + "/";
            foreach (Bill_order order1 in orderList)
            {
                if (showDTO.SalerMessage)
                {
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Orderremark + ";";
                }
            }
            // Removes the ';' left after the last remark; the next line removes edge slashes and
            // ends itemInfo with a newline.
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(';');
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim('/') + Environment.NewLine;

            #endregion

            logisticsPrintRow["logisticsNo"] = order.Logisticsno;//物流运单号
            logisticsPrintRow["sellShopName"] = order.SellShopName;  //物流公司发货网点
            logisticsPrintRow["insuredAmount"] = order.InsuredAmount; //保价金额
            logisticsPrintRow["weight"] = order.Weight;//重量
            logisticsPrintRow["HTKYServiceType"] = order.HTKYServiceType;//产品
            logisticsPrintRow["HTKYDestAddress"] = order.HTKYDestAddress;//始发地
            logisticsPrintRow["startStation"] = order.StartStation;//寄件网点
            logisticsPrintRow["endStation"] = order.EndStation;
            logisticsPrintRow["deliveryTime"] = order.DeliveryTime;//配送时间
            logisticsPrintRow["STODesteAddress"] = order.STODesteAddress;//圆通配送地址
            //顺丰
            logisticsPrintRow["SFPromptArea"] = order.SFPromptArea;//顺丰配送区
            logisticsPrintRow["SFServiceTypeE"] = order.SFServiceTypeE;//SF服务类型2
            logisticsPrintRow["SFSendTime"] = order.SFSendTime;///SF发货月
            logisticsPrintRow["cityCode"] = order.CityCode;
            logisticsPrintRow["reCityCode"] = order.ReCityCode;
            logisticsPrintRow["SFServiceTypeC"] = order.SFServiceTypeC;//“SF服务类型1
            logisticsPrintRow["monthAccount"] = order.MonthAccount;//月结卡号
            logisticsPrintRow["itemPrice"] = order.ItemPrice;//物件价格
            logisticsPrintRow["cardNumber"] = order.CardNumber;//中通卡号
            logisticsPrintRow["acceptingUnit"] = order.AcceptingUnit;//收件公司
            logisticsPrintRow["acceptingDate"] = order.AcceptingDate;//提货时间
            // Same group-wide count as the total line, stored as text in the string column.
            logisticsPrintRow["itemNums"] = itemCount;//件数
            logisticsPrintRow["UCCode"] = "http://www.uc56.com/";//U货URL
            logisticsPrintRow["ZTOSiteName"] = order.ZTOSiteName;//中通业务点 
            logisticsPrintRow["HTKYSorting"] = "B01";//经转分拣码
            // The route code is appended to the short address when present; otherwise the order's
            // KcSaleCheckInCode is appended instead.
            if (string.IsNullOrEmpty(order.RouteCode))
            {
                logisticsPrintRow["ShortAddress"] = order.ShortAddress + order.KcSaleCheckInCode;//地区短名称
            }
            else
            {
                logisticsPrintRow["ShortAddress"] = order.ShortAddress + order.RouteCode;//地区短名称
            }

            // Prefixes the yuan sign to the default string form of the payment.
            logisticsPrintRow["Payment"] = "￥"+order.Payment.ToString();
            logisticsPrintRow["PPCOD"] = order.PPCod;


            logisticsPrintRow["PackageCenterCode"] = order.PackageCenterCode;//分拣码
            logisticsPrintRow["PackageCenterName"] = order.PackageCenterName;
            logisticsPrintRow["packCenterCode"] = order.PackageCenterCode;//分拣码

            
        }
        #region  物流打印内容帮定
       

        /// <summary>
        /// 物流信息
        /// </summary>
        /// <param name="logisticsPrintData"></param>
        /// <returns></returns>
        private DataTable GetLogisticsPrintData(DataTable logistintPrintData, int shipTemplateId)
        {
            //静提打印
            IList<Sys_shipTemplateLable> templateStaticInfos = _ordersPrintDao.GetTemplateStaticInfos(shipTemplateId);
            // Static texts come from template labels whose Name is "直接打印1", "直接打印2" or "直接打印3";
            // each label's Remark is the text. If a name repeats, the last label read wins, and a
            // name with no label gives an empty string.
            if (templateStaticInfos != null && templateStaticInfos.Count > 0)
            {
                string staticInfo1 = string.Empty;
                string staticInfo2 = string.Empty;
                string staticInfo3 = string.Empty;

                foreach (Sys_shipTemplateLable staticLable in templateStaticInfos)
                {
                    if (staticLable.Name == "直接打印1")
                    {
                        staticInfo1 = staticLable.Remark;
                    }
                    else if (staticLable.Name == "直接打印2")
                    {
                        staticInfo2 = staticLable.Remark;
                    }
                    else if (staticLable.Name == "直接打印3")
                    {
                        staticInfo3 = staticLable.Remark;
                    }
                }
                // Every row gets the same three texts; with no labels at all, the static columns
                // stay DBNull.
                foreach (System.Data.DataRow rows in logistintPrintData.Rows)
                {
                    rows["staticInfo1"] = staticInfo1;
                    rows["staticInfo2"] = staticInfo2;
                    rows["staticInfo3"] = staticInfo3;
                }
            }


            return logistintPrintData;
        }
        #endregion
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="printName"></param>
        /// <param name="shipTemp"></param>
        public void Print(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            // The report layout is the .grf file named after the template, under the application
            // directory; if it is missing the method logs and returns without printing.
            string gdForm = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + shipTemp.ShipTemplateName + ".grf";
            if (System.IO.File.Exists(gdForm))
            {
                Report.LoadFromFile(gdForm);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }

            // A user setting can force orientation; only "grpoLandscape" or "grpoPortrait" change
            // it, and any other value or an empty one keeps the orientation the report had after
            // loading.
            string PaperOrientation = ToolServer.ConfigData.GetUserConfig("NetShopClient", "LogisticsPrint", "PrinterPaperOrientation", "");

            if (!string.IsNullOrEmpty(PaperOrientation))
            {
                if (PaperOrientation == "grpoLandscape")
                {
                    Report.Printer.PaperOrientation = GRPaperOrientation.grpoLandscape;
                }
                else if (PaperOrientation == "grpoPortrait")
                {
                    Report.Printer.PaperOrientation = GRPaperOrientation.grpoPortrait;
                }

            }

            Report.Printer.PrinterName = printName;

            Report.Printer.PaperSize = CommonUtil.DataConvert.ToShort("256");
            // Template sizes and offsets are divided by 10 before use; for example a template
            // Height of 1500 gives a PaperLength of 150.
            Report.Printer.PaperLength = CommonUtil.DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.Printer.PaperWidth = CommonUtil.DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.Printer.PrintOffsetX = CommonUtil.DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.Printer.PrintOffsetY = CommonUtil.DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            Report.Print(false);
        }
        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="printName"></param>
        /// <param name="shipTemp"></param>
        public void PrintView(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            // Preview uses the same template file lookup as Print and also logs and returns when
            // the file is missing.
            string gdForm = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + shipTemp.ShipTemplateName + ".grf";
            if (System.IO.File.Exists(gdForm))
            {
                Report.LoadFromFile(gdForm);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }

            Report.Printer.PrinterName = printName;

            // Preview sets the report's design paper size and margins from the template instead of
            // the printer settings Print uses, and it does not apply the orientation setting.
            Report.DesignPaperLength = CommonUtil.DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.DesignPaperWidth = CommonUtil.DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.DesignPaperSize = CommonUtil.DataConvert.ToShort("256");
            Report.DesignLeftMargin = CommonUtil.DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.DesignTopMargin = CommonUtil.DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            ReportPrintViewer ReportView = new ReportPrintViewer();
            // The viewer gets the fixed name "LogisticsPrint"; the printName argument is only
            // given to Report.Printer.PrinterName.
            ReportView.printName = "LogisticsPrint";
            ReportView.AttachReport(Report);
            // ShowDialog opens the preview modally, so this call returns only after the viewer is
            // closed.
            ReportView.ShowDialog();
        }

        #region 工具方法

        public string ToolCode { get; set; }
        #endregion 工具方法
    }
}
