/*
 * Builds export data for orders as a DataTable. Field settings in Bill_exportField decide which
 * columns exist and in what order. SaveExportField rewrites those settings, and
 * GetExportOrderTable reads them to create the columns. GetExportOrderTable then loads the orders
 * and decides per shop whether sensitive fields are masked. It calls GetData once per order, or
 * once per order product, to fill one row. GetData matches each column name against a fixed set of
 * labels and writes the value from the order or product, masking receiver and buyer contact data
 * when asked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.IxvonexOrderPrint.DbEntity;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.IxvonexOrderPrint.Common;

namespace jalrero.IxvonexOrderPrint.Dao
{
    public class ExportOrderDao : CommonBaseDao ,jalrero.IxvonexOrderPrint.IDao.IExportOrderDao
    {
        public string ToolCode { get; set; }

        /// <summary>
        /// Used only in GetExportOrderTable, for orders whose shop is listed in the ExportShop
        /// setting.
        /// </summary>
        private jalrero.IxvonexOrderPrint.IDao.IEncryptAndDecryptDataDao _encryptAndDecryptDataDao;
        public ExportOrderDao(jalrero.IxvonexOrderPrint.IDao.IEncryptAndDecryptDataDao encryptAndDecryptDataDao)
        {
            _encryptAndDecryptDataDao = encryptAndDecryptDataDao;
        }

        #region 导出字段
        /// <summary>
        /// 获取所有导出订单字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            // The where clause is always true, so every field is returned, exportable or not,
            // sorted by sortIndex.
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }
        /// <summary>
        /// 导出订单保存
        /// </summary>
        /// <param name="hiddenFieldList"></param>
        /// <param name="choosedFieldList"></param>
        public  void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField model = null;
            if (hiddenFieldList.Count>0) {
                foreach (Bill_exportField fieldMde in hiddenFieldList) {
                    model = Session.GetEntityByKey<Bill_exportField>(fieldMde.Id);
                    // A hidden field gets index 0 and is excluded, because GetExportOrderTable
                    // only selects canExport=1.
                    model.Sortindex = 0;
                    model.Canexport = false;
                    Session.UpdateByKey<Bill_exportField>(model);
                }
            }
            if (choosedFieldList.Count>0) {
                foreach (Bill_exportField fieldMde in choosedFieldList) {
                    model = Session.GetEntityByKey<Bill_exportField>(fieldMde.Id);
                    // Position is one-based and follows the list order, so the third chosen field
                    // gets Sortindex 3; this becomes the column order of the export table.
                    model.Sortindex = choosedFieldList.IndexOf(fieldMde)+1;
                    model.Canexport = true;
                    Session.UpdateByKey<Bill_exportField>(model);
                }
            }
        }
        #endregion
       
        #region 导出订单

        /// <summary>
        /// Returns null when the id list is empty, when no field is exportable, or when none of the
        /// ids match an order. When isExportOrder is true, each order gives one row. Otherwise each
        /// order product gives one row, and an order with no products gives none.
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList,bool isExportOrder)
        {
            if (orderIdList.Count == 0) { return null; }

            string ids = string.Empty;
            foreach (int oder_id in orderIdList) {
                // Builds a comma list such as "5,8,13," for the IN clause; the trailing comma is
                // trimmed at the query.
                ids +=oder_id.ToString() + ",";
            }
            //查询可导出字段集合
            IList<Bill_exportField> exportFieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            if(exportFieldList.Count<=0){return null;}
            //查询待导出订单
            IList<Bill_order> orderList = Session.GetEntityListByWhere < Bill_order>(" id in (" + ids.TrimEnd(',') + ")");
            if (orderList.Count <= 0) { return null; }

            //打印时间
            exportFieldList.Add(new Bill_exportField() {Fieldname="打印快递单时间"});


            //创建table
            DataTable resultDt = new DataTable();
            //创建表列
            foreach (Bill_exportField field in exportFieldList) {
                // Columns are named by the field's display name, and GetData's switch matches on
                // these names; a name without a matching case leaves that cell empty.
                resultDt.Columns.Add(field.Fieldname);
            }

            // Read once before the loop: a comma-separated list of shop user names whose orders
            // are exported unmasked.
            string[] shopArr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "JalreroIxvonex", "ExportShop", "").Split(',');
            //赋值
            foreach (Bill_order order in orderList) {
                
                bool isEncrypt = true;
                Renrafen.ToolBox.DbEntity.Sys_shop shopModel = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                foreach (string shop in shopArr) {
                    // Both sides are trimmed, so spaces around names in the setting do not prevent
                    // a match.
                    if (shop.Trim() == shopModel.Username.Trim()) {
                        isEncrypt = false;
                        //解密
                        string encryptData = string.Empty;
                        // Runs before GetData reads the order, so the row is built from the order
                        // after this call has handled it.
                        _encryptAndDecryptDataDao.GetOneOrderDecrypt(order, ref encryptData);
                        break;
                    }
                }
                // May be null, in which case the split logistics number column stays an empty
                // string.
                Bill_LogisticsNoCount billLogisticsNoCount = Session.GetFristEntityByWhere<Bill_LogisticsNoCount>(" orderCode={0}",order.Ordercode);
                //导出订单
                if (isExportOrder)
                {
                    GetData(order, null, billLogisticsNoCount, isEncrypt, ref resultDt);
                }
                else { 
                //导出商品订单
                    IList<Bill_orderProduct> opList = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", order.Id);
                    if (opList.Count > 0)
                    {
                        foreach (Bill_orderProduct billOrderProduct in opList)
                        {
                            GetData(order, billOrderProduct, billLogisticsNoCount, isEncrypt, ref resultDt);
                        }
                    }
                }
            }
            return resultDt;

        }
        /// <summary>
        /// Fills one new row and appends it to resultDt. With billOrderProduct null the goods
        /// columns come from the order itself. That path has no short name, unit price or price
        /// adjustment, so those columns get empty or null values.
        /// </summary>
        public void GetData(Bill_order order, Bill_orderProduct billOrderProduct, Bill_LogisticsNoCount billLogisticsNoCount, bool IsEncrypt, ref DataTable resultDt)
        {
            DataRow dr = resultDt.NewRow();
            // The goods values are recomputed for every column; they depend only on the arguments,
            // so every column sees the same values.
            foreach (DataColumn dc in resultDt.Columns)
            { 
                //赋值：商品数，商品编码 等
                string logisticsNoChaiDan = string.Empty;//已拆分运单号
                string goodsCode = string.Empty;//商品编号
                string goodsName = string.Empty;//商品名称
                string goodsShortName = string.Empty;//商品简称
                string goodsProperty = string.Empty;//属性字段
                int? goodsNum = null;//商品数
                decimal? priceGoods = null;//商品价
                decimal? adjustfee = null;

                if (billLogisticsNoCount != null) { 
                    logisticsNoChaiDan = billLogisticsNoCount.LogisticsNo;
                }
                if (billOrderProduct != null)
                {
                    //由商品组装
                    goodsCode = billOrderProduct.Outercode;
                    goodsName = billOrderProduct.Productname;
                    goodsShortName = billOrderProduct.Shorttitle;
                    goodsProperty = billOrderProduct.Productsellproperty;
                    goodsNum = billOrderProduct.Nums;
                    priceGoods = billOrderProduct.Price;
                    adjustfee = billOrderProduct.Adjustfee;
                }
                else
                {
                    //由订单组装
                    goodsCode = order.Outercode;
                    goodsName = order.Productname;
                    //没有简称
                    goodsProperty = order.ProductSellPropertys;
                    goodsNum = order.Nums;
                }

                switch (dc.ColumnName)
                {
                    //商品
                    //已拆单号 商家编码 商品名称 商品简称 商品属性 数量 单价 商品价格 调价 货号
                    case "已拆单号":
                        dr["已拆单号"] = logisticsNoChaiDan;
                        break; 
                    case "商家编码":
                        dr["商家编码"] = goodsCode;
                        break; 
                    case "商品名称":
                        dr["商品名称"] = goodsName;
                        break; 
                    case "商品简称":
                        dr["商品简称"] = goodsShortName;
                        break; 
                    case "商品属性":
                        dr["商品属性"] = goodsProperty;
                        break; 
                    case "数量": 
                        dr["数量"] = goodsNum;
                        break; 
                    case "单价":
                        dr["单价"] = priceGoods;
                        break; 
                    case "调价":
                        dr["调价"] = adjustfee;
                        break; 
                    case "商品价格":
                        // Both the unit price and product price columns take the same product
                        // price value.
                        dr["商品价格"] = priceGoods;
                        break; 
                    case "货号":
                        // Filled with the same merchant code as the merchant code column.
                        dr["货号"] = goodsCode;
                        break;

                        //订单
                    //订单编号 运费 实收款 运单号 交易号 订单状态 卖家发货留言 收货人姓名 发票要求 买家昵称 收货人详细地址
                    // 物流公司名称 发票类型 买家留言 收货人邮政编码 运输方式 发票抬头 买家电子邮箱 收货人手机电话 
                    //配送服务 发票信息 买家联系电话 收货人所在地区 下单时间 付款时间 发货时间 店铺名称 付款方式
                 
                    case "订单编号": 
                        dr["订单编号"] = order.Ordercode;
                        break; 
                    case "运费": 
                        dr["运费"] = order.Postfee;
                        break; 
                    case "实收款": 
                        dr["实收款"] = order.Payment;
                        break; 
                    case "运单号": 
                        dr["运单号"] = order.Logisticsno;
                        break; 
                    case "交易号": 
                        dr["交易号"] = order.Tradecode;
                        break; 
                    case "订单状态": 
                        dr["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                        break; 
                    case "卖家发货留言": 
                        dr["卖家发货留言"] = order.Orderremark;
                        break; 
                    case "收货人姓名": 
                        // With masking on, the receiver name goes through
                        // ReplaceWithSpecialChar(1, 0, '*'). Null or empty names are written
                        // unchanged.
                        if (IsEncrypt)
                        {
                            string shouhuorenname = order.Receivername;
                            if (!string.IsNullOrEmpty(shouhuorenname))
                            {
                                if (shouhuorenname.Length > 2)
                                {
                                    shouhuorenname = shouhuorenname.ReplaceWithSpecialChar(1, 0, '*');
                                }
                                else {
                                    shouhuorenname = shouhuorenname.ReplaceWithSpecialChar( 1, 0, '*');
                                }
                            }
                            dr["收货人姓名"] = shouhuorenname;
                        } 
                        else {dr["收货人姓名"] = order.Receivername;} 
                        break; 
                    case "发票要求": 
                        dr["发票要求"] = order.Invoicerequirement;
                        break; 
                    case "买家昵称": 
                        dr["买家昵称"] = order.Buyernick;
                        break; 
                    case "收货人详细地址":
                        if (IsEncrypt)
                        {
                            //收货人详细地址
                            string address = order.Receiverstreetaddress;
                            // Every character that is a digit, an upper or lower case letter, or
                            // one of 村, 镇, 号 is replaced by '*' at each of its occurrences. For
                            // example, 幸福路12号 becomes 幸福路***. The loop reads from the unmodified
                            // copy in words, so later checks are not affected by earlier
                            // replacements.
                            if (!string.IsNullOrEmpty(address))
                            {
                                string words = address;
                                //数字、字母及“村”“镇”“号”替换为*
                                for (int i = 0; i < words.Length; i++)
                                {
                                    char word = words[i];
                                    if (char.IsNumber(word) || char.IsLower(word) || char.IsUpper(word) || word.ToString() == "村" || word.ToString() == "镇" || word.ToString() == "号")
                                    {
                                        address = address.Replace(word, '*');
                                    }
                                }
                            }
                            // The district prefix is never masked; only the street part is.
                            dr["收货人详细地址"] = (order.Receiverdistrict + address);
                        } 
                        else {dr["收货人详细地址"] = (order.Receiverdistrict + order.Receiverstreetaddress);}
                        break;
                    case "物流公司名称":
                        dr["物流公司名称"] = order.Logisticscompany;
                        break; 
                        case "发票类型":
                        dr["发票类型"] = order.Buyerselectedinvoicecategory; 
                        break; 
                        case "买家留言":
                        dr["买家留言"] = order.Buyermessage; 
                        break; 
                        case "收货人邮政编码":
                        dr["收货人邮政编码"] = order.Receiverzip; 
                        break; 
                        case "运输方式":
                        dr["运输方式"] = GetShipingTypeByCode(order.Shippingtype); 
                        break;
                        case "发票抬头":
                        dr["发票抬头"] = order.Invoicename; 
                        break;
                        case "买家电子邮箱":
                        dr["买家电子邮箱"] = order.Buyeremail; 
                        break; 
                        case "收货人手机电话":
                        string phone = string.Empty;
                        // When both numbers are equal, including both null, one value is used and
                        // null becomes empty. Otherwise they are joined with a comma and stray
                        // commas are trimmed, so phone null with mobile 13800000000 gives
                        // ",13800000000" and then 13800000000.
                        if (order.Receiverphone == order.Receivermobile) { phone = order.Receiverphone ?? string.Empty; }
                        else { phone = order.Receiverphone + "," + order.Receivermobile; }
                        phone = phone.TrimStart(',').TrimEnd(',');
                        if (IsEncrypt)
                        {
                            if (!string.IsNullOrEmpty(phone))
                            {
                                // With masking on, the combined phone text goes through
                                // ReplaceWithSpecialChar(2, 2, '*'). Empty text is left as is.
                                phone = phone.ReplaceWithSpecialChar(2,2, '*');
                            }
                            dr["收货人手机电话"] = phone;
                        } 
                        else { dr["收货人手机电话"] = phone; } 
                        break; 
                        case "配送服务":
                        // Always written as an empty string.
                        dr["配送服务"] = string.Empty;
                        break; 
                        case "发票信息":
                        dr["发票信息"] = order.Invoiceinformation; 
                        break; 
                        case "买家联系电话":
                        if (IsEncrypt)
                        {
                            string phone1 = order.Buyerphone;
                            if (!string.IsNullOrEmpty(phone1))
                            {
                                phone1 = phone1.ReplaceWithSpecialChar(2,2, '*');
                            }
                            dr["买家联系电话"] = phone1;
                        } 
                        else {dr["买家联系电话"] = order.Buyerphone;} 
                        break; 
                        case "收货人所在地区":
                        dr["收货人所在地区"] = order.Receiverdistrict; 
                        break; 
                        case "下单时间":
                        dr["下单时间"] = order.Tradetime; 
                        break; 
                        case "付款时间":
                        dr["付款时间"] = order.Paytime; 
                        break; 
                        case "发货时间":
                        dr["发货时间"] = order.Deliverytime;
                        break; 
                        case "店铺名称":
                        // Looks the shop up again for every row that has this column, separately
                        // from the lookup in GetExportOrderTable.
                        Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                        dr["店铺名称"] = shop.Name;
                        break;  
                        case "付款方式":
                        dr["付款方式"] = jalrero.IxvonexOrderPrint.DbEntity.Enum.PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                        break; 
                        case "打印快递单时间":
                        // An unset DateTime formats as 0001-01-01 00:00:00, which contains "0001",
                        // so it is shown as empty instead of that date.
                        dr["打印快递单时间"] = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ?"": order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"); 
                        break;  
                }
               
            }
            resultDt.Rows.Add(dr);
        }

        /// <summary>
        /// Maps shipping type codes 0 to 4 to display names; any other code gives an empty string.
        /// </summary>
        private string GetShipingTypeByCode(int typeCode) {
            switch (typeCode) { 
                case 0:
                    return "无需物流"; 
                case 1:
                    return "卖家包邮"; 
                case 2:
                    return "平邮"; 
                case 3:
                    return "快递";
                case 4:
                    return "EMS";
                default:
                    return ""; 
            }
        }
        #endregion

    }
}
