/*
 * Builds the data table behind a delivery note report and prints or previews it with a
 * Grid++Report template. ReportFetchRecord drives the data path. Each group of orders sharing a
 * print number becomes rows: one per eligible product, or one per order that has no products. The
 * group's order-level totals and messages are repeated on each row. The whole set is then
 * duplicated once per configured copy, with a copy number and a copy caption. Print and PrintView
 * load the template file by name; Print also copies the template's design paper settings onto the
 * printer, while PrintView opens a modal preview window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using Renrafen.CommonUtil;
using grproLib;
using System.Data;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.IService;
using System.IO;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.DbEntity;
namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// 打印发货单
    /// </summary>
    public class PrintDeleverBaseService : CommonBaseService, IPrintDeleverBaseService
    {
        /// <summary>
        /// 订单打印Dao
        /// </summary>
        IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="OrdersPrintDao">订单打印Dao</param>
        public PrintDeleverBaseService(IOrdersPrintDao OrdersPrintDao)
        {
            // The DAO is kept for product, delivery address and short name lookups, and it is also
            // registered with the base service.
            _ordersPrintDao = OrdersPrintDao;
            RegisterDao(_ordersPrintDao);
        }
        /// <summary>
        /// 报表加载记录
        /// </summary>
        /// <param name="Report">报表对象</param>
        /// <param name="dicPrintNoAndOrderList">订单列表</param>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Rows are built fresh on every call, copies included, so the report shows only the
            // dictionary passed in this time.
            DataTable dtDelivery = GetDeliveryPrintDt(dicPrintNoAndOrderList);
            GridReportUtil.FillRecordToReport(Report, dtDelivery.DefaultView);
        }
        /// <summary>
        /// 得发货单打印结果集
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">一个打印单号对应相关所有订单列表</param>
        /// <returns>打印数据表</returns>
        DataTable GetDeliveryPrintDt(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable deliveryPrintDataDt = GetDeliveryPrintDatatable();  // 绑定表结构
            // A null or empty dictionary adds no rows. The empty table still goes through copy
            // handling, so the report receives no records.
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                foreach (string printCode in dicPrintNoAndOrderList.Keys)
                {
                    // Rows are appended group after group in the dictionary's enumeration order.
                    AssDeliveryDataRow(deliveryPrintDataDt, dicPrintNoAndOrderList[printCode]);//绑定发货单数据
                }
            }
            return GetDeliveyPrintData(deliveryPrintDataDt);
        }

        /// <summary>
        /// 得发货单打印结果集表
        /// </summary>
        /// <returns>数据表对象</returns>
        DataTable GetDeliveryPrintDatatable()
        {
            // Columns are matched by name to the report template's fields, so renaming one here
            // breaks its binding in the .grf file. A column given only a name is created as a
            // string column, the same type that qrCodePic states explicitly.
            DataTable deliveryPrintDataDt = new DataTable()
             {
                 Columns = {
                    {"rowNumber" },//流水号
                    {"saleCheckCode"},//打印订单号 
                    {"title"},//打印标题
                    {"createTime"},//当前打印时间
                    {"customer"},//客户-买家昵称
                    {"buyerPhone"},//客户-手机电话
                    {"buyerAddress"},//客户-地址
                    {"receiverName"},//客户-收货人姓名
                    {"buyerMemo"},//客户-买家留言  (买家备注)
                    {"ordernos"},//客户-订单号
                    {"nums"},//单品数量
                    {"price"},//单品单价
                    {"itemName"},//单品名称
                    {"adjustFee"}, //调整金额 
                    {"saleName"},//商家信息-收货人 
                    {"saleAccount"}, //商家信息-订单来源
                    {"shopName"}, //商家信息-订单来源
                    {"salePhone"}, //商家信息-手机电话
                    {"shipCompany"},//商家信息-物流公司
                    {"logisticNo"},//商家信息-物流单号
                    {"saleAddress"}, //商家信息-发货地址
                    {"saleMemo"}, //商家信息-卖家备注
                    {"memo"}, //商家信息-附加信息
                    {"itemSkuCode"},//单品条码
                    {"amount"}, //订单总金额
                    { "copy"}, //联数
                    { "memoBox"}, //联数对应备注
                    { "postFee"}, //邮费 
                    { "totalFee"}, //流水单品总金额
                    { "orderId"}, //订单ID
                    { "shortTitle"} ,//商品短标题
                    { "invoiceRequirement"} ,//开票要求
                    { "buyerSelectedInvoiceCategory"} ,//买家开票类型
                    { "invoiceTitle"} ,//发票抬头
                    { "totalAmount"} ,//金额
                    { "tradeTime"} ,//下单时间
                    { "publish"},//发货时效
                    { "payTime"},//付款时间
                    { "pricing"},//市场价合计
                    { "prePrice"},//优惠
                    { "servicePayment"},//服务费
                    { "invoiceName"},//打印发票隐藏字段
                    { "invoiceRequest"},//打印发票隐藏字段
                    { "invoiceType"},//打印发票隐藏字段
                    {"bmCodeAndNums"},//条码数量明细  部分发货部分缺货打印
                    {"waitForNums"},//发货时待发货数量  部分发货部分缺货打印
                    {"shippingType"},//物流方式
                    {"sysName"},//系统名称
                    {"qrCodePic", Type.GetType("System.String")},//二维码路径
                    { "skuProperties"},//商品规格尺码
                    { "outerCode"},//商品编码
                    { "itemOnlyName"},//无备注商品名称
                    {"Photo" }, //图片
                    {"itemShortName"}
                 }
             };
            return deliveryPrintDataDt;
        }

        /// <summary>
        /// 联数处理
        /// </summary>
        /// <param name="deliveryPrintData">要打印的数据</param>
        /// <returns>返回要打印的数据</returns>
        DataTable GetDeliveyPrintData(DataTable deliveryPrintData)
        {
            // The copy count comes from user config and defaults to 1. Copy 1 is always produced,
            // and counts of 2 to 4 add further copies. A value above 4 still gives four copies,
            // and 0 or a negative value gives only the first.
            int printCopies = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));//打印联数
            // Each copy starts from a fresh Copy() of the original rows, so setting copy and
            // memoBox on one copy never changes another.
            DataTable _deliverPrintData = deliveryPrintData.Copy();
            foreach (DataRow dr in _deliverPrintData.Rows)//第一联备注设置
            {
                dr["copy"] = 1;
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (printCopies >= 2)
            {
                DataTable _deliverPrintData2 = deliveryPrintData.Copy();
                foreach (DataRow dr in _deliverPrintData2.Rows)//第二联备注设置
                {
                    dr["copy"] = 2;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The tables have no primary key, so Merge appends the copy's rows after the
                // existing ones instead of matching them. For example, 5 rows and a count of 3
                // give 15 rows: all copy 1 rows first, then copy 2, then copy 3.
                _deliverPrintData.Merge(_deliverPrintData2);
            }
            if (printCopies >= 3)
            {
                DataTable _deliverPrintData3 = deliveryPrintData.Copy();
                foreach (DataRow dr in _deliverPrintData3.Rows) //第三联备注设置
                {
                    dr["copy"] = 3;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                _deliverPrintData.Merge(_deliverPrintData3);
            }
            if (printCopies >= 4)
            {
                DataTable _deliverPrintData4 = deliveryPrintData.Copy();
                foreach (DataRow dr in _deliverPrintData4.Rows)//第四联备注设置
                {
                    dr["copy"] = 4;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                _deliverPrintData.Merge(_deliverPrintData4);
            }
            return _deliverPrintData;
        }

        /// <summary>
        /// 绑定发货单报表数据
        /// </summary>
        /// <param name="deliveryPrintDataDt">打印数据源</param>
        /// <param name="orderEntites">发货单信息</param>
        void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_order> orderEntites)
        {

            // The print number is read from the first order only, so the list must not be empty.
            string printCode = orderEntites[0].Deliveryprintno;//发货单打印单号

            //一次操作，多订单合并打印
            string orderCodes = string.Empty;//订单号
            string buyerMessage = string.Empty;//买家留言
            string memo = string.Empty;//商家备注
            decimal amont = 0, postTotalFee = 0, totalFee = 0, prePriceTotal = 0, servicePaymentTotal = 0;//合计金额、总金额、邮费、优惠、服务费
            // This first pass gathers group-wide values that are repeated on every row of every
            // order in the group. For example, orders A1 and A2 with messages "fast" and "gift"
            // give ordernos "A1,A2" and buyerMemo "A1:fast,A2:gift". A single order keeps its
            // message without the order code prefix.
            foreach (Bill_order order in orderEntites)
            {
                orderCodes += order.Ordercode + ",";
                if (!string.IsNullOrEmpty(order.Buyermessage))
                {
                    if (orderEntites.Count > 1)//合并打印
                    {
                        buyerMessage += order.Ordercode + ":" + order.Buyermessage + ",";//有多个订单合并打印的，订单号+买家留言
                    }
                    else
                    {
                        buyerMessage = order.Buyermessage;
                    }
                }
                if (!string.IsNullOrEmpty(order.Orderremark))
                {
                    if (orderEntites.Count > 1)
                    {
                        memo += order.Ordercode + ":" + order.Orderremark + ",";//有多个订单合并打印的，订单号+卖家备注
                    }
                    else
                    {
                        memo = order.Orderremark;
                    }
                }
                // Each amount is converted with DataConvert.ToDecimal before it is added, so the
                // sums are decimal.
                amont += DataConvert.ToDecimal(order.Payment);//合计金额
                postTotalFee += DataConvert.ToDecimal(order.Postfee);//总邮费
                servicePaymentTotal += DataConvert.ToDecimal(order.Servicepayment);//服务费

                prePriceTotal += DataConvert.ToDecimal(order.Discountfee);//优惠
            }

            // For example, payments of 100 and 50 with post fees of 10 and 0 give totalAmount 150
            // and totalFee 140.
            totalFee = amont - postTotalFee;//总金额 支付金额-总邮费
            // Trim removes the trailing comma left by the loops. It also strips any commas or
            // spaces at the very start or end of the joined text.
            orderCodes = orderCodes.Trim(new char[] { ' ', ',' });
            buyerMessage = buyerMessage.Trim(new char[] { ' ', ',' });
            memo = memo.Trim(new char[] { ' ', ',' });
            GetShortNameDic();
            // In this second pass each order's products are fetched from the DAO and turned into
            // rows.
            foreach (Bill_order order in orderEntites)
            {
                IList<Bill_orderProduct> orderProductEntites = _ordersPrintDao.GetBillOrderProducts(order.Id);
                if (orderProductEntites != null && orderProductEntites.Count > 0)
                {
                    // Row numbers restart at 1 for every order, so each order in a merged group
                    // numbers its own lines.
                    int rowNumber = 0;
                    Bill_deliveryAddress deliveryEntity = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
                    foreach (Bill_orderProduct produtEntity in orderProductEntites)
                    {
                        // A product gets a row only if its refund state is negative or 5, and
                        // replaced products (state 4) are skipped. If every product is filtered
                        // out, the order prints no row at all, because the continue below also
                        // skips the no-product branch.
                        if (produtEntity.Refundstate < 0 || produtEntity.Refundstate == 5)
                        {
                            //产品状态 0，正常 1,退款 2已发货 3已退货 4被替换 5退款成功关闭 6等待换货 -1等待发货
                            if (produtEntity.Productstate == 4) continue;
                            rowNumber++;
                            // Rows.Add() with no arguments creates the row, appends it to the
                            // table and returns it, so the values set afterwards land in the table
                            // directly.
                            DataRow dr = deliveryPrintDataDt.Rows.Add();
                            dr["rowNumber"] = rowNumber;//打印流水号
                            dr["orderId"] = "";//表单没有请留空
                            dr["saleCheckCode"] = printCode;//打印订单号
                            dr["title"] = "发货单";//打印内容标题
                            // The time is read for each row, so rows built across a second
                            // boundary can show different times.
                            dr["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//当前时间
                            dr["customer"] = order.Buyernick;//客户—买家账号/昵称
                            dr["buyerPhone"] = order.Receivermobile + "  " + order.Receiverphone;//客户—手机电话
                            dr["buyerAddress"] = order.Receiverdistrict + " " + order.Receiverstreetaddress;//客户—收货详细地址
                            dr["receiverName"] = order.Receivername;
                            dr["buyerMemo"] = buyerMessage;//客户—买家留言
                            dr["ordernos"] = orderCodes;//客户—订单号
                            dr["payTime"] = order.Paytime;//付款时间
                            if (deliveryEntity != null)
                            {
                                dr["saleName"] = deliveryEntity.Contact;//商家—发货人姓名
                                dr["salePhone"] = deliveryEntity.Mobile + " " + deliveryEntity.Telephone;//商家—手机电话
                                // Seller contact, phones and address come from the order's
                                // delivery address. When the lookup returns null, these three
                                // fields are set empty instead.
                                dr["saleAddress"] = deliveryEntity.Province.Trim() + deliveryEntity.City.Trim() + deliveryEntity.District.Trim() + " " + deliveryEntity.Streetaddress;//商家—发货地址
                            }
                            else
                            {
                                dr["saleName"] = string.Empty;//商家—发货人姓名
                                dr["salePhone"] = string.Empty;//商家—手机电话
                                dr["saleAddress"] = string.Empty;//商家—发货地址
                            }
                            dr["shipCompany"] = order.Logisticscompany;//物流公司
                            dr["logisticNo"] = order.Logisticsno; //商家—物流单号
                            dr["saleMemo"] = memo; //商家—卖家备注
                            dr["nums"] = produtEntity.Nums;
                            dr["price"] = produtEntity.Price;
                            // For example, product "Shirt" with property "Red" gives itemName
                            // "Shirt(Red)", while itemOnlyName keeps "Shirt".
                            if (string.IsNullOrEmpty(produtEntity.Productsellproperty))
                            {
                                dr["itemName"] = produtEntity.Productname; //单品名称=商品名称+(产品属性)
                            }
                            else
                            {
                                dr["itemName"] = produtEntity.Productname + "(" + produtEntity.Productsellproperty + ")"; //单品名称=商品名称+(产品属性)
                            }
                            dr["skuProperties"] = produtEntity.Productsellproperty;
                            dr["outerCode"] = produtEntity.Outercode;
                            dr["invoiceRequirement"] = order.Invoicerequirement;//开票要求
                            dr["buyerSelectedInvoiceCategory"] = order.Buyerselectedinvoicecategory;//买家开票类型
                            dr["invoiceTitle"] = order.Invoicename;//发票抬头
                            dr["adjustFee"] = produtEntity.Adjustfee;//调整金额
                            // The SKU code is preferred. When it is null or empty, the product's
                            // outer code is printed as the item code.
                            string itemSkuCode = produtEntity.Skuoutercode;
                            if (string.IsNullOrEmpty(itemSkuCode)) {
                                itemSkuCode = produtEntity.Outercode;
                            }
                            dr["itemSkuCode"] = itemSkuCode; //单品条码
                            dr["amount"] = DataConvert.ToDecimal(produtEntity.Totalprice);//基础价格*产品数量
                            dr["shortTitle"] = produtEntity.Shorttitle;//商品短标题
                            dr["itemShortName"] = produtEntity.Shorttitle;//商品短标题（跟上面重复）
                            // copy and memoBox are left empty here; GetDeliveyPrintData fills them
                            // for each copy.
                            dr["copy"] = ""; // 第几联
                            dr["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                            dr["memoBox"] = "";
                            // postFee, totalFee, totalAmount, prePrice and servicePayment are
                            // group totals, so every row repeats the same figures instead of the
                            // product's own.
                            dr["postFee"] = postTotalFee;
                            dr["totalFee"] = totalFee;
                            dr["totalAmount"] = amont;
                            dr["tradeTime"] = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                            dr["publish"] = produtEntity.Publish;//发货时效
                            dr["pricing"] = DataConvert.ToDecimal(produtEntity.Pricing);//市场价合计 市场价*数量
                            dr["prePrice"] = prePriceTotal;//优惠
                            dr["servicePayment"] = servicePaymentTotal;//服务费
                            dr["invoiceName"] = order.Invoicename;
                            dr["invoiceRequest"] = order.Invoicerequirement;
                            dr["invoiceType"] = order.Buyerselectedinvoicecategory;
                            // The QR code path is looked up in user config under the qrcodeurl
                            // section, keyed by the order's shop id, with an empty default.
                            string qrCodePic = ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", order.Shopid.ToString(), "");
                            dr["qrCodePic"] = qrCodePic; //物流二维码图片的路径
                            dr["itemOnlyName"] = produtEntity.Productname;
                            dr["Photo"] = produtEntity.Photo;
                        }
                    }
                    // Any order that had products skips the no-product branch below, even when
                    // none of its products passed the filter.
                    continue;
                }
                //处理没明细后的订单
                int rowNumber2 = 0;
                // An order with a null or empty product list gets exactly one row, numbered 1. The
                // row holds the order and seller fields, and the product columns stay unset.
                Bill_deliveryAddress deliveryEntity2 = _ordersPrintDao.GetDeliveryAddress(order.Deliveryaddressid);
                rowNumber2++;
                DataRow dr2 = deliveryPrintDataDt.Rows.Add();
                dr2["rowNumber"] = rowNumber2;//打印流水号
                dr2["orderId"] = "";//表单没有请留空
                dr2["saleCheckCode"] = printCode;//打印订单号
                dr2["title"] = "发货单";//打印内容标题
                dr2["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//当前时间
                dr2["customer"] = order.Buyernick;//客户—买家账号/昵称
                dr2["buyerPhone"] = order.Receivermobile + "  " + order.Receiverphone;//客户—手机电话
                dr2["buyerAddress"] = order.Receiverdistrict + " " + order.Receiverstreetaddress;//客户—收货详细地址
                dr2["receiverName"] = order.Receivername;
                dr2["buyerMemo"] = buyerMessage;//客户—买家留言
                dr2["ordernos"] = orderCodes;//客户—订单号
                dr2["payTime"] = order.Paytime;//付款时间
                if (deliveryEntity2 != null)
                {
                    dr2["saleName"] = deliveryEntity2.Contact;//商家—发货人姓名
                    dr2["salePhone"] = deliveryEntity2.Mobile + " " + deliveryEntity2.Telephone;//商家—手机电话
                    dr2["saleAddress"] = deliveryEntity2.Province.Trim() + deliveryEntity2.City.Trim() + deliveryEntity2.District.Trim() + " " + deliveryEntity2.Streetaddress;//商家—发货地址
                }
                else
                {
                    dr2["saleName"] = string.Empty;//商家—发货人姓名
                    dr2["salePhone"] = string.Empty;//商家—手机电话
                    dr2["saleAddress"] = string.Empty;//商家—发货地址
                }
                dr2["shipCompany"] = order.Logisticscompany;//物流公司
                dr2["logisticNo"] = order.Logisticsno; //商家—物流单号
                dr2["saleMemo"] = memo; //商家—卖家备注
                dr2["invoiceRequirement"] = order.Invoicerequirement;//开票要求
                dr2["buyerSelectedInvoiceCategory"] = order.Buyerselectedinvoicecategory;//买家开票类型
                dr2["invoiceTitle"] = order.Invoicename;//发票抬头
                dr2["copy"] = ""; // 第几联
                dr2["memo"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "");
                dr2["memoBox"] = "";
                dr2["postFee"] = postTotalFee;
                dr2["totalFee"] = totalFee;
                dr2["totalAmount"] = amont;
                dr2["tradeTime"] = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                dr2["prePrice"] = prePriceTotal;//优惠
                dr2["servicePayment"] = servicePaymentTotal;//服务费
                dr2["invoiceName"] = order.Invoicename;
                dr2["invoiceRequest"] = order.Invoicerequirement;
                dr2["invoiceType"] = order.Buyerselectedinvoicecategory;
                string qrCodePic2 = ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", order.Shopid.ToString(), "");
                dr2["qrCodePic"] = qrCodePic2; //物流二维码图片的路径
            }
        }
        /// <summary>
        /// 获取商品简称
        /// </summary>
        Dictionary<string, string> GetShortNameDic()
        {
            // Maps each Onlinekey to its short name. Empty keys are skipped, and for a duplicate
            // key the first entry wins. A null or empty list from the DAO gives an empty map.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            IList<Bill_itemShortName> shortList = GetAllShortName();
            if (shortList == null || shortList.Count <= 0)
            {
                return dic;
            }

            foreach (Bill_itemShortName item in shortList)
            {
                string onlineKey = item.Onlinekey;
                string onlineName = item.Itemshortname;
                if (!string.IsNullOrEmpty(onlineKey) && !dic.ContainsKey(onlineKey))
                {
                    dic.Add(onlineKey, onlineName);
                }
            }
            return dic;
        }

        /// <summary>
        /// 获取商品简称列表
        /// </summary>
        /// <returns>商品简称列表</returns>
        IList<Bill_itemShortName> GetAllShortName()
        {
            return _ordersPrintDao.GetAllShortName();
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="Report">报表对象</param>
        /// <param name="printName">打印机名称</param>
        /// <param name="tempName">模板名称</param>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            // The template path is the app directory plus Tool\ORDERCOMMON\Report\ and tempName
            // with a .grf extension. If the file is missing, a log entry is written and nothing is
            // printed.
            string strFileName = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(strFileName))
            {
                Report.LoadFromFile(strFileName);
            }
            else
            {
                Log.WriteLog("发货单模版不成在");
                return;
            }

            // Each design setting stored in the template is copied onto the printer, so paper
            // size, orientation and margins match the layout the template was designed for. Values
            // pass through ToString and DataConvert to become short or double.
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
            // false prints straight to the named printer without showing a print dialog.
            Report.Print(false);
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="Report">报表对象</param>
        /// <param name="printName">打印机名称</param>
        /// <param name="tempName">模板名称</param>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            // Uses the same template path and missing-file handling as Print, but sets only the
            // printer name; the paper settings are not copied before previewing.
            string strFileName = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(strFileName))
            {
                Report.LoadFromFile(strFileName);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;

            // The viewer is attached to this report and shown modally, so the call returns only
            // after the preview window closes.
            global::jalrero.OrderSaleCount.View.ReportPrintViewer x = new View.ReportPrintViewer();
            x.printName = "deliverPrint";
            x.AttachReport(Report);
            x.ShowDialog();
        }
    }
}
