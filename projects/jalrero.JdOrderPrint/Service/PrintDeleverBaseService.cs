/*
 * Builds the row data for printing delivery slips and drives the Grid++ report that prints or
 * previews them. Orders arrive grouped under a delivery number. ReportFetchRecord passes them
 * through GetDeliveryPrintDt, which adds one row per product still eligible for printing to a
 * string-column DataTable, then repeats the whole table once per configured copy. Row building
 * reads products, sender addresses and item short names through the shared order-print dao. When
 * the JD cleartext setting is on, it first decrypts each order's phone numbers through the JD
 * order API, changing the order objects in place. Print and PrintView load a .grf template by name
 * before the report is used.
 */
using System;
using System.Collections.Generic;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using grproLib;
using System.IO;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.View;
using System.Data;
using System.Windows;
using BeltaRel;
using BeltaRel.domain.order;
using BeltaRel.request.order;
using BeltaRel.response.order;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace jalrero.JdOrderPrint.Service
{
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {
        /// <summary>
        /// Dao shared by every row-building step: it supplies each order's products, the sender
        /// address and the whole short-name table.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            this.RegisterDao(_ordersPrintDao);
        }

        /// <summary>
        /// Entry point that fills a report: it builds the full table, including every copy, and
        /// hands its DefaultView to GridReportUtil, so the report receives exactly the rows
        /// produced by GetDeliveryPrintDt.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable recordTab = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            GridReportUtil.FillRecordToReport(Report, recordTab.DefaultView);
        }

        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>
        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // The table is always created, so a null or empty dictionary still yields a table with
            // all columns and no rows, and the copy step then returns it empty.
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                foreach (string deliverNo in dicPrintNoAndOrderList.Keys)
                {
                    // Each key is one delivery slip; its order list must be non-empty, because
                    // AssDeliveryDataRow reads the first order's delivery number.
                    AssDeliveryDataRow(deliveryPrintDataDt, dicPrintNoAndOrderList[deliverNo]);
                }
            }

            // Copies are expanded only after every delivery group has been added, so each copy
            // holds all groups.
            return GetDeliveyPrintData(deliveryPrintDataDt);
        }

        private DataTable GetDeliveryPrintDatatable()
        {
            // Columns added by name only are string-typed in ADO.NET, so numbers and dates
            // assigned later are stored as text; rows are written and read by these exact names.
            return new DataTable()
            {
                Columns = { "rowNumber", "saleCheckCode", "title", "createTime", "customer", "buyerPhone", "buyerAddress", "receiverName", "buyerMemo", "ordernos",
                             "nums","price", "itemName","adjustFee", "saleName", "saleAccount", "shopName", "salePhone", "shipCompany", "logisticNo", "saleAddress", "saleMemo", "memo",
                              "itemSkuCode", "amount","copy","memoBox","postFee","totalFee","orderId","shortTitle","invoiceRequirement","buyerSelectedInvoiceCategory",
                             "invoiceTitle", "totalAmount","tradeTime","publish","payTime","pricing","prePrice","servicePayment","invoiceName","invoiceRequest",
                             "invoiceType","bmCodeAndNums","waitForNums","shippingType","sysName","outBoundDate","bfDeliGoodGlag","codTimeName",
                             "TAmount","isInvoce","invoiceInfo","invoiceContent","productNo","skuProperties","itemOnlyName","Photo","itemShortName","payaccounttype"
                                          }

            };
        }
        /// <summary>
        /// 对模板里数据控制是否显示第几联
        /// </summary>
        /// <param name="deliveryPrintData"></param>
        /// <returns></returns>
        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // The copy count comes from user config and defaults to 1; the first copy is always
            // produced, so a value of 0, a negative number or an unreadable setting still prints
            // one set, and values above 4 print only four.
            int printCopies = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Each copy starts from a fresh Copy of the unexpanded table, so the copy and memoBox
            // values written here never leak between copies.
            DataTable firstDt = deliveryPrintData.Copy();
            foreach (DataRow dr in firstDt.Rows)
            {
                dr["copy"] = 1;
                // The copy title is configurable per copy number, with a circled-number default
                // when no setting exists.
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }

            if (printCopies >= 2)
            {
                DataTable secondDt = deliveryPrintData.Copy();
                foreach (DataRow dr in secondDt.Rows)
                {
                    dr["copy"] = 2;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }

                // The table has no primary key, so Merge appends rows instead of matching them;
                // with 3 copies and 5 rows the result has 15 rows: five with copy 1, then copy 2,
                // then copy 3.
                firstDt.Merge(secondDt);
            }

            if (printCopies >= 3)
            {
                DataTable ThirdDt = deliveryPrintData.Copy();
                foreach (DataRow dr in ThirdDt.Rows)
                {
                    dr["copy"] = 3;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }

                firstDt.Merge(ThirdDt);
            }

            if (printCopies >= 4)
            {
                DataTable fourdDt = deliveryPrintData.Copy();
                foreach (DataRow dr in fourdDt.Rows)
                {
                    dr["copy"] = 4;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }

                firstDt.Merge(fourdDt);
            }

            return firstDt;
        }
        /// <summary>
        /// 分配订单数据到orderDatatble中
        /// </summary>
        /// <param name="deliveryPrintDataDt"></param>
        /// <param name="orderEntites"></param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {
            // All orders in the list share one delivery print number, so the first order's value
            // labels every row of this slip; an empty list throws here.
            string deliveryCode = orderEntites[0].Deliveryprintno;
            //发货单订单号
            string deliveryOrderCode = string.Empty;
            //发货单备注
            string deliveryMemo = string.Empty;
            //退单订单号
            string backUpOrderCode = string.Empty;
            //退单备注
            string backUpMemo = string.Empty;
            //订单应付金额合计
            decimal orderApyTotal = 0;
            //邮资合计
            decimal postTotal = 0;
            //发货单金额
            decimal deliverPay = 0;
            // The totals below cover the whole delivery group and are written unchanged onto every
            // product row, not per product.
            decimal discountFee = 0;
            decimal copySurFacesTotal = 0;
            foreach (Bill_order bItem in orderEntites)
            {
                // Order codes are collected with a trailing comma and trimmed after the loop, e.g.
                // A1 and A2 become "A1,A2".
                deliveryOrderCode += bItem.Ordercode + ",";

                //有相同的发货单号
                if (!string.IsNullOrEmpty(bItem.Buyermessage))
                {
                    // With several orders each buyer message is prefixed by its order code so the
                    // combined memo shows which order it came from; a single order keeps the bare
                    // message.
                    if (orderEntites.Count > 1)
                    {
                        deliveryMemo += bItem.Ordercode + ":" + bItem.Buyermessage + ",";
                    }
                    else
                    {
                        deliveryMemo = bItem.Buyermessage;
                    }
                }

                if (!string.IsNullOrEmpty(bItem.Orderremark))
                {

                    if (orderEntites.Count > 1)
                    {
                        // Seller remarks follow the same rule as buyer messages, giving
                        // "code:remark" pairs only when the group has more than one order.
                        backUpMemo += bItem.Ordercode + ":" + bItem.Orderremark + ",";
                    }
                    else
                    {
                        backUpMemo = bItem.Orderremark;
                    }
                }

                // DataConvert turns each value into a decimal before summing, so orders with
                // missing amounts still add up.
                orderApyTotal += DataConvert.ToDecimal(bItem.Payment);
                postTotal += DataConvert.ToDecimal(bItem.Postfee);
                copySurFacesTotal += DataConvert.ToDecimal(bItem.Servicepayment);
                discountFee += DataConvert.ToDecimal(bItem.Discountfee);
            }
            // Goods amount is the paid total minus postage; for payments 100 and 50 with postage
            // 10 and 5 this gives 150 - 15 = 135.
            deliverPay = orderApyTotal - postTotal;
            // Trimming removes spaces and commas from both ends, so a message that itself ends in
            // a comma also loses it.
            deliveryOrderCode = deliveryOrderCode.Trim(new char[] { ' ', ',' });
            deliveryMemo = deliveryMemo.Trim(new char[] { ' ', ',' });
            backUpMemo = backUpMemo.Trim(new char[] { ' ', ',' });

            // The short-name lookup is rebuilt from the dao for each delivery group, not cached
            // across calls.
            Dictionary<string, string> shortNameDic = GetShortNameDic();

            // The row counter is local to this group, so rowNumber restarts at 1 on every delivery
            // slip but runs on across the orders within it.
            int rowSize = 0;
            foreach (Bill_order order in orderEntites)
            {
                string errorMsg = string.Empty;

                // Decryption must come before the rows are built, because it writes the real phone
                // numbers into the order that buyerPhone reads below; its result and error text
                // are not used here, so a failed decryption prints whatever values the order
                // already held.
                if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "JD", "DeliveryCleartext", "")))
                {
                    GetOneOrderDecrypt(order, ref errorMsg);
                }

                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                string systemName = shop.Sysid.ToString();

                IList<Bill_orderProduct> productList = _ordersPrintDao.GetBillOrderProducts(order.Id);
                // An order whose product list comes back null adds no rows, but its totals and
                // codes are still part of the group fields above.
                if (productList == null)
                {
                    continue;
                }

                Bill_deliveryAddress deliveryAddress = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);

                foreach (Bill_orderProduct orderPro in productList)
                {
                    //退款退货成功过的商品跳过
                    if (orderPro.Refundstate >= 0 && orderPro.Refundstate != 5)
                    {
                        continue;
                    }

                    rowSize++;
                    DataRow dataRow = deliveryPrintDataDt.Rows.Add();
                    dataRow["rowNumber"] = rowSize;
                    // orderId is left blank and the joined codes of the whole group go into
                    // ordernos.
                    dataRow["orderId"] = "";
                    dataRow["saleCheckCode"] = deliveryCode;
                    dataRow["title"] = "发货单";
                    dataRow["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    dataRow["customer"] = order.Buyernick;      //客户用户名
                    dataRow["buyerPhone"] = order.Receivermobile + "  " + order.Receiverphone;  //客户电话
                    // The district is prefixed only when the street address does not already
                    // contain it, so the district is never printed twice; a null district becomes
                    // an empty string, which every string contains, so the street address is then
                    // used alone.
                    if (order.Receiverstreetaddress.Contains(order.Receiverdistrict ?? string.Empty))
                    {
                        dataRow["buyerAddress"] = order.Receiverstreetaddress;
                    }
                    else
                    {
                        dataRow["buyerAddress"] = order.Receiverdistrict + order.Receiverstreetaddress;
                    }
                    dataRow["receiverName"] = order.Receivername;   //客户收货名称
                    dataRow["buyerMemo"] = deliveryMemo;            //客户留言
                    dataRow["ordernos"] = deliveryOrderCode;
                    dataRow["payTime"] = order.Paytime;
                    // Without a sender address record the seller fields are set to empty strings
                    // rather than left null.
                    if (deliveryAddress != null)
                    {
                        dataRow["saleName"] = deliveryAddress.Contact;
                        dataRow["salePhone"] = deliveryAddress.Mobile + " " + deliveryAddress.Telephone;                   //销售部门电话
                        dataRow["saleAddress"] = deliveryAddress.Province.Trim() + deliveryAddress.City.Trim() + deliveryAddress.District.Trim() + " " + deliveryAddress.Streetaddress; //销售部门地址  
                    } else
                    {
                        dataRow["saleName"] = string.Empty;
                        dataRow["salePhone"] = string.Empty;
                        dataRow["saleAddress"] = string.Empty;
                    }
                    dataRow["saleAccount"] = shop.Username;                         //销售部门人员
                    dataRow["shopName"] = shop.Name;
                    dataRow["shipCompany"] = order.Logisticscompany;                //配送
                    dataRow["logisticNo"] = order.Logisticsno;                     //配送单号
                    dataRow["saleMemo"] = backUpMemo;                               //备注
                    dataRow["outBoundDate"] = order.OutBoundDate;                   //承诺时间
                    // DataConvert.ToBoolean decides the flag, which is then printed as a yes or no
                    // word.
                    if (DataConvert.ToBoolean(order.BfDeliGoodGlag))//指定日期
                    {
                        dataRow["bfDeliGoodGlag"] = "是";
                    }
                    else
                    {
                        dataRow["bfDeliGoodGlag"] = "否";
                    }
                    dataRow["codTimeName"] = order.DeliveryType;//配送时间方式


                    // TAmount and totalAmount both carry the group payment total, not the product
                    // amount.
                    dataRow["TAmount"] = orderApyTotal;
                    dataRow["isInvoce"] = order.Invoicerequirement;
                    dataRow["invoiceInfo"] = order.Buyerselectedinvoicecategory;
                    dataRow["invoiceContent"] = order.Invoiceinformation;

                    dataRow["adjustFee"] = orderPro.Adjustfee;  //商品优惠
                    dataRow["nums"] = orderPro.Nums;            //商品数量
                    dataRow["price"] = orderPro.Price;          //商品单价

                    dataRow["itemName"] = orderPro.Productname; //商品名称
                    dataRow["amount"] = DataConvert.ToDecimal(orderPro.Totalprice);  //商品金额

                    // productNo prefers the product's outer code and falls back to the SKU outer
                    // code; itemSkuCode below prefers the opposite order.
                    if (!string.IsNullOrEmpty(orderPro.Outercode))
                    {
                        dataRow["productNo"] = orderPro.Outercode;
                    }
                    else
                    {
                        dataRow["productNo"] = orderPro.Skuoutercode;
                    }
                    if (!string.IsNullOrEmpty(orderPro.Skuoutercode))
                    {
                        dataRow["itemSkuCode"] = orderPro.Skuoutercode;
                    }
                    else
                    {
                        dataRow["itemSkuCode"] = orderPro.Outercode;
                    }
                    dataRow["skuProperties"] = orderPro.Productsellproperty;
                    dataRow["invoiceRequirement"] = order.Invoicerequirement;
                    dataRow["buyerSelectedInvoiceCategory"] = order.Buyerselectedinvoicecategory;
                    dataRow["invoiceTitle"] = order.Invoicename;
                    // Short names are keyed by product online key followed by SKU online key, the
                    // same concatenation used to build the dictionary; with no match the field is
                    // an empty string.
                    if (shortNameDic.ContainsKey(orderPro.Productonlinekey + orderPro.Skuonlinekey))
                    {
                        dataRow["shortTitle"] = shortNameDic[orderPro.Productonlinekey + orderPro.Skuonlinekey];
                    }
                    else
                    {
                        dataRow["shortTitle"] = "";
                    }
                    if (shortNameDic.ContainsKey(orderPro.Productonlinekey + orderPro.Skuonlinekey))
                    {
                        dataRow["itemShortName"] = shortNameDic[orderPro.Productonlinekey + orderPro.Skuonlinekey];
                    }
                    else
                    {
                        dataRow["itemShortName"] = "";
                    }
                    // copy and memoBox stay blank here; GetDeliveyPrintData fills them on each
                    // copy of the table.
                    dataRow["copy"] = "";
                    // The same configured memo text is written to every row.
                    dataRow["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                    dataRow["memoBox"] = "";
                    dataRow["postFee"] = postTotal;     //邮费               
                    dataRow["totalFee"] = deliverPay;   //订单货款
                    dataRow["totalAmount"] = orderApyTotal;
                    dataRow["tradeTime"] = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    dataRow["prePrice"] = order.OtherCouponPrice;
                    dataRow["servicePayment"] = copySurFacesTotal;
                    dataRow["invoiceName"] = order.Invoicename;
                    dataRow["invoiceRequest"] = order.Invoicerequirement;
                    dataRow["invoiceType"] = order.Buyerselectedinvoicecategory;

                    dataRow["itemOnlyName"] = orderPro.Productname;
                    dataRow["Photo"] = orderPro.Photo;

                    dataRow["payaccounttype"] = order.Payacounttype;
                }
            }
        }
        /// <summary>
        /// 获取所有商品简称
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetShortNameDic()
        {
            Dictionary<string, string> dicShortName = new Dictionary<string, string>();
            IList<Bill_itemShortName> dbShortNameList = GetAllShortName();
            // A null or empty short-name list yields an empty dictionary, so every lookup misses
            // and short-name fields print blank.
            if (dbShortNameList == null || dbShortNameList.Count <= 0)
            {
                return dicShortName;
            }
            foreach (Bill_itemShortName shortName in dbShortNameList)
            {
                string onlineKey = shortName.Onlinekey;
                string itemShortName = shortName.Itemshortname;

                // The key is online key plus SKU id; keys that end up empty are skipped, and on
                // duplicates the first record wins, because Add would throw on a repeated key.
                if (!string.IsNullOrEmpty((onlineKey + shortName.SkuId)) && !dicShortName.ContainsKey((onlineKey + shortName.SkuId)))
                {
                    dicShortName.Add((onlineKey + shortName.SkuId), itemShortName);
                }
            }

            return dicShortName;
        }

        /// <summary>
        /// 获得所有商品编码
        /// </summary>
        /// <returns></returns>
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
            // Templates are resolved as <app directory>Tool\ORDERCOMMON\Report\<tempName>.grf.
            string fileGrfName = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(fileGrfName))
            {
                Report.LoadFromFile(fileGrfName);
            }
            else
            {
                // A missing template only writes a log line and returns, so nothing prints and the
                // caller is not told.
                Log.WriteLog("发货单模版不成在");
                return;
            }
            // Paper size, orientation, dimensions and margins are copied from the template's
            // design settings onto the printer, so the output matches the layout rather than the
            // printer's own defaults.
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
            // All printer settings have to be in place before this call.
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
            string fileGrfName = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(fileGrfName))
            {
                Report.LoadFromFile(fileGrfName);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            // Preview sets only the printer name; unlike Print, the paper and margin settings are
            // not copied from the design values.
            Report.Printer.PrinterName = printName;

            ReportPrintViewer previewForm = new ReportPrintViewer();
            // The viewer is given a fixed name, and ShowDialog blocks until the preview window
            // closes.
            previewForm.printName = "deliverPrint";
            previewForm.AttachReport(Report);
            previewForm.ShowDialog();
        }

        /// <summary>
        /// 解密某订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public bool GetOneOrderDecrypt(Bill_order order, ref string ErrorMsg)
        {
            // The order is wrapped in a one-item list; the list call changes the order object
            // itself, so the caller sees the decrypted phone numbers on the same instance.
            IList<Bill_order> orderList = new List<Bill_order>() { order };
            ErrorMsg = string.Empty;
            return GetOrderListDecrypt(ref orderList, ref ErrorMsg);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public bool GetOrderListDecrypt(ref IList<Bill_order> orderList, ref string ErrorMsg)
        {
            // Returns true when nothing needs decrypting or the API call succeeds; on failure
            // ErrorMsg carries the API message where there is one.
            ErrorMsg = string.Empty;
            int shopId = 0;
            bool isSuccess = false;
            try
            {
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }

                // The whole request is sent under the first order's shop id, so every order in the
                // list is expected to belong to that shop.
                shopId = orderList[0].Shopid;
                List<long> orderIdList = new List<long>();
                for (int i = 0; i < orderList.Count; i++)
                {
                    // An order is sent for decryption when either masked phone field is present;
                    // its code is converted to a long for the request, and orders without masked
                    // values are marked as already decrypted.
                    if (!string.IsNullOrEmpty(orderList[i].DesenMobile) || !string.IsNullOrEmpty(orderList[i].DesenTelephone))
                    {
                        orderList[i].IsDecrypt = false;
                        orderIdList.Add(DataConvert.ToLong(orderList[i].Ordercode));
                    }
                    else
                    {
                        orderList[i].IsDecrypt = true;
                    }
                }

                // Nothing to decrypt means no API call, and the result is success.
                if (orderIdList.Count <= 0)
                {
                    ErrorMsg = string.Empty;
                    foreach (Bill_order order in orderList)
                    {
                        order.IsDecrypt = true;
                    }
                    return true;
                }
                OrderGetMobileListRequest request = new OrderGetMobileListRequest();
                request.appName = SysHelper.appName;
                request.orderId = orderIdList.ToArray();
                OrderGetMobileListResponse orderMobileResp = ToolServer.JD.Order.OrderGetMobileList(request, shopId);
                // A null response, a transport error or a non-"0" error code fails without
                // changing any order.
                if ((orderMobileResp == null) || (orderMobileResp.IsError) || (orderMobileResp.ErrCode != "0"))
                {
                    if (orderMobileResp != null)
                    {
                        ErrorMsg = orderMobileResp.ErrMsg;
                    }
                    return false;
                }
                // A business code other than 200 is logged and returned as failure; code 409
                // replaces the server message with a fixed message meaning the decryption quota is
                // used up.
                if (orderMobileResp.result.code != 200)
                {
                    ErrorMsg = orderMobileResp.result.message;
                    Log.WriteLog(orderMobileResp.result.message);
                    if (orderMobileResp.result.code == 409)
                    {
                        ErrorMsg = "解密次数已用完";
                    }
                    return false;
                }
                // Success is set before the results are mapped, so an exception while mapping is
                // logged and the method still returns true.
                isSuccess = true;
                Dictionary<string, GetMobileListOrderSensitiveModel> ordSenDic = orderMobileResp.result.data;

                // Response entries are matched to orders by comparing the key string with
                // Ordercode; an entry with no matching order, or a null entry, leaves that order's
                // IsDecrypt false and its phones unchanged.
                foreach (string ordCode in ordSenDic.Keys)
                {
                    foreach (Bill_order order in orderList)
                    {
                        if (order.Ordercode == ordCode)
                        {
                            GetMobileListOrderSensitiveModel ordSen = ordSenDic[ordCode];
                            if (ordSen != null)
                            {
                                order.IsDecrypt = true;
                                // The customer phone goes into Receiverphone and the consignee
                                // mobile into Receivermobile, overwriting the masked values in
                                // place.
                                order.Receiverphone = ordSen.customerPhone;
                                order.Receivermobile = ordSen.consMobilePhone;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is only logged, so it never reaches the caller.
                Log.WriteLog("收件人信息解密报错，原因：" + ex);
            }

            return isSuccess;
        }

        #region GetBlockList
        /// <summary>
        /// 取列表数据块
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">待分析与切割成块的数据</param>
        /// <param name="blockSize">块大小最小为20</param>
        /// <returns></returns>
        private IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Block sizes below 20 are raised to 20.
            blockSize = blockSize < 20 ? 20 : blockSize;
            //小于块尺寸时，不需要切块，直接返回
            if (blockSize >= list.Count)
            {
                // When the list fits in one block, the same list instance is returned inside a
                // one-element list, not a copy.
                return new List<IList<T>> { list };
            }

            IList<IList<T>> bigList = new List<IList<T>>();
            IList<T> currentList = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                currentList.Add(list[i]);

                // A block closes after every blockSize items; with 45 items and size 20 the blocks
                // hold 20, 20 and 5.
                if ((i + 1) % blockSize == 0 && i > 0)
                {
                    //已经到了指定区间，切换块，检查是否有数据然后添加到大对象中
                    if (currentList.Count > 0)
                    {
                        bigList.Add(currentList);
                    }

                    //切换数据
                    currentList = new List<T>();
                }

                //总数已经结束对比，但是内部有数据，添加到大对象中
                if (i == (list.Count - 1) && currentList.Count > 0)
                {
                    // The final partial block is added on the last index; when the count is an
                    // exact multiple, e.g. 40 items, the block just started is empty and is not
                    // added, giving two blocks.
                    bigList.Add(currentList);
                }
            }

            return bigList;
        }
        #endregion
    }
}
