/*
 * Turns groups of orders into the rows of a printed delivery note and hands them to a Grid++
 * report. ReportFetchRecord builds a string-column DataTable. AssDeliveryDataRow adds one row for
 * each printable product line in each group and repeats order details, group-wide totals, remarks
 * and short names on every row. GetDeliveyPrintData then stacks one full set of rows for each
 * configured copy. Print and PrintView each load a .grf template by name from the application
 * directory. Print sends it straight to a named printer with the template's paper layout;
 * PrintView opens a modal preview.
 */
using System;
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IService;
using global::jalrero.ZZPTOrderPrint.DbEntity;
using global::jalrero.ZZPTOrderPrint.IDao;
using grproLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using global::jalrero.ZZPTOrderPrint.Common;
using System.Data;
using jalrero.ZZPTOrderPrint.View;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.IO;

namespace jalrero.ZZPTOrderPrint.Service
{
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {
        private IOrdersPrintDao _ordersPrintDao;

        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            // The same DAO goes to the base class through RegisterDao. The private field is also
            // kept for the direct calls GetBillOrderProducts, GetDeliveryAddress and
            // GetAllShortName.
            RegisterDao(_ordersPrintDao);
        }

        /// <summary>
        /// 填充发货单打印数据
        /// </summary>
        /// <param name="Report">报表</param>
        /// <param name="dicPrintNoAndOrderList">打印单号与订单列表</param>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // The table already includes every copy when it is bound, and its DefaultView is what
            // reaches the report.
            DataTable deliveryPrintDataDt = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            //绑定数据集
            GridReportUtil.FillRecordToReport(Report, deliveryPrintDataDt.DefaultView);
        }

        /// <summary>
        /// Each dictionary entry becomes one run of rows. A null or empty dictionary gives a table
        /// with columns but no rows, which still goes through the copy step and returns empty. Row
        /// numbers restart at 1 for each entry because rowIndex is local to AssDeliveryDataRow.
        /// </summary>
        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    // Each list must hold at least one order because AssDeliveryDataRow reads its
                    // first element. The dictionary key itself is not passed on: the printed sale
                    // number comes from that first order's Deliveryprintno.
                    AssDeliveryDataRow(deliveryPrintDataDt, dicPrintNoAndOrderList[printNo]);
                }
            }
            return GetDeliveyPrintData(deliveryPrintDataDt);
        }
        /// <summary>
        /// 获得表头
        /// </summary>
        /// <returns></returns>
        private DataTable GetDeliveryPrintDatatable()
        {
            // Each name is added with the default string type, so numbers and dates assigned later
            // are stored as text. Rows are filled by these exact names, and the DataRow indexer
            // throws ArgumentException for a name that is not listed here.
            return new DataTable()
            {
                Columns = { 
                    "rowNumber",//"编号",
                    "saleCheckCode",//"销售单号",
                    "title",//"标题",
                    "createTime",//"创建时间"	
                    "customer",//"客户"	
                    "buyerPhone",//"买家电话"
                    "buyerAddress",//"买家地址"	
                    "receiverName",//"收货人姓名"	
                    "buyerMemo",//"买家备注"	
                    "ordernos",//"原始单号列表"	
                    "nums",//"数量"	
                    "price",//"单价"	
                    "itemName",//"名称"	
                    "adjustFee",//"调整金额"	
                    "saleName",//"销售员"	
                    "saleAccount",//"销售员账户"
                    "shopName",//"销售店铺"
                    "salePhone",//"销售电话"	
                    "shipCompany",//"物流公司"	
                    "logisticNo",//"物流单号"	
                    "saleAddress",//"销售地址"	
                    "saleMemo",//"备注"	
                    "memo",//"打印备注"
                    "itemSkuCode",//"货品编号"	
                    "amount",//"金额"	
                    "copy",//"第几联"
                    "memoBox",//"说明框"								
                    "postFee",//"邮费"	
                    "totalFee",//"实收邮费"
                    "orderId",//"单据编号"
                    "shortTitle",//订单SKU简称
                    "invoiceRequirement",//发票抬头
                    "buyerSelectedInvoiceCategory",
                    "invoiceTitle",
                    "totalAmount",
                    "tradeTime",
                    "publish",
                    "payTime",
                    "pricing",//定价
                    "prePrice",
                    "servicePayment",
                    "invoiceName",
                    "invoiceRequest",
                    "invoiceType",
                    "bmCodeAndNums",
                    "waitForNums",
                    "shippingType",
                    "sysName",
                    "outBoundDate",//发货时间
                    "bfDeliGoodGlag",
                    "codTimeName",
                    "TAmount",
                    "isInvoce",
                    "invoiceInfo",
                    "invoiceContent",
                    "productNo",
                    "itemOnlyName",
                    "Photo",
                    "itemShortName",//产品简称
                    "skuProperties",
                     //代销产品信息
                     "FXShopName",//代销店铺名称
                     "FXPhone"//代销店铺电话
                }
            };
        }
        /// <summary>
        /// 获得打印数据
        /// </summary>
        /// <param name="deliveryPrintData">deliveryPrintData表头</param>
        /// <returns></returns>
        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // The copy count comes from user config and defaults to 1. A value of 1 or less gives
            // one copy, and anything above 4 still gives four. For example, PrintCopies = 3 with 5
            // data rows yields 15 rows.
            int printFP = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Copy clones schema and rows, so the input table keeps its blank copy and memoBox
            // values and can be cloned again for each further copy.
            DataTable printDatas = deliveryPrintData.Copy();
            foreach (DataRow dataRow in printDatas.Rows)
            {
                dataRow["copy"] = 1;
                dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (printFP >= 2)
            {
                DataTable listCopy1 = deliveryPrintData.Copy();
                foreach (DataRow dataRow in listCopy1.Rows)
                {
                    dataRow["copy"] = 2;
                    dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // None of these tables has a primary key, so Merge appends the rows. Output order
                // is therefore all copy-1 rows, then all copy-2 rows, and so on.
                printDatas.Merge(listCopy1);
            }
            if (printFP >= 3)
            {
                DataTable listCopy2 = deliveryPrintData.Copy();
                foreach (DataRow dataRow in listCopy2.Rows)
                {
                    dataRow["copy"] = 3;
                    dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                printDatas.Merge(listCopy2);
            }
            if (printFP >= 4)
            {
                DataTable listCopy3 = deliveryPrintData.Copy();
                foreach (DataRow dataRow in listCopy3.Rows)
                {
                    dataRow["copy"] = 4;
                    dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                printDatas.Merge(listCopy3);
            }
            return printDatas;
        }
        /// <summary>
        /// 赋值给deliveryPrintData：打印发货单
        /// </summary>
        /// <param name="deliveryPrintDataDt">表头</param>
        /// <param name="orderEntites">同一打印单号的订单列表</param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            // The first order supplies the sale number shared by the whole group, so every order
            // in the list is printed under it.
            Bill_order curOrderEntity = orderEntites[0];
            string printNo = curOrderEntity.Deliveryprintno;
            string orderCodes = string.Empty;
            string buyerMessage = string.Empty;
            string orderRemark = string.Empty;
            // These totals cover every order in the group, not a single order, and each row of the
            // group carries the same values.
            decimal payment = 0;//应收金额
            decimal totalFee = 0;//实收金额
            decimal postFee = 0;//邮费
            decimal preferentialPrice = 0;//优惠金额
            decimal servicePayment = 0;//客服返现

            // Order codes are always joined with commas. For messages and remarks, a group of
            // several orders prefixes each non-empty text with its order code. For example, orders
            // A (message "fast") and B (no message) give "A:fast,", trimmed to "A:fast". A single
            // order uses its text verbatim.
            foreach (Bill_order order in orderEntites)
            {
                orderCodes = orderCodes + order.Ordercode + ",";
                if (!string.IsNullOrEmpty(order.Buyermessage))
                {
                    if (orderEntites.Count > 1)
                    {
                        buyerMessage = buyerMessage + order.Ordercode + ":" + order.Buyermessage + ",";
                    }
                    else
                    {
                        buyerMessage = order.Buyermessage;
                    }
                }
                if (!string.IsNullOrEmpty(order.Orderremark))
                {
                    if (orderEntites.Count > 1)
                    {
                        orderRemark = orderRemark + order.Ordercode + ":" + order.Orderremark + ",";
                    }
                    else
                    {
                        orderRemark = order.Orderremark;
                    }
                }
                payment += DataConvert.ToDecimal(order.Payment);
                postFee += DataConvert.ToDecimal(order.Postfee);
                servicePayment += DataConvert.ToDecimal(order.Servicepayment);
                preferentialPrice += DataConvert.ToDecimal(order.Discountfee);
            }
            // For example, payments summing to 100 with postage summing to 10 give 90.
            totalFee = payment - postFee;
            // Trimming removes the trailing separator ("A,B," becomes "A,B"). It also strips any
            // spaces or commas at the ends of the texts themselves.
            orderCodes = orderCodes.Trim(new char[] {' ',','});
            buyerMessage = buyerMessage.Trim(new char[] { ' ', ',' });
            orderRemark = orderRemark.Trim(new char[] { ' ', ',' });
            // The short-name lookup is rebuilt from the DAO on each call, which is once for each
            // print number.
            Dictionary<string, string> dicShortName = GetShortNameDic();
            int rowIndex = 0;
            foreach (Bill_order oredr in orderEntites)
            {
                // The shop is read without a null check and used for saleAccount and shopName
                // below, so every order's Shopid must resolve to a shop.
                Sys_shop shopEntity = ToolServer.ShopData.GetShopById(oredr.Shopid);

                // Product lines are fetched for each order; a null list skips the order completely
                // and adds no rows.
                IList<Bill_orderProduct> listItems = _ordersPrintDao.GetBillOrderProducts(oredr.Id);
                if (listItems != null)
                {
                    // The address is fetched once per order and shared by all of its product
                    // lines. A null address leaves the three sale fields empty instead of failing.
                    Bill_deliveryAddress deliveryAddress = _ordersPrintDao.GetDeliveryAddress(oredr.Deliveryaddressid);
                    foreach (Bill_orderProduct orderPorduct in listItems)
                    {
                        //退货--退款已完成--这两种都能重新打印
                        if (orderPorduct.Refundstate < 0 || orderPorduct.Refundstate == 5)
                        {                            
                            rowIndex++;
                            // A row is added for each printed product line, and every order-level
                            // field below is repeated on each of those rows.
                            DataRow drh = deliveryPrintDataDt.Rows.Add();//表头信息只绑定一次到dataTable中
                            drh["rowNumber"] = rowIndex;//"编号",
                            drh["orderId"] = "";//"单据编号"
                            drh["saleCheckCode"] = printNo;//"销售单号",
                            drh["title"] = "发货单";//"标题",
                            // The current local time is taken as each row is built, so rows built
                            // across a second boundary can show different creation times.
                            drh["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//"创建时间"	
                            drh["customer"] = oredr.Buyernick;//"客户"	
                            // Mobile and landline are joined with two spaces, even when one of
                            // them is empty.
                            drh["buyerPhone"] = oredr.Receivermobile + "  " + oredr.Receiverphone;//"买家电话"
                            drh["buyerAddress"] = oredr.Receiverdistrict + " " + oredr.Receiverstreetaddress;//"买家地址"	
                            drh["receiverName"] = oredr.Receivername;//"收货人姓名"	
                            drh["buyerMemo"] = buyerMessage;//"买家备注"	                                                    
                            drh["ordernos"] = orderCodes;//"原始单号列表" 
                            drh["payTime"] = oredr.Paytime;
                            if (deliveryAddress != null)
                            {
                                drh["saleName"] = deliveryAddress.Contact;//"销售员"	                   
                                drh["salePhone"] = deliveryAddress.Mobile + " " + deliveryAddress.Telephone;//"销售电话"	                                
                                // Province, city and district are trimmed and run together without
                                // separators, then a space and the street address follow.
                                drh["saleAddress"] = deliveryAddress.Province.Trim() + deliveryAddress.City.Trim() + deliveryAddress.District.Trim() + " " + deliveryAddress.Streetaddress;//"销售地址"	
                            }
                            else
                            {
                                drh["saleName"] = string.Empty;
                                drh["salePhone"] = string.Empty;
                                drh["saleAddress"] = string.Empty;
                            }
                            drh["saleAccount"] = shopEntity.Username;//"销售员账户"                            
                            drh["shopName"] = shopEntity.Name;//"销售店铺"
                            drh["shipCompany"] = oredr.Logisticscompany;//"物流公司"											
                            drh["logisticNo"] = oredr.Logisticsno;//"物流单号"	
                            drh["saleMemo"] = orderRemark;//"备注"
                            drh["outBoundDate"] = oredr.OutBoundDate;
                            // The flag is turned into a boolean and printed as 是 for true or 否 for
                            // false.
                            if (DataConvert.ToBoolean(oredr.BfDeliGoodGlag))
                            {
                                drh["bfDeliGoodGlag"] = "是";
                            }
                            else
                            {
                                drh["bfDeliGoodGlag"] = "否";
                            }
                            drh["codTimeName"] = oredr.DeliveryType;//收货时间  
                            // TAmount and totalAmount both carry the group's summed payment, not
                            // this line's amount.
                            drh["TAmount"] = payment;//应收金额
                            drh["isInvoce"] = oredr.Invoicerequirement;
                            drh["invoiceInfo"] = oredr.Buyerselectedinvoicecategory;
                            drh["invoiceContent"] = oredr.Invoiceinformation;
                            drh["adjustFee"] = orderPorduct.Adjustfee;//"调整金额"	
                            drh["nums"] = orderPorduct.Nums;//"数量"	
                            drh["price"] = orderPorduct.Price;//"单价"	
                            drh["itemName"] = orderPorduct.Productname;//"名称"	
                            // The line total is converted to decimal, unlike price and adjustFee,
                            // which are assigned as they come.
                            drh["amount"] = DataConvert.ToDecimal(orderPorduct.Totalprice);//"金额"
                            drh["productNo"] = orderPorduct.Skuoutercode;//"货号"					
                            drh["itemSkuCode"] = orderPorduct.Outercode;//"货品编号"                                                
                            drh["invoiceRequirement"] = oredr.Invoicerequirement;//发票抬头
                            drh["buyerSelectedInvoiceCategory"] = oredr.Buyerselectedinvoicecategory;
                            drh["invoiceTitle"] = oredr.Invoicename;
                                                                                
                            // The SKU key and the product key are looked up separately in the same
                            // dictionary, and each falls back to an empty string. ContainsKey
                            // throws on a null key, so both online keys must be non-null here.
                            if (dicShortName.ContainsKey(orderPorduct.Skuonlinekey))
                            {
                                drh["shortTitle"] = dicShortName[orderPorduct.Skuonlinekey];//订单SKU简称
                            }
                            else
                            {
                                drh["shortTitle"] = "";//订单SKU简称
                            }

                            if (dicShortName.ContainsKey(orderPorduct.Productonlinekey))
                            {
                                drh["itemShortName"] = dicShortName[orderPorduct.Productonlinekey];
                            }
                            else
                            {
                                drh["itemShortName"] = "";
                            }

                            // copy and memoBox are left blank here and set for each copy later by
                            // GetDeliveyPrintData.
                            drh["copy"] = "";//"";
                            // The print memo is read from user config again for every row.
                            drh["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");//"打印备注"
                            drh["memoBox"] = "";//"说明框"								
                            drh["postFee"] = postFee;//"邮费"	
                            drh["totalFee"] = totalFee;//"实收邮费"
                            drh["totalAmount"] = payment;
                            drh["tradeTime"] = oredr.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                            drh["prePrice"] = preferentialPrice;
                            drh["servicePayment"] = servicePayment;
                            drh["invoiceName"] = oredr.Invoicename;
                            drh["invoiceRequest"] = oredr.Invoicerequirement;
                            drh["invoiceType"] = oredr.Buyerselectedinvoicecategory;
                            //单品信息
                            drh["itemOnlyName"] = orderPorduct.Productname;
                            drh["Photo"] = orderPorduct.Photo;
                            drh["skuProperties"] = orderPorduct.Productsellproperty;
                            //代销店铺信息
                            drh["FXShopName"] = oredr.FShopName;
                            drh["FXPhone"] = oredr.FPhone;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a map from online key to short name. Entries with a null or empty key are
        /// skipped, and for a repeated key the first entry wins. For example, ("K1","A"),
        /// ("K1","B") and ("","C") give only K1 → A.
        /// </summary>
        private Dictionary<string, string> GetShortNameDic()
        {
            Dictionary<string, string> dicShortName = new Dictionary<string, string>();
            IList<Bill_itemShortName> listItemShortName = GetAllShortName();
            if (listItemShortName != null && listItemShortName.Count > 0)
            {
                string onlineKey;
                string shortName;
                foreach (Bill_itemShortName itemShortName in listItemShortName)
                {
                    onlineKey = itemShortName.Onlinekey;
                    shortName = itemShortName.Itemshortname;
                    if (!string.IsNullOrEmpty(onlineKey) && !dicShortName.ContainsKey(onlineKey))
                    {
                        dicShortName.Add(onlineKey, shortName);
                    }
                }
            }
            return dicShortName;
        }

        /// <summary>
        /// 获得单品简称列表
        /// </summary>
        /// <returns></returns>
        private IList<Bill_itemShortName> GetAllShortName()
        {
            return _ordersPrintDao.GetAllShortName();
        }


        /// <summary>
        /// Loads the template from the application directory under Tool\ORDERCOMMON\Report, named
        /// tempName plus ".grf". A missing file is only logged, and the method returns without
        /// printing or throwing.
        /// </summary>
        public void Print(GridppReport Report, string printName,string tempName)
        {
            string printTempPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(printTempPath))
            {
                Report.LoadFromFile(printTempPath);
            }
            else
            {
                Log.WriteLog("发货单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // Each Design* value from the loaded template is converted through its string form
            // into the type the Printer property takes. The paper layout therefore follows the
            // template, not the printer's defaults.
            Report.Printer.PaperSize = DataConvert.ToShort((Report.DesignPaperSize).ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble((Report.DesignPaperLength).ToString());
            Report.Printer.PaperWidth = DataConvert.ToDouble((Report.DesignPaperWidth).ToString());
            Report.Printer.RightMargin = DataConvert.ToDouble((Report.DesignRightMargin).ToString());
            Report.Printer.TopMargin = DataConvert.ToDouble((Report.DesignTopMargin).ToString());
            Report.Printer.LeftMargin = DataConvert.ToDouble((Report.DesignLeftMargin).ToString());
            Report.Printer.BottomMargin = DataConvert.ToDouble((Report.DesignBottomMargin).ToString());
            // Printing happens right after the settings are copied, so the template must already
            // hold its data source setup for the rows filled by ReportFetchRecord.
            Report.Print(false);
        }

        /// <summary>
        /// Uses the same template lookup and missing-file handling as Print, but sets only the
        /// printer name and copies no paper settings. It then shows a modal ReportPrintViewer
        /// tagged "deliverPrint" with the report attached.
        /// </summary>
        public void PrintView(GridppReport Report, string printName, string tempName) {

            string printTempPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(printTempPath))
            {
                Report.LoadFromFile(printTempPath);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;
            ReportPrintViewer preView = new ReportPrintViewer();
            preView.printName = "deliverPrint";
            preView.AttachReport(Report);
            preView.ShowDialog();
        }
    }
}
