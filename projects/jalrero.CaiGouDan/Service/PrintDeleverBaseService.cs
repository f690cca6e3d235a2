/*
 * Turns groups of orders, keyed by delivery print number, into the row data of a delivery-note
 * report, and prints that report through the Grid++ report library. ReportFetchRecord drives the
 * data path: GetDeliveryPrintDt creates a table with a fixed set of columns, AssDeliveryDataRow
 * adds one row per qualifying product of each group, and GetDeliveyPrintData repeats the rows once
 * per configured copy before the table's view is filled into the report. Order messages, products,
 * sender addresses and item short names are read through the IOrdersPrintDao passed to the
 * constructor. Print and PrintView each load a named template file first, and stop with a log
 * entry if it is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using grproLib;
using jalrero.CaiGouDan.DbEntity;
using System.Data;
using Renrafen.ToolBox.Common;
using System.IO;

namespace jalrero.CaiGouDan.Service
{
    /// <summary>
    /// Its only state is the dao reference, so an instance keeps no print data between calls.
    /// </summary>
    public class PrintDeleverBaseService : CommonBaseService, jalrero.CaiGouDan.IService.IPrintDeleverBaseService, IServiceBase
    {
        private CaiGouDan.IDao.IOrdersPrintDao _ordersPrintDao;

        /// <summary>
        /// The dao is kept for the lookups below and is also handed to the base class through
        /// RegisterDao.
        /// </summary>
        public PrintDeleverBaseService(CaiGouDan.IDao.IOrdersPrintDao OrdersPrintDao)
        {
            _ordersPrintDao = OrdersPrintDao;
            this.RegisterDao(_ordersPrintDao);
        }
      

        /// <summary>
        /// 报表填充数据
        /// </summary>
        /// <param name="Report">报表</param>
        /// <param name="dicPrintNoAndOrderList">订单</param>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // The table is fully built, copies included, before the report sees its DefaultView.
            DataTable deliveryPrintData = GetDeliveryPrintDt(dicPrintNoAndOrderList);

            CaiGouDan.Common.GridReportUtil.FillRecordToReport(Report as IGridppReport, deliveryPrintData.DefaultView);
        }
        /// <summary>
        /// 获发货单的打印数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        private DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();

            // A null or empty dictionary leaves only the columns, so the report gets an empty
            // view. Groups are added in the dictionary's enumeration order.
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                foreach (string printno in dicPrintNoAndOrderList.Keys)
                {
                    //获取每一个物流单的打印数据
                    AssDeliveryDataRow(deliveryPrintDataDt, dicPrintNoAndOrderList[printno]);
                }
            }
            // Copies are made after all groups are added, so copy 2 of the first group follows
            // copy 1 of the last group.
            return GetDeliveyPrintData(deliveryPrintDataDt);
        }
        /// <summary>
        /// 获取发货单数据源
        /// </summary>
        /// <returns>DataTable</returns>
        private DataTable GetDeliveryPrintDatatable()
        {
            DataTable dtDeliveryData = new DataTable();
            // Columns.Add with only a name creates string columns, so the numbers and dates
            // assigned later are stored as their text. Every name written in AssDeliveryDataRow
            // must appear in this list, since setting an unknown column name on a row throws.
            Array.ForEach("rowNumber,saleCheckCode,title,createTime,customer,buyerPhone,buyerAddress,receiverName,buyerMemo,ordernos,nums,price,itemName,adjustFee,saleName,saleAccount,shopName,salePhone,shipCompany,logisticNo,saleAddress,saleMemo,memo,itemSkuCode,amount,copy,memoBox,postFee,totalFee,orderId,shortTitle,invoiceRequirement,buyerSelectedInvoiceCategory,invoiceTitle,totalAmount,tradeTime,publish,payTime,pricing,prePrice,servicePayment,invoiceName,invoiceRequest,invoiceType,bmCodeAndNums,waitForNums,shippingType,sysName,fenxiaoIds,skuId,skuProperties,buyerPayment,tcOrderIds,itemOnlyName,Photo,itemShortName".Split(','), item => dtDeliveryData.Columns.Add(item));

            return dtDeliveryData;
        }
        /// <summary>
        ///获得发货单物流打印数据
        /// </summary>
        /// <param name="deliveryPrintData"></param>
        /// <returns></returns>
        private DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // PrintCopies, default "1", decides how many copies of every row are produced. Copy 1
            // is always made, and copies 2, 3 and 4 are added at thresholds, so 0 or 1 gives one
            // copy and anything above 4 gives four. Example: 5 rows with PrintCopies 3 give 15
            // rows, with all copy-1 rows first, then copy 2, then copy 3.
            int CopyNums = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));

            // Copy duplicates the schema and rows, so each copy is edited without changing the
            // source table. Each row gets its copy number and a configurable copy title in
            // memoBox.
            DataTable deliveryPrintDataCopy1 = deliveryPrintData.Copy();
            foreach (DataRow rowsCopy1 in deliveryPrintDataCopy1.Rows)
            {
                rowsCopy1["copy"] = 1;
                rowsCopy1["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (CopyNums >= 2)
            {
                DataTable deliveryPrintDataCopy2 = deliveryPrintData.Copy();
                foreach (DataRow rowsCopy2 in deliveryPrintDataCopy2.Rows)
                {
                    rowsCopy2["copy"] = 2;
                    rowsCopy2["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The tables have no primary key, so Merge appends the rows instead of matching
                // them.
                deliveryPrintDataCopy1.Merge(deliveryPrintDataCopy2);
            }
            if (CopyNums >= 3)
            {
                DataTable deliveryPrintDataCopy3 = deliveryPrintData.Copy();
                foreach (DataRow rowsCopy3 in deliveryPrintDataCopy3.Rows)
                {
                    rowsCopy3["copy"] = 3;
                    rowsCopy3["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                deliveryPrintDataCopy1.Merge(deliveryPrintDataCopy3);
            }
            if (CopyNums >= 4)
            {
                DataTable deliveryPrintDataCopy4 = deliveryPrintData.Copy();
                foreach (DataRow rowsCopy4 in deliveryPrintDataCopy4.Rows)
                {
                    rowsCopy4["copy"] = 4;
                    rowsCopy4["memoBox"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                deliveryPrintDataCopy1.Merge(deliveryPrintDataCopy4);
            }
            return deliveryPrintDataCopy1;
        }

       

        /// <summary>
        /// 根据一个物流单单生成打印数据
        /// </summary>
        /// <param name="dtDeliveryData"></param>
        /// <param name="orderEntites"></param>
        private void AssDeliveryDataRow(DataTable dtDeliveryData, IList<Bill_order> orderEntites)
        {
            // The print number comes from the first order, and every row of the group carries it
            // as saleCheckCode. An empty list throws here.
            string printno = orderEntites[0].Deliveryprintno;       
            string ordernos = string.Empty;
            string buyerMemo = string.Empty;
            string memo = string.Empty;
            decimal totalFee = 0;
            decimal totalPrice = 0;          //发货单总额
            decimal postFee = 0;             //邮费
            decimal servicePayment = 0;      //验货费用
            decimal discountFee = 0;         //优惠金额
            decimal buyerPayment = 0;        //使用天猫超市优惠卡金额
            string sSysName = string.Empty;
            string fenxiaoIds = string.Empty;     //淘宝网分销平台订单号
            string tcOrderIds = string.Empty;     //淘宝网天猫超市订单号

            foreach (Bill_order orderEntity in orderEntites)
            {
                ordernos += orderEntity.Ordercode + ",";
                //买家留言
                if (!string.IsNullOrEmpty(orderEntity.Orderremark))
                {
                    // In a group of several orders, each remark is prefixed with its order code,
                    // while a single order keeps its bare remark. Example: orders A with remark
                    // fast and B with none give "A:fast,", which is trimmed to "A:fast".
                    if (orderEntites.Count > 1)
                    {
                        buyerMemo += orderEntity.Ordercode + ":" + orderEntity.Orderremark + ",";
                    }
                    else
                    {
                        buyerMemo = orderEntity.Orderremark;
                    }
                }
                // Amounts are summed over the whole group. Example: payments 100 and 50 with
                // postage 10 and 0 give totalPrice 150 and postFee 10, and after the loop totalFee
                // becomes 140.
                totalPrice += Renrafen.CommonUtil.DataConvert.ToDecimal(orderEntity.Payment);
                postFee += Renrafen.CommonUtil.DataConvert.ToDecimal(orderEntity.Postfee);
                servicePayment += Renrafen.CommonUtil.DataConvert.ToDecimal(orderEntity.Servicepayment);
                discountFee += Renrafen.CommonUtil.DataConvert.ToDecimal(orderEntity.Discountfee);
                fenxiaoIds += orderEntity.FenxiaoId + ",";
                buyerPayment += Renrafen.CommonUtil.DataConvert.ToDecimal(orderEntity.BuyerPayment);
                tcOrderIds += orderEntity.TcOrderId + ",";

                //卖家留言
                string sSellerMemo = _ordersPrintDao.GetMessage(orderEntity.Id);
                // The seller message is fetched per order by its Id and appended as
                // TcOrderId:message.
                if (!string.IsNullOrEmpty(sSellerMemo))
                {
                    memo += orderEntity.TcOrderId + ":" + sSellerMemo;
                }
            }
            totalFee = totalPrice - postFee;
            // Trim strips spaces and commas only at the ends. "A,B," becomes "A,B", while an empty
            // id in the middle still leaves ",," inside the text.
            ordernos = ordernos.Trim(' ', ',');
            buyerMemo = buyerMemo.Trim(' ', ',');
            memo = memo.Trim(' ', ',');
            fenxiaoIds = fenxiaoIds.Trim(' ', ',');
            tcOrderIds = tcOrderIds.Trim(' ', ',');

            // The short-name map is rebuilt on each call, which means once per print-number group.
            Dictionary<string, string> dicShortName = GetShortNameDic();
            int orderRowNum = 0;
            // orderRowNum is declared outside this loop, so rowNumber runs on across the orders of
            // one group and restarts at 1 for the next group.
            foreach (Bill_order orderEntity in orderEntites)
            {
                // Shop and products are fetched per order. The shop supplies saleAccount and
                // shopName for that order's rows.
                Renrafen.ToolBox.DbEntity.Sys_shop fromShopEntity = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderEntity.Shopid);
                int? sysId = fromShopEntity.Sysid;
                IList<Bill_orderProduct> billOrderProductList = _ordersPrintDao.GetBillOrderProducts(orderEntity.Id);
                IList<Bill_orderProduct> distinctItems = new List<Bill_orderProduct>();
                //去重
                if (billOrderProductList != null && billOrderProductList.Count > 0)
                {
                    // Products are deduplicated by name plus outer code, keeping the first
                    // occurrence. Later duplicates are dropped whole, quantities included.
                    // Example: two lines both named Cup with code C1 give one row carrying the
                    // first line's Nums.
                    foreach (var x in billOrderProductList)
                    {
                        string checkItem = x.Productname + ";" + x.Outercode;
                        if ((distinctItems as List<Bill_orderProduct>).Find(p => (p.Productname + ";" + p.Outercode).ToString() == checkItem) == null)
                        {
                            distinctItems.Add(x);
                        }
                    }
                    billOrderProductList = distinctItems;
                }
                if (billOrderProductList != null && billOrderProductList.Count > 0)
                {
                    Bill_deliveryAddress sendAddressEntity = _ordersPrintDao.GetDeliveryAddress(orderEntity.Deliveryaddressid);
                    foreach (Bill_orderProduct productItem in billOrderProductList)
                    {
                        // Only products whose Refundstate is negative or exactly 5 become rows.
                        // Other products are skipped and do not advance rowNumber.
                        if (productItem.Refundstate < 0 || productItem.Refundstate == 5)
                        {
                            orderRowNum = orderRowNum + 1;

                            // Rows.Add with no arguments creates an empty row that is already
                            // appended to the table, and the assignments below fill it.
                            DataRow dataRow = dtDeliveryData.Rows.Add();

                            dataRow["rowNumber"] = orderRowNum;
                            dataRow["orderId"] = "";
                            dataRow["saleCheckCode"] = printno;
                            dataRow["title"] = "发货单";
                            // createTime is the moment this row is built, not an order time.
                            dataRow["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            dataRow["customer"] = orderEntity.Buyernick;
                            dataRow["buyerPhone"] = orderEntity.Receivermobile;
                            dataRow["buyerAddress"] = orderEntity.Receiverdistrict + " " + orderEntity.Receiverstreetaddress;
                            dataRow["receiverName"] = orderEntity.Receivername;
                            // Order numbers, ids, messages and totals are group-wide values, so
                            // every row of a group repeats them.
                            dataRow["buyerMemo"] = memo;
                            dataRow["ordernos"] = ordernos;
                            dataRow["payTime"] = orderEntity.Paytime;
                            dataRow["fenxiaoIds"] = fenxiaoIds;
                            dataRow["tcOrderIds"] = tcOrderIds;
                            dataRow["buyerPayment"] = buyerPayment;
                            // skuId prefers Outercode and falls back to Skuoutercode, the reverse
                            // of the order used for itemSkuCode further down.
                            dataRow["skuId"] = !string.IsNullOrEmpty(productItem.Outercode) ? productItem.Outercode : productItem.Skuoutercode;
                            dataRow["skuProperties"] = productItem.Productsellproperty;

                            // Without a sender address, the three sale fields are set to empty
                            // strings. With one, the province, city and district are trimmed and
                            // joined without spaces before the street.
                            if (sendAddressEntity != null)
                            {
                                dataRow["saleName"] = sendAddressEntity.Contact;
                                dataRow["salePhone"] = sendAddressEntity.Mobile;
                                dataRow["saleAddress"] = sendAddressEntity.Province.Trim() + sendAddressEntity.City.Trim() + sendAddressEntity.District.Trim() + " " + sendAddressEntity.Streetaddress;
                            }
                            else
                            {
                                dataRow["saleName"] = string.Empty;
                                dataRow["salePhone"] = string.Empty;
                                dataRow["saleAddress"] = string.Empty;
                            }

                            dataRow["saleAccount"] = fromShopEntity.Username;
                            dataRow["shopName"] = fromShopEntity.Name;
                            dataRow["shipCompany"] = orderEntity.Logisticscompany;

                            dataRow["logisticNo"] = orderEntity.Logisticsno;
                            dataRow["saleMemo"] = buyerMemo;
                            dataRow["nums"] = productItem.Nums;
                            dataRow["price"] = productItem.Price;
                            dataRow["itemName"] = productItem.Productname;
                            // A product without a short name gets an empty itemShortName. The same
                            // lookup fills shortTitle below.
                            if (dicShortName.ContainsKey(productItem.Productonlinekey))
                            {
                                dataRow["itemShortName"] = dicShortName[productItem.Productonlinekey];
                            }
                            else
                            {
                                dataRow["itemShortName"] = "";
                            }
                            dataRow["invoiceRequirement"] = orderEntity.Invoicerequirement;
                            dataRow["buyerSelectedInvoiceCategory"] = orderEntity.Buyerselectedinvoicecategory;
                            dataRow["invoiceTitle"] = orderEntity.Invoicename;
                            dataRow["adjustFee"] = productItem.Adjustfee;
                            string itemSkuCode = productItem.Skuoutercode;
                            if (string.IsNullOrEmpty(itemSkuCode))
                            {
                                itemSkuCode = productItem.Outercode;
                            }
                            dataRow["itemSkuCode"] = itemSkuCode;
                            dataRow["amount"] = Renrafen.CommonUtil.DataConvert.ToDecimal(productItem.Totalprice);

                            if (dicShortName.ContainsKey(productItem.Productonlinekey))
                            {
                                dataRow["shortTitle"] = dicShortName[productItem.Productonlinekey];
                            }
                            else
                            {
                                dataRow["shortTitle"] = "";
                            }

                            // copy and memoBox stay empty here and are set per copy in
                            // GetDeliveyPrintData.
                            dataRow["copy"] = "";
                            // The memo text is read from user config for every row, with an empty
                            // default.
                            dataRow["memo"] = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");

                            dataRow["memoBox"] = "";

                            dataRow["postFee"] = postFee;
                            dataRow["totalFee"] = totalFee;
                            dataRow["totalAmount"] = totalPrice;
                            dataRow["tradeTime"] = orderEntity.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                            dataRow["publish"] = productItem.Publish;
                            dataRow["pricing"] = Renrafen.CommonUtil.DataConvert.ToDecimal(productItem.Pricing);
                            dataRow["prePrice"] = discountFee;
                            dataRow["servicePayment"] = servicePayment;
                            dataRow["invoiceName"] = orderEntity.Invoicename;
                            dataRow["invoiceRequest"] = orderEntity.Invoicerequirement;
                            dataRow["invoiceType"] = orderEntity.Buyerselectedinvoicecategory;
                            dataRow["itemOnlyName"] = productItem.Productname;
                            dataRow["Photo"] = productItem.Photo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获得商品的简称
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetShortNameDic()
        {
            Dictionary<string, string> dicShortName = new Dictionary<string, string>();
            IList<Bill_itemShortName> iListItemShortName = GetAllShortName();
            if (iListItemShortName == null || iListItemShortName.Count <= 0)
                return dicShortName;

            // Entries with a null or empty Onlinekey are skipped. A repeated key makes
            // Dictionary.Add throw ArgumentException.
            foreach (Bill_itemShortName itemShortName in iListItemShortName)
            {
                string key = itemShortName.Onlinekey;
                string val = itemShortName.Itemshortname;
                if (!string.IsNullOrEmpty(key))
                {
                    dicShortName.Add(key, val);
                }
            }

            return dicShortName;
        }

        /// <summary>
        /// 查询商品简称
        /// </summary>
        /// <returns></returns>
        private IList<Bill_itemShortName> GetAllShortName()
        {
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
            // Templates are looked up as the application directory plus Tool\ORDERCOMMON\Report\,
            // then tempName and .grf.
            string reportpath = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            // When the template loads, the printer takes its name from printName. Its paper size,
            // name, orientation, length, width and margins come from the template's design values,
            // converted through text, before Print(false) prints without showing a print dialog.
            if (File.Exists(reportpath))
            {
                (Report as IGridppReport).LoadFromFile(reportpath);
            }
            else
            {
                // A missing template is only logged: nothing is printed and the caller gets no
                // error.
                Renrafen.CommonUtil.Log.WriteLog("发货单模版不成在");
                return;
            }
            (Report as IGridppReport).Printer.PrinterName = printName;
            (Report as IGridppReport).Printer.PaperSize = Renrafen.CommonUtil.DataConvert.ToShort((Report as IGridppReport).DesignPaperSize.ToString());
            (Report as IGridppReport).Printer.PaperName = (Report as IGridppReport).DesignPaperName;
            (Report as IGridppReport).Printer.PaperOrientation = (Report as IGridppReport).DesignPaperOrientation;
            (Report as IGridppReport).Printer.PaperLength = Renrafen.CommonUtil.DataConvert.ToDouble((Report as IGridppReport).DesignPaperLength.ToString());
            (Report as IGridppReport).Printer.PaperWidth = Renrafen.CommonUtil.DataConvert.ToDouble((Report as IGridppReport).DesignPaperWidth.ToString());
            (Report as IGridppReport).Printer.RightMargin = Renrafen.CommonUtil.DataConvert.ToDouble((Report as IGridppReport).DesignRightMargin.ToString());
            (Report as IGridppReport).Printer.TopMargin = Renrafen.CommonUtil.DataConvert.ToDouble((Report as IGridppReport).DesignTopMargin.ToString());
            (Report as IGridppReport).Printer.LeftMargin = Renrafen.CommonUtil.DataConvert.ToDouble((Report as IGridppReport).DesignLeftMargin.ToString());
            (Report as IGridppReport).Printer.BottomMargin = Renrafen.CommonUtil.DataConvert.ToDouble((Report as IGridppReport).DesignBottomMargin.ToString());
            (Report as IGridppReport).Print(false);
        }

        /// <summary>
        /// 打印界面
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="printName"></param>
        /// <param name="tempName"></param>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            string reportpath = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(reportpath))
            {
                (Report as IGridppReport).LoadFromFile(reportpath);
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog("快递单模版不成在");
                return;
            }
            (Report as IGridppReport).Printer.PrinterName = printName;
            // Unlike Print, only the printer name is set on the report here, and the paper
            // settings stay as loaded. The viewer gets the fixed name deliverPrint, which is
            // separate from the printName passed in, and it is shown with ShowDialog after the
            // report is attached.
            View.ReportPrintViewer reportPrintView = new View.ReportPrintViewer();
            reportPrintView.printName = "deliverPrint";
            reportPrintView.AttachReport(Report);
            reportPrintView.ShowDialog();
        }
    }
}
