/*
 * Builds delivery-note rows for batches of orders and hands them to a Grid++ report, either for
 * silent printing or for an on-screen preview. ReportFetchRecord takes a map from delivery print
 * batch number to that batch's orders. GetDeliveryPrintDt passes each batch to AssDeliveryDataRow,
 * which adds one row per qualifying order product. GetDeliveyPrintData then repeats the whole
 * table once for each configured copy. Print and PrintView load a .grf template from the
 * application directory and set the printer name before printing or showing a preview dialog. Both
 * row-building steps use the order DAO and decrypt DAO injected in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.CommonUtil;
using grproLib;
using System.Data;
using jalrero.IxvonexOrderPrint.Common;
using System.Collections;
using System.Windows.Forms;
using jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool.Ixvonex;
using jalrero.IxvonexOrderPrint.Model;

namespace jalrero.IxvonexOrderPrint.Service
{
    /// <summary>
    /// 打印发货单基类
    /// </summary>
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {
        /// <summary>
        /// Supplies order products, seller delivery addresses and item short names for the
        /// row-building methods.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// Used only when the DeliveryCleartext setting is on, to decrypt each order before its
        /// receiver fields are copied into rows.
        /// </summary>
        private IEncryptAndDecryptDataDao _encryptAndDecryptDataDao;
        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao, IEncryptAndDecryptDataDao encryptAndDecryptDataDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            _encryptAndDecryptDataDao = encryptAndDecryptDataDao;
            // Only the order DAO is registered with the base service here; the decrypt DAO is kept
            // but not registered.
            this.RegisterDao(_ordersPrintDao);
        }

        /// <summary>
        /// The report receives all rows at once through the table's default view. Every row of copy
        /// 1 comes before every row of copy 2, and so on for later copies.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable DeliveryPrintDt = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            GridReportUtil.FillRecordToReport(Report, DeliveryPrintDt.DefaultView);
        }

        #region 发货单打印数据
        /// <summary>
        /// 发货单打印数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">发货单批次号与订单集合</param>
        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // A null or empty map still yields this empty table, which then passes through the
            // copy step unchanged.
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();
            // 根据发货单批次号，取订单
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // Each key's order list is one group. Its orders share combined totals, one
                // order-number string and a row numbering that starts at 1.
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    // The list under each key must hold at least one order, because
                    // AssDeliveryDataRow reads its first element unconditionally.
                    AssDeliveryDataRow(deliveryPrintDataDt, dicPrintNoAndOrderList[key]);
                }
            }

            return GetDeliveyPrintData(deliveryPrintDataDt);
        }
        /// <summary>
        /// 发货单打印数据结构
        /// </summary>
        /// <returns></returns>
        private DataTable GetDeliveryPrintDatatable()
        {
            // These names are the fields the .grf template binds to. Adding columns by name alone
            // makes every column string-typed, so decimals, counts and dates assigned later are
            // stored as their string form.
            return new DataTable()
            {
                Columns =
                {
                    "rowNumber",
                    "saleCheckCode",
                    "title",
                    "createTime",
                    "customer",
                    "buyerPhone",
                    "buyerAddress",
                    "receiverName",
                    "buyerMemo",
                    "ordernos",
                    "nums",
                    "price",
                    "itemName", 
                    "adjustFee",
                    "saleName",
                    "saleAccount",
                    "shopName",
                    "salePhone",
                    "shipCompany",
                    "logisticNo",
                    "saleAddress",
                    "saleMemo",
                    "memo",
                    "itemSkuCode",
                    "amount",
                    "copy",
                    "memoBox",
                    "postFee",
                    "totalFee",
                    "orderId",
                    "shortTitle",
                    "invoiceRequirement",  // 发票类型
                    "buyerSelectedInvoiceCategory",  // 发票种类
                    "invoiceTitle",         // 发票抬头
                    "totalAmount",          // 订单总金额
                    "tradeTime",             // 下单时间
                    "publish",           // 市场价
                    "payTime",                 // 付款时间
                    "pricing",                // 单价
                    "prePrice",
                    "servicePayment",         // 服务费
                    "invoiceName",             // 发票抬头
                    "invoiceRequest",          // 发票要求
                    "invoiceType",             // 发票类型
                    "bmCodeAndNums",         // 贴标关联条码串
                    "waitForNums",          // 贴标商品剩余贴标数量
                    "shippingType",       //  送货方式
                    "sysName",
                    "qrCodePic",
                    "skuProperties",        // 商品sku信息
                    "outerCode",            // 商品编码
                    "itemOnlyName",         // 商品名称(处于灵活，单独设置 商品名称)
                    "Photo",                 //  商品图片
                    "itemShortName",
                    "Allnums"
                }
            };
        }
        /// <summary>
        /// 获取发货单打印数据(拆分成复制列数)
        /// </summary>
        /// <param name="deliveryPrintData"></param>
        /// <returns></returns>
        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // The PrintCopies setting defaults to "1". Copy 1 is always produced, so a value of 0
            // or less still prints one copy, and a value above 4 prints only four copies.
            int copies = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Each copy is taken from the untouched source table, whose copy and memoBox fields
            // are blank. For example, 5 source rows with copies = 3 give 15 rows: five of copy 1,
            // then five of copy 2, then five of copy 3.
            DataTable printDt = deliveryPrintData.Copy();
            // 第一联
            foreach (DataRow dr in printDt.Rows)
            {
                dr["copy"] = 1;
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            // 第二联
            if (copies >= 2)
            {
                DataTable DeliveryDt = deliveryPrintData.Copy();
                foreach (DataRow dr in DeliveryDt.Rows)
                {
                    dr["copy"] = 2;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The table has no primary key, so Merge appends the copy's rows after the
                // existing ones instead of matching and overwriting them.
                printDt.Merge(DeliveryDt);
            }
            // 第三联
            if (copies >= 3)
            {
                DataTable DeliveryDt = deliveryPrintData.Copy();
                foreach (DataRow dr in DeliveryDt.Rows)
                {
                    dr["copy"] = 3;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                printDt.Merge(DeliveryDt);
            }
            // 第四联
            if (copies >= 4)
            {
                DataTable DeliveryDt = deliveryPrintData.Copy();
                foreach (DataRow dr in DeliveryDt.Rows)
                {
                    dr["copy"] = 4;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                printDt.Merge(DeliveryDt);
            }
            return printDt;
        }
        /// <summary>
        /// 填充打印数据行
        /// </summary>
        /// <param name="deliveryPrintDataDt">发货单数据表</param>
        /// <param name="orderEntites">订单集合</param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            // Every row in this group shows the first order's batch number. An empty list throws
            // here.
            string deliveryPrintNo = orderEntites[0].Deliveryprintno; //打印批次号，下面显示用

            string orderNos = string.Empty;
            string buyerMessages = string.Empty;
            string orderRemarks = string.Empty;

            // These totals are summed over every order in the group, including orders whose
            // products are all filtered out below. Each total is then repeated on every row of the
            // group.
            decimal totalPayment=0, totalmallprice=0, totalpostFee=0, prepricetotal=0, servicePaymenttotal=0;
            foreach (Bill_order orderTemp in orderEntites)
            {
                orderNos += orderTemp.Ordercode + ",";
                if (!string.IsNullOrEmpty(orderTemp.Buyermessage))
                {
                    // With several orders, each message is prefixed with its order code; for
                    // example, A1 "fast" and A2 "gift" give "A1:fast,A2:gift". A single order
                    // keeps its raw message.
                    if (orderEntites.Count > 1)
                    {
                        buyerMessages += (orderTemp.Ordercode + ":" + orderTemp.Buyermessage + ",");
                    }
                    else
                    {
                        buyerMessages = orderTemp.Buyermessage;
                    }
                }
                if (!string.IsNullOrEmpty(orderTemp.Orderremark))
                {
                    if (orderEntites.Count > 1)
                    {
                        orderRemarks += (orderTemp.Ordercode + ":" + orderTemp.Orderremark + ",");
                    }
                    else
                    {
                        orderRemarks = orderTemp.Orderremark;
                    }
                }

                totalPayment += DataConvert.ToDecimal(orderTemp.Payment);
                totalpostFee += DataConvert.ToDecimal(orderTemp.Postfee);
                servicePaymenttotal += DataConvert.ToDecimal(orderTemp.Servicepayment);
                prepricetotal += DataConvert.ToDecimal(orderTemp.Discountfee);
            }
            // Goods amount is total payment minus postage; for example, a payment of 120 and
            // postage of 10 across the group give 110.
            totalmallprice = totalPayment - totalpostFee;
            // Trim strips spaces and commas from both ends of the joined string. A last message
            // that itself ends with a comma or space loses it too.
            orderNos = orderNos.Trim(new char[] { ' ', ',' });
            buyerMessages = buyerMessages.Trim(new char[] { ' ', ',' });
            orderRemarks = orderRemarks.Trim(new char[] { ' ', ',' });

            Dictionary<string, string> dicShortName = GetShortNameDic();

            // Row numbers continue across all orders of the group and count only rows that are
            // actually added.
            int rownumber = 0;
            foreach (Bill_order orderTemp in orderEntites)
            {
                string currentUserNick = string.Empty;
                // The setting is read again for each order. When it converts to true, the order is
                // decrypted in place before its buyer and receiver fields are read below.
                if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Ixvonex", "DeliveryCleartext", "")))
                {
                    _encryptAndDecryptDataDao.GetOneOrderDecrypt(orderTemp, ref currentUserNick);
                }
                #region 取用户信息
                // Provides the seller account and shop name written on each row of this order.
                Renrafen.ToolBox.DbEntity.Sys_shop shopTemp = ToolServer.ShopData.GetShopById(orderTemp.Shopid);//店铺信息
                int sysId = shopTemp.Sysid;
                #endregion

                #region 取订单商品集合
                // A null product list adds no rows for this order. It also skips the
                // delivery-address lookup.
                IList<Bill_orderProduct> listOrderProducts = _ordersPrintDao.GetBillOrderProducts(orderTemp.Id);
                #endregion
                if (listOrderProducts != null)
                {
                    // The seller's address is fetched once per order and shared by all of that
                    // order's product rows.
                    Bill_deliveryAddress deliveryAddress = _ordersPrintDao.GetDeliveryAddress(orderTemp.Deliveryaddressid);
                    // Running quantity for this order only, so Allnums is cumulative. Products of
                    // 2 and 3 give Allnums 2, then 5, and the order's last row carries its full
                    // quantity.
                    int nums=0;
                    foreach (Bill_orderProduct product in listOrderProducts)
                    {
                        // Only products with a refund state below zero or equal to 5, and a
                        // product state other than 4, get a row. Skipped products add nothing to
                        // the row number or the quantity total.
                        if (product.Refundstate < 0 || product.Refundstate == 5)
                        {
                            if (product.Productstate != 4)
                            {
                                rownumber++;
                                // Rows.Add with no arguments appends an empty row and returns it
                                // for filling.
                                DataRow copyDr = deliveryPrintDataDt.Rows.Add();
                                copyDr["rowNumber"] = rownumber;
                                copyDr["orderId"] = "";
                                copyDr["saleCheckCode"] = deliveryPrintNo;
                                copyDr["title"] = "发货单";
                                // Every copy of this row shows the same creation time, because
                                // copies duplicate the finished rows.
                                copyDr["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                copyDr["customer"] = orderTemp.Buyernick;
                                copyDr["buyerPhone"] = orderTemp.Receivermobile + "  " + orderTemp.Receiverphone;
                                copyDr["buyerAddress"] = orderTemp.Receiverdistrict + " " + orderTemp.Receiverstreetaddress;
                                copyDr["receiverName"] = orderTemp.Receivername;
                                copyDr["buyerMemo"] = buyerMessages;
                                copyDr["ordernos"] = orderNos;
                                copyDr["payTime"] = orderTemp.Paytime;

                                if (deliveryAddress != null)
                                {
                                    copyDr["saleName"] = deliveryAddress.Contact;
                                    copyDr["salePhone"] = deliveryAddress.Mobile + " " + deliveryAddress.Telephone;
                                    // Province, city and district are joined with no separator.
                                    // Each of them must be non-null, or Trim throws.
                                    copyDr["saleAddress"] = deliveryAddress.Province.Trim() + deliveryAddress.City.Trim() + deliveryAddress.District.Trim() + " " + deliveryAddress.Streetaddress;
                                }
                                else
                                {
                                    copyDr["saleName"] = string.Empty;
                                    copyDr["salePhone"] = string.Empty;
                                    copyDr["saleAddress"] = string.Empty;
                                }


                                copyDr["saleAccount"] = shopTemp.Username;
                                copyDr["shopName"] = shopTemp.Name;
                                copyDr["shipCompany"] = orderTemp.Logisticscompany;
                                copyDr["logisticNo"] = orderTemp.Logisticsno;
                                copyDr["saleMemo"] = orderRemarks;
                                copyDr["nums"] = product.Nums;
                                nums = nums + product.Nums;
                                copyDr["Allnums"] = nums;
                                copyDr["price"] = product.Price;
                                // When a sell property exists it is appended in parentheses; for
                                // example, "Shirt" and "Red" give "Shirt(Red)".
                                if (string.IsNullOrEmpty(product.Productsellproperty))    //阿里巴巴部分商品可能没有颜色
                                {
                                    copyDr["itemName"] = product.Productname;
                                }
                                else
                                {
                                    copyDr["itemName"] = product.Productname + "(" + product.Productsellproperty + ")";
                                }

                                copyDr["skuProperties"] = product.Productsellproperty;
                                copyDr["outerCode"] = product.Outercode;
                                copyDr["invoiceRequirement"] = orderTemp.Invoicerequirement;
                                copyDr["buyerSelectedInvoiceCategory"] = orderTemp.Buyerselectedinvoicecategory;
                                copyDr["invoiceTitle"] = orderTemp.Invoicename;
                                copyDr["adjustFee"] = product.Adjustfee;

                                // The SKU outer code is preferred; when it is empty, the product's
                                // outer code is shown instead.
                                string skucode = product.Skuoutercode;

                                if (string.IsNullOrEmpty(skucode))
                                {
                                    skucode = product.Outercode;
                                }

                                copyDr["itemSkuCode"] = skucode;
                                copyDr["amount"] = DataConvert.ToDecimal(product.Totalprice);

                                copyDr["shortTitle"] = product.Shorttitle;
                                copyDr["itemShortName"] = product.Shorttitle;

                                // These are left blank here and filled per copy by
                                // GetDeliveyPrintData.
                                copyDr["copy"] = "";
                                copyDr["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                                copyDr["memoBox"] = "";

                                // 物流费
                                copyDr["postFee"] = totalpostFee;
                                // 商城费用
                                copyDr["totalFee"] = totalmallprice;
                                // 实际支付总金额
                                copyDr["totalAmount"] = totalPayment;

                                // Postage, goods amount and total paid, set just above, are
                                // group-level totals and not per-order values.
                                copyDr["tradeTime"] = orderTemp.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                                copyDr["publish"] = product.Publish;

                                copyDr["pricing"] = DataConvert.ToDecimal(product.Pricing);
                                // Sum of Discountfee across all orders in the group, repeated on
                                // each row.
                                copyDr["prePrice"] = prepricetotal;
                                copyDr["servicePayment"] = servicePaymenttotal;
                                copyDr["invoiceName"] = orderTemp.Invoicename;
                                copyDr["invoiceRequest"] = orderTemp.Invoicerequirement;
                                copyDr["invoiceType"] = orderTemp.Buyerselectedinvoicecategory;
                                // The QR code setting is looked up under the qrcodeurl section,
                                // keyed by the order's shop id, with an empty default.
                                string qrcodeinfo = ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", orderTemp.Shopid.ToString(), "");
                                copyDr["qrCodePic"] = qrcodeinfo;
                                copyDr["itemOnlyName"] = product.Productname;

                                if (!string.IsNullOrEmpty(product.Photo) && product.Photo.IndexOf("https") == 0)
                                {
                                    copyDr["Photo"] = product.Photo.Replace("https", "http");
                                }
                                else
                                {
                                    copyDr["Photo"] = product.Photo;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each item's Onlinekey to its short name. Entries with empty keys are skipped, the
        /// first entry wins when a key repeats, and a null or empty list gives an empty map.
        /// </summary>
        private Dictionary<string, string> GetShortNameDic()
        {
            Dictionary<string, string> dictionaryShortName = new Dictionary<string, string>();
            IList<Bill_itemShortName> itemShortNameList = GetAllShortName();
            if (itemShortNameList == null || itemShortNameList.Count <= 0)
            {
                return dictionaryShortName;
            }

            foreach (var item in itemShortNameList)
            {
                string itemNick = item.Onlinekey;
                string shortName = item.Itemshortname;

                if (!string.IsNullOrEmpty(itemNick) &&
                    !dictionaryShortName.ContainsKey(itemNick))
                {
                    dictionaryShortName.Add(itemNick, shortName);
                }
            }

            return dictionaryShortName;
        }
        private IList<Bill_itemShortName> GetAllShortName()
        {
            return _ordersPrintDao.GetAllShortName();
        }
        #endregion

        #region 打印
        /// <summary>
        /// 使用模板，打印报表
        /// </summary>
        /// <param name="Report"></param>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // The template is resolved as the application directory plus the report folder plus
            // tempName plus ".grf". If that file does not exist, the method logs and returns
            // without printing.
            string fileName = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(fileName))
            {
                Report.LoadFromFile(fileName);
            }
            else
            {
                Log.WriteLog("发货单模版不成在");
                return;
            }

            Report.Printer.PrinterName = printName;

            #region 设置打印机(与grf模板保持一致)
            // The printer's paper size, name, orientation, dimensions and margins are copied from
            // the template's design values, so the output matches the layout the template was
            // designed with. Values are converted through their string form.
            Report.Printer.PaperSize = DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;//纸张放置方向
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString());
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString());
            Report.Printer.RightMargin = DataConvert.ToDouble(Report.DesignRightMargin.ToString());
            Report.Printer.TopMargin = DataConvert.ToDouble(Report.DesignTopMargin.ToString());
            Report.Printer.LeftMargin = DataConvert.ToDouble(Report.DesignLeftMargin.ToString());
            Report.Printer.BottomMargin = DataConvert.ToDouble(Report.DesignBottomMargin.ToString());
            #endregion

            // Prints straight to the named printer without showing a print dialog.
            Report.Print(false);
        }
        #endregion
        #region 预览
        /// <summary>
        /// Grid预览(根据模板)
        /// </summary>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            // Uses the same template lookup as Print. A missing file is logged and the preview is
            // not shown.
            string fileName = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(fileName))
            {
                Report.LoadFromFile(fileName);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // The viewer gets the report with its printer name already set from the parameter. Its
            // own printName is set to "deliverPrint", and ShowDialog blocks until the preview
            // window closes.
            View.ReportPrintViewer ReportPrintViewer = new View.ReportPrintViewer();
            ReportPrintViewer.printName = "deliverPrint";
            ReportPrintViewer.AttachReport(Report);
            ReportPrintViewer.ShowDialog();
        }
        #endregion
    }

}
