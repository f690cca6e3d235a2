// PrintDeleverBaseService: no part of this tool holds it; written after the Taobao order tool's PrintDeleverBaseService (projects/jalrero.OrderPrint/Service/PrintDeleverBaseService.cs), in this tool's namespace.
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.Service;
using jalrero.AliC2MOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using grproLib;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Response;
using Top.Api.Request;
using jalrero.AliC2MOrderPrint.Common;

namespace jalrero.AliC2MOrderPrint.Service
{
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {
        private IOrdersPrintDao _ordersPrintDao;
        public PrintDeleverBaseService(jalrero.AliC2MOrderPrint.IDao.IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;

            this.RegisterDao(_ordersPrintDao);

        }

        #region 打印发货单
        /// <summary>
        /// Builds all rows for the given print groups, including the copies, and hands them to the
        /// report as its record source.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintDataDt = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            GridReportUtil.FillRecordToReport(Report, deliveryPrintDataDt.DefaultView);
        }
        #endregion
        /// <summary>
        /// 获取打印的发货单数据
        /// </summary>
        /// <returns></returns>
        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintData = GetDeliveryPrintDatatable();


            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // Every print number in the dictionary adds its own set of rows. A null or empty
                // dictionary still yields the copy table, with no rows.
                foreach (var item in dicPrintNoAndOrderList.Keys)
                {
                    AssDeliveryDataRow(deliveryPrintData, dicPrintNoAndOrderList[item]);
                }
            }
            return GetDeliveyPrintData(deliveryPrintData);
        }
        private DataTable GetDeliveryPrintDatatable()
        {
            // Column names must match the field names used in the report template. All columns are
            // untyped except the QR code picture, which is given the string type explicitly.
            DataTable deliveryPrintData = new DataTable()
            {
                Columns = { "rowNumber","saleCheckCode", "title", "createTime", "customer", "buyerPhone", "buyerAddress", "receiverName","buyerMemo",
                        "ordernos", "nums", "price", "itemName", "adjustFee", "saleName", "saleAccount", "shopName", "salePhone", "shipCompany",
                        "logisticNo", "saleAddress", "saleMemo", "memo", "itemSkuCode", "amount", "copy", "memoBox", "postFee", "totalFee",
                        "orderId", "shortTitle", "invoiceRequirement", "buyerSelectedInvoiceCategory", "invoiceTitle","totalAmount","tradeTime",
                        "publish", "payTime", "pricing", "prePrice", "servicePayment", "invoiceName", "invoiceRequest","invoiceType","bmCodeAndNums",
                        "waitForNums","shippingType","sysName",{ "qrCodePic",  Type.GetType("System.String") },"skuProperties","payAcountType","payment","itemOnlyName","Photo","itemShortName"}
            };
            return deliveryPrintData;
        }
        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // Values below 2, including a failed parse, give one copy. Values above 4 give four
            // copies.
            int PrintCopies = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Each copy is a full duplicate of the original rows. Only the copy number and the
            // memo-box title differ. Merging appends them, so N copies give N times the row count,
            // grouped copy by copy.
            DataTable printCopyTable = deliveryPrintData.Copy();
            foreach (DataRow item in printCopyTable.Rows)
            {
                item["copy"] = 1;//第一联
                item["memoBox"] = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }

            if (PrintCopies >= 2)
            {
                DataTable secondData = deliveryPrintData.Copy();
                foreach (DataRow item in secondData.Rows)
                {
                    item["copy"] = 2;//第二联
                    item["memoBox"] = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                printCopyTable.Merge(secondData);
            }

            if (PrintCopies >= 3)
            {
                DataTable dataRow = deliveryPrintData.Copy();
                foreach (DataRow item in dataRow.Rows)
                {
                    item["copy"] = 3;//第三联
                    item["memoBox"] = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                printCopyTable.Merge(dataRow);
            }
            if (PrintCopies >= 4)
            {
                DataTable dataRow = deliveryPrintData.Copy();
                foreach (DataRow item in dataRow.Rows)
                {
                    item["copy"] = 4;//第四联
                    item["memoBox"] = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                printCopyTable.Merge(dataRow);
            }

            return printCopyTable;
        }
        /// <summary>
        /// 组装发货单对应的订单数据
        /// </summary>
        /// <param name="deliveryPrintDataDt"></param>
        /// <param name="orderEntites"></param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            // The group's print number is taken from its first order, so the list must not be
            // empty.
            string deliveryPrintNo = orderEntites[0].Deliveryprintno;
            string ordercode = string.Empty;
            string buyermessage = string.Empty;
            string orderRemark = string.Empty;
            decimal payment = 0;
            decimal totalFee = 0;
            decimal postfee = 0;
            decimal prePrice = 0;
            decimal servicePayment=0;

            foreach (var item in orderEntites)
            {
                // Order codes are joined with commas and the trailing comma is trimmed later. For
                // example, A1 and A2 become "A1,A2".
                ordercode = ordercode + item.Ordercode + ",";
                if (!string.IsNullOrEmpty(item.Buyermessage))
                {
                    // With several orders in the group, each buyer message is prefixed with its
                    // order code, as in "A1:msg,A2:msg". A single order shows the bare message.
                    // Order remarks below follow the same rule.
                    if (orderEntites.Count > 1)
                    {
                        buyermessage = buyermessage + item.Ordercode + ":" + item.Buyermessage + ",";
                    }
                    else
                    {
                        buyermessage = item.Buyermessage;
                    }
                }
                if (!string.IsNullOrEmpty(item.Orderremark))
                {
                    if (orderEntites.Count > 1)
                    {
                        orderRemark = orderRemark + item.Ordercode + ":" + item.Orderremark + ",";
                    }
                    else
                    {
                        orderRemark = item.Orderremark;
                    }
                }
                payment += DataConvert.ToDecimal(item.Payment);
                postfee += DataConvert.ToDecimal(item.Postfee);
                servicePayment += DataConvert.ToDecimal(item.Servicepayment);
                prePrice += DataConvert.ToDecimal(item.Discountfee);
            }

            // Goods total is the summed payment of every order in the group minus the summed
            // postage. For example, payments of 100 and 50 with postage of 10 and 0 give 150 - 10
            // = 140.
            totalFee = payment - postfee;

            ordercode = ordercode.Trim(new char[] { ' ', ',' });
            buyermessage = buyermessage.Trim(new char[] { ' ', ',' });
            orderRemark = orderRemark.Trim(new char[] { ' ', ',' });
            int orderRowCount = 0;
            foreach (var item in orderEntites)
            {
                string ErrorMsg = string.Empty;

                // When the clear-text setting is on, each order is decrypted right before its rows
                // are filled. Buyer phone, name and address therefore show the revealed values.
                // Any failure text lands in ErrorMsg and is not checked here, so the slip still
                // prints with masked data.
                if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Taobao", "DeliveryCleartext", "")))
                {
                    GetOneOrderDecrypt(item, "1006", ref ErrorMsg);
                }

                // The shop lookup and the receiver data used below reflect any decryption done
                // just above.
                Sys_shop shopInfo = ToolServer.ShopData.GetShopById(item.Shopid);

                int sysId = shopInfo.Sysid;
                IList<Bill_orderProduct> orderProductEntities = null;
                // An order with no product list adds no rows. Its print group may then have no
                // lines for that order.
                orderProductEntities = _ordersPrintDao.GetBillOrderProducts(item.Id);


                if (orderProductEntities != null)
                {
                    // The sender address is read once per order and shared by all its item rows.
                    // When it is missing, the seller fields are blanked.
                    var sendAddress = _ordersPrintDao.GetDeliveryAddress(item.Deliveryaddressid);
                    foreach (var itemProduct in orderProductEntities)
                    {
                        // Only items whose refund state is negative or exactly 5 get a row. Items
                        // with any other refund state are left off the slip.
                        if (itemProduct.Refundstate < 0 || itemProduct.Refundstate == 5)
                        {
                            // An item is skipped only when the order state is 1 and the item's
                            // product state is 4 together. Either condition alone still prints the
                            // row.
                            if (item.State != 1 || itemProduct.Productstate != 4)
                            {
                                orderRowCount++;
                                DataRow deliveryPrintDataRow = deliveryPrintDataDt.Rows.Add();
                                // Row numbers restart at 1 for each print group and count only
                                // rows that were actually added. Skipped items leave no gap in the
                                // numbering.
                                deliveryPrintDataRow["rowNumber"] = orderRowCount;
                                deliveryPrintDataRow["orderId"] = "";
                                deliveryPrintDataRow["saleCheckCode"] = deliveryPrintNo;
                                deliveryPrintDataRow["title"] = "发货单";
                                deliveryPrintDataRow["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                deliveryPrintDataRow["customer"] = item.Buyernick;
                                deliveryPrintDataRow["buyerPhone"] = item.Receivermobile + "  " + item.Receiverphone;
                                deliveryPrintDataRow["buyerAddress"] = item.Receiverdistrict + " " + item.Receiverstreetaddress;
                                deliveryPrintDataRow["receiverName"] = item.Receivername;
                                deliveryPrintDataRow["buyerMemo"] = buyermessage;
                                deliveryPrintDataRow["ordernos"] = ordercode;
                                deliveryPrintDataRow["payTime"] = item.Paytime;
                                deliveryPrintDataRow["payAcountType"] = PayTypeGetter.GetOrderStateNameByValue(item.Payacounttype);
                                deliveryPrintDataRow["payment"] = item.Payment;
                                if (sendAddress != null)
                                {
                                    deliveryPrintDataRow["saleName"] = sendAddress.Contact;
                                    deliveryPrintDataRow["salePhone"] = sendAddress.Mobile + " " + sendAddress.Telephone;
                                    // Province, city and district are trimmed and run together,
                                    // followed by a space and the street.
                                    deliveryPrintDataRow["saleAddress"] = sendAddress.Province.Trim() + sendAddress.City.Trim() + sendAddress.District.Trim() + " " + sendAddress.Streetaddress;
                                }
                                else
                                {
                                    deliveryPrintDataRow["saleName"] = string.Empty;
                                    deliveryPrintDataRow["salePhone"] = string.Empty;
                                    deliveryPrintDataRow["saleAddress"] = string.Empty;
                                }
                                deliveryPrintDataRow["saleAccount"] = shopInfo.Username;
                                deliveryPrintDataRow["shopName"] = shopInfo.Name;
                                deliveryPrintDataRow["shipCompany"] = item.Logisticscompany;
                                deliveryPrintDataRow["logisticNo"] = item.Logisticsno;
                                deliveryPrintDataRow["saleMemo"] = orderRemark;
                                deliveryPrintDataRow["nums"] = itemProduct.Nums;
                                deliveryPrintDataRow["price"] = itemProduct.Price;
                                deliveryPrintDataRow["skuProperties"] = itemProduct.Productsellproperty;
                                // The item name gets the SKU properties in brackets only when
                                // there are any. The short title always gets the brackets, even
                                // when they are empty.
                                if (string.IsNullOrEmpty(itemProduct.Productsellproperty))
                                {
                                    deliveryPrintDataRow["itemName"] = itemProduct.Productname;
                                }
                                else
                                {
                                    deliveryPrintDataRow["itemName"] = itemProduct.Productname + "(" + itemProduct.Productsellproperty + ")";
                                }
                                deliveryPrintDataRow["invoiceRequirement"] = item.Invoicerequirement;
                                deliveryPrintDataRow["buyerSelectedInvoiceCategory"] = item.Buyerselectedinvoicecategory;
                                deliveryPrintDataRow["invoiceTitle"] = item.Invoicename;
                                deliveryPrintDataRow["adjustFee"] = itemProduct.Adjustfee;
                                string itemSkuCode = itemProduct.Skuoutercode;
                                // The SKU's outer code is preferred, and the product's outer code
                                // is the fallback.
                                if (string.IsNullOrEmpty(itemSkuCode))
                                {
                                    itemSkuCode = itemProduct.Outercode;
                                }
                                deliveryPrintDataRow["itemSkuCode"] = itemSkuCode;
                                deliveryPrintDataRow["amount"] = DataConvert.ToDecimal(itemProduct.Totalprice);
                                deliveryPrintDataRow["shortTitle"] = itemProduct.Shorttitle + "(" + itemProduct.Productsellproperty + ")";
                                deliveryPrintDataRow["itemShortName"] = itemProduct.Shorttitle;
                                // Copy and memo box are left blank here. They are filled per copy
                                // when the copies are built.
                                deliveryPrintDataRow["copy"] = "";
                                deliveryPrintDataRow["memo"] = ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                                deliveryPrintDataRow["memoBox"] = "";

                                // Postage, goods total, amount paid, discount and service fee are
                                // group totals. They are repeated on every item row of the group
                                // rather than split per item.
                                deliveryPrintDataRow["postFee"] = postfee;
                                deliveryPrintDataRow["totalFee"] = totalFee;

                                deliveryPrintDataRow["totalAmount"] = payment;
                                deliveryPrintDataRow["tradeTime"] = item.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                                deliveryPrintDataRow["publish"] = itemProduct.Publish;
                                deliveryPrintDataRow["pricing"] = DataConvert.ToDecimal(itemProduct.Pricing);
                                deliveryPrintDataRow["prePrice"] = prePrice;
                                deliveryPrintDataRow["servicePayment"] = servicePayment;
                                deliveryPrintDataRow["invoiceName"] = item.Invoicename;
                                deliveryPrintDataRow["invoiceRequest"] = item.Invoicerequirement;
                                deliveryPrintDataRow["invoiceType"] = item.Buyerselectedinvoicecategory;
                                // The QR code image path is configured per shop id.
                                string imagepath = ConfigData.GetUserConfig("AppConfig", "qrcodeurl", item.Shopid.ToString(), "");
                                deliveryPrintDataRow["qrCodePic"] = imagepath;
                                deliveryPrintDataRow["itemOnlyName"] = itemProduct.Productname;
                                // A link that starts with https is rewritten to http before it
                                // reaches the report.
                                if (itemProduct.Photo.IndexOf("https") == 0)
                                {
                                    deliveryPrintDataRow["Photo"] = (itemProduct.Photo).Replace("https", "http");
                                }
                                else
                                {
                                    deliveryPrintDataRow["Photo"] = (itemProduct.Photo);
                                }

                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Wraps one order in a list so the batch decryption can run on it. The order's receiver
        /// fields are updated in place.
        /// </summary>
        public bool GetOneOrderDecrypt(Bill_order order, string scene, ref string ErrorMsg)
        {
            IList<Bill_order> orderList = new List<Bill_order>()
            {
                order
            };
            ErrorMsg = string.Empty;
            // Only the list is passed by ref. The order object itself is the one that gets
            // changed.
            return GetOrderListDecrypt(ref orderList, scene, ref ErrorMsg);
        }
        /// <summary>
        /// 获取订单部分解密数据
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private bool GetOrderListDecrypt(ref IList<Bill_order> order, string scene, ref string ErrorMsg)
        {
            bool isUpdateAddress = false;
            int shopId = 0;
            ErrorMsg = string.Empty;
            #region 版本更新，更改买家地址信息
            TopOaidDecryptRequest req = new TopOaidDecryptRequest();
            var recivers = new List<TopOaidDecryptRequest.ReceiverQueryDomain>();
            foreach (var item in order)
            {
                if (string.IsNullOrEmpty(item.OAID) == false)
                {
                    // Decryption is only asked for when the order has an OAID and at least one
                    // receiver field holds a '*' mask. Orders without an OAID are marked decrypted
                    // as they are.
                    if (item.Receivername.Contains("*") || item.Receiverphone.Contains("*") || item.Receivermobile.Contains("*") ||
                        item.Receiverstreetaddress.Contains("*"))
                    {
                        // Orders sharing one OAID go into the request only once. The response is
                        // later matched back to every order carrying that OAID.
                        if (recivers.Find(a => a.Oaid == item.OAID) == null)
                        {
                            recivers.Add(new TopOaidDecryptRequest.ReceiverQueryDomain()
                            {
                                Oaid = item.OAID,
                                Tid = item.Ordercode,
                                Scene = scene
                            });
                        }
                        item.IsDecrypt = false;
                    }
                    else
                    {
                        item.IsDecrypt = true;
                    }
                }
                else
                {
                    item.IsDecrypt = true;
                }
                // The whole batch is sent under the shop of the last order in the list. The list
                // is expected to come from a single shop.
                shopId = item.Shopid;
            }
            req.QueryList_ = recivers;
            // With nothing masked, no service call is made and the method reports success.
            if (recivers.Count <= 0)
            {
                return true;
            }
            else
            {
                // The returned flag is true only when the service answered with at least one
                // receiver. An error or an empty answer leaves the masked fields unchanged and
                // returns false.
                var rep = ToolServer.Taobao.Trade.TopOaidDecrypt(req, shopId);
                if (rep != null && rep.IsError == false && rep.ReceiverList != null && rep.ReceiverList.Count > 0)
                {
                    isUpdateAddress = true;
                    foreach (var item in order)
                    {
                        foreach (var one in rep.ReceiverList)
                        {
                            if (!string.IsNullOrEmpty(item.OAID) && item.OAID == one.Oaid)
                            {
                                item.IsDecrypt = true;
                                item.Receivername = one.Name;
                                item.Receiverphone = one.Phone;
                                item.Receivermobile = one.Mobile;
                                // The street address becomes town plus address detail as returned,
                                // with no separator added.
                                item.Receiverstreetaddress = one.Town + one.AddressDetail;
                            }
                        }
                    }
                }
                else if (rep != null)
                {
                    Log.WriteLog(rep.SubErrMsg);
                    // A quota error is turned into a readable message that tells the seller how to
                    // get a higher limit. Any other error text is passed through unchanged.
                    if (rep.SubErrMsg != null && rep.SubErrMsg.Contains("解密超过额度"))
                    {
                        ErrorMsg = "解密超过额度，请商家用主账号登录申请提额：https://myseller.taobao.com/home.htm/merchant-intimity-console";
                    }
                    else
                    {
                        ErrorMsg = rep.SubErrMsg;
                    }
                }
            }
            #endregion
            return isUpdateAddress;
        }

        public void Print(GridppReport Report, string printName, string tempName)
        {
            // The template is looked up by name under the app folder. A missing file is logged and
            // printing stops.
            string repPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (System.IO.File.Exists(repPath))
            {
                Report.LoadFromFile(repPath);
            }
            else
            {
                Log.WriteLog("发货单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // Printer paper size, orientation and margins are copied from the template's design
            // values, so the output matches the layout it was designed with.
            Report.Printer.PaperSize = DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString());//纸张长度
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString());//纸张宽度
            Report.Printer.RightMargin = DataConvert.ToDouble(Report.DesignRightMargin.ToString());//右边距
            Report.Printer.TopMargin = DataConvert.ToDouble(Report.DesignTopMargin.ToString());//上边距
            Report.Printer.LeftMargin = DataConvert.ToDouble(Report.DesignLeftMargin.ToString());//左边距
            Report.Printer.BottomMargin = DataConvert.ToDouble(Report.DesignBottomMargin.ToString());//下边距
            // The argument false prints straight away, without showing a printer dialog.
            Report.Print(false);
        }
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            string repPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (System.IO.File.Exists(repPath))
            {
                Report.LoadFromFile(repPath);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;
            ReportPrintViewer viewer = new ReportPrintViewer();
            // The viewer is given a fixed name that is separate from the chosen printer name.
            viewer.printName = "deliverPrint";
            viewer.AttachReport(Report);
            viewer.ShowDialog();
        }
    }
}
