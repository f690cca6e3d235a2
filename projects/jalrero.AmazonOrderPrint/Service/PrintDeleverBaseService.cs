/*
 * Builds delivery-note print data for a GridppReport, then prints or previews it.
 * ReportFetchRecord is the data entry point. Each group of orders under one delivery print number
 * becomes rows in a fixed-column DataTable, one row per qualifying product. The table is then
 * repeated once per configured copy with its copy number and caption, and filled into the report.
 * Print and PrintView load a named .grf template from the application directory. Print copies the
 * template's designed paper settings onto the printer and prints, while PrintView opens a modal
 * preview. The order DAO supplies products, sender addresses and item short names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using jalrero.AmazonOrderPrint.DbEntity;
using grproLib;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.Service
{
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {

        //订单打印总数统计 仓储接口
        private IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// The DAO is also registered with the base class, and products, addresses and short names
        /// are all read through it.
        /// </summary>
        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            RegisterDao(_ordersPrintDao);
        }

        #region IPrintDeleverBaseService 成员

        /// <summary>
        /// 加载打印数据到打印模版
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {

            // The whole table, copies included, is built before anything reaches the report.
            DataTable orderIfno = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            GridReportUtil.FillRecordToReport(Report, orderIfno.DefaultView);
        }

        /// <summary>
        /// 获取打印数据总表记录
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>
        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Every group appends rows to the same table. A null or empty dictionary gives a table
            // with columns but no rows, which still passes through copy expansion.
            DataTable deliveryPrintData = GetDeliveryPrintDatatable();
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    // The dictionary key is not used here; each group's delivery number is read
                    // from its first order inside AssDeliveryDataRow.
                    AssDeliveryDataRow(deliveryPrintData, dicPrintNoAndOrderList[key]);
                }
            }

            return GetDeliveyPrintData(deliveryPrintData);
        }

        /// <summary>
        /// 获取打印字段格式
        /// </summary>
        /// <returns></returns>
        private DataTable GetDeliveryPrintDatatable()
        {
            // Column names are the fields the report template binds to. Each is added by name
            // only, so each is a string column, and decimals or ints assigned later are stored as
            // text.
            DataTable orderIfno = new DataTable
            {
                Columns = { 
                    { "rowNumber" },
                    { "saleCheckCode" },
                    { "title" },
                    { "createTime" },
                    { "customer" },
                    { "buyerPhone" },
                    { "buyerAddress" },
                    { "receiverName" },
                    { "buyerMemo" },
                    { "ordernos" },
                    { "nums" },
                    { "price" },
                    { "itemName" },
                    { "adjustFee" },
                    { "saleName" },
                    { "saleAccount" },
                    { "shopName" },
                    { "salePhone" },
                    { "shipCompany" },
                    { "logisticNo" },
                    { "saleAddress" },
                    { "saleMemo" },
                    { "memo" }, 
                    { "itemSkuCode" }, 
                    { "amount" },
                    { "copy" },
                    { "memoBox" },
                    { "postFee" }, 
                    { "totalFee" }, 
                    { "orderId" }, 
                    { "shortTitle" }, 
                    { "invoiceRequirement" }, 
                    { "buyerSelectedInvoiceCategory" }, 
                    { "invoiceTitle" }, 
                    { "totalAmount" }, 
                    { "tradeTime" }, 
                    { "publish" }, 
                    { "payTime" }, 
                    { "pricing" }, 
                    { "prePrice" }, 
                    { "servicePayment" }, 
                    { "invoiceName" }, 
                    { "invoiceRequest" }, 
                    { "invoiceType" },
                    { "bmCodeAndNums" },
                    { "waitForNums" }, 
                    { "shippingType" }, 
                    { "sysName" },

                    { "isInvoce" },
                    { "invoiceInfo" },
                    { "invoiceContent" }, 

                    { "buyerimaccount" }, 
                    { "logisticstype" },
                    { "itemOnlyName" },        //商品原名
                    { "Photo" },
                    {"itemShortName"}

                }
            };

            return orderIfno;
        }

        /// <summary>
        /// 生成打印存储记录
        /// </summary>
        /// <param name="deliveryPrintData"></param>
        /// <returns></returns>
        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // PrintCopies is a user setting with a default of 1. Copy 1 is always produced, so 0
            // or less still prints once, and values above 4 stop at four copies. For 2 source rows
            // and PrintCopies 3, the result has 6 rows: both rows as copy 1, then as copy 2, then
            // as copy 3.
            int printCopies = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));

            // Copying keeps the source table unmarked, so each later copy starts from the same
            // rows.
            DataTable result = deliveryPrintData.Copy();

            //设置第一联
            foreach (DataRow row in result.Rows)
            {
                row["copy"] = 1;
                // The caption is read from user config, falling back to the default given here.
                row["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }

            //设置第二联
            if (printCopies >= 2)
            {
                DataTable temp = deliveryPrintData.Copy();
                foreach (DataRow row in temp.Rows)
                {
                    row["copy"] = 2;
                    row["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }

                // The table has no primary key, so Merge appends these rows after the existing
                // ones instead of matching and overwriting them.
                result.Merge(temp);
            }

            //设置第三联
            if (printCopies >= 3)
            {
                DataTable temp = deliveryPrintData.Copy();
                foreach (DataRow row in temp.Rows)
                {
                    row["copy"] = 3;
                    row["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }

                result.Merge(temp);
            }

            //设置第四联
            if (printCopies >= 4)
            {
                DataTable temp = deliveryPrintData.Copy();
                foreach (DataRow row in temp.Rows)
                {
                    row["copy"] = 4;
                    row["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }

                result.Merge(temp);
            }
            return result;
        }

        /// <summary>
        /// 打印记录增加行
        /// </summary>
        /// <param name="deliveryPrintDataDt"></param>
        /// <param name="orderEntites"></param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            //订单列表
            string saleCheckCode = orderEntites[0].Deliveryprintno;//发货单号
            // The group must be non-empty, because the delivery print number is read from its
            // first order. A first pass builds group-wide totals and joined text, and a second
            // pass emits one row per product, each repeating those group values.
            string ordernos = string.Empty;
            string buyerMemo = string.Empty;
            string saleMemo = string.Empty;
            //运费
            decimal postFee = 0.0M;
            //总费用
            decimal totalFee = 0.0M;
            // Sum of Payment over the group; printed as totalAmount and used to derive totalFee.
            decimal matterAmount = 0.0M;
            //优惠金额
            decimal prePrice = 0.0M;
            //服务费
            decimal servicePayment = 0.0M;

            // With several orders, each memo is prefixed by its order code, e.g.
            // "A1:fragile,B2:gift". With a single order the memo stands alone. Orders with empty
            // messages add nothing.
            foreach (Bill_order orderEntity in orderEntites)
            {
                ordernos = ordernos + orderEntity.Ordercode + ",";
                if (!string.IsNullOrEmpty(orderEntity.Buyermessage))
                {
                    if (orderEntites.Count > 1)
                        buyerMemo = buyerMemo + orderEntity.Ordercode + ":" + orderEntity.Buyermessage + ",";
                    else
                        buyerMemo = orderEntity.Buyermessage;
                }

                if (!string.IsNullOrEmpty(orderEntity.Orderremark))
                {
                    if (orderEntites.Count > 1)
                        saleMemo = saleMemo + orderEntity.Ordercode + ":" + orderEntity.Orderremark + ",";
                    else
                        saleMemo = orderEntity.Orderremark;
                }

                matterAmount = matterAmount + DataConvert.ToDecimal(orderEntity.Payment);
                postFee = postFee + DataConvert.ToDecimal(orderEntity.Postfee);
                servicePayment = servicePayment + DataConvert.ToDecimal(orderEntity.Servicepayment);
                prePrice = prePrice + DataConvert.ToDecimal(orderEntity.Discountfee);
            }

            //总费用 = 付款总金额 - 运费
            totalFee = matterAmount - postFee;

            // Trimming removes the trailing comma left by the loop, along with any spaces at
            // either end.
            ordernos = ordernos.Trim(new char[] { ' ', ',' });
            buyerMemo = buyerMemo.Trim(new char[] { ' ', ',' });
            saleMemo = saleMemo.Trim(new char[] { ' ', ',' });

            //获取商品简称
            Dictionary<string, string> shortNameDic = GetShortNameDic();
            // Numbering runs across the whole group, not per order, so a second order's products
            // continue after the first order's.
            int rowNumber = 0;
            foreach (Bill_order orderEntity in orderEntites)
            {
                // The shop is looked up per order, so each row shows its own order's shop name and
                // account.
                Renrafen.ToolBox.DbEntity.Sys_shop shopWangwang = ToolServer.ShopData.GetShopById(orderEntity.Shopid);
                int sysid = shopWangwang.Sysid;
                //获取订单明细
                IList<Bill_orderProduct> orderProductList = _ordersPrintDao.GetBillOrderProducts(orderEntity.Id);

                //根据订单明细组合发货单数据
                if (orderProductList != null)
                {
                    // The sender address is fetched once per order, and only when the product list
                    // is non-null.
                    Bill_deliveryAddress deliveryAddress = _ordersPrintDao.GetDeliveryAddress(orderEntity.Deliveryaddressid);

                    foreach (Bill_orderProduct orderProduct in orderProductList)
                    {
                        //退款状态是否为不是退款完成（全部退款）
                        if (orderProduct.Refundstate < 0 || orderProduct.Refundstate == 5)
                        {
                            // Only products whose Refundstate is negative or exactly 5 get a row,
                            // and only those advance rowNumber.
                            rowNumber = rowNumber + 1;
                            DataRow dr = deliveryPrintDataDt.Rows.Add();
                            dr["rowNumber"] = rowNumber;

                            // orderId is left empty; the group's order codes go into ordernos
                            // instead.
                            dr["orderId"] = "";
                            dr["saleCheckCode"] = saleCheckCode;
                            dr["title"] = "发货单";
                            // Stamped at build time, so every copy later merged from this row
                            // shows the same time.
                            dr["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            dr["customer"] = orderEntity.Buyernick;
                            // The receiver mobile is preferred, with the fixed phone as fallback
                            // when the mobile is null or empty.
                            dr["buyerPhone"] = string.IsNullOrEmpty(orderEntity.Receivermobile) ? orderEntity.Receiverphone : orderEntity.Receivermobile;
                            dr["buyerAddress"] = orderEntity.Receiverdistrict + " " + orderEntity.Receiverstreetaddress;
                            dr["receiverName"] = orderEntity.Receivername;
                            dr["buyerMemo"] = buyerMemo;
                            dr["ordernos"] = ordernos;
                            dr["payTime"] = orderEntity.Paytime;

                            if (deliveryAddress != null)
                            {
                                dr["saleName"] = deliveryAddress.Contact;
                                dr["salePhone"] = string.IsNullOrEmpty(deliveryAddress.Mobile) ? deliveryAddress.Telephone : deliveryAddress.Mobile;
                                // Province, city and district are trimmed and joined without
                                // spaces, then one space and the street: X, Y, Z and street S give
                                // "XYZ S".
                                dr["saleAddress"] = deliveryAddress.Province.Trim() + deliveryAddress.City.Trim() + deliveryAddress.District.Trim() + " " + deliveryAddress.Streetaddress;
                            }
                            else
                            {
                                dr["saleName"] = string.Empty;
                                dr["salePhone"] = string.Empty;
                                dr["saleAddress"] = string.Empty;
                            }

                            dr["saleAccount"] = shopWangwang.Username;
                            dr["shopName"] = shopWangwang.Name;
                            dr["shipCompany"] = orderEntity.Logisticscompany;
                            dr["logisticNo"] = orderEntity.Logisticsno;
                            dr["saleMemo"] = saleMemo;
                            dr["isInvoce"] = orderEntity.Invoicerequirement;
                            dr["invoiceInfo"] = orderEntity.Buyerselectedinvoicecategory;
                            dr["invoiceContent"] = orderEntity.Invoiceinformation;
                            dr["buyerimaccount"] = orderEntity.Buyerimaccount;
                            // A Logisticstype that converts to 0 selects the first caption; any
                            // other value selects the second.
                            if (DataConvert.ToInt(orderEntity.Logisticstype) == 0)
                            {
                                dr["logisticstype"] = "卖家自行配送";
                            }
                            else
                            {
                                dr["logisticstype"] = "卓越亚马逊配送";
                            }

                            dr["nums"] = orderProduct.Nums;
                            dr["price"] = orderProduct.Price;

                            // The sell property, when present, is appended in parentheses: name N
                            // with property P gives "N(P)".
                            if (string.IsNullOrEmpty(orderProduct.Productsellproperty))
                            {
                                dr["itemName"] = orderProduct.Productname;
                            }
                            else
                            {
                                dr["itemName"] = orderProduct.Productname + "(" + orderProduct.Productsellproperty + ")";
                            }
                            // Short names are keyed by the product's online key; a product with no
                            // entry prints an empty short name.
                            if (shortNameDic.ContainsKey(orderProduct.Productonlinekey))
                            {
                                dr["itemShortName"] = shortNameDic[orderProduct.Productonlinekey];
                            }
                            else
                            {
                                dr["itemShortName"] = "";
                            }
                            dr["invoiceRequirement"] = orderEntity.Invoicerequirement;
                            dr["buyerSelectedInvoiceCategory"] = orderEntity.Buyerselectedinvoicecategory;
                            dr["invoiceTitle"] = orderEntity.Invoicename;
                            dr["adjustFee"] = orderProduct.Adjustfee;

                            // The SKU outer code is preferred, falling back to the product's outer
                            // code when it is null or empty.
                            string itemSkuCode = orderProduct.Skuoutercode;
                            if (string.IsNullOrEmpty(itemSkuCode))
                            {
                                itemSkuCode = orderProduct.Outercode;
                            }
                            dr["itemSkuCode"] = itemSkuCode;
                            dr["amount"] = DataConvert.ToDecimal(orderProduct.Totalprice);


                            // shortTitle is the short name followed by the sell property in
                            // parentheses, or empty when no short name exists.
                            if (shortNameDic.ContainsKey(orderProduct.Productonlinekey))
                            {
                                dr["shortTitle"] = shortNameDic[orderProduct.Productonlinekey] + "(" + orderProduct.Productsellproperty + ")";
                            }
                            else
                            {
                                dr["shortTitle"] = "";
                            }

                            // copy and memoBox are blanked here and filled in per copy by
                            // GetDeliveyPrintData.
                            dr["copy"] = "";
                            dr["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                            dr["memoBox"] = "";

                            // Group totals are written on every row, so each product row of a
                            // multi-order group repeats the same fees.
                            dr["postFee"] = postFee;
                            dr["totalFee"] = totalFee;

                            dr["totalAmount"] = matterAmount; //付款总金额
                            dr["tradeTime"] = orderEntity.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                            dr["publish"] = orderProduct.Publish;
                            dr["pricing"] = DataConvert.ToDecimal(orderProduct.Pricing);
                            dr["prePrice"] = prePrice;//优惠金额
                            dr["servicePayment"] = servicePayment; //服务费

                            dr["invoiceName"] = orderEntity.Invoicename;
                            dr["invoiceRequest"] = orderEntity.Invoicerequirement;
                            dr["invoiceType"] = orderEntity.Buyerselectedinvoicecategory;

                            dr["itemOnlyName"] = orderProduct.Productname;
                            dr["Photo"] = orderProduct.Photo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取打印模版中的商品简称字段
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetShortNameDic()
        {
            // Maps each online key to its short name, so the row loop can look names up by key.
            Dictionary<string, string> retDic = new Dictionary<string, string>();

            IList<Bill_itemShortName> itemList = GetAllShortName();

            // No records yields an empty map, and every lookup then misses.
            if (itemList == null || itemList.Count <= 0)
            {
                return retDic;
            }

            string key;
            string value;

            foreach (Bill_itemShortName shortName in itemList)
            {
                key = shortName.Onlinekey;
                value = shortName.Itemshortname;
                // Empty keys are skipped, and for a duplicate key the first record wins, so Add
                // never throws on repeats.
                if (!string.IsNullOrEmpty(key))
                {
                    if (!retDic.ContainsKey(key))
                    {
                        retDic.Add(key, value);
                    }
                }
            }

            return retDic;
        }

        /// <summary>
        /// 获取所有商品简称记录
        /// </summary>
        /// <returns></returns>
        private IList<Bill_itemShortName> GetAllShortName()
        {
            return _ordersPrintDao.GetAllShortName();
        }

        #endregion

        /// <summary>
        /// Loads the template named tempName from the Report folder. If the file is missing, it
        /// logs and returns without printing.
        /// </summary>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            string reportPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (System.IO.File.Exists(reportPath))
            { Report.LoadFromFile(reportPath); }
            else
            {
                Log.WriteLog("发货单模版不成在");
                return;
            }

            // Each printer setting is copied from the template's design value, converted through
            // its string form, so output follows the designed paper and margins.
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
            // Print(false) prints without showing a printer dialog.
            Report.Print(false);
        }

        /// <summary>
        /// Uses the same template lookup as Print but sets only the printer name before showing the
        /// report in a preview window.
        /// </summary>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            string reportPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (System.IO.File.Exists(reportPath))
            { Report.LoadFromFile(reportPath); }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }

            Report.Printer.PrinterName = printName;

            ReportPrintViewer v = new ReportPrintViewer();
            // The viewer gets a fixed printName key rather than the printName parameter, which is
            // applied to the report's printer.
            v.printName = "deliverPrint";
            v.AttachReport(Report);
            // ShowDialog blocks the caller until the preview window is closed.
            v.ShowDialog();
        }
    }
}
