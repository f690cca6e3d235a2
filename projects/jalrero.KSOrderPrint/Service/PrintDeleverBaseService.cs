/*
 * Builds and prints delivery notes with a Grid++ report. ReportFetchRecord receives order lists
 * keyed by delivery print number. GetDeliveryPrintDt and AssDeliveryDataRow turn each group into
 * one row per printable order product in a string-column DataTable. GetDeliveyPrintData then
 * repeats the whole table once per configured copy before the rows are pushed into the report.
 * Print and PrintView each load a named .grf template from the application folder. Print copies
 * the template's design paper settings onto the printer and prints; PrintView sets only the
 * printer name and opens a modal viewer. Products, delivery addresses and short names are all read
 * through the single injected _ordersPrintDao.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.IDao;
using grproLib;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.KSOrderPrint.IService;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    /// Delivery-note printing service; inherits shared service behaviour from CommonBaseService and
    /// exposes ReportFetchRecord, Print and PrintView through IPrintDeleverBaseService.
    /// </summary>
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {
        /// <summary>
        /// Data access for order products, delivery addresses and item short names; set once in the
        /// constructor and used by every data-building method below.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            this._ordersPrintDao = OrdersPrintDao;
            // The DAO is both kept in the field for direct queries here and handed to the base
            // class through RegisterDao.
            this.RegisterDao(this._ordersPrintDao);
        }
        #region 报表打印

        /// <summary>
        /// 组装报表数据打印
        /// </summary>
        /// <param name="Report">报表</param>
        /// <param name="dicPrintNoAndOrderList">发货单号和订单集合对数据</param>
        public void ReportFetchRecord(GridppReport Report,
            Dictionary<string,IList<Bill_order>> dicPrintNoAndOrderList)
        {
           
                // The complete table, with all copies already appended, is built before anything
                // is written to the report.
                DataTable deliveryPrintData = GetDeliveryPrintDt(dicPrintNoAndOrderList);

                // The report is filled from the table's DefaultView, so rows arrive in the table's
                // own order: every copy-1 row first, then every copy-2 row, and so on.
                GridReportUtil.FillRecordToReport(Report, deliveryPrintData.DefaultView);
            
        }

        /// <summary>
        /// 获取发货单打印数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>
        private DataTable GetDeliveryPrintDt(Dictionary<string,IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Starts from an empty table with the fixed delivery-note column set, so every group
            // appends rows to the same schema.
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();

            // A null or empty dictionary adds no rows; the empty table still passes through the
            // copy step and yields an empty result.
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // Each print number's order list becomes a consecutive block of rows, in the
                // dictionary's key enumeration order.
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    AssDeliveryDataRow(deliveryPrintDataDt, dicPrintNoAndOrderList[printNo]);
                }
            }

            return GetDeliveyPrintData(deliveryPrintDataDt);
        }

        private DataTable GetDeliveryPrintDatatable()
        {
            // Columns added by name alone get the DataColumn default type of string, and qrCodePic
            // is given string explicitly, so every column is text; numbers and decimals assigned
            // later are stored as their string form.
            return new DataTable()
                        {
                            Columns = 
                            {
                                "rowNumber", "saleCheckCode", "title", "createTime", "customer", "buyerPhone", "buyerAddress", "receiverName",
                                "buyerMemo", "ordernos", "nums", "price", "itemName", "adjustFee", "saleName", "saleAccount", "shopName",
                                "salePhone", "shipCompany", "logisticNo", "saleAddress", "saleMemo", "memo", "itemSkuCode", "amount",
                                "copy", "memoBox", "postFee", "totalFee", "orderId", "shortTitle", "invoiceRequirement",
                                "buyerSelectedInvoiceCategory", "invoiceTitle", "totalAmount", "tradeTime", "publish", "payTime", "pricing",
                                "prePrice", "servicePayment", "invoiceName", "invoiceRequest", "invoiceType", "bmCodeAndNums", "waitForNums", 
                                "shippingType","sysName", {"qrCodePic",Type.GetType("System.String")}, "skuProperties", "outerCode",
                                "itemOnlyName", "Photo", "itemShortName"
                            }
                        };
        }

        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // Number of copies comes from the Logistics PrintCopies user setting, default "1".
            // Only 2, 3 and 4 add copies, so any value of 4 or more gives four copies, and 1 or
            // less still gives the single first copy.
            int iPrintCount = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));

            // Copy duplicates schema and rows, leaving the source table untouched so it can be
            // copied again for each further copy.
            DataTable dtOrderProductPrintData = deliveryPrintData.Copy();
            foreach (DataRow drOrderProductPrintData in dtOrderProductPrintData.Rows)
            {
                // Overwrites the empty copy and memoBox values that AssDeliveryDataRow writes;
                // memoBox takes the configurable caption for this copy.
                drOrderProductPrintData["copy"] = 1;
                drOrderProductPrintData["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (iPrintCount >= 2)
            {
                DataTable dtOrderProductPrintDataCopy2 = deliveryPrintData.Copy();
                foreach (DataRow drOrderProductPrintDataCopy2 in dtOrderProductPrintDataCopy2.Rows)
                {
                    drOrderProductPrintDataCopy2["copy"] = 2;
                    drOrderProductPrintDataCopy2["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The tables have no primary key, so Merge appends the copied rows rather than
                // matching them. For example, 3 source rows with PrintCopies 2 give 6 rows: three
                // with copy 1, then three with copy 2.
                dtOrderProductPrintData.Merge(dtOrderProductPrintDataCopy2);
            }
            if (iPrintCount >= 3)
            {
                DataTable dtOrderProductPrintDataCopy3 = deliveryPrintData.Copy();
                foreach (DataRow drOrderProductPrintDataCopy3 in dtOrderProductPrintDataCopy3.Rows)
                {
                    drOrderProductPrintDataCopy3["copy"] = 3;
                    drOrderProductPrintDataCopy3["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                dtOrderProductPrintData.Merge(dtOrderProductPrintDataCopy3);
            }
            if (iPrintCount >= 4)
            {
                DataTable dtOrderProductPrintDataCopy4 = deliveryPrintData.Copy();
                foreach (DataRow drOrderProductPrintDataCopy4 in dtOrderProductPrintDataCopy4.Rows)
                {
                    drOrderProductPrintDataCopy4["copy"] = 4;
                    drOrderProductPrintDataCopy4["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                dtOrderProductPrintData.Merge(dtOrderProductPrintDataCopy4);
            } 
            return dtOrderProductPrintData;
        }

        /// <summary>
        /// Adds one row per printable product of every order in one print-number group. It expects
        /// at least one order, because the print number is read from the first order.
        /// </summary>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            string printNo = orderEntites[0].Deliveryprintno;
            string orderNos = string.Empty;
            string strBuyerMessage = string.Empty;
            string strSellerMemo = string.Empty;
            decimal totalAmout =0.00M;
            decimal discountAmount =0.00M;
            decimal postFee = 0.00M;
            decimal prePrice = 0.00M;
            decimal servicePayment = 0.00M;

            //遍历本次打印的订单 组合部分数据 接收人等
            foreach (Bill_order odk in orderEntites)
            {
                // Order codes build up as "A,B," and lose the trailing comma in the trim step
                // after the loop.
                orderNos += odk.Ordercode + ",";

                //组合买家留言
                if (!string.IsNullOrEmpty(odk.Buyermessage))
                {
                    // With several orders, each message is prefixed by its order code, as in
                    // "A:msg1,B:msg2". With a single order, the bare message is kept.
                    if (orderEntites.Count > 1)
                    {
                        strBuyerMessage += odk.Ordercode + ":" + odk.Buyermessage + ",";
                    }
                    else
                    {
                        strBuyerMessage = odk.Buyermessage;
                    }
                }
                //如果订单备注不为空组合订单备注
                if (!string.IsNullOrEmpty(odk.Orderremark))
                {
                    if (orderEntites.Count > 1)
                    {
                        strSellerMemo += odk.Ordercode + ":" + odk.Orderremark + ",";
                    }
                    else
                    {
                        strSellerMemo = odk.Orderremark;
                    }
                }
                // Payment, postage, service payment and discount are summed over the whole group;
                // every row of the group repeats these same totals.
                totalAmout += DataConvert.ToDecimal(odk.Payment);
                postFee += DataConvert.ToDecimal(odk.Postfee);
                servicePayment += DataConvert.ToDecimal(odk.Servicepayment);
                discountAmount += DataConvert.ToDecimal(odk.Discountfee);
            }           
            // Goods amount is total payment minus postage. For example, payments of 100 and 50
            // with post fees of 10 and 0 give totalAmount 150, postFee 10 and totalFee 140.
            decimal Amount = totalAmout - postFee;

            //处理尾部字符
            orderNos = orderNos.Trim(new char[] { ' ',',' });
            // Trim strips leading and trailing spaces and commas from the joined strings, removing
            // the separator left after the last entry.
            strBuyerMessage = strBuyerMessage.Trim(new char[] { ' ',',' });
            strSellerMemo = strSellerMemo.Trim(new char[] { ' ',',' });

            GetShortNameDic();

            // Row counter shared across all orders of this group, so rowNumber runs 1, 2, 3…
            // through the group and restarts for the next print number.
            int i = 0;
            foreach (Bill_order order in orderEntites)
            {
                // Shop is looked up once per order; its Username and Name fill saleAccount and
                // shopName on each of that order's rows.
                Renrafen.ToolBox.DbEntity.Sys_shop shop = ShopData.GetShopById(order.Shopid);
                string sysName = shop.Sysid.ToString();
                // An order whose product list comes back null adds no rows.
                IList<Bill_orderProduct> orderProductList = _ordersPrintDao.GetBillOrderProducts(order.Id);

                if (orderProductList != null)
                {
                    // Sender address is loaded once per order and reused for all of its products.
                    Bill_deliveryAddress billDeliveryAddress = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);             
                    foreach (Bill_orderProduct orderProduct in orderProductList)
                    {
                        //退款成功或者正在退款的货品不打印 货品处于换货中的货品不打印
                        if((orderProduct.Refundstate <= 0 || orderProduct.Refundstate == 60) && orderProduct.Productstate != 80)
                        { 
                            i++;
                            // Rows.Add with no values appends an empty row to the table, and its
                            // fields are then set one by one.
                            DataRow drOrderProduct = deliveryPrintDataDt.Rows.Add();

                            drOrderProduct["rowNumber"] = i;
                            drOrderProduct["orderId"] = "";
                            drOrderProduct["saleCheckCode"] = printNo;
                            drOrderProduct["title"] = "发货单";
                            // Creation time is taken when each row is built, so rows of one run
                            // can differ by a second.
                            drOrderProduct["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            drOrderProduct["customer"] = order.Buyernick;
                            drOrderProduct["buyerPhone"] = order.Receivermobile + "  " + order.Receiverphone;
                            drOrderProduct["buyerAddress"] = order.Receiverdistrict + " " + order.Receiverstreetaddress;
                            drOrderProduct["receiverName"] = order.Receivername;
                            // Group-level buyer message, seller memo and order-number list are
                            // repeated on every product row.
                            drOrderProduct["buyerMemo"] = strBuyerMessage;
                            drOrderProduct["ordernos"] = orderNos;
                            drOrderProduct["payTime"] = order.Paytime;

                            // Without a delivery address, the three sender fields are set to empty
                            // strings.
                            if (billDeliveryAddress != null)
                            {
                                drOrderProduct["saleName"] = billDeliveryAddress.Contact;
                                drOrderProduct["salePhone"] = billDeliveryAddress.Mobile + " " + billDeliveryAddress.Telephone;
                                drOrderProduct["saleAddress"] = billDeliveryAddress.Province.Trim() + billDeliveryAddress.City.Trim() + billDeliveryAddress.District.Trim()
                                                                        + " " + billDeliveryAddress.Streetaddress;
                            }
                            else
                            {
                                drOrderProduct["saleName"] = string.Empty;
                                drOrderProduct["salePhone"] = string.Empty;
                                drOrderProduct["saleAddress"] = string.Empty;
                            }

                            drOrderProduct["saleAccount"] = shop.Username;
                            drOrderProduct["shopName"] = shop.Name;
                            drOrderProduct["shipCompany"] = order.Logisticscompany;
                            drOrderProduct["logisticNo"] = order.Logisticsno;
                            drOrderProduct["saleMemo"] = strSellerMemo;
                            drOrderProduct["nums"] = orderProduct.Nums;
                            drOrderProduct["price"] = orderProduct.Price;

                            // With a sell property, the item name becomes name plus property in
                            // brackets, as in "Shirt(Red)"; itemOnlyName always holds the bare
                            // name.
                            if (string.IsNullOrEmpty(orderProduct.Productsellproperty))
                            {
                                drOrderProduct["itemName"] = orderProduct.Productname;
                            }
                            else
                            {
                                drOrderProduct["itemName"] = orderProduct.Productname + "(" + orderProduct.Productsellproperty + ")";
                            }
                            drOrderProduct["skuProperties"] = orderProduct.Productsellproperty;
                            drOrderProduct["outerCode"] = orderProduct.Outercode;
                            drOrderProduct["invoiceRequirement"] = order.Invoicerequirement;
                            drOrderProduct["buyerSelectedInvoiceCategory"] = order.Buyerselectedinvoicecategory;
                            drOrderProduct["invoiceTitle"] = order.Invoicename;
                            drOrderProduct["adjustFee"] = orderProduct.Adjustfee;
                            string itemSkuCode = orderProduct.Skuoutercode;
                            // SKU code falls back to the product outer code when the SKU outer
                            // code is null or empty.
                            if (string.IsNullOrEmpty(itemSkuCode))
                            {
                                itemSkuCode = orderProduct.Outercode;
                            }
                            drOrderProduct["itemSkuCode"] = itemSkuCode; 
                            drOrderProduct["amount"] = DataConvert.ToDecimal(orderProduct.Totalprice);
                            drOrderProduct["shortTitle"] =  orderProduct.Shorttitle;
                            drOrderProduct["itemShortName"] =  orderProduct.Shorttitle;
                            // Copy and memoBox are left blank here and filled per copy in
                            // GetDeliveyPrintData.
                            drOrderProduct["copy"] = "";
                            // The free memo text comes from the Logistics Memo user setting, with
                            // an empty default.
                            drOrderProduct["memo"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                            drOrderProduct["memoBox"] = "";
                           

                            // Group totals, not per-product amounts, go into postFee, totalFee and
                            // totalAmount; the per-product total is in amount.
                            drOrderProduct["postFee"] = postFee;
                            drOrderProduct["totalFee"] = Amount;
                            drOrderProduct["totalAmount"] = totalAmout;
                            drOrderProduct["tradeTime"] = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                            drOrderProduct["publish"] = orderProduct.Publish;
                           
                            drOrderProduct["pricing"] = DataConvert.ToDecimal(orderProduct.Pricing);
                            // prePrice receives the summed discount of the group.
                            drOrderProduct["prePrice"] = discountAmount;
                            drOrderProduct["servicePayment"] = servicePayment;
                            drOrderProduct["invoiceName"] = order.Invoicename;
                            drOrderProduct["invoiceRequest"] = order.Invoicerequirement;
                            drOrderProduct["invoiceType"] = order.Buyerselectedinvoicecategory;
                            // QR code content is looked up in the qrcodeurl config section with
                            // the shop id as key, and is empty if that shop has no entry.
                            string shopCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", order.Shopid.ToString(), "");
                            drOrderProduct["qrCodePic"]=shopCode;
                            drOrderProduct["itemOnlyName"] = orderProduct.Productname;

                            string sphoto = orderProduct.Photo;
                            if (sphoto != null && sphoto.Contains("https"))
                            {
                                sphoto = sphoto.Replace("https", "http");
                            }
                            drOrderProduct["Photo"] = sphoto;
                        }
                    }
                }
            }
        }

         /// <summary>
        /// 获取所有简称自定义集合
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetShortNameDic()
        {
            // Maps each Onlinekey to its short name. Null or empty keys are skipped, and for a
            // repeated key the first entry wins.
            Dictionary<string, string> dicItemShortName = new Dictionary<string, string>();
            IList<Bill_itemShortName> lstItemShortName = GetAllShortName();

            // A null or empty list yields an empty dictionary rather than null.
            if (lstItemShortName == null || lstItemShortName.Count <= 0)
            {
                return dicItemShortName;
            }
            foreach (Bill_itemShortName tempItemShortName in lstItemShortName)
            {
                string key = tempItemShortName.Onlinekey;
                string shortName = tempItemShortName.Itemshortname;
                if (!string.IsNullOrEmpty(key) && !dicItemShortName.ContainsKey(key))
                {
                    dicItemShortName.Add(key, shortName);
                }
            }
            return dicItemShortName;
        }

        /// <summary>
        /// 获取所有简称自定义
        /// </summary>
        /// <returns></returns>
        private IList<Bill_itemShortName> GetAllShortName()
        {
            // Reads every short-name entry through the DAO without filtering.
            return _ordersPrintDao.GetAllShortName();
        }

        /// <summary>
        /// 直接打印
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="printName"></param>
        /// <param name="tempName"></param>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // Template path is the app directory plus Tool\ORDERCOMMON\Report\ plus the name, so
            // tempName is given without the .grf extension.
            string templept = AppConfig.CurrentDomainDirectory +
                              @"Tool\ORDERCOMMON\Report\" + tempName + @".grf";
            // If the template is missing, the method logs and returns without touching the
            // printer, so nothing is printed.
            if (System.IO.File.Exists(templept))
            {
                Report.LoadFromFile(templept);
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog("发货单模版不成在");
                return;
            }

            // The printer is pointed at the given name, and paper size, name, orientation,
            // dimensions and all four margins are copied from the template's design values, going
            // through ToString and conversion to the printer's types.
            Report.Printer.PrinterName = printName;
            Report.Printer.PaperSize = DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString());
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString());
            Report.Printer.RightMargin = DataConvert.ToDouble(Report.DesignRightMargin.ToString());
            Report.Printer.TopMargin = DataConvert.ToDouble(Report.DesignTopMargin.ToString());
            Report.Printer.LeftMargin = DataConvert.ToDouble(Report.DesignLeftMargin.ToString());
            Report.Printer.BottomMargin = DataConvert.ToDouble(Report.DesignBottomMargin.ToString());
            Report.Print(false);
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="printName"></param>
        /// <param name="tempName"></param>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            // Same template path rule as Print.
            string templept = AppConfig.CurrentDomainDirectory +
                               @"Tool\ORDERCOMMON\Report\" + tempName + @".grf";
            if (System.IO.File.Exists(templept))
            {
                Report.LoadFromFile(templept);
            }
            else
            {
                // If the template is missing, the method logs and returns, so no viewer is shown.
                Renrafen.CommonUtil.Log.WriteLog("快递单模版不成在");
                return;
            }

            // Unlike Print, only the printer name is set here; paper settings are not copied from
            // the design values.
            Report.Printer.PrinterName = printName;
            jalrero.KSOrderPrint.View.ReportPrintViewer reportPrintViewer = new View.ReportPrintViewer();
            reportPrintViewer.printName = "deliverPrint";
            reportPrintViewer.AttachReport(Report);            
            // ShowDialog is modal, so this call does not return until the preview window is
            // closed.
            reportPrintViewer.ShowDialog();
        }

        #endregion
    }
}
