/*
 * Builds the rows that feed an express-waybill report, then sends that report to a printer or to a
 * preview window. A caller passes groups of orders keyed by print number, and
 * GetCombimeLogisticsPrintDatatable makes one row per group. For each row it reads the template's
 * item-setting string to decide what goes into three text blocks, has AssignRowData fill the
 * recipient, sender, carrier and itemInfo columns, and has AssignRowDataCustom fill proInfo1 and
 * proInfo2. GetLogisticsPrintData then stamps the template's fixed texts into every row. All
 * database reads go through the single IOrdersPrintDao passed to the constructor. Print and
 * PrintView each load the template's .grf file by name; if the file is missing they only write a
 * log entry and stop.
 */
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using grproLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace jalrero.DDDDOrderPrint.Service
{
    /// <summary>
    /// Turns order groups into report rows and drives the report for one ship template at a time.
    /// The template's Id selects the label settings and fixed texts, and its name and size fields
    /// control loading and paper layout.
    /// </summary>
    public class PrintLogisticsBaseService : CommonBaseService, IPrintLogisticsBaseService
    {
        /// <summary>
        /// The only data source for label settings, order products, delivery addresses and template
        /// labels. It is set once in the constructor and is not replaced afterwards.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;
        public PrintLogisticsBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            // The same DAO instance is handed to the base class, so the base service and this
            // class work on one object.
            RegisterDao(_ordersPrintDao);
        }

        #region 打印方法
        /// <summary>
        /// Builds the whole table for the given order groups and template, then loads it into
        /// Report through its DefaultView. A null or empty dictionary gives a table with no rows,
        /// so no records are filled in.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            DataTable logisticsPrintData = GetCombimeLogisticsPrintDatatable(dicPrintNoAndOrderList, shipTemp);
            GridReportUtil.FillRecordToReport(Report, logisticsPrintData.DefaultView);//如果模板文件中的数据行属性没有采用控制键值或列表的形式，则Report的Detail中的数据行需要进行转换才能打印
        }


        /// <summary>
        /// Produces one row per print number and returns the table. Each row gets full address and
        /// item data from the group's orders, plus two extra item blocks and the template's fixed
        /// texts. shipTemp must be non-null because its Id and IsDzmd are read on every pass.
        /// </summary>
        private DataTable GetCombimeLogisticsPrintDatatable(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            DataTable logisticsPrintData = GetLogisticsPrintDatatable();

            // Base display flags for the main itemInfo block come from the stored label settings.
            // The token loop below can only switch flags on, so any flag the DAO already returns
            // as true stays true.
            LoginsiticsLabelShowEntity showDTO = _ordersPrintDao.LableGetShow(shipTemp.Id);//商品打印设置实体
            // The second and third blocks start from a fresh entity, so only tokens in the second
            // and third segments of the setting string can turn their flags on.
            LoginsiticsLabelShowEntity showDTO1 = new LoginsiticsLabelShowEntity();//第二个商品模块
            LoginsiticsLabelShowEntity showDTO2 = new LoginsiticsLabelShowEntity();//第三个商品模块
            // With a null or empty dictionary no row is added, and the method goes straight to the
            // fixed-text step, which then has no rows to touch.
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // Rows follow the dictionary's key enumeration order. Each key's order list is
                // passed whole to both assign methods.
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    // Rows.Add() with no values appends a row whose columns all start as DBNull,
                    // so the string concatenations below begin from an empty value.
                    DataRow logisticsPrintRow = logisticsPrintData.Rows.Add();
                    //此类快递单提供了商品打印功能，根据快递单模版中的配置进行设置打印那些商品信息
                    string SelectDzmdPrdInfo = _ordersPrintDao.SelectDzmdPrdInfo((shipTemp.Id).ToString());
                    // The setting string is split into up to three segments by ';', one per block.
                    // The string must be non-null for Split to run. It is queried again for every
                    // key, but always with the same template Id.
                    string[] itemsInfoStr = SelectDzmdPrdInfo.Split(';');

                    //第一个商品模块是否打印商品
                    string[] PrdItems = itemsInfoStr[0].Split(',');

                    // Each ','-separated token is compared exactly and case-sensitively, so a
                    // token with spaces or other casing sets nothing, and unknown tokens are
                    // ignored. For example, "PrdName,PrdNums;PrdCode;BillNum" turns on
                    // ProNameIsShow and ProNumsIsShow here, ProCodeIsShow for the second block and
                    // BillNum for the third.
                    for (int j = 0; j < PrdItems.Length; j++)
                    {
                        if (PrdItems[j] == "PrdName")
                        {

                            showDTO.ProNameIsShow = true;

                        }
                        else if (PrdItems[j] == "PrdShortName")
                        {
                            showDTO.ProShortNameIsShow = true;

                        }
                        else if (PrdItems[j] == "PrdCode")
                        {
                            showDTO.ProCodeIsShow = true;
                        }
                        else if (PrdItems[j] == "PrdNums")
                        {
                            showDTO.ProNumsIsShow = true;
                        }
                        else if (PrdItems[j] == "SellProperty")
                        {
                            showDTO.ProSellPropertyIsShow = true;
                        }
                        else if (PrdItems[j] == "Nums")
                        {
                            showDTO.Nums = true;
                        }
                        else if (PrdItems[j] == "BillNum")
                        {
                            showDTO.BillNum = true;
                        }
                        else if (PrdItems[j] == "BuyerNickname")
                        {
                            showDTO.BuyerNickname = true;
                        }
                        else if (PrdItems[j] == "ShopName")
                        {
                            showDTO.ShopName = true;
                        }
                        else if (PrdItems[j] == "BuyerMessage")
                        {
                            showDTO.BuyerMessage = true;
                        }
                        else if (PrdItems[j] == "SalerMessage")
                        {
                            showDTO.SalerMessage = true;
                        }
                        //打印商品价格
                        else if (PrdItems[j] == "PrdPrice")
                        {
                            showDTO.ProPriceIsShow = true;
                        }
                    }
                    // With a single segment, such as "PrdName,PrdCode", the second and third
                    // blocks keep every flag false. Flags already set from an earlier key stay
                    // set, because the same objects are reused for all rows.
                    if (itemsInfoStr.Length > 1)
                    {
                        //第二个模块
                        string[] PrdItems1 = itemsInfoStr[1].Split(',');
                        for (int j = 0; j < PrdItems1.Length; j++)
                        {
                            if (PrdItems1[j] == "PrdName")
                            {

                                showDTO1.ProNameIsShow = true;

                            }
                            else if (PrdItems1[j] == "PrdShortName")
                            {
                                showDTO1.ProShortNameIsShow = true;

                            }
                            else if (PrdItems1[j] == "PrdCode")
                            {
                                showDTO1.ProCodeIsShow = true;
                            }
                            else if (PrdItems1[j] == "PrdNums")
                            {
                                showDTO1.ProNumsIsShow = true;
                            }
                            else if (PrdItems1[j] == "SellProperty")
                            {
                                showDTO1.ProSellPropertyIsShow = true;
                            }
                            else if (PrdItems1[j] == "Nums")
                            {
                                showDTO1.Nums = true;
                            }
                            else if (PrdItems1[j] == "BillNum")
                            {
                                showDTO1.BillNum = true;
                            }
                            else if (PrdItems1[j] == "BuyerNickname")
                            {
                                showDTO1.BuyerNickname = true;
                            }
                            else if (PrdItems1[j] == "ShopName")
                            {
                                showDTO1.ShopName = true;
                            }
                            else if (PrdItems1[j] == "BuyerMessage")
                            {
                                showDTO1.BuyerMessage = true;
                            }
                            else if (PrdItems1[j] == "SalerMessage")
                            {
                                showDTO1.SalerMessage = true;
                            }
                            //打印商品价格
                            else if (PrdItems1[j] == "PrdPrice")
                            {
                                showDTO1.ProPriceIsShow = true;
                            }
                        }

                        //第三个模块
                        string[] PrdItems2 = itemsInfoStr.Length > 2 ? itemsInfoStr[2].Split(',') : new string[0];
                        // A missing third segment gives an empty token array, so the third block's
                        // flags stay as they are. With "PrdName;PrdCode" only the second block
                        // receives PrdCode.
                        for (int j = 0; j < PrdItems2.Length; j++)
                        {
                            if (PrdItems2[j] == "PrdName")
                            {

                                showDTO2.ProNameIsShow = true;

                            }
                            else if (PrdItems2[j] == "PrdShortName")
                            {
                                showDTO2.ProShortNameIsShow = true;

                            }
                            else if (PrdItems2[j] == "PrdCode")
                            {
                                showDTO2.ProCodeIsShow = true;
                            }
                            else if (PrdItems2[j] == "PrdNums")
                            {
                                showDTO2.ProNumsIsShow = true;
                            }
                            else if (PrdItems2[j] == "SellProperty")
                            {
                                showDTO2.ProSellPropertyIsShow = true;
                            }
                            else if (PrdItems2[j] == "Nums")
                            {
                                showDTO2.Nums = true;
                            }
                            else if (PrdItems2[j] == "BillNum")
                            {
                                showDTO2.BillNum = true;
                            }
                            else if (PrdItems2[j] == "BuyerNickname")
                            {
                                showDTO2.BuyerNickname = true;
                            }
                            else if (PrdItems2[j] == "ShopName")
                            {
                                showDTO2.ShopName = true;
                            }
                            else if (PrdItems2[j] == "BuyerMessage")
                            {
                                showDTO2.BuyerMessage = true;
                            }
                            else if (PrdItems2[j] == "SalerMessage")
                            {
                                showDTO2.SalerMessage = true;
                            }
                            //打印商品价格
                            else if (PrdItems2[j] == "PrdPrice")
                            {
                                showDTO2.ProPriceIsShow = true;
                            }
                        }


                    }
                    // Fills every column except proInfo1, proInfo2 and the staticInfo columns. The
                    // group's first order supplies the address, sender and carrier fields.
                    AssignRowData(logisticsPrintRow, dicPrintNoAndOrderList[printNo], showDTO, shipTemp.IsDzmd);
                    // showDTO1 and showDTO2 are created above and never set to null, so both
                    // custom blocks are built for every row, even when none of their flags is on.
                    if (showDTO1 != null)
                    {
                        AssignRowDataCustom(logisticsPrintRow, dicPrintNoAndOrderList[printNo], showDTO1, shipTemp.IsDzmd, "proInfo1");
                    }
                    if (showDTO2 != null)
                    {
                        AssignRowDataCustom(logisticsPrintRow, dicPrintNoAndOrderList[printNo], showDTO2, shipTemp.IsDzmd, "proInfo2");
                    }
                }
            }

            // Runs after all rows exist, because it writes the same fixed texts into every row
            // already in the table.
            logisticsPrintData = GetLogisticsPrintData(logisticsPrintData, shipTemp.Id);
            return logisticsPrintData;
        }

        /// <summary>
        /// Creates the table schema. Every column added by name is a string column, so ints,
        /// decimals and dates written later are stored in their converted string form. Each column
        /// name is the exact key the assign methods index by, and indexing a name not listed here
        /// throws.
        /// </summary>
        private DataTable GetLogisticsPrintDatatable()
        {
            // New rows hold DBNull in every column. Because DBNull converts to an empty string,
            // "row[col] + text" on an untouched cell gives just text.
            DataTable logisticsPrintData = new DataTable()
            {
                Columns = { "receiverName",//收件人姓名
					 "receiverAddress",//收件人地址
                     "receiverCompanyName",//收件人公司名称（收件人单位）
					 "receiverPhone",//收件人固定电话
					 "receiverMobile",//收件人手机
					 "receiverZip",//收件人邮编
					 "receiverCity",//收件人市
                     "buyerAccount",//买家账号
                     "buyerCustom1",//买家自定义项1
                     "buyerCustom2",//买家自定义项2
                     "buyerCustom3",//买家自定义项3
					 "senderName",//发件人姓名
					 "senderPhone",//发件人固定电话
					 "senderMobile",//发件人手机
					 "senderCompanyName",//发件人公司名称（发件人单位）
					 "senderAddress",//发件人地址
					 "senderZip",//发件人邮编
					 "startCity",//发件人市
                     "sendDate",//发货日期
                     "senderSingner",//发件人签名（与发件人单位的值一致）
                     "salerCustom1",//卖家自定义项1
                     "salerCustom2",//卖家自定义项2
                     "salerCustom3",//卖家自定义项3
                     "staticInfo1",//直接打印
                     "staticInfo2",
                     "staticInfo3",
                     "salerMemo",//卖家备注
                     "buyerMemo",//买家备注 
                     "notepad",//便签
                     "billId",//发货单内码
                     "billNo",//发货单号（单号）
                     "itemInfo",//商品信息（商品名称*数量）
                     "receiverProCityCounty",//收件人的省市区
                     "receiverCityCounty",//收件人的市区
                     "receiverProvince",//收件人的省
                     "receiverCounty",//收件人的区
                     "logisticsNo",//物流单号（快递单号）
                     "sellShopName",// 卖家店铺名称
                     "insuredAmount",//保价金额
                     "weight",//重量
                     "prepareInfo",//备配货信息
                     "HTKYServiceType",//快件类型
                     "HTKYDestAddress",//目的地简称
                     "startStation",//始发地
                     "endStation",//目的地
                     "deliveryTime",//承诺达运时间
                     "buyerShopName",//买家店铺名称(订单上真实的买家昵称)
                     "STODesteAddress",//目的地三级地址
                     "SFPromptArea",//邮件各地提示区域
                     "SFServiceTypeE",//顺丰业务类别（只限电子面单）
                     "SFSendTime",  //预计送货时间
                     "cityCode",//出发地代码（只限电子面单）
                     "reCityCode",//目的地代码（只限电子面单）
                     "SFServiceTypeC",//时效标准代码
                     "monthAccount", //月结卡号
                     "itemPrice",//商品金额
                     "cardNumber",
                     "acceptingUnit",//收件单位
                     "acceptingDate",//发件日期（同发货日期）
                     "itemNums",//商品件数
                     "UCCode",
                     "ShortAddress",//目的地三级简称地址
                     "ZTOSiteName",//汇单号简码
                     "HTKYSorting",//分拣码
                     "Payment",//打印电子运单的金额
                     "PPCOD",
                     "proInfo1",//截取商品拼接的值
                     "proInfo2",//截取商品拼接的值
                     "PackageCenterCode",//目的地分拣码
                     "PackageCenterName", //分拣名称
                     "packCenterCode", //始发地分拣码
                     "serviceName",//嘉里专用字段
                     "serviceContent",//嘉里专用字段
                     "printTime",//打印时间
                     "startNum",//始发地道口号+转货笼号
                     "endNum",//目的地道口号+笼车号
                     "roadNum",//路区
                     "packageNum",//集包地
                     "jdLogistricNo",//京东的物流单号
                     "Remark"
                }
            };
            // The table has no rows yet; GetCombimeLogisticsPrintDatatable adds them one per print
            // number.
            return logisticsPrintData;
        }
        /// <summary>
        /// 商品占用统一模块
        /// </summary>
        private void AssignRowDataCustom(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd, string NameStr)
        {

            //赋值数组集合

            int productNum = 0;
            string printNo = string.Empty;
            // Writes one item block into the column named NameStr, order by order. productNum
            // restarts at zero for each order, so any total line counts only that order's
            // products. An order whose product list is null adds nothing. Every order that has
            // products ends with at least one line break, even when no flag is on.
            foreach (Bill_order orders in orderList)
            {
                productNum = 0;
                printNo = printNo + orders.Ordercode + ",";
                // Products are read per order from the DAO, which means one query per order in the
                // group.
                IList<Bill_orderProduct> products = _ordersPrintDao.GetBillOrderProducts(orders.Id);
                if (products != null)
                {
                    // For electronic waybills, a header line is written first with the order code,
                    // buyer nick and shop name, each followed by '/'. The trailing separator is
                    // then trimmed and the line is closed.
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(orders.Ordercode))
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orders.Ordercode + @"/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(orders.Buyernick))
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orders.Buyernick + @"/";
                        }
                        if (showDTO.ShopName)
                        {
                            // The shop lookup result is used without a null check, so shop must be
                            // found for every order when ShopName is on.
                            Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orders.Shopid);
                            if (!string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shop.Name + @"/";
                            }
                        }

                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            // Trim removes '/' from both ends of the whole cell. Earlier lines end
                            // with a line break rather than '/', so only the text just appended
                            // loses its separators.
                            logisticsPrintRow[NameStr] = (logisticsPrintRow[NameStr].ToString().Trim(new char[1] { '/' }) + System.Environment.NewLine);
                        }
                    }
                    foreach (Bill_orderProduct orderproduct in products)
                    {
                        // Accepts products whose Refundstate is below zero or exactly 5, and skips
                        // any product whose Productstate is 4. AssignRowData accepts only
                        // Refundstate below zero, so the same product can show here but not in
                        // itemInfo.
                        if ((orderproduct.Refundstate < 0 || orderproduct.Refundstate == 5) && orderproduct.Productstate != 4)
                        {
                            if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderproduct.Productname))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + DataConvert.ToString(orderproduct.Productname) + @"/";
                            }
                            // Here the short name is added in this form only for electronic
                            // waybills. For other templates it is written further down together
                            // with the count.
                            if (isDzmd && showDTO.ProShortNameIsShow)
                            {
                                string productShortName = orderproduct.Shorttitle;
                                if (!string.IsNullOrEmpty(productShortName))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + productShortName + @"/";
                                }
                            }
                            if (showDTO.ProCodeIsShow)
                            {
                                string productCode = orderproduct.Outercode;
                                if (!string.IsNullOrEmpty(productCode))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + productCode + @"/";
                                }
                            }
                            if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(orderproduct.Productsellproperty))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orderproduct.Productsellproperty + @"/";
                            }

                            // DataConvert.ToInt turns Nums into the count added to this order's
                            // total.
                            productNum = productNum + DataConvert.ToInt(orderproduct.Nums);
                            // For templates other than electronic waybills, the count is printed
                            // only after the short name, e.g. "短名(2件)/". For electronic waybills
                            // it is printed alone, e.g. "(2件)/", and only when Nums is on.
                            if (!isDzmd)
                            {
                                if (showDTO.ProShortNameIsShow)
                                {
                                    string productShortName = orderproduct.Shorttitle;
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + productShortName + @"(" + orderproduct.Nums + @"件)" + @"/";
                                }
                            }
                            else
                                if (showDTO.Nums)
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + @"(" + orderproduct.Nums + @"件)" + @"/";
                                }

                            //打印商品单价
                            if (showDTO.ProPriceIsShow)
                            {
                                decimal Price = orderproduct.Price;
                                // A decimal's ToString is never empty, so the price text is
                                // appended whenever ProPriceIsShow is on.
                                if (!string.IsNullOrEmpty(Price.ToString()))
                                {
                                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "单价：" + orderproduct.Price.ToString() + @"/";
                                }
                            }
                            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                            {
                                // Each accepted product becomes its own line. For example, name
                                // "T恤", code "A1" and two pieces become "T恤/A1/(2件)/", which is
                                // trimmed to "T恤/A1/(2件)" plus a line break.
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim(new char[1] { '/' }) + System.Environment.NewLine;
                            }
                        }
                    }
                    // The total line is added only when the flag is on and at least one accepted
                    // product had a positive count. With three and two pieces it reads "总计：5件".
                    if (showDTO.ProNumsIsShow && productNum > 0)
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + @"总计：" + productNum.ToString() + @"件";
                    }
                    if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim(new char[1] { '/' }) + System.Environment.NewLine;
                    }



                    // The buyer message is followed by '/', which the final trim removes when
                    // nothing comes after it.
                    if (showDTO.BuyerMessage && !string.IsNullOrEmpty(orders.Buyermessage))
                    {
                        //拼接买家备注
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orders.Buyermessage + @"/";
                    }
                    // The order remark is appended without an emptiness check; a null remark adds
                    // nothing to the text.
                    if (showDTO.SalerMessage)
                    {
                        //拼接卖家备注
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + orders.Orderremark;
                    }
                    //去除右边的"/"符号
                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim(new char[1] { '/' }) + System.Environment.NewLine;

                }
            }
        }


        /// <summary>
        /// 商品占用状态进行拼接
        /// </summary>
        /// <param name="logisticsPrintRow"></param>
        /// <param name="orderList"></param>

        private void AssignRowData(DataRow logisticsPrintRow, IList<Bill_order> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd)
        {
            // The first order of the group supplies all single-value fields, so the list must hold
            // at least one order or indexing throws. itemInfo, billNo and itemNums are built from
            // every order in the list.
            Bill_order order = orderList[0];

            logisticsPrintRow["billId"] = order.Id;
            logisticsPrintRow["receiverName"] = order.Receivername;
            // The district is prefixed only when the street address does not already contain it,
            // to avoid printing it twice. This needs the street address non-null; a null district counts as empty.
            if (order.Receiverstreetaddress.Contains(order.Receiverdistrict ?? string.Empty))
            {
                logisticsPrintRow["receiverAddress"] = order.Receiverstreetaddress;
            }
            else
            {
                logisticsPrintRow["receiverAddress"] = order.Receiverdistrict + order.Receiverstreetaddress;
            }
            logisticsPrintRow["receiverPhone"] = order.Receiverphone;
            // The mobile column falls back to the fixed-line phone when the order has no mobile
            // number, so that field is rarely blank.
            logisticsPrintRow["receiverMobile"] = string.IsNullOrEmpty(order.Receivermobile) ? order.Receiverphone : order.Receivermobile;
            logisticsPrintRow["receiverZip"] = order.Receiverzip;
            // The company column is always set to an empty string, whatever the order holds.
            logisticsPrintRow["receiverCompanyName"] = "";
            // The order's own district text is kept as the combined province/city/county value. It
            // is also the fallback for the city when the district lookup gives nothing.
            string receiverCityAndCountry = order.Receiverdistrict;//收件人所在市区（微店里面是没有市区分开的）

            string receiverCity = string.Empty;//收件人所在的市
            string receiverCountry = string.Empty;//收件人所在区
            int parentId = 0;
            string receiverProvince = "";
            // The district record's Parent becomes the city and its District becomes the county.
            // When Parentid is above zero, the parent record's Parent becomes the province. The
            // parent lookup must return a record, because its result is used without a null check.
            Sys_sysDistrict district = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (district != null)
            {
                receiverCity = district.Parent;
                receiverCountry = district.District;
                parentId = district.Parentid;
                if (parentId > 0)
                {
                    district = ToolServer.BaseData.GetDistrictById(parentId);
                    receiverProvince = district.Parent;
                }
            }
            // Covers an unknown district id or a record without a parent name. For example, with
            // no record found, receiverCity takes the Receiverdistrict text.
            if (string.IsNullOrEmpty(receiverCity))
            {
                receiverCity = receiverCityAndCountry;
            }
            logisticsPrintRow["receiverCity"] = receiverCity;
            logisticsPrintRow["receiverProCityCounty"] = receiverCityAndCountry;
            // For example, city "杭州市" and county "西湖区" give "杭州市西湖区". When the lookup failed, the
            // county is empty, so this holds only the fallback city.
            logisticsPrintRow["receiverCityCounty"] = receiverCity + receiverCountry;
            logisticsPrintRow["receiverCounty"] = receiverCountry;
            logisticsPrintRow["receiverProvince"] = receiverProvince;

            logisticsPrintRow["buyerAccount"] = order.Buyeraccount;
            // The row is new, so this concatenation starts from DBNull and stores just the order's
            // value as text.
            logisticsPrintRow["buyerCustom1"] = logisticsPrintRow["buyerCustom1"] + order.Buyercustom1;
            logisticsPrintRow["buyerCustom2"] = logisticsPrintRow["buyerCustom2"] + order.Buyercustom2;
            logisticsPrintRow["buyerCustom3"] = logisticsPrintRow["buyerCustom3"] + order.Buyercustom3;

            // The sender data comes from the first order's delivery address only. When no address
            // is found, every sender and seller custom column is set to an empty string, so none
            // is left as DBNull.
            Bill_deliveryAddress deliveryAddress = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
            //发货信息表没有数据的时候
            if (deliveryAddress != null)
            {
                logisticsPrintRow["senderName"] = deliveryAddress.Contact;
                logisticsPrintRow["senderPhone"] = deliveryAddress.Telephone;
                logisticsPrintRow["senderMobile"] = deliveryAddress.Mobile;
                logisticsPrintRow["senderCompanyName"] = deliveryAddress.Companyname;
                // Province, city and district are trimmed and joined without separators, followed
                // by one space and the street. All three must be non-null for Trim to run.
                logisticsPrintRow["senderAddress"] = deliveryAddress.Province.Trim() + deliveryAddress.City.Trim() + deliveryAddress.District.Trim() + @" " + deliveryAddress.Streetaddress;
                logisticsPrintRow["senderZip"] = deliveryAddress.Zip;
                logisticsPrintRow["startCity"] = deliveryAddress.City;
                logisticsPrintRow["senderSingner"] = deliveryAddress.Companyname;

                logisticsPrintRow["salerCustom1"] = deliveryAddress.Custom1;
                logisticsPrintRow["salerCustom2"] = deliveryAddress.Custom2;
                logisticsPrintRow["salerCustom3"] = deliveryAddress.Custom3;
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
            // The send date is the moment the row is built, formatted with the current culture's
            // default date and time pattern.
            logisticsPrintRow["sendDate"] = DateTime.Now.ToString();
            logisticsPrintRow["buyerMemo"] = order.Buyermessage;
            logisticsPrintRow["salerMemo"] = order.Orderremark;

            logisticsPrintRow["notepad"] = order.Buyermessage;
            int productNum = 0;
            string printNo = string.Empty;

            // Loops over every order in the group. Unlike AssignRowDataCustom, productNum is not
            // reset here, so it becomes the total across all orders and is later stored in
            // itemNums.
            foreach (Bill_order orders in orderList)
            {
                // Order codes are collected with a trailing ',' for the billNo column. For codes
                // "A" and "B" this builds "A,B,".
                printNo = printNo + orders.Ordercode + ",";
                IList<Bill_orderProduct> products = _ordersPrintDao.GetBillOrderProducts(orders.Id);
                if (products != null)
                {
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(orders.Ordercode))
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orders.Ordercode + @"/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(orders.Buyernick))
                        {
                            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orders.Buyernick + @"/";
                        }
                        if (showDTO.ShopName)
                        {
                            Sys_shop shop = ToolServer.ShopData.GetShopById(orders.Shopid);
                            if (!string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shop.Name + @"/";
                            }
                        }

                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            logisticsPrintRow["itemInfo"] = (logisticsPrintRow["itemInfo"].ToString().Trim(new char[1] { '/' }) + System.Environment.NewLine);
                        }
                    }
                    foreach (Bill_orderProduct orderproduct in products)
                    {
                        //订单验证是否正常退款  退款的不显示到面单上
                        if (orderproduct.Refundstate < 0 && orderproduct.Productstate != 4)
                        {
                            if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderproduct.Productname))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + DataConvert.ToString(orderproduct.Productname) + @"/";
                            }
                            // Unlike the custom block, the short name is added here for every
                            // template type, and the count only through the Nums flag.
                            if (showDTO.ProShortNameIsShow)
                            {
                                string productShortName = orderproduct.Shorttitle;
                                if (!string.IsNullOrEmpty(productShortName))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + productShortName + @"/";
                                }
                            }
                            if (showDTO.ProCodeIsShow)
                            {
                                string productCode = orderproduct.Outercode;
                                if (!string.IsNullOrEmpty(productCode))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + productCode + @"/";
                                }
                            }
                            if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(orderproduct.Productsellproperty))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orderproduct.Productsellproperty + @"/";
                            }
                            productNum = productNum + DataConvert.ToInt(orderproduct.Nums);
                            if (showDTO.Nums)
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + @"(" + orderproduct.Nums + @"件)" + @"/";
                            }
                            //打印商品单价
                            if (showDTO.ProPriceIsShow)
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "单价：" + orderproduct.Price.ToString() + @"/";

                            }
                            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
                            {
                                // Each accepted product ends as its own line, with the separators
                                // at both ends of the cell trimmed first.
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[1] { '/' }) + System.Environment.NewLine;
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty (printNo))
            {
                // Trimming ',' from both ends turns "A,B," into "A,B". An empty code in the middle
                // still leaves an empty entry between the commas.
                logisticsPrintRow["billNo"] = printNo.Trim(',');
            }
            // The total covers every accepted product in the whole group. For example, two orders
            // with 2 and 3 pieces print "总计：5件".
            if (showDTO.ProNumsIsShow && productNum > 0)
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + @"总计：" + productNum.ToString() + @"件";
            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[1] { '/' }) + System.Environment.NewLine;
            }
            //拼接买家备注
            foreach (Bill_order orders in orderList)
            {
                // Buyer messages from all orders are joined with ';'. The trailing ';' is then
                // trimmed and a '/' is added before the remarks.
                if (showDTO.BuyerMessage && !string.IsNullOrEmpty(orders.Buyermessage))
                {
                    //拼接买家备注
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orders.Buyermessage + @";";
                }
            }
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[1] { ';' }) + @"/";
            //拼接卖家备注
            foreach (Bill_order orders1 in orderList)
            {
                // When SalerMessage is on, every order's remark is appended followed by ';',
                // including empty remarks. Trimming ';' from the ends then removes the trailing
                // separators.
                if (showDTO.SalerMessage)
                {
                    //拼接卖家备注
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orders1.Orderremark + @";";
                }
            }
            // For example, messages "快点" and "轻放" with remark "R1" end as "快点;轻放/R1". With no
            // messages and no remarks, the lone '/' added above is removed by the next trim.
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[1] { ';' });
            //去除右边的"/"符号
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[1] { '/' }) + System.Environment.NewLine;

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
            // The total piece count across the whole group, not only the first order.
            logisticsPrintRow["itemNums"] = productNum;
            // A fixed value written into every row, independent of the order.
            logisticsPrintRow["UCCode"] = @"http://www.uc56.com/";
            logisticsPrintRow["ZTOSiteName"] = order.ZTOSiteName;
            // A fixed sorting code written into every row, independent of the order's data.
            logisticsPrintRow["HTKYSorting"] = @"B01";
            //当路由码有值时打印路由码
            if (string.IsNullOrEmpty(order.RouteCode))
            {
                logisticsPrintRow["ShortAddress"] = order.ShortAddress + order.KcSaleCheckInCode;
            }
            else
            {
                logisticsPrintRow["ShortAddress"] = order.ShortAddress + order.RouteCode;
            }

            // The full-width yuan sign is put before the payment value's default text form.
            logisticsPrintRow["Payment"] = "￥" + order.Payment;
            logisticsPrintRow["PPCOD"] = order.PPCod;
            logisticsPrintRow["PackageCenterCode"] = order.PackageCenterCode;
            logisticsPrintRow["PackageCenterName"] = order.PackageCenterName;
            logisticsPrintRow["packCenterCode"] = order.PackageCenterCode;
            // Logisticsprinttime is formatted with a 24-hour clock, e.g. "2015-03-08 14:05:09".
            logisticsPrintRow["printTime"] = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
            logisticsPrintRow["startStation"] = order.StartStation;
            logisticsPrintRow["endStation"] = order.EndStation;
            logisticsPrintRow["startNum"] = order.originalCrossCodeAndTabletrolleyCode;
            logisticsPrintRow["endNum"] = order.destinationCrossCodeAndTabletrolleyCode;
            logisticsPrintRow["roadNum"] = order.Road;
            logisticsPrintRow["packageNum"] = order.JDPackgeNum;
            logisticsPrintRow["jdLogistricNo"] = order.JdLogisticsNo;
            //拼接备注信息
            if (!string.IsNullOrEmpty(order.Buyermessage))
            {
                logisticsPrintRow["Remark"] = "买家备注：" + order.Buyermessage + "；";
            }
            if (!string.IsNullOrEmpty(order.Orderremark))
            {
                // With only a seller remark, the cell is still DBNull, so the result is just
                // "卖家备注：" plus the remark.
                logisticsPrintRow["Remark"] = logisticsPrintRow["Remark"] + "卖家备注：" + order.Orderremark;
            }
            if (!string.IsNullOrEmpty(logisticsPrintRow["Remark"].ToString()))
            {
                // Removes the full-width separator when no seller note follows. For example,
                // "买家备注：快点；" becomes "买家备注：快点".
                logisticsPrintRow["Remark"] = logisticsPrintRow["Remark"].ToString().Trim(new char[1] { '；' });
            }
        }

        /// <summary>
        /// 向打印订单表中添加数据
        /// </summary>
        /// <param name="logistintPrintData">快递单DATATABLE</param>
        /// <param name="shipTemplateId">模板ID</param>
        /// <returns></returns>
        private DataTable GetLogisticsPrintData(DataTable logistintPrintData, int shipTemplateId)
        {
            //快递单自定义字段"直接打印1","直接打印2","直接打印3"的值
            IList<Sys_shipTemplateLable> shipTemplateLableList = _ordersPrintDao.GetTemplateStaticInfos(shipTemplateId);
            // Fixed texts are labels of the template whose Name is exactly 直接打印1, 直接打印2 or 直接打印3;
            // their Remark is copied into staticInfo1 to staticInfo3. If the same name appears
            // more than once, the last one wins, and a name that is missing leaves an empty
            // string. When the template has no labels at all, the staticInfo columns stay DBNull.
            // The same table instance is returned.
            if (shipTemplateLableList != null && shipTemplateLableList.Count > 0)
            {
                string staticInfo1 = string.Empty;
                string staticInfo2 = string.Empty;
                string staticInfo3 = string.Empty;
                foreach (Sys_shipTemplateLable shipTemplateLable in shipTemplateLableList)
                {
                    if (shipTemplateLable.Name == @"直接打印1")
                    {
                        staticInfo1 = shipTemplateLable.Remark;
                    }
                    else if (shipTemplateLable.Name == @"直接打印2")
                    {
                        staticInfo2 = shipTemplateLable.Remark;
                    }
                    else if (shipTemplateLable.Name == @"直接打印3")
                    {
                        staticInfo3 = shipTemplateLable.Remark;
                    }
                }
                // Every row gets the same three values, because they depend only on the template
                // and not on the orders.
                foreach (DataRow logistintPrintRow in logistintPrintData.Rows)
                {
                    logistintPrintRow["staticInfo1"] = staticInfo1;
                    logistintPrintRow["staticInfo2"] = staticInfo2;
                    logistintPrintRow["staticInfo3"] = staticInfo3;
                }
            }
            return logistintPrintData;
        }

        /// <summary>
        /// Loads the template's .grf report file, applies the printer, paper size and offsets taken
        /// from shipTemp, and prints. If the file is missing it only writes a log entry and returns
        /// without printing anything.
        /// </summary>
        public void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {

            // The path is made from the application directory, the fixed sub-folder and the
            // template name, so ShipTemplateName must match the file name exactly, without its
            // extension.
            if (File.Exists(AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON" + "\\Report\\" + shipTemp.ShipTemplateName + ".grf"))
            {
                Report.LoadFromFile(AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON" + "\\Report\\" + shipTemp.ShipTemplateName + ".grf");
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            #region 添加打印行/纵向模式
            // Orientation comes from the user's stored configuration. Only the exact values
            // "grpoLandscape" and "grpoPortrait" change it; an empty or any other value leaves the
            // orientation as the loaded report has it.
            string PrinterPaperOrientation = ToolServer.ConfigData.GetUserConfig("NetShopClient", "LogisticsPrint", "PrinterPaperOrientation", "");
            if (!string.IsNullOrEmpty(PrinterPaperOrientation))
            {
                if (PrinterPaperOrientation =="grpoLandscape")
                {
                    Report.Printer.PaperOrientation = grproLib.GRPaperOrientation.grpoLandscape;
                }
                else if (PrinterPaperOrientation == "grpoPortrait" )
	            {
                    Report.Printer.PaperOrientation = grproLib.GRPaperOrientation.grpoPortrait;
	            }
            }
            
            #endregion
            Report.Printer.PrinterName = printName;
            Report.Printer.PaperSize = DataConvert.ToShort("256");
            // Template height, width and offsets are divided by 10 before use. For example, a
            // Height of 1800 gives a paper length of 180 and a LeftOffSet of 25 gives 2.5.
            Report.Printer.PaperLength = DataConvert.ToDouble(shipTemp.Height) / 10;
            Report.Printer.PaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10;
            Report.Printer.PrintOffsetX = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10;
            Report.Printer.PrintOffsetY = DataConvert.ToDouble(shipTemp.TopOffSet) / 10;
            Report.Print(false);
        }
        /// <summary>
        /// Loads the same template file as Print but writes the size and offsets into the report's
        /// design settings, not the printer's. It then shows the report in a modal viewer. It does
        /// not read the orientation setting, and if the file is missing it only logs and returns.
        /// </summary>
        public void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            if (File.Exists(AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON" + "\\Report\\" + shipTemp.ShipTemplateName + ".grf"))
            {
                Report.LoadFromFile(AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON" + "\\Report\\" + shipTemp.ShipTemplateName + ".grf");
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
            View.ReportPrintViewer frmReportPrintViewer = new View.ReportPrintViewer();
            // The viewer gets the fixed name "LogisticsPrint"; the printName argument only sets
            // the report's printer name above.
            frmReportPrintViewer.printName = "LogisticsPrint";
            frmReportPrintViewer.AttachReport(Report);
            // ShowDialog blocks until the preview window is closed.
            frmReportPrintViewer.ShowDialog();
        }
        #endregion

        #region IServiceBase Members
        /// <summary>
        /// ReadOnlyAttribute only affects how designers and property grids show this property. The
        /// property keeps a public setter, so code can still assign it.
        /// </summary>
        [ReadOnly(true)]
        public string ToolCode
        {
            get;
            set;
        }

        #endregion
    }
}
