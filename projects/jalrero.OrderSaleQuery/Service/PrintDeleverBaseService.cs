/*
 * Turns groups of orders into delivery-note print data for a Grid++ report, then prints it
 * directly or through a preview window. ReportFetchRecord calls GetDeliveryPrintDt, which starts
 * from the empty schema of GetDeliveryPrintDatatable and has AssDeliveryDataRow append rows for
 * each order group. A first pass over a group builds joined order numbers, memos and money totals,
 * and a second pass writes one row per qualifying product. GetDeliveyPrintData then repeats the
 * rows once per configured copy before GridReportUtil fills the report, while Print and PrintView
 * first load a .grf template by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.DbEntity;
using grproLib;
using System.Data;
using System.IO;
using jalrero.OrderSaleQuery.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;


namespace jalrero.OrderSaleQuery.Service
{
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {
        #region 变量
        /// <summary>
        /// Reads order products, sender addresses and short names for the rows, and is handed to
        /// RegisterDao in the constructor.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="OrdersPrintDao"></param>
        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            RegisterDao(_ordersPrintDao);
        }
        #endregion

        #region 初始化并打印快递单
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // The full row set, including every repeated copy, is built before its default view
            // goes to GridReportUtil, so the report gets one record per printed line per copy.
            DataTable dtDeliveryPrint = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            GridReportUtil.FillRecordToReport(Report, dtDeliveryPrint.DefaultView);
        }

        /// <summary>
        /// 获取发货单数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>
        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Starting from the empty schema means a null or empty dictionary still gives a table
            // with all columns, just no rows.
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // Each value is the order list of one print group and the key itself is never
                // read; groups are appended in the dictionary's enumeration order.
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    //获取发货单信息
                    AssDeliveryDataRow(deliveryPrintDataDt, dicPrintNoAndOrderList[key]);
                }
            }
            //获取最终被打印发货单
            return GetDeliveyPrintData(deliveryPrintDataDt);
        }

        /// <summary>
        /// 获得模版的数据格式
        /// </summary>
        /// <returns></returns>
        private DataTable GetDeliveryPrintDatatable()
        {
            // Columns added without a type hold strings, so the decimals and numbers written later
            // are stored as text.
            DataTable deliveryPrintData = new DataTable();

            deliveryPrintData.Columns.Add("rowNumber");
            deliveryPrintData.Columns.Add("saleCheckCode");
            deliveryPrintData.Columns.Add("title");
            deliveryPrintData.Columns.Add("createTime");
            deliveryPrintData.Columns.Add("customer");
            deliveryPrintData.Columns.Add("buyerPhone");
            deliveryPrintData.Columns.Add("buyerAddress");
            deliveryPrintData.Columns.Add("receiverName");
            deliveryPrintData.Columns.Add("buyerMemo");
            deliveryPrintData.Columns.Add("ordernos");
            deliveryPrintData.Columns.Add("nums");
            deliveryPrintData.Columns.Add("price");
            deliveryPrintData.Columns.Add("itemName");
            deliveryPrintData.Columns.Add("adjustFee");
            deliveryPrintData.Columns.Add("saleName");
            deliveryPrintData.Columns.Add("saleAccount");
            deliveryPrintData.Columns.Add("shopName");
            deliveryPrintData.Columns.Add("salePhone");
            deliveryPrintData.Columns.Add("shipCompany");
            deliveryPrintData.Columns.Add("logisticNo");
            deliveryPrintData.Columns.Add("saleAddress");
            deliveryPrintData.Columns.Add("saleMemo"); //卖家备注
            deliveryPrintData.Columns.Add("memo");
            deliveryPrintData.Columns.Add("itemSkuCode");
            deliveryPrintData.Columns.Add("amount"); //商品金额
            // copy and memoBox are left empty by AssDeliveryDataRow and only filled per copy in
            // GetDeliveyPrintData.
            deliveryPrintData.Columns.Add("copy");  //联数 
            deliveryPrintData.Columns.Add("memoBox");  //右边单联小备注 
            deliveryPrintData.Columns.Add("postFee"); //邮费
            deliveryPrintData.Columns.Add("totalFee");  //总金额
            deliveryPrintData.Columns.Add("orderId");  //订单号  
            deliveryPrintData.Columns.Add("shortTitle");  //商品简称
            deliveryPrintData.Columns.Add("invoiceRequirement");  //发票抬头
            deliveryPrintData.Columns.Add("buyerSelectedInvoiceCategory"); //发票类型
            deliveryPrintData.Columns.Add("invoiceTitle");  //发票抬头
            deliveryPrintData.Columns.Add("totalAmount");  //实际付款
            deliveryPrintData.Columns.Add("tradeTime");    //创建时间
            deliveryPrintData.Columns.Add("publish");      //出版社
            deliveryPrintData.Columns.Add("payTime");      //付款日期
            deliveryPrintData.Columns.Add("pricing");      //定价
            deliveryPrintData.Columns.Add("prePrice");     //优惠
            deliveryPrintData.Columns.Add("servicePayment"); //服务费
            deliveryPrintData.Columns.Add("invoiceName");    //发票抬头
            deliveryPrintData.Columns.Add("invoiceRequest"); //发票抬头
            deliveryPrintData.Columns.Add("invoiceType");    //发票类型
            deliveryPrintData.Columns.Add("bmCodeAndNums");   //备货单
            deliveryPrintData.Columns.Add("waitForNums");   //待配货
            deliveryPrintData.Columns.Add("shippingType");   //物流类型
            deliveryPrintData.Columns.Add("sysName");        //系统名称
            deliveryPrintData.Columns.Add("qrCodePic", System.Type.GetType("System.String"));        //二维码
            deliveryPrintData.Columns.Add("skuProperties");        //商品属性
            deliveryPrintData.Columns.Add("outerCode");        //商品外部编码
            deliveryPrintData.Columns.Add("itemOnlyName");        //商品名称，没有属性
            deliveryPrintData.Columns.Add("Photo");        //商品图片
            deliveryPrintData.Columns.Add("itemShortName");        //商品简称
            return deliveryPrintData;
        }


        /// <summary>
        /// 根据设置的联数获取打印数据
        /// </summary>
        /// <param name="deliveryPrintData"></param>
        /// <returns></returns>
        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // The copy count is the user's Logistics/PrintCopies setting, defaulting to "1". The
            // first copy is always produced, so a count of 0 or less still gives one copy, and no
            // more than four copies are ever produced.
            int copyNumer = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Each copy set works on its own Copy() of the source table, so writing copy and
            // memoBox on one set leaves the source and the other sets untouched.
            DataTable printData = deliveryPrintData.Copy();
            foreach (DataRow dr in printData.Rows)
            {
                dr["copy"] = 1;
                // Every row of the first set is marked copy 1 and given the configured first-copy
                // title, with 第①联 as the default.
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (copyNumer >= 2)
            {
                DataTable printData2 = deliveryPrintData.Copy();
                foreach (DataRow dr in printData2.Rows)
                {
                    dr["copy"] = 2;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The table has no primary key, so Merge appends rows; for example, 2 source rows
                // and a count of 3 give 6 rows, ordered copy 1,1,2,2,3,3.
                printData.Merge(printData2);
            }
            if (copyNumer >= 3)
            {
                DataTable printData3 = deliveryPrintData.Copy();
                foreach (DataRow dr in printData3.Rows)
                {
                    dr["copy"] = 3;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                printData.Merge(printData3);
            }
            if (copyNumer >= 4)
            {
                DataTable printData4 = deliveryPrintData.Copy();
                foreach (DataRow dr in printData4.Rows)
                {
                    dr["copy"] = 4;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                printData.Merge(printData4);
            }
            return printData;
        }

        /// <summary>
        /// 获取发货单数据
        /// </summary>
        /// <param name="deliveryPrintDataDt"></param>
        /// <param name="orderEntites"></param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            // The list must hold at least one order. The first order's print number becomes the
            // delivery note number on every row of the group.
            string printOrder = orderEntites[0].Deliveryprintno;
            string orderNo = string.Empty;
            string buyMemo = string.Empty;
            string sellerMemo = string.Empty;
            string addBrand = string.Empty;
            // These running totals cover all orders in the group, and each is written unchanged
            // onto every row of every order, not per order.
            decimal realfee = new decimal(0);
            decimal totalFee = new decimal(0);
            decimal postFee = new decimal(0);
            decimal prepice = new decimal(0);
            decimal servicePayment = new decimal(0);
            //设置订单编号和备注信息，给发货单
            foreach (Bill_order entity in orderEntites)
            {
                //订单编号
                orderNo = orderNo + entity.Ordercode + ",";
                //设置买家留言
                if (!string.IsNullOrEmpty(entity.Buyermessage))
                {
                    // With several orders, each message is prefixed by its order code and
                    // comma-joined, for example "A:fast,B:gift". A single order keeps just its
                    // message.
                    if (orderEntites.Count > 1)
                    {
                        buyMemo = buyMemo + entity.Ordercode + ":" + entity.Buyermessage + ",";
                    }
                    else
                    {
                        buyMemo = entity.Buyermessage;
                    }
                }
                //设置卖家备注
                if (!string.IsNullOrEmpty(entity.Orderremark))
                {
                    // Seller remarks follow the same rule as buyer messages: they are prefixed by
                    // order code only when the group has more than one order.
                    if (orderEntites.Count > 1)
                    {
                        sellerMemo = sellerMemo + entity.Ordercode + ":" + entity.Orderremark + ",";
                    }
                    else
                    {
                        sellerMemo = entity.Orderremark;
                    }
                }
                // Example: two orders with Payment 100 and 50 and Postfee 10 and 5 give realfee
                // 150 and postFee 15, so totalFee below is 135.
                realfee = realfee + DataConvert.ToDecimal(entity.Payment);
                postFee = postFee + DataConvert.ToDecimal(entity.Postfee);
                servicePayment = servicePayment + DataConvert.ToDecimal(entity.Servicepayment);

                prepice = prepice + DataConvert.ToDecimal(entity.Discountfee);

            }
            // totalFee is the payment minus postage, while totalAmount on each row later gets the
            // full payment in realfee.
            totalFee = realfee - postFee;
            // Trimming removes the trailing comma left by the loop, so "A,B," becomes "A,B". Any
            // leading or trailing spaces and commas coming from the data are removed as well.
            orderNo = orderNo.Trim(' ', ',');
            buyMemo = buyMemo.Trim(' ', ',');
            sellerMemo = sellerMemo.Trim(' ', ',');//设置卖家备注头

            GetShortNameDic();
            // This second pass writes the rows: one per listed product that passes the state
            // filter, or a single summary row for an order whose product list is null or empty.
            foreach (Bill_order entity in orderEntites)
            {

                // The shop is looked up per order. Its Sysid is passed with the order Id to fetch
                // the products, and its Name goes on every row of that order.
                Sys_shop shopEntity = ToolServer.ShopData.GetShopById(entity.Shopid);

                IList<Bill_orderProduct> billProducts = _ordersPrintDao.GetBillOrderProducts(shopEntity.Sysid, entity.Id);
                if (billProducts != null && billProducts.Count > 0)
                {//当前订单对应商品信息存在时
                    // Row numbers restart for each order, so they count lines within one order,
                    // not across the group.
                    int rowNumber = 0;
                    // The sender address is read once per order; when it is null, the sender name,
                    // phone and address are written as empty strings.
                    Bill_deliveryAddress deliverAddress = _ordersPrintDao.GetDeliveryAddress(entity.Deliveryaddressid);
                    foreach (Bill_orderProduct productEntity in billProducts)
                    {
                        //退款成功或拒绝不显示商品明细

                        if (productEntity.Refundstate < 0 || productEntity.Refundstate == 5)
                        {

                            // A row is added only for a product whose Refundstate is negative or
                            // exactly 5 and whose Productstate is not 4. If no product qualifies,
                            // that order adds no rows at all, because the summary row is used only
                            // for an empty product list.
                            if (productEntity.Productstate != 4)
                            {
                                rowNumber = rowNumber + 1;
                                DataRow dr = deliveryPrintDataDt.Rows.Add();
                                dr["rowNumber"] = rowNumber;
                                dr["orderId"] = "";
                                dr["saleCheckCode"] = printOrder;    //销售发货单单号
                                dr["title"] = "发货单";
                                // createTime is the time of printing, taken again for each row, so
                                // rows built on either side of a second boundary can differ.
                                dr["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");    //销售发货单创建时间
                                dr["customer"] = entity.Buyernick;        //客户名称
                                dr["buyerPhone"] = entity.Receivermobile + "  " + entity.Receiverphone;
                                dr["buyerAddress"] = entity.Receiverdistrict + " " + entity.Receiverstreetaddress;
                                dr["receiverName"] = entity.Receivername;
                                dr["buyerMemo"] = buyMemo;
                                dr["ordernos"] = orderNo;
                                dr["payTime"] = entity.Paytime;

                                if (deliverAddress != null)
                                {
                                    dr["saleName"] = deliverAddress.Contact;    //发货人姓名
                                    dr["salePhone"] = deliverAddress.Mobile + " " + deliverAddress.Telephone;  //发货人电话
                                    // Province, city and district are trimmed and run together,
                                    // followed by a space and the street address.
                                    dr["saleAddress"] = deliverAddress.Province.Trim() + deliverAddress.City.Trim() + deliverAddress.District.Trim() + " " + deliverAddress.Streetaddress;   //发货人地址
                                }
                                else
                                {
                                    dr["saleName"] = string.Empty;    //发货人姓名
                                    dr["salePhone"] = string.Empty;  //发货人电话
                                    dr["saleAddress"] = string.Empty;   //发货人地址
                                }
                                dr["shopName"] = shopEntity.Name;             //店铺名
                                dr["shipCompany"] = entity.Logisticscompany;  //发货物流公司
                                dr["logisticNo"] = entity.Logisticsno;        //物流单号
                                dr["saleMemo"] = sellerMemo;              //卖家备注
                                //商品信息
                                dr["nums"] = productEntity.Nums;  //商品数量
                                dr["price"] = productEntity.Price;  //商品价格
                                // Example: a product named Pen with sell property Blue gives
                                // itemName "Pen(Blue)"; without a property it is just "Pen", while
                                // skuProperties and itemOnlyName keep the two parts separate.
                                if (string.IsNullOrEmpty(productEntity.Productsellproperty))
                                {
                                    dr["itemName"] = productEntity.Productname;  //商品标题
                                }
                                else
                                {
                                    dr["itemName"] = productEntity.Productname + "(" + productEntity.Productsellproperty + ")";  //商品标题
                                }
                                dr["skuProperties"] = productEntity.Productsellproperty;
                                dr["outerCode"] = productEntity.Outercode;
                                dr["invoiceRequirement"] = entity.Invoicerequirement; //发票抬头
                                dr["buyerSelectedInvoiceCategory"] = entity.Buyerselectedinvoicecategory;  //发票类型
                                dr["invoiceTitle"] = entity.Invoicename;//发票抬头

                                dr["adjustFee"] = productEntity.Adjustfee;    //订单调价
                                // The SKU code falls back to the product's outer code when the SKU
                                // code is null or empty.
                                string skuouterCode = productEntity.Skuoutercode;
                                if (string.IsNullOrEmpty(skuouterCode))
                                {
                                    skuouterCode = productEntity.Outercode;
                                }
                                dr["itemSkuCode"] = skuouterCode;  //商品SKU编码
                                // amount comes from the product's Totalprice, while price and nums
                                // are copied as they stand.
                                dr["amount"] = DataConvert.ToDecimal(productEntity.Totalprice);    //除去子结构总价

                                dr["shortTitle"] = productEntity.Shorttitle;    //商品简称

                                dr["itemShortName"] = productEntity.Shorttitle;    //商品简称
                                dr["copy"] = "";  // 联数
                                // The memo is read from the user's Logistics/Memo setting again
                                // for every row and is empty by default.
                                dr["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");//备注
                                dr["memoBox"] = "";
                                dr["postFee"] = postFee;  //邮费
                                dr["totalFee"] = totalFee;  //总实际付款
                                dr["totalAmount"] = realfee;  //实际付款
                                dr["tradeTime"] = entity.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");    //创建时间
                                dr["publish"] = productEntity.Publish;      //出版社
                                dr["pricing"] = DataConvert.ToDecimal(productEntity.Pricing);     //定价
                                dr["prePrice"] = prepice;     //优惠
                                dr["servicePayment"] = servicePayment; //服务费
                                dr["invoiceName"] = entity.Invoicename;    //发票抬头
                                dr["invoiceRequest"] = entity.Invoicerequirement; //发票抬头
                                dr["invoiceType"] = entity.Buyerselectedinvoicecategory;    //发票类型
                                // The QR code value is a per-shop setting under qrcodeurl, keyed
                                // by the shop Id, with a fixed default.
                                string qrCodeUrl = ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", entity.Shopid.ToString(), "http://qrcode.example:9091/01");
                                dr["qrCodePic"] = qrCodeUrl;
                                dr["itemOnlyName"] = productEntity.Productname;
                                dr["Photo"] = productEntity.Photo;

                            }
                        }

                    }
                }
                else
                {
                    // For an order with no products, one row carries the order, buyer, sender,
                    // totals and invoice fields, and the product columns stay unset.
                    int rowNumber = 0;
                    Bill_deliveryAddress deliverAddress = _ordersPrintDao.GetDeliveryAddress(entity.Deliveryaddressid);
                    rowNumber++;
                    DataRow dr = deliveryPrintDataDt.Rows.Add();
                    dr["rowNumber"] = rowNumber;
                    dr["orderId"] = "";
                    dr["saleCheckCode"] = printOrder;    //销售发货单单号
                    dr["title"] = "发货单";
                    dr["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");    //销售发货单创建时间
                    dr["customer"] = entity.Buyernick;        //客户名称
                    dr["buyerPhone"] = entity.Receivermobile + "  " + entity.Receiverphone;
                    dr["buyerAddress"] = entity.Receiverdistrict + " " + entity.Receiverstreetaddress;
                    dr["receiverName"] = entity.Receivername;
                    dr["buyerMemo"] = buyMemo;
                    dr["ordernos"] = orderNo;
                    dr["payTime"] = entity.Paytime;
                    if (deliverAddress != null)
                    {
                        dr["saleName"] = deliverAddress.Contact;    //发货人姓名
                        dr["salePhone"] = deliverAddress.Mobile + " " + deliverAddress.Telephone;  //发货人电话
                        dr["saleAddress"] = deliverAddress.Province.Trim() + deliverAddress.City.Trim() + deliverAddress.District.Trim() + " " + deliverAddress.Streetaddress;   //发货人地址
                    }
                    else
                    {
                        dr["saleName"] = string.Empty;    //发货人姓名
                        dr["salePhone"] = string.Empty;  //发货人电话
                        dr["saleAddress"] = string.Empty;   //发货人地址
                    }
                    dr["shopName"] = shopEntity.Name;             //店铺名
                    dr["shipCompany"] = entity.Logisticscompany;  //发货物流公司
                    dr["logisticNo"] = entity.Logisticsno;        //物流单号
                    dr["saleMemo"] = sellerMemo;              //卖家备注
                    dr["invoiceRequirement"] = entity.Invoicerequirement; //发票抬头
                    dr["buyerSelectedInvoiceCategory"] = entity.Buyerselectedinvoicecategory;  //发票类型
                    dr["invoiceTitle"] = entity.Invoicename;//发票抬头
                    dr["copy"] = "";  // 联数
                    dr["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");//备注
                    dr["memoBox"] = "";
                    dr["postFee"] = postFee;  //邮费
                    dr["totalFee"] = totalFee;  //总实际付款
                    dr["totalAmount"] = realfee;  //实际付款
                    dr["tradeTime"] = entity.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");    //创建时间
                    dr["prePrice"] = prepice;     //优惠
                    dr["servicePayment"] = servicePayment; //服务费
                    dr["invoiceName"] = entity.Invoicename;    //发票抬头
                    dr["invoiceRequest"] = entity.Invoicerequirement; //发票抬头
                    dr["invoiceType"] = entity.Buyerselectedinvoicecategory;    //发票类型
                    string qrCodeUrl = ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", entity.Shopid.ToString(), "http://qrcode.example:9091/01");
                    dr["qrCodePic"] = qrCodeUrl;
                }
            }

        }


        #region 获取快递单快递产品快捷简称
        /// <summary>
        /// 获取快递产品的快捷简称 ;
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetShortNameDic()
        {
            // Maps each Onlinekey to its short item name, skipping entries whose key is null or
            // empty and keeping the first entry for a duplicate key. A null or empty DAO result
            // gives an empty map.
            Dictionary<string, string> shortNameDic = new Dictionary<string, string>();
            IList<Bill_itemShortName> allShortItem = GetAllShortName();
            if (allShortItem == null || allShortItem.Count <= 0)
            {
                return shortNameDic;
            }

            foreach (Bill_itemShortName entity in allShortItem)
            {
                //系统商品编码
                string onlineKey = entity.Onlinekey;
                string itemShortName = entity.Itemshortname;
                if (!string.IsNullOrEmpty(onlineKey) && !shortNameDic.ContainsKey(onlineKey))
                {
                    shortNameDic.Add(onlineKey, itemShortName);
                }
            }
            return shortNameDic;
        }

        private IList<Bill_itemShortName> GetAllShortName()
        {
            return _ordersPrintDao.GetAllShortName();
        }
        #endregion

        /// <summary>
        /// 直接打印
        /// </summary>
        /// <param name="printName"></param>
        /// <param name="tempName"></param>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // The template is found by name under Tool\ORDERCOMMON\Report in the application
            // directory, with a .grf extension. If that file is absent, the method logs and
            // returns without printing.
            string tempPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(tempPath))
            {
                Report.LoadFromFile(tempPath);
            }
            else
            {
                Log.WriteLog("发货单模版不成在");
                return;
            }
            //设置纸张
            Report.Printer.PrinterName = printName;
            // The template's design-time paper size, name, orientation, dimensions and margins are
            // copied onto the printer so the output follows the template layout; each numeric
            // value passes through its string form for conversion.
            Report.Printer.PaperSize = DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString());
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString());
            Report.Printer.RightMargin = DataConvert.ToDouble(Report.DesignRightMargin.ToString());
            Report.Printer.TopMargin = DataConvert.ToDouble(Report.DesignTopMargin.ToString());
            Report.Printer.LeftMargin = DataConvert.ToDouble(Report.DesignLeftMargin.ToString());
            Report.Printer.BottomMargin = DataConvert.ToDouble(Report.DesignBottomMargin.ToString());

            // Passing false prints without showing the print dialog.
            Report.Print(false);

        }

        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            // Uses the same template lookup as Print, but only the printer name is set here, and
            // the report is shown in ReportPrintViewer with printName "deliverPrint".
            string tempPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(tempPath))
            {
                Report.LoadFromFile(tempPath);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;

            jalrero.OrderSaleQuery.View.ReportPrintViewer reportViewer = new View.ReportPrintViewer();
            reportViewer.printName = "deliverPrint";
            reportViewer.AttachReport(Report);
            reportViewer.ShowDialog();

        }
        #endregion
    }
}
