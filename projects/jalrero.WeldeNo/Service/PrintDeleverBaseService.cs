/*
 * Builds the data table behind a printed delivery note and prints or previews it through a
 * GridppReport. ReportFetchRecord turns each order group into rows via AssDeliveryDataRow, which
 * loads products and sender addresses from IOrdersPrintDao. GetDeliveyPrintData then repeats the
 * rows once per configured copy, and GridReportUtil loads the result into the report. Print and
 * PrintView load a .grf template by name from the application folder. Print copies the template's
 * design paper settings onto the printer and calls Print(false); PrintView opens a
 * ReportPrintViewer dialog instead.
 */
using System;
using System.Collections.Generic;
using System.Data;

using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;
using grproLib;
using jalrero.WeldeNo.Common;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.WeldeNo.View;
using System.Windows.Forms;

namespace jalrero.WeldeNo.Service
{
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {
        private IOrdersPrintDao _ordersPrintDao;
        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            // The DAO is kept for product, address and short-name lookups and also registered with
            // the CommonBaseService base.
            this._ordersPrintDao = OrdersPrintDao;
            RegisterDao(_ordersPrintDao);
        }
        /// <summary>
        /// Serves as the report's record source: one combined table is built for the whole
        /// dictionary and handed to the report through its DefaultView.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintDt = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            GridReportUtil.FillRecordToReport(Report, deliveryPrintDt.DefaultView);
        }
        /// <summary>
        /// 返回发货单打印数据
        /// </summary>
        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();
            // A null or empty dictionary still yields a table with every column and zero rows.
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    // Groups are appended in dictionary key order; rowNumber restarts at 1 for
                    // each group because AssDeliveryDataRow keeps its own counter.
                    AssDeliveryDataRow(deliveryPrintDataDt, dicPrintNoAndOrderList[key]);
                }
            }
            // The copy expansion runs after all groups are added, so copy 1 of the whole batch
            // comes first, then copy 2 of the whole batch, rather than each note's copies
            // together.
            return GetDeliveyPrintData(deliveryPrintDataDt);
        }

        private DataTable GetDeliveryPrintDatatable()
        {
            // Columns added by name alone default to string, as does qrCodePic, so decimals and
            // numbers written into rows later are stored as text; copy and memoBox are filled per
            // copy in GetDeliveyPrintData.
            DataTable deliveryPrintDataDt = new DataTable();  //返回该DataTable
            deliveryPrintDataDt.Columns.Add("rowNumber");       //行号
            deliveryPrintDataDt.Columns.Add("saleCheckCode"); //销售编码    
            deliveryPrintDataDt.Columns.Add("title");           //标题（固定）
            deliveryPrintDataDt.Columns.Add("createTime");       //下单时间
            deliveryPrintDataDt.Columns.Add("customer");       //客户
            deliveryPrintDataDt.Columns.Add("buyerPhone");      //客户电话
            deliveryPrintDataDt.Columns.Add("buyerAddress");    //客户地址
            deliveryPrintDataDt.Columns.Add("receiverName");    //客户姓名
            deliveryPrintDataDt.Columns.Add("buyerMemo");       //客户备注
            deliveryPrintDataDt.Columns.Add("ordernos");        //对应订单号
            deliveryPrintDataDt.Columns.Add("nums");            //数量
            deliveryPrintDataDt.Columns.Add("price");           //价格
            deliveryPrintDataDt.Columns.Add("itemName");        //商品名
            deliveryPrintDataDt.Columns.Add("adjustFee");       //折扣
            deliveryPrintDataDt.Columns.Add("saleName");        //销售人
            deliveryPrintDataDt.Columns.Add("saleAccount");     //销售人账户
            deliveryPrintDataDt.Columns.Add("shopName");        //店铺名
            deliveryPrintDataDt.Columns.Add("salePhone");       //发货人电话
            deliveryPrintDataDt.Columns.Add("shipCompany");     //发货物流公司
            deliveryPrintDataDt.Columns.Add("logisticNo");      //物流单号
            deliveryPrintDataDt.Columns.Add("saleAddress");     //发货地址
            deliveryPrintDataDt.Columns.Add("saleMemo");        //发货备注
            deliveryPrintDataDt.Columns.Add("memo");            //发货备注
            deliveryPrintDataDt.Columns.Add("itemSkuCode");     //商家编码
            deliveryPrintDataDt.Columns.Add("amount");          //二次导出订单金额
            deliveryPrintDataDt.Columns.Add("copy");            //发货单联
            deliveryPrintDataDt.Columns.Add("memoBox");         //发货单联备注
            deliveryPrintDataDt.Columns.Add("postFee");         //运费
            deliveryPrintDataDt.Columns.Add("totalFee");         //商品金额(已扣运费)
            deliveryPrintDataDt.Columns.Add("orderId");         //订单号
            deliveryPrintDataDt.Columns.Add("shortTitle");      //系统商品简称
            deliveryPrintDataDt.Columns.Add("invoiceRequirement");      //订单发票
            deliveryPrintDataDt.Columns.Add("buyerSelectedInvoiceCategory");      //发票类型
            deliveryPrintDataDt.Columns.Add("invoiceTitle");      //发票抬头
            deliveryPrintDataDt.Columns.Add("totalAmount");      //商品总额
            deliveryPrintDataDt.Columns.Add("tradeTime");      //交易时间
            deliveryPrintDataDt.Columns.Add("publish");      //平台名
            deliveryPrintDataDt.Columns.Add("payTime");      //支付时间
            deliveryPrintDataDt.Columns.Add("pricing");      //市场价
            deliveryPrintDataDt.Columns.Add("prePrice");      //售前退款
            deliveryPrintDataDt.Columns.Add("servicePayment");//物流保险费
            deliveryPrintDataDt.Columns.Add("invoiceName");      //订单发票抬头
            deliveryPrintDataDt.Columns.Add("invoiceRequest");      //订单发票内容
            deliveryPrintDataDt.Columns.Add("invoiceType");      //发票类型
            deliveryPrintDataDt.Columns.Add("bmCodeAndNums");//条码打印
            deliveryPrintDataDt.Columns.Add("waitForNums");//条码打印
            deliveryPrintDataDt.Columns.Add("shippingType");//物流类型
            deliveryPrintDataDt.Columns.Add("sysName");//来登录里平台简称
            deliveryPrintDataDt.Columns.Add("qrCodePic", typeof(string));//二维码图片
            deliveryPrintDataDt.Columns.Add("skuProperties");//sku值
            deliveryPrintDataDt.Columns.Add("outerCode");//外部编码
            deliveryPrintDataDt.Columns.Add("itemOnlyName");//商品原标题
            deliveryPrintDataDt.Columns.Add("Photo");//商品图片元数据
            deliveryPrintDataDt.Columns.Add("itemShortName");   //商品简称

            return deliveryPrintDataDt;
        }


        /// <summary>
        /// 处理打印份数
        /// </summary>
        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // PrintCopies defaults to 1. The first copy is always produced and at most four are,
            // so a value above 4 acts as 4 and 0 or a negative value acts as 1.
            int printCount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Each copy starts from a fresh Copy of the input, so stamping copy and memoBox never
            // alters the rows that later copies are built from.
            DataTable printDt = deliveryPrintData.Copy();
            foreach (DataRow dr in printDt.Rows)
            {
                dr["copy"] = 1;
                // Each copy's memoBox label comes from its own CopyTitleN setting, with a
                // circled-number default.
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (printCount >= 2)
            {
                DataTable printDt1 = deliveryPrintData.Copy();
                foreach (DataRow dr in printDt1.Rows)
                {
                    dr["copy"] = 2;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // Without a primary key, Merge appends the rows. Example: 3 rows with PrintCopies
                // 2 give 6 rows, the first three with copy 1 and the last three with copy 2.
                printDt.Merge(printDt1);
            }
            if (printCount >= 3)
            {
                DataTable printDt1 = deliveryPrintData.Copy();
                foreach (DataRow dr in printDt1.Rows)
                {
                    dr["copy"] = 3;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                printDt.Merge(printDt1);
            }

            if (printCount >= 4)
            {
                DataTable printDt1 = deliveryPrintData.Copy();
                foreach (DataRow dr in printDt1.Rows)
                {
                    dr["copy"] = 4;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                printDt.Merge(printDt1);
            }
            return printDt;
        }


        /// <summary>
        /// 组装发货单打印数据行
        /// </summary>
        /// <param name="deliveryPrintDataDt"></param>
        /// <param name="orderEntites"></param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            // Every row of the group carries the first order's Deliveryprintno as saleCheckCode,
            // so the list is expected to hold at least one order.
            string deliveryPrintNo = orderEntites[0].Deliveryprintno;  //发货单类型
            string orderids = string.Empty;
            string buyermessage = string.Empty;   //客户备注
            string orderremark = string.Empty;    //发货备注
            decimal totalAmount = 0;
            decimal totalFee = 0;
            decimal postFee = 0;
            decimal discountFee = 0;
            decimal servicePayment = 0;
            // The first pass collects the group-level values written to every row: comma-joined
            // order codes, buyer messages and remarks, and the summed postage, service payment and
            // discount.
            foreach (Bill_order order in orderEntites)
            {
                orderids = orderids + order.Ordercode + ",";
                if (!string.IsNullOrEmpty(order.Buyermessage))
                {
                    // Example: two orders A and B with messages x and y give A:x,B:y after
                    // trimming; a single order keeps its message bare, and orders with empty
                    // messages add nothing.
                    if (orderEntites.Count > 1)
                    {
                        buyermessage = buyermessage + order.Ordercode + ":" + order.Buyermessage + ",";
                    }
                    else
                    {
                        buyermessage = order.Buyermessage;
                    }
                }

                if (!string.IsNullOrEmpty(order.Orderremark))
                {
                    if (orderEntites.Count > 1)
                    {
                        orderremark = orderremark + order.Ordercode + ":" + order.Orderremark + ",";
                    }
                    else
                    {
                        orderremark = order.Orderremark;
                    }
                }
                postFee += DataConvert.ToDecimal(order.Postfee);
                servicePayment += DataConvert.ToDecimal(order.Servicepayment);
                discountFee += DataConvert.ToDecimal(order.Discountfee);
            }
            // totalAmount is still 0 here, so totalFee starts as minus the summed postage; the
            // product loop below recomputes both, and rows for product-less orders carry whatever
            // running values exist when they are written.
            totalFee = totalAmount - postFee;
            orderids = orderids.Trim(' ', ',');
            buyermessage = buyermessage.Trim(' ', ',');
            orderremark = orderremark.Trim(' ', ',');
            //加载商品简称
            Dictionary<string, string> dicShortName = GetShortNameDic();
            // i numbers this group's rows from 1 and is shared by both branches below.
            int i = 0;
            foreach (Bill_order order in orderEntites)
            {
                // Products are loaded per order; an order with none still gets one row, without
                // item fields, so it still appears on the note.
                IList<Bill_orderProduct> products = _ordersPrintDao.GetBillOrderProducts(order.Id);
                if (products != null && products.Count > 0)
                {
                    // The sender address is looked up once per order and reused for all its
                    // product rows; when none is found, the three sender columns are left blank.
                    Bill_deliveryAddress deliveryAddress = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
                    foreach (Bill_orderProduct product in products)
                    {
                        // A product gets a row only when its Refundstate is negative or 5 and its
                        // Productstate is not 4; other products are skipped and add nothing to the
                        // totals.
                        if (product.Refundstate < 0 || product.Refundstate == 5)//退款状态
                        {
                            if (product.Productstate != 4)
                            {
                                i++;
                                //组装发货单需要的数据
                                DataRow dataRow = deliveryPrintDataDt.Rows.Add();
                                dataRow["rowNumber"] = i;
                                dataRow["orderId"] = "";
                                dataRow["saleCheckCode"] = deliveryPrintNo;
                                // title is a fixed string and createTime is the moment the row is
                                // built, not the order's own time; tradeTime and payTime carry
                                // those.
                                dataRow["title"] = "发货单";
                                dataRow["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                dataRow["customer"] = order.Buyernick;
                                // Mobile and landline are joined by two spaces even when one of
                                // them is empty.
                                dataRow["buyerPhone"] = order.Receivermobile + "  " + order.Receiverphone;
                                dataRow["buyerAddress"] = order.Receiverdistrict + " " + order.Receiverstreetaddress;
                                dataRow["receiverName"] = order.Receivername;
                                dataRow["buyerMemo"] = buyermessage;
                                dataRow["ordernos"] = orderids;
                                dataRow["payTime"] = order.Paytime;
                                if (deliveryAddress != null)
                                {
                                    dataRow["saleName"] = deliveryAddress.Contact;
                                    dataRow["salePhone"] = deliveryAddress.Mobile + " " + deliveryAddress.Telephone;
                                    // Province, city and district are trimmed and run together,
                                    // followed by a space and the street address.
                                    dataRow["saleAddress"] = deliveryAddress.Province.Trim() + deliveryAddress.City.Trim() + deliveryAddress.District.Trim() + " " + deliveryAddress.Streetaddress;
                                }
                                else
                                {
                                    dataRow["saleName"] = string.Empty;
                                    dataRow["salePhone"] = string.Empty;
                                    dataRow["saleAddress"] = string.Empty;
                                }
                                dataRow["shipCompany"] = order.Logisticscompany;
                                dataRow["logisticNo"] = order.Logisticsno;
                                dataRow["saleMemo"] = orderremark;

                                dataRow["nums"] = product.Nums;
                                dataRow["price"] = product.Price;
                                if (string.IsNullOrEmpty(product.Productsellproperty))
                                {
                                    dataRow["itemName"] = product.Productname;
                                }
                                else
                                {
                                    // Example: name Shirt with sell property Red/L gives
                                    // Shirt(Red/L); skuProperties keeps the property alone and
                                    // itemOnlyName the bare name.
                                    dataRow["itemName"] = product.Productname + "(" + product.Productsellproperty + ")";
                                }
                                dataRow["skuProperties"] = product.Productsellproperty;
                                dataRow["outerCode"] = product.Outercode;
                                dataRow["invoiceRequirement"] = order.Invoicerequirement;
                                dataRow["buyerSelectedInvoiceCategory"] = order.Buyerselectedinvoicecategory;
                                dataRow["invoiceTitle"] = order.Invoicename;
                                dataRow["adjustFee"] = product.Adjustfee;
                                // The SKU outer code is preferred for itemSkuCode, falling back to
                                // the product's Outercode when it is null or empty.
                                string productCode = product.Skuoutercode;
                                if (string.IsNullOrEmpty(productCode))
                                {
                                    productCode = product.Outercode;
                                }
                                dataRow["itemSkuCode"] = productCode;
                                // amount is the product's own Totalprice, independent of the
                                // running totals below.
                                dataRow["amount"] = DataConvert.ToDecimal(product.Totalprice);
                                dataRow["shortTitle"] = product.Shorttitle;
                                dataRow["itemShortName"] = product.Shorttitle;
                                // The totals are running, so each row shows the sum up to and
                                // including itself. Example: 10 × 2 with adjustment 1, then 5 × 1
                                // with adjustment 0, give totalAmount 19 then 24, and with postage
                                // 3, totalFee 16 then 21.
                                totalAmount += product.Price * product.Nums - product.Adjustfee;
                                totalFee = totalAmount - postFee;

                                //Deliveryprint Deliveryprintsetting 有关打印的属性
                                dataRow["copy"] = "";
                                // memo comes from the Logistics Memo setting, the same for every
                                // row; copy and memoBox are left blank here and stamped later by
                                // GetDeliveyPrintData.
                                dataRow["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                                dataRow["memoBox"] = "";
                                dataRow["postFee"] = postFee;
                                dataRow["totalFee"] = totalFee;
                                dataRow["totalAmount"] = totalAmount;
                                dataRow["tradeTime"] = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                                dataRow["publish"] = product.Publish;
                                dataRow["pricing"] = DataConvert.ToDecimal(product.Pricing);
                                // prePrice and servicePayment show the group's summed Discountfee
                                // and Servicepayment, not per-product values.
                                dataRow["prePrice"] = discountFee;
                                dataRow["servicePayment"] = servicePayment;
                                dataRow["invoiceName"] = order.Invoicename;
                                dataRow["invoiceRequest"] = order.Invoicerequirement;
                                dataRow["invoiceType"] = order.Buyerselectedinvoicecategory;
                                // The QR code column holds a per-shop setting keyed by Shopid,
                                // empty when none is configured.
                                string qrcodeUrl = ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", order.Shopid.ToString(), "");
                                dataRow["qrCodePic"] = qrcodeUrl;
                                dataRow["itemOnlyName"] = product.Productname;
                                dataRow["Photo"] = product.Photo;
                            }
                        }
                    }
                }
                else
                {
                    // Product-less order: one row with buyer, sender, order and invoice fields but
                    // no item, price, SKU, publish or photo columns; postFee, totalFee and
                    // totalAmount take their current running values.
                    Bill_deliveryAddress deliveryAddress = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
                    //组装发货单需要的数据
                    i++;
                    DataRow dataRow = deliveryPrintDataDt.Rows.Add();
                    dataRow["rowNumber"] = i;
                    dataRow["orderId"] = "";
                    dataRow["saleCheckCode"] = deliveryPrintNo;
                    dataRow["title"] = "发货单";
                    dataRow["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    dataRow["customer"] = order.Buyernick;
                    dataRow["buyerPhone"] = order.Receivermobile + "  " + order.Receiverphone;
                    dataRow["buyerAddress"] = order.Receiverdistrict + " " + order.Receiverstreetaddress;
                    dataRow["receiverName"] = order.Receivername;
                    dataRow["buyerMemo"] = buyermessage;
                    dataRow["ordernos"] = orderids;
                    dataRow["payTime"] = order.Paytime;
                    if (deliveryAddress != null)
                    {
                        dataRow["saleName"] = deliveryAddress.Contact;
                        dataRow["salePhone"] = deliveryAddress.Mobile + " " + deliveryAddress.Telephone;
                        dataRow["saleAddress"] = deliveryAddress.Province.Trim() + deliveryAddress.City.Trim() + deliveryAddress.District.Trim() + " " + deliveryAddress.Streetaddress;
                    }
                    else
                    {
                        dataRow["saleName"] = string.Empty;
                        dataRow["salePhone"] = string.Empty;
                        dataRow["saleAddress"] = string.Empty;
                    }
                    dataRow["shipCompany"] = order.Logisticscompany;
                    dataRow["logisticNo"] = order.Logisticsno;
                    dataRow["saleMemo"] = orderremark;
                    dataRow["invoiceRequirement"] = order.Invoicerequirement;
                    dataRow["buyerSelectedInvoiceCategory"] = order.Buyerselectedinvoicecategory;
                    dataRow["invoiceTitle"] = order.Invoicename;

                    //Deliveryprint Deliveryprintsetting 有关打印的属性
                    dataRow["copy"] = "";
                    dataRow["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                    dataRow["memoBox"] = "";
                    dataRow["postFee"] = postFee;
                    dataRow["totalFee"] = totalFee;
                    dataRow["totalAmount"] = totalAmount;
                    dataRow["tradeTime"] = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    dataRow["prePrice"] = discountFee;
                    dataRow["servicePayment"] = servicePayment;
                    dataRow["invoiceName"] = order.Invoicename;
                    dataRow["invoiceRequest"] = order.Invoicerequirement;
                    dataRow["invoiceType"] = order.Buyerselectedinvoicecategory;
                    string qrcodeUrl = ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", order.Shopid.ToString(), "");
                    dataRow["qrCodePic"] = qrcodeUrl;
                }
            }
        }
        /// <summary>
        /// 获取所有简称
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetShortNameDic()
        {
            // Builds a lookup from Onlinekey to short name. Entries with an empty key are skipped,
            // the first entry wins for a duplicate key, and a null or empty list gives an empty
            // dictionary.
            Dictionary<string, string> shareDic = new Dictionary<string, string>();
            IList<Bill_itemShortName> itemShortNameList = GetAllShortName();
            if (itemShortNameList == null || itemShortNameList.Count <= 0)
            {
                return shareDic;
            }
            foreach (Bill_itemShortName shareEntity in itemShortNameList)
            {
                string key = shareEntity.Onlinekey;
                string value = shareEntity.Itemshortname;
                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }
                if (!shareDic.ContainsKey(key))
                    shareDic.Add(key, value);
            }
            return shareDic;
        }
        /// <summary>
        /// 获取全部简称
        /// </summary>
        /// <returns></returns>
        private IList<Bill_itemShortName> GetAllShortName()
        {
            return _ordersPrintDao.GetAllShortName();
        }
        /// <summary>
        /// 快递单发货单进行打印
        /// </summary>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // The template path is the application directory plus Tool\ORDERCOMMON\Report\,
            // tempName and .grf; when that file is missing, the method logs and returns without
            // printing.
            string reportPath = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";

            if (File.Exists(reportPath))
            {
                Report.LoadFromFile(reportPath);
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog("发货单模版不成在");
                return;
            }
            //设置打印机
            Report.Printer.PrinterName = printName;
            //设置打印机属性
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

        //预览发货单
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            // Same template lookup as Print; a missing file logs and returns without opening a
            // viewer.
            string reportPath = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(reportPath))
            {
                Report.LoadFromFile(reportPath);
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog("快递单模版不成在");
                return;
            }
            //设置打印机

            Report.Printer.PrinterName = printName;
            // Unlike Print, no paper settings are copied here; the viewer receives the report with
            // only the printer name set, and ShowDialog holds the call until the dialog closes.
            ReportPrintViewer ReportPrintViewerForm = new ReportPrintViewer();

            // The viewer's printName is the fixed value deliverPrint, separate from the printer
            // name set on the report.
            ReportPrintViewerForm.printName = "deliverPrint";
            ReportPrintViewerForm.AttachReport(Report);
            ReportPrintViewerForm.ShowDialog();
        }
    }
}
