/*
 * Builds delivery-note print data from groups of orders and hands it to a Grid++ report, which is
 * then printed directly or shown in a preview dialog. ReportFetchRecord receives orders grouped by
 * delivery print number. AssDeliveryDataRow turns each group into one row per printable product,
 * with group-wide totals and memos repeated on every row. GetDeliveyPrintData then repeats the
 * whole row set once per configured copy, tagging each set with its copy number and title. Print
 * and PrintView both load a .grf template by name from the application directory and stop, logging
 * only, when the file is missing.
 */
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.View;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using grproLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace jalrero.DOUYINOrderPrint.Service
{
    /// <summary>
    /// Delivery-note service whose only stored state is the orders-print DAO, used for product,
    /// address and short-name lookups.
    /// </summary>
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {
        private IOrdersPrintDao _ordersPrintDao;

        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            // The same DAO instance is also registered with the CommonBaseService base class.
            this.RegisterDao(_ordersPrintDao);
        }

        /// <summary>
        /// Rebuilds the full table from the given groups on every call, then fills the report from
        /// its default view, so the report sees the copy-expanded rows.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable dt = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            GridReportUtil.FillRecordToReport(Report, dt.DefaultView);
        }

        #region  发货单数据集整理
        /// <summary>
        /// Each dictionary value is one delivery group and adds its own rows. A null or empty
        /// dictionary leaves only the columns, so the copy expansion also returns zero rows.
        /// </summary>
        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                foreach (string deliveryNo in dicPrintNoAndOrderList.Keys)
                {
                    AssDeliveryDataRow(deliveryPrintDataDt, dicPrintNoAndOrderList[deliveryNo]);
                }
            }
            return GetDeliveyPrintData(deliveryPrintDataDt);
        }

        private DataTable GetDeliveryPrintDatatable()
        {
            // Columns added by name alone get the String type, as does qrCodePic's explicit type,
            // so every value assigned later, decimals included, is stored as text.
            DataTable dt = new DataTable()
            {
                Columns = { "rowNumber", "saleCheckCode", "title", "createTime", "customer" ,"buyerPhone","buyerAddress",
                "receiverName",  "buyerMemo", 
                   "ordernos","nums","price","itemName","adjustFee","saleName","saleAccount",
                    "shopName","salePhone","shipCompany","logisticNo","saleAddress","saleMemo",
                    "memo", "itemSkuCode", "amount", "copy", "memoBox", "postFee", "totalFee","orderId","shortTitle"
                ,"invoiceRequirement","buyerSelectedInvoiceCategory","invoiceTitle","totalAmount","tradeTime","publish"
                ,"payTime","pricing","prePrice","servicePayment","invoiceName","invoiceRequest","invoiceType","bmCodeAndNums","waitForNums"
                ,"shippingType","sysName",{ "qrCodePic", Type.GetType("System.String") },"skuProperties","outerCode","itemOnlyName","Photo","itemShortName" }

            };
            return dt;
        }

        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // The copy count comes from user config and defaults to 1. Any value below 2 yields
            // only the first copy, and nothing beyond four is ever produced. For example, 3 copies
            // of 5 rows gives 15 rows.
            int copies = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Copying keeps the source table untouched, so each later copy starts from the same
            // rows before its copy and memoBox fields are set.
            DataTable printData = deliveryPrintData.Copy();//打印第一联内容
            foreach (DataRow dr in printData.Rows)
            {
                dr["copy"] = 1;
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");//第①联
            }
            #region 第②联
            if (copies >= 2)
            {
                DataTable printData2 = deliveryPrintData.Copy();//打印第二条
                foreach (DataRow dr in printData2.Rows)
                {
                    dr["copy"] = 2;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The table has no primary key, so Merge appends the copy's rows after the
                // existing ones instead of matching them.
                printData.Merge(printData2);
            }
            #endregion
            #region 第③联
            if (copies >= 3)
            {
                DataTable printData3 = deliveryPrintData.Copy();//打印第三条
                foreach (DataRow dr in printData3.Rows)
                {
                    dr["copy"] = 3;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                printData.Merge(printData3);
            }
            #endregion
            #region 第④联
            if (copies >= 4)
            {
                DataTable printData4 = deliveryPrintData.Copy();//打印第四条
                foreach (DataRow dr in printData4.Rows)
                {
                    dr["copy"] = 4;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                printData.Merge(printData4);
            }
            #endregion
            return printData;
        }

        /// <summary>
        /// The group must hold at least one order, since the delivery number is read from the first
        /// element. Rows are added to the passed table in place.
        /// </summary>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            string deliveryNo = orderEntites[0].Deliveryprintno;
            string ordernos = string.Empty;
            string buyMemo = string.Empty;
            string remark = string.Empty;
            decimal totalAmount = 0M;
            decimal totalFee = 0M;
            decimal postFee = 0M;
            decimal prePrice = 0M;
            decimal servicePayment = 0M;
            // The first pass aggregates across every order in the group. All rows later written
            // for the group therefore carry the same totals, order-number list and memos.
            foreach (Bill_order myOrderEntity in orderEntites)
            {
                ordernos += myOrderEntity.Ordercode + ",";
                if (!string.IsNullOrEmpty(myOrderEntity.Buyermessage))
                {
                    // With several orders each memo is prefixed by its order code, e.g.
                    // "A1:fast,B2:gift". A single order uses the bare text.
                    if (orderEntites.Count > 1)
                    {
                        buyMemo += myOrderEntity.Ordercode + ":" + myOrderEntity.Buyermessage + ",";
                    }
                    else
                    {
                        buyMemo = myOrderEntity.Buyermessage;
                    }
                }
                if (!string.IsNullOrEmpty(myOrderEntity.Orderremark))
                {
                    if (orderEntites.Count > 1)
                    {
                        remark += myOrderEntity.Ordercode + ":" + myOrderEntity.Orderremark + ",";
                    }
                    else
                    {
                        remark = myOrderEntity.Orderremark;
                    }
                }
                // DataConvert turns the entity values into decimals before they are summed.
                totalAmount += DataConvert.ToDecimal(myOrderEntity.Payment);
                postFee += DataConvert.ToDecimal(myOrderEntity.Postfee);//单笔邮费
                servicePayment += DataConvert.ToDecimal(myOrderEntity.Servicepayment);
                prePrice += DataConvert.ToDecimal(myOrderEntity.Discountfee);//预设价
            }
            // Goods total excludes postage. For example, payments 100 and 50 with postage 10 and 0
            // give totalAmount 150, postFee 10 and totalFee 140.
            totalFee = totalAmount - postFee;

            // Removes the trailing comma left by the concatenation loops above.
            ordernos = ordernos.Trim(' ', ',');
            buyMemo = buyMemo.Trim(' ', ',');
            remark = remark.Trim(' ', ',');

            Dictionary<string, string> shortNameDic = GetShortNameDic();

            // Numbering runs across the whole group rather than restarting per order, so a group's
            // rows are numbered 1..n.
            int rowNumber = 0;
            foreach (Bill_order itemOrderEntity in orderEntites)
            {
                // Shop details are looked up per order and feed the seller account and shop name
                // on that order's rows.
                Sys_shop myShopEntity = ToolServer.ShopData.GetShopById(itemOrderEntity.Shopid);
                string platformName = myShopEntity.Sysid.ToString();
                // When the DAO returns null for an order, that order contributes no rows.
                IList<Bill_orderProduct> orderProductDetail = _ordersPrintDao.GetBillOrderProducts(itemOrderEntity.Id);

                if (orderProductDetail != null)
                {
                    //过滤了订单相同SKU和相同写真期
                    Dictionary<string, Bill_orderProduct> dicOrderProductEntity = new Dictionary<string, Bill_orderProduct>();
                    // Products sharing a Skuonlinekey collapse into the first one, which is
                    // updated in place. Nums grows by one per duplicate rather than by the
                    // duplicate's own Nums, and Totalprice is summed. For example, two lines
                    // priced 20 and 30 become one entry with Totalprice 50.
                    foreach (Bill_orderProduct orderProName in orderProductDetail)
                    {
                        if (dicOrderProductEntity.ContainsKey(orderProName.Skuonlinekey))
                        {
                            Bill_orderProduct tempPro = dicOrderProductEntity[orderProName.Skuonlinekey];
                            tempPro.Nums++;
                            dicOrderProductEntity[orderProName.Skuonlinekey].Totalprice += orderProName.Totalprice;
                        }
                        else
                        {
                            dicOrderProductEntity.Add(orderProName.Skuonlinekey, orderProName);
                        }
                    }
                    //物流公司多地址获取
                    Bill_deliveryAddress addressEntity = _ordersPrintDao.GetDeliveryAddress(itemOrderEntity.Deliveryaddressid);
                    // The DAO address is fetched once per order above and reused for every product
                    // row of that order.
                    foreach (Bill_orderProduct orderProductEntity in dicOrderProductEntity.Values)
                    {
                        // A product is printed only when Refundstate is negative or exactly 5 and
                        // Productstate is not 4. Any other product is skipped without taking a row
                        // number.
                        if (orderProductEntity.Refundstate < 0 || orderProductEntity.Refundstate == 5)
                        {
                            if (orderProductEntity.Productstate != 4)//未发货不能打印
                            {
                                rowNumber++;
                                // Rows.Add with no arguments appends an empty row and returns it,
                                // so the fields below are set on a row already in the table.
                                DataRow dr = deliveryPrintDataDt.Rows.Add();
                                dr["rowNumber"] = rowNumber;
                                dr["orderId"] = "";
                                dr["saleCheckCode"] = deliveryNo;//发货单号
                                dr["title"] = "发货单";
                                dr["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                dr["customer"] = itemOrderEntity.Buyernick;
                                // Mobile and landline are joined with two spaces and kept even
                                // when one of them is empty.
                                dr["buyerPhone"] = itemOrderEntity.Receivermobile + "  " + itemOrderEntity.Receiverphone;
                                dr["buyerAddress"] = itemOrderEntity.Receiverdistrict + " " + itemOrderEntity.Receiverstreetaddress;
                                dr["receiverName"] = itemOrderEntity.Receivername;
                                dr["buyerMemo"] = buyMemo;
                                dr["ordernos"] = ordernos;
                                dr["payTime"] = itemOrderEntity.Paytime;
                                // Without a delivery address the seller fields are set to empty
                                // strings, so the report never sees DBNull for them.
                                if (addressEntity != null)
                                {
                                    dr["saleName"] = addressEntity.Contact;
                                    dr["salePhone"] = addressEntity.Mobile + " " + addressEntity.Telephone;
                                    dr["saleAddress"] = addressEntity.Province.Trim() + addressEntity.City.Trim() + addressEntity.District.Trim() + " " + addressEntity.Streetaddress;
                                }
                                else
                                {
                                    dr["saleName"] = string.Empty;
                                    dr["salePhone"] = string.Empty;
                                    dr["saleAddress"] = string.Empty;
                                }
                                dr["saleAccount"] = myShopEntity.Username;
                                dr["shopName"] = myShopEntity.Name;
                                dr["shipCompany"] = itemOrderEntity.Logisticscompany;
                                dr["logisticNo"] = itemOrderEntity.Logisticsno;
                                dr["saleMemo"] = remark;
                                dr["nums"] = orderProductEntity.Nums;

                                dr["price"] = orderProductEntity.Price;
                                // When a sell property exists it is appended in parentheses, e.g.
                                // "Shirt" and "Red" become "Shirt(Red)".
                                if (string.IsNullOrEmpty(orderProductEntity.Productsellproperty))
                                    dr["itemName"] = orderProductEntity.Productname;
                                else
                                    dr["itemName"] = orderProductEntity.Productname + "(" + orderProductEntity.Productsellproperty + ")";
                                dr["skuProperties"] = orderProductEntity.Productsellproperty;
                                dr["outerCode"] = orderProductEntity.Outercode;//自己编码
                                dr["invoiceRequirement"] = itemOrderEntity.Invoicerequirement;//发票内容 
                                dr["buyerSelectedInvoiceCategory"] = itemOrderEntity.Buyerselectedinvoicecategory;//发票信息
                                dr["invoiceTitle"] = itemOrderEntity.Invoicename;//发票抬头                   
                                dr["adjustFee"] = orderProductEntity.Adjustfee;//改价 
                                string itemSkuCode = orderProductEntity.Skuoutercode;
                                // An empty SKU merchant code falls back to the product's own outer
                                // code.
                                if (string.IsNullOrEmpty(itemSkuCode))//如果没有获取到SKU商家编码，赋值为
                                {
                                    itemSkuCode = orderProductEntity.Outercode;//商品编码
                                }
                                dr["itemSkuCode"] = itemSkuCode;//商家编码   
                                // The amount is the summed Totalprice of the merged SKU entry, not
                                // the unit price times Nums.
                                dr["amount"] = DataConvert.ToDecimal(orderProductEntity.Totalprice);//优惠后价格
                                /********简称begin********/
                                dr["shortTitle"] = orderProductEntity.Shorttitle;
                                dr["itemShortName"] = orderProductEntity.Shorttitle;
                                /********简称end**********/
                                dr["copy"] = "";//第几联
                                // The memo text comes from user config and is the same on every
                                // row.
                                dr["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                                dr["memoBox"] = "";//备注
                                // These are group-level sums from the first pass, repeated on each
                                // product row.
                                dr["postFee"] = postFee;
                                dr["totalFee"] = totalFee;
                                dr["totalAmount"] = totalAmount;
                                dr["tradeTime"] = itemOrderEntity.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                                dr["publish"] = orderProductEntity.Publish;
                                dr["pricing"] = DataConvert.ToDecimal(orderProductEntity.Pricing);
                                dr["prePrice"] = prePrice;
                                dr["servicePayment"] = servicePayment;
                                dr["invoiceName"] = itemOrderEntity.Invoicename;
                                dr["invoiceRequest"] = itemOrderEntity.Invoicerequirement;
                                dr["invoiceType"] = itemOrderEntity.Buyerselectedinvoicecategory;
                                // The QR code value is a per-shop config entry keyed by shop id,
                                // and is empty when none is set.
                                dr["qrCodePic"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", itemOrderEntity.Shopid.ToString(), "");
                                dr["itemOnlyName"] = orderProductEntity.Productname;
                                string pic = orderProductEntity.Photo;
                                if (pic != null && pic.Contains("https"))
                                {
                                    pic = pic.Replace("https", "http");
                                }
                                dr["Photo"] = pic;
                            }
                        }
                    }
                }
            }
        }


        #region 订单简称替换配置Dictionary
        /// <summary>
        /// 订单简称替换配置Dictionary
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetShortNameDic()
        {
            // Maps each non-empty Onlinekey to its short name. The first entry for a key wins and
            // later duplicates are ignored. A null or empty list returns an empty dictionary.
            Dictionary<string, string> shortNameDic = new Dictionary<string, string>();
            IList<Bill_itemShortName> shortNamelist = GetAllShortName();
            if (shortNamelist == null || shortNamelist.Count <= 0)
            {
                return shortNameDic;
            }
            foreach (Bill_itemShortName item in shortNamelist)
            {
                string onlinekey = item.Onlinekey;
                string shortname = item.Itemshortname;
                if (!string.IsNullOrEmpty(onlinekey))
                {
                    if (!shortNameDic.ContainsKey(onlinekey))
                    {
                        shortNameDic.Add(onlinekey, shortname);
                    }
                }
            }
            return shortNameDic;
        }

        /// <summary>
        /// 获取所有商品简称
        /// </summary>
        /// <returns></returns>
        private IList<Bill_itemShortName> GetAllShortName()
        {
            // Passes straight through to the DAO with no filtering or caching.
            return _ordersPrintDao.GetAllShortName();
        }
        #endregion

        #endregion


        #region 发货单打印
        /// <summary>
        /// The template path is the application directory plus Tool\ORDERCOMMON\Report\ plus the
        /// template name and ".grf". If the file is missing, only a log entry is written and
        /// nothing is printed.
        /// </summary>
        public void Print(GridppReport Report, string printName, string tempName)
        {

            string babel1 = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(babel1))
            {
                Report.LoadFromFile(babel1);
            }
            else
            {
                Log.WriteLog("发货单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName; ;

            // Each design-time paper setting of the loaded template is copied to the printer.
            // Values pass through ToString and DataConvert to match the printer property types.
            Report.Printer.PaperSize = DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString());
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString());
            Report.Printer.RightMargin = DataConvert.ToDouble(Report.DesignRightMargin.ToString());
            Report.Printer.TopMargin = DataConvert.ToDouble(Report.DesignTopMargin.ToString());
            Report.Printer.LeftMargin = DataConvert.ToDouble(Report.DesignLeftMargin.ToString());
            Report.Printer.BottomMargin = DataConvert.ToDouble(Report.DesignBottomMargin.ToString());
            // Printing happens after the template load, so the printer uses the paper settings
            // just copied from it.
            Report.Print(false);
        }
        #endregion

        /// <summary>
        /// Uses the same template lookup as Print, but sets only the printer name and no paper
        /// settings before previewing.
        /// </summary>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            string babel1 = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(babel1))
            {
                Report.LoadFromFile(babel1);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName; ;
            // The viewer gets the fixed name "deliverPrint" and is attached to the loaded report.
            // ShowDialog blocks until the user closes it.
            ReportPrintViewer reportViewer = new ReportPrintViewer();
            reportViewer.printName = "deliverPrint";
            reportViewer.AttachReport(Report);
            reportViewer.ShowDialog();
        }
    }
}
