/*
 * Builds the product-info text printed on shipping labels and receipts for a batch of orders. The
 * format string passed in is searched for keywords such as BillNum, PrdName, PrdNums and
 * BuyerMessage, and each keyword it contains turns on one field. GetzdyValue ("CN" layout) and
 * GetPddzdyValue ("PDD" layout) load each order's shop and products, then call AppeendOrderZdy,
 * AppendProductZdy and AppendRemarkZdy in that order, all appending to one string passed by ref.
 * Split packages are recorded in isPrintOrderAndNoDic, which is changed in place, so a later call
 * given the same dictionary picks the order's next package. GetXPItems builds receipt text from a
 * user config value instead of a format argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    /// <summary>
    /// The only state an instance keeps is the DAO. The parameterless constructor leaves _dao null,
    /// so an instance built with it can't run a public method on a non-empty order list, because
    /// each method reaches a DAO call.
    /// </summary>
    public class PrintZdyDataService
    {
        /// <summary>
        /// Source of per-order product lists, product counts and SKU short-name records; the
        /// methods here only read from it.
        /// </summary>
        private IOrderPrintByCaiNiaoDao _dao;
        public PrintZdyDataService()
        {
        }

        /// <summary>
        /// The injected DAO is the one every method later uses for product data.
        /// </summary>
        public PrintZdyDataService(IOrderPrintByCaiNiaoDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 淘系自定义打印值
        /// </summary>
        /// <param name="orders">订单</param>
        /// <param name="CNPrintPrdInfo">商品信息格式化规则</param>
        /// <param name="sysId">平台ID</param>
        /// <param name="orderItemSplitDic">订单商品分包拆分规则记录</param>
        /// <param name="isPrintOrderAndNoDic">已经打印的订单编号、那个分包编号</param>
        /// <param name="countNums">在商品信息格式化规则值中有包含PrdNums时为订单商品数量总计，其他时则为0</param>
        /// <param name="isShowCountNums">是否显示'数量总计'相关内容</param>
        /// <param name="orderProductCounts">订单中商品数量总计</param>
        /// <returns></returns>
        public string GetzdyValue(IList<Bill_orders> orders, string CNPrintPrdInfo, int sysId, Dictionary<string, Dictionary<int, Dictionary<string, int>>> orderItemSplitDic, Dictionary<string, string> isPrintOrderAndNoDic, ref int countNums, ref bool isShowCountNums, ref int orderProductCounts)
        {
            // Accumulates the label text for every order in the batch; each helper receives it by
            // ref and appends to it.
            string PrdValue = string.Empty;
            // AppeendOrderZdy sets this to true the first time it breaks off an order header line.
            // Nothing in this method resets it, so it stays true for later orders and changes
            // which line-break rule AppendProductZdy uses.
            bool isContainsOrderInfo = false;
            //统计该批次要打印的订单商品
            orderProductCounts = 0;
            // Once a shop name has been written this stays true, so only the first order whose
            // shop has a name gets it printed, even if later orders belong to other shops.
            bool isAppendShopName = false;
            // Line budget for the CN layout. The helpers compare it with the order count plus the
            // product count to choose between line breaks and "|" separators; for example, 2
            // orders with 3 products give 5, which is under 6, so lines are broken.
            int ProductLineFeed = 6;
            string ordercodeStr = string.Empty;
            // The batch-wide product total is collected first because every helper call below
            // needs it to apply the line budget. The counts come from the DAO, so refunded
            // products are included.
            if (orders.Count > 0)
            {
                foreach (Bill_orders orderItem in orders)
                {
                    int orderProductCount = _dao.GetBillOrderProductsCount(sysId, orderItem.Id);
                    orderProductCounts = orderProductCounts + orderProductCount;
                    ordercodeStr += orderItem.Ordercode + ",";
                }
            }
            if (!string.IsNullOrEmpty(ordercodeStr))
            {
                // Strips the trailing comma; for example, "A1,B2," becomes "A1,B2" for the log
                // line.
                ordercodeStr = ordercodeStr.Trim(new char[] { ',' });
            }
            Renrafen.CommonUtil.Log.WriteLog("总共打印" + orders.Count.ToString() + "条订单的商品信息，订单编号为：" + ordercodeStr);

            foreach (Bill_orders order in orders)
            {
                #region 数据处理
                //查询订单对应的店铺信息
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                //商品信息
                IList<Bill_product> productList = _dao.GetBillOrderProducts(sysId, order.Id);
                #endregion
                // With an empty format string nothing is appended for any order, so the result is
                // empty and countNums is left unchanged.
                if (!string.IsNullOrEmpty(CNPrintPrdInfo))
                {
                    // The header is appended before the products so that isContainsOrderInfo is
                    // already set when the products choose their line breaks.
                    AppeendOrderZdy(CNPrintPrdInfo, order, sysId, shop, orders.Count, orderProductCounts, "CN", ProductLineFeed, ref PrdValue, ref isAppendShopName,ref isContainsOrderInfo);
                    //取该订单是否被拆分为多次打印的分包编号
                    if (orderItemSplitDic != null && orderItemSplitDic.ContainsKey(Renrafen.CommonUtil.DataConvert.ToString(order.Id)) && orderItemSplitDic[Renrafen.CommonUtil.DataConvert.ToString(order.Id)] != null)
                    {
                        //该订单的分包编号集合，key为分包编号、value为该分包下的子商品集合，key为商品ID、value为商品打印的数量
                        Dictionary<int, Dictionary<string, int>> curOrderItemSplitDic = orderItemSplitDic[Renrafen.CommonUtil.DataConvert.ToString(order.Id)];
                        // If no package is chosen below, this stays empty, so no products are
                        // printed for the order, but its header and remarks are still written.
                        Dictionary<string, int> PrintProductDic = new Dictionary<string, int>();
                        #region 取分包编号
                        // The value stored for an order code is a comma-joined list of package
                        // numbers already printed. The first package whose number text is not
                        // found in that string is chosen and appended. For example, stored "1"
                        // with packages 1, 2 and 3 picks 2 and stores "1,2". If every number is
                        // found, nothing is chosen.
                        if (isPrintOrderAndNoDic.ContainsKey(order.Ordercode))
                        {
                            foreach (int singleSplitNumItem in curOrderItemSplitDic.Keys)
                            {
                                if (isPrintOrderAndNoDic[order.Ordercode].IndexOf(Renrafen.CommonUtil.DataConvert.ToString(singleSplitNumItem)) < 0)
                                {
                                    isPrintOrderAndNoDic[order.Ordercode] = isPrintOrderAndNoDic[order.Ordercode] + "," + singleSplitNumItem.ToString();
                                    //获取该分包要打印的商品
                                    PrintProductDic = curOrderItemSplitDic[singleSplitNumItem];
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // On an order's first call, the first package number the dictionary
                            // yields is chosen and stored. An empty package dictionary stores
                            // nothing and chooses nothing.
                            foreach (int singleSplitNumItem in curOrderItemSplitDic.Keys)
                            {
                                isPrintOrderAndNoDic[order.Ordercode] = singleSplitNumItem.ToString();
                                //获取该分包要打印的商品
                                PrintProductDic = curOrderItemSplitDic[singleSplitNumItem];
                                break;
                            }
                        }
                        #endregion

                        #region 获取商品信息
                        // Each key is a product ID in text form. It is matched against the order's
                        // loaded products by comparing Id.ToString(), using a linear search for
                        // each key.
                        foreach (string productItemId in PrintProductDic.Keys)
                        {
                            Bill_product product = null;
                            foreach (Bill_product itemProduct in productList)
                            {
                                if (itemProduct.Id.ToString() == productItemId)
                                {
                                    product = itemProduct;
                                    break;
                                }
                            }
                            // A package entry whose product ID is not among the order's products
                            // is logged and left out of the label.
                            if (product == null)
                            {
                                Renrafen.CommonUtil.Log.WriteLog("product为null，将过滤此商品！");
                                continue;
                            }

                            // Only products whose Refundstate is below 0 or equal to 5 are
                            // printed; for example, -1 and 5 pass, while 0 and 3 are skipped.
                            if (product.Refundstate >= 0 && product.Refundstate != 5)
                            {
                                Renrafen.CommonUtil.Log.WriteLog("订单编号：" + product.Ordercode + "下的商品名为：" + product.Productname + "的商品为退款商品，需过滤此商品后打印！");
                                continue;
                            }
                            // Products with a Productstate of 4 or 5 are also skipped, but only
                            // when sysId is 1 and the order's State is 1.
                            if (sysId == 1 && order.State == 1 && (product.Productstate == 4 || product.Productstate == 5))
                            {
                                continue;
                            }

                            // Passing the package dictionary switches AppendProductZdy to split
                            // mode, so the printed and counted quantities come from the package
                            // rather than from product.Nums.
                            AppendProductZdy(CNPrintPrdInfo, product, PrintProductDic, isContainsOrderInfo, orders.Count, orderProductCounts, sysId, PrintCommonService.GetOrSetZdyQuantifier, "CN", ProductLineFeed, ref PrdValue, ref countNums);
                        }
                        #endregion
                    }
                    else
                    {
                        #region 因为菜鸟接口不能分包拆分还是少打问题，拆成多行打印
                        // May replace productList with a list in which rows sharing a SKU key are
                        // merged; this happens only for sysId 50.
                        DispostProduct(sysId, ref productList);
                        #endregion
                        #region 获取商品信息
                        foreach (Bill_product product in productList)
                        {
                            
                            if (product.Refundstate >= 0 && product.Refundstate != 5)
                            {
                                Renrafen.CommonUtil.Log.WriteLog("订单编号：" + product.Ordercode + "下的商品名为：" + product.Productname + "的商品为退款商品，需过滤此商品后打印！");
                                continue;
                            }
                            if (sysId == 1 && order.State == 1 && (product.Productstate == 4 || product.Productstate == 5))
                            {
                                continue;
                            }
                            // A null package dictionary means non-split mode: the whole order is
                            // printed, using each product's own Nums.
                            AppendProductZdy(CNPrintPrdInfo, product, null, isContainsOrderInfo, orders.Count, orderProductCounts, sysId, PrintCommonService.GetOrSetZdyQuantifier, "CN", ProductLineFeed, ref PrdValue, ref countNums);
                        }
                        #endregion
                    }
                    // Remarks are appended once per order, after all of that order's products.
                    AppendRemarkZdy(sysId, CNPrintPrdInfo, order, "CN", ref PrdValue);
                }
            }
            // isShowCountNums is only ever set to true here, and countNums is added onto the
            // caller's value rather than reset, so both depend on what the caller passed in.
            if (!string.IsNullOrEmpty(CNPrintPrdInfo) && CNPrintPrdInfo.Contains("PrdNums") && countNums > 0)
            {
                isShowCountNums = true;
            }

            return PrdValue;
        }
        /// <summary>
        /// 拼多多自定义打印值
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="CNPrintPrdInfo"></param>
        /// <param name="sysId"></param>
        /// <param name="orderItemSplitDic"></param>
        /// <param name="isPrintOrderAndNoDic"></param>
        /// <param name="countNums"></param>
        /// <param name="isShowCountNums"></param>
        /// <returns></returns>
        public string GetPddzdyValue(IList<Bill_orders> orders, string CNPrintPrdInfo, int sysId, Dictionary<string, Dictionary<int, Dictionary<string, int>>> orderItemSplitDic, Dictionary<string, string> isPrintOrderAndNoDic, ref int countNums, ref bool isShowCountNums)
        {
            // Follows GetzdyValue but uses a budget of 8 and Environment.NewLine breaks. It also
            // sorts products by gift flag, has no sysId 1 state filter, skips unmatched or
            // refunded products without logging, and does not return the product total.
            string PrdValue = string.Empty;
            bool isContainsOrderInfo = false;
            //统计该批次要打印的订单商品
            int orderProductCounts = 0;
            bool isAppendShopName = false;
            // The quantifier is read once and reused for every product in the batch.
            string Quantifier = PrintCommonService.GetOrSetZdyQuantifier;
            // The PDD line budget is compared with the order count plus the product count, in the
            // same way as the CN budget of 6.
            int ProductLineFeed = 8;
            string ordercodeStr = string.Empty;
            if (orders.Count > 0)
            {
                foreach (Bill_orders orderItem in orders)
                {
                    int orderProductCount = _dao.GetBillOrderProductsCount(sysId, orderItem.Id);
                    orderProductCounts = orderProductCounts + orderProductCount;
                    ordercodeStr += orderItem.Ordercode + ",";
                }
            }
            if (!string.IsNullOrEmpty(ordercodeStr))
            {
                ordercodeStr = ordercodeStr.Trim(new char[] { ',' });
            }
            Renrafen.CommonUtil.Log.WriteLog("总共打印" + orders.Count.ToString() + "条订单的商品信息，订单编号为：" + ordercodeStr);

            // Each order's products are sorted with Sortproduct so that higher IsGift values come
            // first. The cast requires the DAO to return a List<Bill_product>. List.Sort is not
            // stable, so products with equal IsGift may change their relative order.
            foreach (Bill_orders order in orders)
            {
                #region 数据处理
                //查询订单对应的店铺信息
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                //商品信息
                IList<Bill_product> productList = _dao.GetBillOrderProducts(sysId, order.Id);
                (productList as List<Bill_product>).Sort(new Comparison<Bill_product>(Sortproduct<Bill_product>));
                #endregion
                if (!string.IsNullOrEmpty(CNPrintPrdInfo))
                {
                    // The "PDD" type makes the header end with Environment.NewLine rather than a
                    // literal backslash-n.
                    AppeendOrderZdy(CNPrintPrdInfo, order, sysId, shop, orders.Count, orderProductCounts, "PDD", ProductLineFeed, ref PrdValue, ref isAppendShopName, ref isContainsOrderInfo);
                    #region 拼多多获取商品信息
                    if (orderItemSplitDic != null && orderItemSplitDic.ContainsKey(Renrafen.CommonUtil.DataConvert.ToString(order.Id)) && orderItemSplitDic[Renrafen.CommonUtil.DataConvert.ToString(order.Id)] != null)
                    {
                        //该订单的分包编号集合，key为分包编号、value为该分包下的子商品集合，key为商品ID、value为商品打印的数量
                        Dictionary<int, Dictionary<string, int>> curOrderItemSplitDic = orderItemSplitDic[Renrafen.CommonUtil.DataConvert.ToString(order.Id)];
                        Dictionary<string, int> PrintProductDic = new Dictionary<string, int>();
                        #region 取分包编号
                        // Package selection works as in GetzdyValue: the first package number
                        // whose text is not yet stored for this order code is chosen and appended
                        // to the stored list.
                        if (isPrintOrderAndNoDic.ContainsKey(order.Ordercode))
                        {
                            foreach (int singleSplitNumItem in curOrderItemSplitDic.Keys)
                            {
                                if (isPrintOrderAndNoDic[order.Ordercode].IndexOf(Renrafen.CommonUtil.DataConvert.ToString(singleSplitNumItem)) < 0)
                                {
                                    isPrintOrderAndNoDic[order.Ordercode] = isPrintOrderAndNoDic[order.Ordercode] + "," + singleSplitNumItem.ToString();
                                    //获取该分包要打印的商品
                                    PrintProductDic = curOrderItemSplitDic[singleSplitNumItem];
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (int singleSplitNumItem in curOrderItemSplitDic.Keys)
                            {
                                isPrintOrderAndNoDic[order.Ordercode] = singleSplitNumItem.ToString();
                                //获取该分包要打印的商品
                                PrintProductDic = curOrderItemSplitDic[singleSplitNumItem];
                                break;
                            }
                        }
                        #endregion

                        #region 获取商品信息
                        foreach (string productItemId in PrintProductDic.Keys)
                        {
                            Bill_product product = null;
                            foreach (Bill_product itemProduct in productList)
                            {
                                if (itemProduct.Id.ToString() == productItemId)
                                {
                                    product = itemProduct;
                                    break;
                                }
                            }
                            // A product ID that is not found is skipped silently, and the refund
                            // test keeps the same products as GetzdyValue does (Refundstate below
                            // 0 or equal to 5).
                            if (product != null)
                            {
                                if (product.Refundstate < 0 || product.Refundstate == 5)
                                {
                                    AppendProductZdy(CNPrintPrdInfo, product, PrintProductDic, isContainsOrderInfo, orders.Count, orderProductCounts, sysId, Quantifier, "PDD", ProductLineFeed, ref PrdValue, ref countNums);
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Rows sharing a SKU key are merged only when sysId is 50; otherwise the
                        // list is unchanged.
                        DispostProduct(sysId, ref productList);

                        #region 获取商品信息
                        foreach (Bill_product product in productList)
                        {
                            if (product.Refundstate < 0 || product.Refundstate == 5)
                            {
                                AppendProductZdy(CNPrintPrdInfo, product, null, isContainsOrderInfo, orders.Count, orderProductCounts, sysId, Quantifier, "PDD", ProductLineFeed, ref PrdValue, ref countNums);
                            }
                        }
                        #endregion
                    }
                    #endregion

                    // Remarks use the PDD layout, so a buyer message also ends with a line break.
                    AppendRemarkZdy(sysId, CNPrintPrdInfo, order, "PDD", ref PrdValue);
                }
            }
            // As in GetzdyValue, the flag is only raised and never cleared here.
            if (!string.IsNullOrEmpty(CNPrintPrdInfo) && CNPrintPrdInfo.Contains("PrdNums") && countNums > 0)
            {
                isShowCountNums = true;
            }
            return PrdValue;
        }
        /// <summary>
        /// 小票自定义打印值
        /// </summary>
        /// <param name="orders"></param>
        /// <returns></returns>
        public string GetXPItems(IList<Bill_orders> orders)
        {
            // The user config value is searched for keywords (SellPropertyAndNum, PrdPrice,
            // MerchantsCode, Message, NumCount). When it is empty, the method returns an empty
            // string.
            string configValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "XPPrint","");
            string PrdValue = string.Empty;
            // Total of product counts from the DAO across all orders, refunded products included,
            // printed by the NumCount keyword.
            int countNums = 0;
            //统计该批次要打印的订单商品
            if (orders.Count > 0)
            {
                foreach (Bill_orders orderItem in orders)
                {
                    int orderProductCount = _dao.GetBillOrderProductsCount(45, orderItem.Id);
                    countNums = countNums + orderProductCount;
                }
            }
            foreach (Bill_orders order in orders)
            {
                Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                //商品信息
                IList<Bill_product> productList = _dao.GetBillOrderProducts(45, order.Id);
                
                #region 获取商品信息
                // All receipt text depends on the config; without it, the orders are loaded but
                // nothing is appended.
                if (!string.IsNullOrEmpty(configValue))
                {
                    foreach (Bill_product product in productList)
                    {
                        // Only products with Refundstate below 0 or equal to 5 are printed, the
                        // same rule as on the labels.
                        if (product.Refundstate < 0 || product.Refundstate == 5)
                        {
                            #region SellPropertyAndNum
                            // With a sell property, this writes "property * count"; without one,
                            // it writes the count followed by the quantifier, such as "2" plus the
                            // quantifier.
                            if (configValue.Contains("SellPropertyAndNum"))
                            {
                                if (!string.IsNullOrEmpty(product.Productsellproperty))
                                {
                                    PrdValue = PrdValue + PrintCommonService.GetConvertStr(product.Productsellproperty) + " * " + product.Nums.ToString();
                                }
                                else
                                {
                                    PrdValue = PrdValue + product.Nums.ToString() + PrintCommonService.GetOrSetZdyQuantifier;
                                }
                            }
                            #endregion
                            #region PrdPrice
                            if (configValue.Contains("PrdPrice"))
                            {
                                PrdValue = PrdValue + " * 单价:" + product.Price.ToString();
                            }
                            #endregion

                            #region MerchantsCode
                            if (configValue.Contains("MerchantsCode"))
                            {
                                PrdValue = PrdValue + " /" + product.Outercode;
                            }
                            #endregion
                            #region 一行三个含两个/分隔符\n换行
                            // Orders with three or fewer products put each product on its own line
                            // with a literal backslash-n. Larger orders separate products with
                            // "/". Trim('*') acts on both ends of the whole accumulated text, not
                            // only on this product's part.
                            if (productList.Count <= 3)
                            {
                                PrdValue = PrdValue.Trim(new char[] { '*' }) + "\\n";
                            }
                            else
                            {
                                PrdValue = PrdValue.Trim(new char[] { '*' }) + "/";
                            }
                            #endregion
                        }
                    }
                    #region Message
                    // The seller remark comes first and the buyer message follows after a "/". The
                    // Trim drops the leading slash when there is only a buyer message; for
                    // example, "/fast" becomes "fast".
                    if (configValue.Contains("Message"))
                    {
                        string messageStr = string.Empty;
                        if (!string.IsNullOrEmpty(order.Orderremark))
                        {
                            messageStr = PrintCommonService.GetConvertStr(order.Orderremark);
                        }
                        if (!string.IsNullOrEmpty(order.Buyermessage))
                        {
                            messageStr = messageStr + "/" + PrintCommonService.GetConvertStr(order.Buyermessage);
                        }
                        if (!string.IsNullOrEmpty(messageStr))
                        {
                            messageStr = messageStr.Trim(new char[] { '/' });
                            PrdValue = PrdValue + messageStr;
                            // Removes a trailing "/" left by the layout for more than three
                            // products before the message line is closed with a literal
                            // backslash-n.
                            PrdValue = PrdValue.Trim(new char[] { '/' }) + "\\n";
                        }
                    }
                    #endregion
                    #region NumCount
                    // This sits inside the order loop, so the batch-wide total is appended once
                    // for each order, each time with the same number.
                    if (configValue.Contains("NumCount"))
                    {
                        PrdValue = PrdValue + "总计：" + countNums.ToString() + PrintCommonService.GetOrSetZdyQuantifier;
                    }
                    #endregion
                }
                #endregion
            }
            return PrdValue;
        }



        #region 公共
        /// <summary>
        /// 添加订单信息
        /// </summary>
        /// <param name="CNPrintPrdInfo"></param>
        /// <param name="order"></param>
        /// <param name="sysId"></param>
        /// <param name="shop"></param>
        /// <param name="orderscount"></param>
        /// <param name="orderProductCounts"></param>
        /// <param name="Type">CN菜鸟,PDD拼多多</param>
        /// <param name="ProductLineFeed">限制大概打印是行数</param>
        /// <param name="prdValue"></param>
        /// <param name="isAppendShopName">只需添加一次店铺名称</param>
        private void AppeendOrderZdy(string CNPrintPrdInfo, Bill_orders order, int sysId, Sys_shop shop, int orderscount, int orderProductCounts,string Type, int ProductLineFeed, ref string prdValue, ref bool isAppendShopName, ref bool isContainsOrderInfo)
        {
            // Collects the header fields actually written. If it stays empty, no header line break
            // is added, even when header keywords are configured.
            string orderInfo = "";
            if (CNPrintPrdInfo.Contains("BillNum") && !string.IsNullOrEmpty(order.Ordercode))
            {
                prdValue = prdValue + order.Ordercode + "/";
                orderInfo += order.Ordercode;
            }
            if (CNPrintPrdInfo.Contains("PrintNo") && !string.IsNullOrEmpty(order.Deliveryprintno))
            {
                prdValue = prdValue + order.Deliveryprintno + "/";
                orderInfo += order.Deliveryprintno;
            }
            // The buyer nickname is never printed when sysId is 26.
            if (sysId != 26 && CNPrintPrdInfo.Contains("BuyerNickname") && !string.IsNullOrEmpty(order.Buyernick))
            {
                prdValue = prdValue + PrintCommonService.GetConvertStr(order.Buyernick) + "/";
                orderInfo += PrintCommonService.GetConvertStr(order.Buyernick);
            }
            if (CNPrintPrdInfo.Contains("ShopName") && !isAppendShopName && shop != null && !string.IsNullOrEmpty(shop.Name))
            {
                // For sysId 57, Buyercustom1 follows the shop name in the label text, but only the
                // shop name counts toward orderInfo.
                if (sysId == 57)
                {
                    prdValue = prdValue + PrintCommonService.GetConvertStr(shop.Name) + " " + order.Buyercustom1 + "/";
                    orderInfo += PrintCommonService.GetConvertStr(shop.Name);
                }
                else
                {
                    prdValue = prdValue + PrintCommonService.GetConvertStr(shop.Name) + "/";
                    orderInfo += PrintCommonService.GetConvertStr(shop.Name);
                }
                isAppendShopName = true;
            }
            //拼多多换行
            if (Type=="PDD")
            {
                // In PDD, the header ends with a newline only while the orders plus products stay
                // under the budget. For example, 1 order with 3 products gives 4, which is under
                // 8. Otherwise, the "/"-joined header runs straight into the product text.
                if (orderscount + orderProductCounts < ProductLineFeed)
                {
                    if ((CNPrintPrdInfo.Contains("BillNum") ||
                        CNPrintPrdInfo.Contains("BuyerNickname") ||
                        CNPrintPrdInfo.Contains("ShopName")||
                        CNPrintPrdInfo.Contains("PrintNo"))
                        && !string.IsNullOrEmpty(orderInfo))
                    {
                        prdValue = prdValue.Trim(new char[] { '/' }) + Environment.NewLine;
                        // Stays true for the rest of the batch, because the caller keeps the flag
                        // across orders.
                        isContainsOrderInfo = true;
                    }
                }
              
            }
            else if (Type=="CN")
            {
                //只打印到用户配置行数
                if (orderscount + orderProductCounts < ProductLineFeed || PrintCommonService.GetIsPaging(sysId))
                {
                    // Unlike PDD, CN also breaks the header line when GetIsPaging(sysId) is true,
                    // whatever the line budget.
                    if ((CNPrintPrdInfo.Contains("BillNum") ||
                        CNPrintPrdInfo.Contains("BuyerNickname") ||
                        CNPrintPrdInfo.Contains("ShopName") ||
                        CNPrintPrdInfo.Contains("PrintNo"))
                        && !string.IsNullOrEmpty(orderInfo))
                    {
                        // "\\n" writes the two characters backslash and n, not a newline.
                        // Trim('/') removes slashes from both ends of the whole accumulated text.
                        prdValue = prdValue.Trim(new char[] { '/' }) + "\\n";
                        isContainsOrderInfo = true;
                    }
                }
              
            }
        }
        /// <summary>
        /// 添加商品信息
        /// </summary>
        /// <param name="CNPrintPrdInfo"></param>
        /// <param name="product"></param>
        /// <param name="PrintProductDic"></param>
        /// <param name="orderscount"></param>
        /// <param name="orderProductCounts"></param>
        /// <param name="sysId"></param>
        /// <param name="Quantifier"></param>
        /// <param name="Type">CN菜鸟,PDD拼多多</param>
        /// <param name="ProductLineFeed"></param>
        /// <param name="prdValue"></param>
        /// <param name="countNums"></param>
        private void AppendProductZdy(string CNPrintPrdInfo, Bill_product product,Dictionary<string,int> PrintProductDic, bool isContainsOrderInfo, int orderscount,int orderProductCounts, int sysId, string Quantifier, string Type,int ProductLineFeed, ref string prdValue, ref int countNums)
        {
            // Holds only this product's fields, each ending with "/", before they are moved into
            // prdValue.
            StringBuilder prdInfo = new StringBuilder();
            // A non-null package dictionary means split mode: the quantity is read from the
            // package entry keyed by the product's ID text.
            bool isSplit = PrintProductDic != null;
            #region 组合商品信息
            #region PrdName
            if (CNPrintPrdInfo.Contains("PrdName"))
            {
                prdInfo.Append(PrintCommonService.GetConvertStr(product.Productname) + "/");
            }
            #endregion
            #region PrdShortName
            if (CNPrintPrdInfo.Contains("PrdShortName"))
            {
                string productShortStr = product.Shorttitle;
                if (!string.IsNullOrEmpty(productShortStr))
                {
                    prdInfo.Append(PrintCommonService.GetConvertStr(productShortStr) + "/");
                }
            }
            #endregion
            #region PrdCode
            if (CNPrintPrdInfo.Contains("PrdCode"))
            {
                string outerCode = string.Empty;
                // For the listed sysIds, the outer code is always used. For other sysIds, the SKU
                // outer code is used, with the outer code as a fallback when the converted SKU
                // code is empty.
                switch (sysId)
                {
                    case 26:
                    case 32:////ERP库存商家编码
                    case 28:
                    case 20:
                    case 49:
                    case 22:
                    case 1066:
                        outerCode = PrintCommonService.GetConvertStr(product.Outercode);
                        break;
                    default:
                        outerCode = PrintCommonService.GetConvertStr( product.Skuoutercode);
                        if (string.IsNullOrEmpty(outerCode))
                        {
                            outerCode = PrintCommonService.GetConvertStr(product.Outercode);
                        }
                        break;
                }
                if (!string.IsNullOrEmpty(outerCode))
                {
                    prdInfo.Append(outerCode + "/");
                }
            }
            #endregion
            #region SellProperty
            if (CNPrintPrdInfo.Contains("SellProperty") && !string.IsNullOrEmpty(product.Productsellproperty))
            {
                prdInfo.Append(PrintCommonService.GetConvertStr(product.Productsellproperty) + "/");
            }
            #endregion
            #region PrdPrice
            if (CNPrintPrdInfo.Contains("PrdPrice"))
            {
                prdInfo.Append("单价：" + product.Price.ToString() + "/");
            }
            #endregion
            #region PayPrice
            if (CNPrintPrdInfo.Contains("PayPrice"))
            {
                // The paid amount is appended without a trailing slash, unlike the other fields.
                prdInfo.Append("实付:" + product.Totalprice.ToString());
            }
            #endregion
            #region PDD货位
            // The storage location needs one extra DAO lookup per product and is written only when
            // sysId is 26.
            if (sysId == 26 && CNPrintPrdInfo.Contains("PDDGooodAllocation"))
            {
                Bill_skuShortNames productShortName = _dao.GetProductShort(sysId, product.Productonlinekey, product.Skuoutercode);
                if (productShortName != null && !string.IsNullOrEmpty(productShortName.Location))
                {
                    prdInfo.Append("货位：" + productShortName.Location + "/");
                }
            }
            #endregion
            #region PDD重量
            if (CNPrintPrdInfo.Contains("PDDWeight"))
            {
                // A weight is skipped only when it is empty or exactly "0"; a value such as "0.0"
                // is still printed.
                if (!string.IsNullOrEmpty(product.Weight) && product.Weight != "0")
                {
                    prdInfo.Append("重量:" + product.Weight + "kg /");
                }
            }
            #endregion
            #region 一行两个含\n换行
            if (Type=="PDD")
            {
                #region PrdNumCount
                // In split mode, the check for "Nums" is also true when the format contains only
                // "PrdNums", so the package quantity is printed whenever either keyword is
                // present.
                if (isSplit)
                {
                    if (CNPrintPrdInfo.Contains("PrdNumCount") || CNPrintPrdInfo.Contains("Nums"))
                    {
                        prdInfo.Append("(" + PrintProductDic[product.Id.ToString()] + Quantifier + ")/");
                    }
                }
                else
                {
                    if (CNPrintPrdInfo.Contains("PrdNumCount"))
                    {
                        prdInfo.Append("(" + product.Nums + Quantifier + ")/");
                    }
                }
                #endregion
                // In PDD, a gift product with at least one field gets a prefix; the CN path never
                // adds it.
                if (product.IsGift == 1 && prdInfo.Length > 0)
                {
                    prdValue = prdValue + "赠品:" + prdInfo.ToString();
                }
                else
                {
                    prdValue = prdValue + prdInfo.ToString();
                }
                #region 换行
                // PDD always appends the product's text, but it adds a break or separator only
                // when a product keyword is present; PDDWeight or PDDGooodAllocation alone leave
                // the text unterminated.
                if (CNPrintPrdInfo.Contains("PrdName") ||
                   CNPrintPrdInfo.Contains("PrdShortName") ||
                   CNPrintPrdInfo.Contains("PrdCode") ||
                   CNPrintPrdInfo.Contains("PayPrice") ||
                   CNPrintPrdInfo.Contains("SellProperty") ||
                   CNPrintPrdInfo.Contains("PrdNumCount") ||
                   CNPrintPrdInfo.Contains("PrdPrice") ||
                   CNPrintPrdInfo.Contains("PayPrice")
                   )
                {
                    // Without a header line, only the product total is checked against the budget.
                    // Once a header has been written, the order count is added as well. For
                    // example, with a budget of 8, 2 orders and 6 products give 8, so products are
                    // joined by "|".
                    if (!isContainsOrderInfo && orderProductCounts < ProductLineFeed)
                    {
                        prdValue = prdValue.Trim(new char[] { '/' }) + Environment.NewLine;
                    }
                    else
                    {
                        //只打印到用户配置行数
                        if (orderscount + orderProductCounts < ProductLineFeed)
                        {
                            prdValue = prdValue.Trim(new char[] { '/' }) + Environment.NewLine;
                        }
                        else
                        {
                            prdValue = prdValue.Trim(new char[] { '/' }) + "|";
                        }
                    }
                }
                #endregion
                #region PrdNums 统计商品总数量
                // PrdNums adds the package quantity in split mode or Nums otherwise, through the
                // ref total that the caller later uses to raise isShowCountNums.
                if (CNPrintPrdInfo.Contains("PrdNums"))
                {
                    if (isSplit)
                    {
                        countNums = countNums + Renrafen.CommonUtil.DataConvert.ToInt(PrintProductDic[product.Id.ToString()]);
                    }
                    else
                    {
                        countNums = countNums + Renrafen.CommonUtil.DataConvert.ToInt(product.Nums);
                    }
                }
                #endregion
            }
            else if (Type=="CN")
            {
                #region PrdNumCount
                // Quantity rules match the PDD branch, but CN never adds a gift prefix.
                if (isSplit)
                {
                    if (CNPrintPrdInfo.Contains("PrdNumCount") || CNPrintPrdInfo.Contains("Nums"))
                    {
                        prdInfo.Append("(" + PrintProductDic[product.Id.ToString()] + Quantifier + ")/");
                    }
                }
                else
                {
                    if (CNPrintPrdInfo.Contains("PrdNumCount"))
                    {
                        prdInfo.Append("(" + product.Nums + Quantifier + ")/");
                    }
                }
                #endregion

                #region 换行
                if (CNPrintPrdInfo.Contains("PrdName") ||
                    CNPrintPrdInfo.Contains("PrdShortName") ||
                    CNPrintPrdInfo.Contains("PrdCode") ||
                    CNPrintPrdInfo.Contains("SellProperty") ||
                    CNPrintPrdInfo.Contains("PrdNumCount")||
                    CNPrintPrdInfo.Contains("PrdPrice") ||
                    CNPrintPrdInfo.Contains("PayPrice")
                    )
                {
                    // CN appends the product's text only inside this keyword check, so a format
                    // with only PDDWeight prints nothing for the product.
                    prdValue = prdValue + prdInfo.ToString();
                    if (!isContainsOrderInfo && orderProductCounts < ProductLineFeed)
                    {
                        prdValue = prdValue.Trim(new char[] { '/' }) + "\\n";
                    }
                    else
                    {
                        //只打印到用户配置行数
                        if (orderscount + orderProductCounts < ProductLineFeed)
                        {
                            prdValue = prdValue.Trim(new char[] { '/' }) + "\\n";
                        }
                        else
                        {
                            prdValue = prdValue.Trim(new char[] { '/' }) + "|";
                        }
                    }
                }
                #endregion

                #region PrdNums 统计商品总数量
                // Adds to the running total exactly as the PDD branch does, whether or not the
                // product's text was printed.
                if (isSplit)
                {
                    if (CNPrintPrdInfo.Contains("PrdNums"))
                    {
                        countNums = countNums + Renrafen.CommonUtil.DataConvert.ToInt(PrintProductDic[product.Id.ToString()]);
                    }
                }
                else
                {
                    if (CNPrintPrdInfo.Contains("PrdNums"))
                    {
                        countNums = countNums + Renrafen.CommonUtil.DataConvert.ToInt(product.Nums);
                    }
                }
                #endregion
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// 追加买家留言/卖家备注
        /// </summary>
        /// <param name="CNPrintPrdInfo"></param>
        /// <param name="order"></param>
        /// <param name="Type"></param>
        /// <param name="prdValue"></param>
        private void AppendRemarkZdy(int sysId,string CNPrintPrdInfo, Bill_orders order,string Type, ref string prdValue)
        {
            // The break string follows the layout. For any type other than CN or PDD it stays
            // empty, so a remark is written with no line break.
            string strLine = string.Empty;
            if (Type=="CN")
            {
                strLine = "\\n";
            }
            else if (Type=="PDD")
            {
                strLine = Environment.NewLine;
            }
            //交易助手区分没有区分买卖家留言
            if (sysId == 26)
            {
                // When sysId is 26, either keyword prints at most one text: the seller remark if
                // present, otherwise the buyer message.
                if (CNPrintPrdInfo.Contains("BuyerMessage") || CNPrintPrdInfo.Contains("SalerMessage"))
                {
                    if (!string.IsNullOrEmpty(order.Orderremark))
                    {
                        prdValue = prdValue + PrintCommonService.GetConvertStr(order.Orderremark);
                        //拼多多换行
                        prdValue = prdValue.Trim(new char[] { '/' }) + strLine;
                    }
                    else if (!string.IsNullOrEmpty(order.Buyermessage))
                    {
                        prdValue = prdValue + PrintCommonService.GetConvertStr(order.Buyermessage);
                        //拼多多换行
                        prdValue = prdValue.Trim(new char[] { '/' }) + strLine;
                    }
                }
            }
            else
            {
                #region BuyerMessage
                // In the CN layout, the buyer message gets no break, so a seller remark that
                // follows is joined directly to it.
                if (CNPrintPrdInfo.Contains("BuyerMessage"))
                {
                    if (!string.IsNullOrEmpty(order.Buyermessage))
                    {
                        prdValue = prdValue + PrintCommonService.GetConvertStr(order.Buyermessage);
                        //拼多多换行
                        if (Type == "PDD")
                        {
                            prdValue = prdValue.Trim(new char[] { '/' }) + strLine;
                        }
                    }
                }
                #endregion
                #region SalerMessage
                if (CNPrintPrdInfo.Contains("SalerMessage"))
                {
                    if (!string.IsNullOrEmpty(order.Orderremark))
                    {
                        prdValue = prdValue + PrintCommonService.GetConvertStr(order.Orderremark);
                        // The seller remark always ends with the layout's line break, in both CN
                        // and PDD.
                        prdValue = prdValue.Trim(new char[] { '/' }) + strLine;
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 菜鸟不支持分包拆分还是少打问题，拆成多行打印新加的处理
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="productList"></param>
        private void DispostProduct(int sysId, ref IList<Bill_product> productList)
        {
            // Only sysId 50 merges rows; for every other sysId the list is left unchanged.
            if (sysId == 50)//有赞云的新增这个处理，其他平台不变
            {
                if (productList != null && productList.Count>0)
                {
                    // Rows are keyed by Skuonlinekey, which must not be null because Dictionary
                    // rejects null keys. Merged amounts are written into the first row's own
                    // object, so that product instance is changed in place.
                    Dictionary<string, Bill_product> dicProduct = new Dictionary<string, Bill_product>();
                    foreach (Bill_product product in productList)
                    {
                        if (dicProduct.ContainsKey(product.Skuonlinekey))
                        {
                            // A repeated SKU adds the duplicate's Nums to the first entry's Nums.
                            // Two rows of the same SKU with Nums 3 and 2 merge into Nums 5, and
                            // Totalprice sums both rows.
                            dicProduct[product.Skuonlinekey].Nums = dicProduct[product.Skuonlinekey].Nums + product.Nums;
                            dicProduct[product.Skuonlinekey].Totalprice = dicProduct[product.Skuonlinekey].Totalprice + product.Totalprice;
                        }
                        else
                        {
                            dicProduct.Add(product.Skuonlinekey, product);
                        }

                    }
                    // The new list holds one product per SKU key, in the order the dictionary
                    // yields them.
                    IList<Bill_product> listProduct = new List<Bill_product>();
                    foreach (KeyValuePair<string, Bill_product> itemProduct in dicProduct)
                    {
                        if (!listProduct.Contains(itemProduct.Value))
                        {
                            listProduct.Add(itemProduct.Value);
                        }
                    }
                    if (listProduct.Count>0)
                    {
                        // Through ref, the caller's productList now refers to the merged list.
                        productList = listProduct;
                    }
               }
            }
        }
        /// <summary>
        /// 对商品集合按子产品标记降排
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int Sortproduct<T>(T x, T y) where T : Bill_product
        {
            // Comparing y with x puts higher IsGift values first; for example, x.IsGift 0 and
            // y.IsGift 1 return 1, so x is placed after y.
            return y.IsGift.CompareTo(x.IsGift);
        }
        #endregion
    }
}
