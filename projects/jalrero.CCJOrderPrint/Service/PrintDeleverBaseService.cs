/*
 * Turns groups of orders keyed by delivery print number into a flat table of delivery-slip rows,
 * feeds it to a Grid++ report, and prints or previews that report from a template file.
 * GetDeliveryPrintDt builds the empty table and lets AssDeliveryDataRow add one row per printable
 * product of every order in each group. GetDeliveyPrintData then repeats the whole row set once
 * per configured copy. The order data-access object passed to the constructor supplies products,
 * sender addresses and short names, and is also registered with the base class. Print and
 * PrintView each load the caller-named template from the application's report folder before
 * printing or showing it.
 */
using jalrero.Common.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using grproLib;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.CCJOrderPrint.Common;
using System.IO;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ToolBox.Biz.Biz;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Response;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient.Response.Item;
using Renrafen.ApiClient.Response.Order; 
using Renrafen.ApiClient;
using Renrafen.ToolBox.Common;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.CCJOrderPrint.Service
{
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService, IServiceBase
    {
        private IOrdersPrintDao _ordersPrintDao;
        #region 发货单
        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            // Registering hands the same data-access object to the base class list, while this
            // class keeps its own field to call it.
            RegisterDao(_ordersPrintDao);
        }

        /// <summary>
        /// Builds the complete row set, copies included, and hands its default view to the report;
        /// a null or empty dictionary still yields a table with every column and no rows.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintDt = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            GridReportUtil.FillRecordToReport(Report, deliveryPrintDt.DefaultView);
        }

        /// <summary>
        /// 获取销售单物理表
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>
        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // Each dictionary entry becomes one slip whose orders share summed fees and joined
                // memos; every list must hold at least one order, because the row builder reads
                // the print number from the first.
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    AssDeliveryDataRow(deliveryPrintDataDt, dicPrintNoAndOrderList[printNo]);
                }
            }
            return GetDeliveyPrintData(deliveryPrintDataDt);
        }
        /// <summary>
        /// Columns.Add without a type makes each column a string column, the same type qrCodePic
        /// names explicitly. Rows are written by these names in AssDeliveryDataRow and
        /// GetDeliveyPrintData, so any name used there must exist here or the row indexer throws.
        /// </summary>
        private DataTable GetDeliveryPrintDatatable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("rowNumber");
            table.Columns.Add("saleCheckCode");
            table.Columns.Add("title");
            table.Columns.Add("createTime");
            table.Columns.Add("customer");
            table.Columns.Add("buyerPhone");
            table.Columns.Add("buyerAddress");
            table.Columns.Add("receiverName");
            table.Columns.Add("buyerMemo");
            table.Columns.Add("ordernos");
            table.Columns.Add("nums");
            table.Columns.Add("price");
            table.Columns.Add("itemName");
            table.Columns.Add("adjustFee");
            table.Columns.Add("saleName");
            table.Columns.Add("saleAccount");
            table.Columns.Add("shopName");
            table.Columns.Add("salePhone");
            table.Columns.Add("shipCompany");
            table.Columns.Add("logisticNo");
            table.Columns.Add("saleAddress");
            table.Columns.Add("saleMemo");
            table.Columns.Add("memo");
            table.Columns.Add("itemSkuCode");
            table.Columns.Add("amount");
            table.Columns.Add("copy");
            table.Columns.Add("memoBox");
            table.Columns.Add("postFee");
            table.Columns.Add("totalFee");
            table.Columns.Add("orderId");
            table.Columns.Add("shortTitle");
            //新加发票信息
            table.Columns.Add("invoiceRequirement");
            table.Columns.Add("buyerSelectedInvoiceCategory");
            table.Columns.Add("invoiceTitle");
            table.Columns.Add("totalAmount");
            table.Columns.Add("tradeTime");
            table.Columns.Add("publish");
            table.Columns.Add("payTime");
            table.Columns.Add("pricing");
            table.Columns.Add("prePrice");
           
            table.Columns.Add("servicePayment");
            table.Columns.Add("invoiceName");
            table.Columns.Add("invoiceRequest");
            table.Columns.Add("invoiceType");
            table.Columns.Add("bmCodeAndNums");
            table.Columns.Add("waitForNums");
            table.Columns.Add("shippingType");
            table.Columns.Add("sysName");
            table.Columns.Add("qrCodePic", System.Type.GetType("System.String"));
            table.Columns.Add("skuProperties");
            table.Columns.Add("outerCode");
            table.Columns.Add("itemOnlyName");
            table.Columns.Add("Photo");
            table.Columns.Add("itemShortName");
            return table;
        }
        /// <summary>
        /// Produces the final table with one full set of rows per printed copy, up to four. The
        /// PrintCopies user setting (default 1) is compared against 2, 3 and 4, and each threshold
        /// it reaches appends another copy of the original rows, with its copy number and its
        /// configured title in memoBox. For example, two product rows and PrintCopies 3 give six
        /// rows with copy 1, 1, 2, 2, 3, 3 in that order, and a setting of 6 still gives four
        /// copies.
        /// </summary>
        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            int nNum = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Copying leaves the input table untouched, so each later copy starts from the rows as
            // built, with copy and memoBox still empty.
            DataTable dt = deliveryPrintData.Copy();
            foreach (DataRow dr in dt.Rows)
            {
                dr["copy"] = 1;
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (nNum >= 2)
            {
                DataTable dt2 = deliveryPrintData.Copy();
                foreach (DataRow dr2 in dt2.Rows)
                {
                    dr2["copy"] = 2;
                    dr2["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The tables have no primary key, so Merge appends the copy's rows after the
                // existing ones rather than matching and overwriting them.
                dt.Merge(dt2);
            }
            if (nNum >= 3)
            {
                DataTable dt3 = deliveryPrintData.Copy();
                foreach (DataRow dr3 in dt3.Rows)
                {
                    dr3["copy"] = 3;
                    dr3["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                dt.Merge(dt3);
            }
            if (nNum >= 4)
            {
                DataTable dt4 = deliveryPrintData.Copy();
                foreach (DataRow dr4 in dt4.Rows)
                {
                    dr4["copy"] = 4;
                    dr4["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                dt.Merge(dt4);
            }
            return dt;
        }

        /// <summary>
        /// Adds the rows for one slip in two passes. The first pass over the orders sums the fees
        /// and joins the order codes and memos. The second writes one row per printable product and
        /// repeats those slip-wide values on every row.
        /// </summary>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            string printNo = orderEntites[0].Deliveryprintno;
            string ordernos = string.Empty;
            string buyerMemo = string.Empty;
            string saleMemo = string.Empty;
            decimal nTotalFee = 0;
            decimal nPayment = 0;
            decimal nPostFee = 0;
            decimal nDiscountFee = 0;
            decimal nServicePayment = 0;

            foreach (Bill_order order in orderEntites)
            {
                ordernos += order.Ordercode + ",";
                if (!string.IsNullOrEmpty(order.Buyermessage))
                {
                    // With several orders each memo is prefixed by its order code and
                    // comma-separated, e.g. A1 with "call first" and A2 with "no box" give
                    // "A1:call first,A2:no box" after trimming; a single order keeps its message
                    // bare.
                    if (orderEntites.Count > 1)
                    {
                        buyerMemo += order.Ordercode + ":" + order.Buyermessage + ",";
                    }
                    else
                    {
                        buyerMemo = order.Buyermessage;
                    }
                }

                if (!string.IsNullOrEmpty(order.Orderremark))
                {
                    if (orderEntites.Count > 1)
                    {
                        saleMemo += order.Ordercode + ":" + order.Orderremark + ",";
                    }
                    else
                    {
                        saleMemo = order.Orderremark;
                    }

                }
                // Amounts go through DataConvert.ToDecimal and are summed across all orders of the
                // slip, including orders that later produce no rows.
                nPayment += DataConvert.ToDecimal(order.Payment);
                nPostFee += DataConvert.ToDecimal(order.Postfee);
                nServicePayment += DataConvert.ToDecimal(order.Servicepayment);
               
                nDiscountFee += DataConvert.ToDecimal(order.Discountfee);

            }
            // The goods total is payment minus postage: orders paying 100 and 30 with postage 10
            // and 0 give totalAmount 130, postFee 10 and totalFee 120.
            nTotalFee = nPayment - nPostFee;
            // Trimming removes the trailing comma left by each appended entry, along with any
            // spaces at either end.
            ordernos = ordernos.Trim(new char[] { ' ', ',' });
            buyerMemo = buyerMemo.Trim(new char[] { ' ', ',' });
            saleMemo = saleMemo.Trim(new char[] { ' ', ',' });
            // The row number keeps counting across all orders of the slip, so it numbers products
            // within the slip rather than within one order.
            int num = 0;
            Dictionary<string, string> dic = GetShortNameDic();
            foreach (Bill_order order in orderEntites)
            {
                // Shop details are looked up per order from its own shop id and supply the account
                // and shop name columns.
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                string sysName = shop.Sysid.ToString();
                IList<Bill_orderProduct> products = _ordersPrintDao.GetBillOrderProducts(order.Id);
                // An order whose product lookup returns null adds no rows, but its fees and memos
                // are already in the slip totals.
                if (products == null)
                {
                    continue;
                }
               
                Bill_deliveryAddress deliAddress = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
                foreach (Bill_orderProduct product in products)
                {
                    // Only products with a negative refund state or state 5 are printed, and of
                    // those, product state 4 is skipped.
                    if (product.Refundstate < 0 || product.Refundstate == 5)
                    {
                        if (product.Productstate == 4)
                        {
                            //赠品不打印
                            continue;
                        }
                        num++;
                        DataRow dr = deliveryPrintDataDt.Rows.Add();
                        dr["rowNumber"] = num;
                        dr["orderId"] = "";
                        dr["saleCheckCode"] = printNo;
                        dr["title"] = ("发货单");
                        dr["createTime"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        dr["customer"] = order.Buyernick;
                        dr["buyerPhone"] = (order.Receivermobile + "  " + order.Receiverphone);
                        dr["buyerAddress"] = (order.Receiverdistrict + " " + order.Receiverstreetaddress);
                        dr["receiverName"] = (order.Receivername);
                        dr["buyerMemo"] = (buyerMemo);
                        dr["ordernos"] = (ordernos);
                        //增加余款支付时间
                        dr["payTime"] = (order.Paytime);
                        // Without a sender address record, the sender columns are set to empty
                        // strings rather than left unset.
                        if (deliAddress != null)
                        {
                            dr["saleName"] = (deliAddress.Contact);
                            dr["salePhone"] = (deliAddress.Mobile + " " + deliAddress.Telephone);
                            // Province, city and district are trimmed and joined without
                            // separators, then a space and the street address follow, so each of
                            // the first three must be non-null here.
                            dr["saleAddress"] = (deliAddress.Province.Trim() + deliAddress.City.Trim() + deliAddress.District.Trim() + " " + deliAddress.Streetaddress);
                        }
                        else
                        {
                            dr["saleName"] = string.Empty;
                            dr["salePhone"] = (string.Empty);
                            dr["saleAddress"] = (string.Empty);
                        }
                        dr["saleAccount"] = shop.Username;
                        dr["shopName"] = shop.Name;
                        dr["shipCompany"] = (order.Logisticscompany);
                        dr["logisticNo"] = (order.Logisticsno);
                        dr["saleMemo"] = (saleMemo);
                        dr["nums"] = (product.Nums);
                        dr["price"] = product.Price;
                        // With sell properties the item name becomes e.g. "Mug(Blue)"; the
                        // properties alone also go into skuProperties, and the bare name into
                        // itemOnlyName.
                        if (string.IsNullOrEmpty(product.Productsellproperty))
                        {
                            dr["itemName"] = product.Productname;
                        }
                        else
                        {
                            dr["itemName"] = product.Productname + "(" + product.Productsellproperty + ")";
                        }
                        dr["skuProperties"] = (product.Productsellproperty);
                        dr["outerCode"] = (product.Outercode);

                        dr["invoiceRequirement"] = (order.Invoicerequirement);
                        dr["buyerSelectedInvoiceCategory"] = (order.Buyerselectedinvoicecategory);
                        dr["invoiceTitle"] = (order.Invoicename);
                        dr["adjustFee"] = (product.Adjustfee);
                        string skuoutercode = product.Skuoutercode;
                        // An empty SKU outer code falls back to the product outer code, so
                        // itemSkuCode is filled when either one is set.
                        if (string.IsNullOrEmpty(skuoutercode))
                        {
                            skuoutercode = product.Outercode;
                        }
                        
                        dr["itemSkuCode"] = skuoutercode;
                        dr["amount"] = DataConvert.ToDecimal(product.Totalprice);
                        dr["shortTitle"] = product.Shorttitle;
                        dr["itemShortName"] = product.Shorttitle;
                        // copy and memoBox are left empty here and are filled per copy by
                        // GetDeliveyPrintData.
                        dr["copy"] = "";
                        dr["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                        dr["memoBox"] = "";
                        dr["postFee"] = nPostFee;
                        dr["totalFee"] = nTotalFee;
                        dr["totalAmount"] = nPayment;
                        dr["tradeTime"] = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                        dr["publish"] = product.Publish;
                        dr["pricing"] = DataConvert.ToDecimal(product.Pricing);
                        dr["prePrice"] = nDiscountFee;
                       
                        dr["servicePayment"] = nServicePayment;
                        dr["invoiceName"] = order.Invoicename;
                        dr["invoiceRequest"] = order.Invoicerequirement;
                        dr["invoiceType"] = order.Buyerselectedinvoicecategory;
                        // The QR code value is a per-shop user setting keyed by shop id and is
                        // empty when none is configured.
                        string qrCodeUrl = ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", order.Shopid.ToString(), "");
                        dr["qrCodePic"] = qrCodeUrl;
                        dr["itemOnlyName"] = product.Productname;
                        string photo = product.Photo;
                        if (!string.IsNullOrEmpty(photo) && photo.Contains("https"))
                        {
                            photo = photo.Replace("https", "http");
                        }
                        dr["Photo"] = photo;
                    }
                }
                   
            }
        }
        /// <summary>
        /// 获取所有短标题，key为onlinekey，值为itemshortname
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetShortNameDic()
        {
            // Keeps the first short name seen for each non-empty online key; later duplicates and
            // entries with empty keys are dropped, and a null or empty list gives an empty
            // dictionary.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            IList<Bill_itemShortName> itemShortNameEntites = GetAllShortName();
            if (itemShortNameEntites == null || itemShortNameEntites.Count <= 0)
            {
                return dic;
            }
            foreach (Bill_itemShortName entity in itemShortNameEntites)
            {
                string key = entity.Onlinekey;
                string value = entity.Itemshortname;
                if (!string.IsNullOrEmpty(key) && !dic.ContainsKey(key))
                {
                    dic.Add(key, value);
                }
            }
            return dic;
        }
        private IList<Bill_itemShortName> GetAllShortName()
        {
            return _ordersPrintDao.GetAllShortName();
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="printName"></param>
        /// <param name="tempName"></param>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // The template is looked up as tempName plus .grf under the application directory's
            // report folder; if the file is missing, the attempt is only logged and nothing is
            // printed.
            string path = AppConfig.CurrentDomainDirectory+ "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(path))
            {
                Report.LoadFromFile(path);
            }
            else
            {
                Log.WriteLog("发货单模版不成在");
                return;
            }
            // The printer's paper size, name, orientation, length, width and margins are copied
            // from the template's design values, so the printout uses the designed page.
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

            // Passing false prints directly without showing a print dialog.
            Report.Print(false);
        }

        /// <summary>
        /// Loads the template from the same path as Print but attaches the report to a preview
        /// window shown modally, so the call returns only when that window closes.
        /// </summary>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            string path = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(path))
            {
                Report.LoadFromFile(path);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;
            View.ReportPrintViewer view = new View.ReportPrintViewer();
            view.printName = "deliverPrint";
            view.AttachReport(Report);
            view.ShowDialog();
        }
        #endregion
    }
}
