/*
 * Turns one downloaded order into a Bill_order row and its Bill_orderProduct rows. SaveOrderDetail
 * converts amounts, builds product lines and fills their short titles and weights from earlier
 * orders or the item short-name table. It then normalises the receiver's province, city and
 * district, resolves a district id and shipping company, and updates or inserts the order. The
 * district step can fall back on a rename table that GetNewNameDistrictDic parses from
 * configuration, and on Oracle BillOrderEquel with CheckObject copies only changed fields onto the
 * loaded row. Newly inserted orders go to PushOrder, whose JSON summaries a background thread in
 * StartPush encrypts and sends one at a time, while further private helpers map text codes to
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Entity;
using Jalrero.OrderCommon.DzmdInfo;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.Common;
using RALVENIX.Object.Order;

using System.Reflection;

namespace jalrero.MTOrderPrint.Dao
{
    /// <summary>
    /// 美团订单数据访问实现类
    /// </summary>
    public class DownloadOfMTOrderDetailDao : CommonBaseDao, IDownloadOfMTDetailDao
    {
        /// <summary>
        /// Static, so it is shared by every instance of this class; it serialises only the lookup
        /// of an existing order by code, not the save that follows.
        /// </summary>
        private static readonly System.Object _lockdowm = new System.Object();

        /// <summary>
        /// Static lock taken around each addition to _productInfo. The key is checked again inside
        /// the lock before Add, because another caller may have added it between the first check
        /// and the lock, and Dictionary.Add throws on a duplicate key.
        /// </summary>
        private static readonly System.Object _lockProduct = new System.Object();

        /// <summary>
        /// Static lock around changes to _pushOrderList: the append in PushOrder and the removal of
        /// the head in StartPush.
        /// </summary>
        private static readonly System.Object _lockPush = new System.Object();

        private Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        private Dictionary<long, string> dicPhoto = new Dictionary<long, string>();
        /// <summary>
        /// Memo of product lookups that took longer than one second, keyed by outer code or, when
        /// that is empty, by product name; a value may be null when nothing was found. Once a key
        /// is present, SaveOrderDetail skips the slow Bill_orderProduct query for it and goes
        /// straight to the item short-name table.
        /// </summary>
        private Dictionary<string, Bill_orderProduct> _productInfo = new Dictionary<string, Bill_orderProduct>();
        /// <summary>
        /// Queue of JSON order summaries waiting to be sent, created on the first PushOrder call;
        /// index 0 is always the next one StartPush sends.
        /// </summary>
        private IList<string> _pushOrderList;
        /// <summary>
        /// Non-null while a push worker is running; StartPush clears it on exit so that the next
        /// PushOrder call starts a fresh thread.
        /// </summary>
        private Thread _pushOrderThread;

        /// <summary>
        /// 获取新旧区县的键值对
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // The setting is a list of entries separated by ';', each written as 'key|pairs' with
            // pairs 'a:b' separated by ','. For example 'K|x:y,p:q;L|m:n' yields K→{x→y, p→q} and
            // L→{m→n}. A missing or empty setting gives an empty dictionary.
            string oldAndNewNameStr = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> IdAndOldAndNewNameDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(oldAndNewNameStr))
            {
                // Entries that do not split into exactly two parts on '|' are skipped; a later
                // entry with the same key replaces the earlier one.
                string[] levelArray = oldAndNewNameStr.Split(';');//省市级键值对
                foreach (var item in levelArray)
                {
                    string[] array = item.Split('|');
                    if (array.Length == 2)
                    {
                        Dictionary<string, string> newOldNameDic = new Dictionary<string, string>();
                        string[] levelNameArray = array[1].Split(',');
                        foreach (var nameItem in levelNameArray)
                        {
                            // Pairs that do not split into exactly two parts are dropped, and a
                            // repeated left-hand name keeps its last value. In SaveOrderDetail the
                            // left side is matched against the order's district and the right side
                            // is searched for in the district table.
                            string[] strArray = nameItem.Split(':');
                            if (strArray.Length == 2)
                            {
                                newOldNameDic[strArray[0]] = strArray[1];
                            }
                        }
                        IdAndOldAndNewNameDic[array[0]] = newOldNameDic;
                    }
                }
                // Both returns give the same dictionary; when the setting is empty it has no
                // entries.
                return IdAndOldAndNewNameDic;
            }            
            return IdAndOldAndNewNameDic;
        }

        /// <summary>
        /// Saves one order and returns true on success, or false after logging the failure. isCover
        /// makes the merchant's own codes take precedence over the goods id as outer code. dt
        /// supplies district-to-shipping-company rows with columns tid and shipcompanyid. mtOrder
        /// is changed in place: Status, City, District and Address may be rewritten during
        /// normalisation, and the caller sees the altered values afterwards.
        /// </summary>
        public bool SaveOrderDetail(Order mtOrder, Sys_shop shop, bool isCover, bool isSort, DataTable dt)
        {
            try
            {
                var mtOrderDistrict = mtOrder.District;
                var orderDbEntity = new Bill_order();
                Bill_order find = null;
                List<Bill_orderProduct> productList = new List<Bill_orderProduct>();
                lock (_lockdowm)
                {
                    // Looks up an existing row by order code; find stays null the first time an
                    // order is downloaded.
                    find = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", mtOrder.OrderId);
                }
                if (find == null)
                {
                    orderDbEntity = new Bill_order();
                    orderDbEntity.Isdelete = 0;
                }
                else
                {
                    // On Oracle the new values go into a fresh entity that carries only the
                    // existing Id, so that BillOrderEquel can later compare it with find and copy
                    // changes onto find. On other databases find itself is overwritten and saved,
                    // which keeps any fields this method does not set.
                    if (AppConfig.DbType == DbTypeEnum.Oracle)
                    {
                        orderDbEntity.Id = find.Id;
                    }
                    else
                    {
                        orderDbEntity = find;
                    }
                }
                orderDbEntity.Billtype = 0;
                orderDbEntity.Shopid = shop.Id;
                orderDbEntity.ExpressState = -1;
                orderDbEntity.Ordercode = mtOrder.OrderId;
                orderDbEntity.Logisticstype = 0;
                // Refund status 1 or 2 overrides the order status with '5' before mapping, so a
                // refunding order is stored with whatever state OrderStateGetter gives for '5'.
                if (mtOrder.RefundStatus == "1" || mtOrder.RefundStatus == "2")
                {
                    mtOrder.Status = "5";
                }
                // OrderStateGetter turns the status text, possibly overridden above, into the
                // stored state.
                orderDbEntity.State = OrderStateGetter.GetOrderStateByState(mtOrder.Status.ToString());
                // Amounts arrive in hundredths and are divided by 100, so a PaymentTotal of 12345
                // is stored as 123.45. Trade time and pay time both take SuccessTime.
                orderDbEntity.Payment = DataConvert.ToDecimal(mtOrder.PaymentTotal) / 100;
                orderDbEntity.Tradetime = DataConvert.ToDateTime(mtOrder.SuccessTime);
                orderDbEntity.Paytime = DataConvert.ToDateTime(mtOrder.SuccessTime);
                orderDbEntity.LastShipTime = DataConvert.ToDateTime(mtOrder.ShipDeadline);
                orderDbEntity.Modifytime = DateTime.Now;
                // When the remark is empty, a reused row from find keeps its earlier buyer
                // message.
                if (!string.IsNullOrEmpty(mtOrder.BuyerRemark))
                {
                    orderDbEntity.Buyermessage = mtOrder.BuyerRemark.Trim();
                }

                if (!string.IsNullOrEmpty(orderDbEntity.Buyermessage))
                {
                    // Longer messages keep only their first 499 characters.
                    if (orderDbEntity.Buyermessage.Length > 499)
                    {
                        orderDbEntity.Buyermessage = orderDbEntity.Buyermessage.Substring(0, 499);
                    }
                }
                orderDbEntity.Postfee = DataConvert.ToDecimal(mtOrder.PaymentExpress) / 100;
                // Coupons holds the divided discount amount as text rather than as a number.
                orderDbEntity.Coupons = DataConvert.ToString(DataConvert.ToDecimal(mtOrder.PaymentMallDiscount) / 100);
                
                orderDbEntity.Orderremark = mtOrder.Remark;
                // Accumulators for the order-level summary: productName collects the line names,
                // and discount sums the line totals, which are stored later as Totalfee.
                string productName = string.Empty;
                decimal discount = 0;
                var productList1 = mtOrder.GoodsList;
                string outerCode = string.Empty;
                string productSellPropertys = string.Empty;
                decimal productWeight = 0;
                int productNums = 0;
                string buyerNick = "";
                // Builds one product row per goods line. Each row is added to productList before
                // the short-title lookups, so the continue statements below only end the lookup
                // for that line. The row already in the list still receives any Shorttitle and
                // Weight set on it.
                foreach (var item in productList1)
                {
                    Bill_orderProduct product = new Bill_orderProduct();

                    product.Photo = item.GoodsIcon;  // 图片
                    product.Ordercode = mtOrder.OrderId;          // 订单号
                    product.Productonlinekey = item.GoodsId;// 商品
                    product.Modifytime = DateTime.Now;
                    product.Nums = DataConvert.ToInt(item.GoodsQuantity); // 商品数量
                    // With isCover false the goods id is always used; with isCover true OutGoodsSn
                    // comes first, then OutSkuSn, then the goods id.
                    if ((isCover == false))
                    {
                        product.Outercode = item.GoodsId;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(item.OutGoodsSn))
                        {
                            product.Outercode = item.OutGoodsSn;
                        }
                        else if (!string.IsNullOrEmpty(item.OutSkuSn))
                        {
                            product.Outercode = item.OutSkuSn;
                        }
                        else
                        {
                            product.Outercode = item.GoodsId;
                        }
                    }
                    if (!string.IsNullOrEmpty(product.Outercode))
                    {
                        // Outer codes of 200 or more characters keep their first 199.
                        if (product.Outercode.Length >= 200)
                        {
                            product.Outercode = product.Outercode.Substring(0, 199);
                        }
                    }
                    // The SKU code always takes the goods SKU id, whatever isCover is. Values of
                    // 50 or more characters keep their first 49.
                    product.Skuoutercode = item.GoodsSkuId; // 商家编码(美团同商品ID）
                    if (!string.IsNullOrEmpty(product.Skuoutercode))
                    {
                        if (product.Skuoutercode.Length >= 50)
                        {
                            product.Skuoutercode = product.Skuoutercode.Substring(0, 49);
                        }
                    }
                    // The unit price is divided by 100 and the line total is price × quantity: a
                    // unit price of 1990 with quantity 3 gives 19.90 × 3 = 59.70.
                    product.Price = DataConvert.ToDecimal(item.GoodsUnitPrice)/100;

                    var productSellProperty = item.GoodsSpecDesc;
                    // Overwritten on every line, so the order's Buyernick ends up as the last
                    // line's goods id.
                    buyerNick = item.GoodsId;

                    product.Productonlinekey = item.GoodsId;
                    product.Productsellproperty = productSellProperty;
                    product.Productname = item.GoodsName;
                    decimal totalPrice = product.Price * product.Nums;
                    product.Totalprice = totalPrice;
                    discount += totalPrice;
                    productList.Add(product);
                    // Names are appended while the running text is under 400 characters, so the
                    // last name added can take it past 400. Each name is followed by a comma.
                    if (productName.Length < 400)
                    {
                        productName += product.Productname + ",";
                    }
                    // Short title and weight come from the first source that has either one. The
                    // order is an earlier order line with the same outer code, then the short-name
                    // table by outer code, then the short-name table by goods id. Lines without an
                    // outer code use the product name against both tables instead.
                    if (!string.IsNullOrEmpty(product.Outercode))
                    {
                        // Cache miss: the query against earlier order lines is run and timed.
                        if (!_productInfo.ContainsKey(product.Outercode))
                        {
                            Bill_orderProduct billOrderProduct = null;

                            var timeBegin = DateTime.Now;

                            // Matches an earlier product row with this outer code that has a short
                            // title or a weight.
                            string findSql = "(shortTitle is not null and outerCode={0}) or (weight is not null  and outerCode={0}) ";
                            billOrderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(findSql, product.Outercode);

                            var timeEnd = DateTime.Now;
                            var timeSpan = timeEnd - timeBegin;

                            if (billOrderProduct != null)
                            {
                                if (!string.IsNullOrEmpty(billOrderProduct.Shorttitle) || !string.IsNullOrEmpty(billOrderProduct.Weight))
                                    {
                                        // Only a query slower than one second is remembered, so
                                        // later orders with this code skip it. The cached record
                                        // is never read back; its key alone sends the code to the
                                        // else branch.
                                        if (timeSpan.TotalSeconds > 1)
                                        {
                                            lock (_lockProduct)
                                            {
                                                if (!_productInfo.ContainsKey(product.Outercode))
                                                {
                                                    _productInfo.Add(product.Outercode, billOrderProduct);
                                                }
                                            }
                                        }
                                        product.Shorttitle = billOrderProduct.Shorttitle;
                                        product.Weight = billOrderProduct.Weight;

                                        continue;
                                    }
                            }

                            // Nothing usable was found. A slow query still records the code with a
                            // null value so that the query is not run for it again.
                            if (timeSpan.TotalSeconds > 1)
                            {
                                lock (_lockProduct)
                                {
                                    if (!_productInfo.ContainsKey(product.Outercode))
                                    {
                                        _productInfo.Add(product.Outercode, null);
                                    }
                                }
                            }

                            // Second source: the item short-name table, keyed by outer code.
                            findSql = "(itemshortname is not null and code={0}) or (weight is not null  and code={0}) ";
                            var minBillitem = Session.GetFristEntityByWhere<Bill_itemShortName>(findSql, product.Outercode, true);
                            if (minBillitem != null)
                            {
                                if (!string.IsNullOrEmpty(minBillitem.Itemshortname) || !string.IsNullOrEmpty(minBillitem.Weight))
                                {
                                    product.Shorttitle = minBillitem.Itemshortname;
                                    product.Weight = minBillitem.Weight;
                                    continue;
                                }

                            }

                            // Third source: the same table keyed by goods id. When the row is
                            // found under a different code, its Code is rewritten to the outer
                            // code and saved, so the next lookup by outer code finds it directly.
                            findSql = "(itemshortname is not null  and code={0})  or (weight is not null  and code={0}) ";
                            minBillitem = Session.GetFristEntityByWhere<Bill_itemShortName>(findSql, item.GoodsId, true);
                            if (minBillitem != null)
                            {
                                if (!string.IsNullOrEmpty(minBillitem.Itemshortname) || !string.IsNullOrEmpty(minBillitem.Weight))
                                {
                                    product.Shorttitle = minBillitem.Itemshortname;
                                    product.Weight = minBillitem.Weight;

                                    if (minBillitem.Code != product.Outercode)
                                    {
                                        minBillitem.Code = product.Outercode;

                                        Session.UpdateByKey<Bill_itemShortName>(minBillitem);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Code already cached: the earlier-order query is skipped and the
                            // lookup starts at the short-name table by outer code. It then tries
                            // the goods id, with the same re-keying of a row found that way.
                            var findSql = "(itemshortname is not null and code={0}) or (weight is not null  and code={0}) ";
                            var billOrderProduct = Session.GetFristEntityByWhere<Bill_itemShortName>(findSql, product.Outercode, true);
                            if (billOrderProduct != null)
                            {
                                if (!string.IsNullOrEmpty(billOrderProduct.Itemshortname) || !string.IsNullOrEmpty(billOrderProduct.Weight))
                                {
                                    product.Shorttitle = billOrderProduct.Itemshortname;
                                    product.Weight = billOrderProduct.Weight;
                                    continue;
                                }
                            }

                            findSql = "(itemshortname is not null  and code={0})  or (weight is not null  and code={0}) ";
                            var minBillitem = Session.GetFristEntityByWhere<Bill_itemShortName>(findSql, item.GoodsId, true);
                            if (minBillitem != null)
                            {
                                if (!string.IsNullOrEmpty(minBillitem.Itemshortname) || !string.IsNullOrEmpty(minBillitem.Weight))
                                {
                                    product.Shorttitle = minBillitem.Itemshortname;
                                    product.Weight = minBillitem.Weight;

                                    if (minBillitem.Code != product.Outercode)
                                    {
                                        minBillitem.Code = product.Outercode;

                                        Session.UpdateByKey<Bill_itemShortName>(minBillitem);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without an outer code, the product name serves as both cache key and
                        // lookup key, and the same one-second rule decides whether it is cached.
                        if (!_productInfo.ContainsKey(product.Productname))
                        {
                            Bill_orderProduct billOrderProduct = null;

                            var timeBegin = DateTime.Now;

                            string findSql = "(shortTitle is not null and productname={0}) or (weight is not null  and productname={0}) ";
                            billOrderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(findSql, product.Productname, true);

                            var timeEnd = DateTime.Now;
                            var timeSpan = timeEnd - timeBegin;

                            if (billOrderProduct != null)
                            {
                                if (!string.IsNullOrEmpty(billOrderProduct.Shorttitle) || !string.IsNullOrEmpty(billOrderProduct.Weight))
                                {
                                    if (timeSpan.TotalSeconds > 1)
                                    {
                                        lock (_lockProduct)
                                        {
                                            if (!_productInfo.ContainsKey(product.Productname))
                                            {
                                                _productInfo.Add(product.Productname, billOrderProduct);
                                            }
                                        }
                                    }
                                    product.Shorttitle = billOrderProduct.Shorttitle;
                                    product.Weight = billOrderProduct.Weight;

                                    continue;
                                }

                            }

                            if (timeSpan.TotalSeconds > 1)
                            {
                                lock (_lockProduct)
                                {
                                    if (!_productInfo.ContainsKey(product.Productname))
                                    {
                                        _productInfo.Add(product.Productname, null);
                                    }
                                }
                            }

                            // Fallback for a product known only by name: the short-name table
                            // matched on item name. There is no third source on this path.
                            findSql = "(itemshortname is not null  and itemname={0})  or (weight is not null  and itemname={0}) ";
                            var minBillitem = Session.GetFristEntityByWhere<Bill_itemShortName>(findSql, product.Productname, true);
                            if (minBillitem != null)
                            {
                                if (!string.IsNullOrEmpty(minBillitem.Itemshortname) || !string.IsNullOrEmpty(minBillitem.Weight))
                                {
                                    product.Shorttitle = minBillitem.Itemshortname;
                                    product.Weight = minBillitem.Weight;
                                }
                            }
                        }
                        else
                        {
                            // Name already cached: only the short-name table by item name is
                            // queried.
                            string findSql = "(itemshortname is not null  and itemname={0})  or (weight is not null  and itemname={0}) ";
                            var minBillitem = Session.GetFristEntityByWhere<Bill_itemShortName>(findSql, product.Productname, true);
                            if (minBillitem != null)
                            {
                                if (!string.IsNullOrEmpty(minBillitem.Itemshortname) || !string.IsNullOrEmpty(minBillitem.Weight))
                                {
                                    product.Shorttitle = minBillitem.Itemshortname;
                                    product.Weight = minBillitem.Weight;
                                }
                            }
                        }
                    }
                }

                // Order-level totals: outer codes and sell properties are comma-joined and
                // quantities are summed. Weight is each line's weight × quantity, so weights 0.5
                // and 1.2 with quantities 2 and 1 give 2.2.
                foreach (var product in productList)
                {
                    outerCode += product.Outercode + ",";
                    productNums += product.Nums;
                    productSellPropertys += product.Productsellproperty + ",";
                    productWeight += DataConvert.ToDecimal(product.Weight) * product.Nums;
                }

                orderDbEntity.Buyernick = buyerNick;
                orderDbEntity.Totalfee = discount;
                // More than one name gets the 【多件】 prefix, so 'A,B,' becomes '【多件】A,B'. A single
                // name keeps its raw form with the trailing comma: 'A,' stays 'A,'.
                orderDbEntity.Productname = productName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productName.Trim(',') : productName;
                // Joined codes of 90 or more characters are cut to the first 90 and then trimmed
                // of commas, which can leave a partial code at the end.
                if (outerCode.Length >= 90)
                {
                    orderDbEntity.Outercode = outerCode.Substring(0, 90).Trim(',');
                }
                else
                {
                    orderDbEntity.Outercode = outerCode.Trim(',');
                }

                orderDbEntity.Nums = productNums;
                // The text is non-empty as soon as any line exists, even if every property is
                // null, because each line adds a comma. With no lines the field is left unset.
                if (productSellPropertys != string.Empty)
                {
                    orderDbEntity.ProductSellPropertys = productSellPropertys.Trim(',');
                }
                orderDbEntity.Weight = productWeight;


                orderDbEntity.Receivername = mtOrder.ReceiverName;//收货人姓名
                orderDbEntity.Buyername = mtOrder.ReceiverName;
                orderDbEntity.Receiverphone = mtOrder.ReceiverTel;//收货人电话
                orderDbEntity.Buyeraddress = mtOrder.Address;//收货人地址
                orderDbEntity.Buyerimtype = 0;
                // PddReceiverDistrict keeps the province, city and district exactly as received,
                // before any of the rewrites below.
                orderDbEntity.PddReceiverDistrict = mtOrder.Province + " " + mtOrder.City + " " + mtOrder.District;

                // A Chongqing order whose city contains 县 is treated as city 重庆市 while the
                // district text is built and the address is stripped. It is treated as 重庆 for the
                // district lookup further down.
                bool isChongqingCounty = (mtOrder.Province.IndexOf("重庆") >= 0) && (mtOrder.City.IndexOf("县") >= 0);
                if (isChongqingCounty)
                {
                    mtOrder.City = "重庆市";
                }
                // A city of 省直辖县级行政区划 is removed from the address and then replaced by the
                // district, so from here on the district also acts as the city.
                if (mtOrder.City.IndexOf("省直辖县级行政区划") >= 0)
                {
                    mtOrder.Address = mtOrder.Address.Replace("省直辖县级行政区划", "");
                }
                if (mtOrder.City.IndexOf("省直辖县级行政区划") >= 0)
                {
                    mtOrder.City = mtOrder.District;
                }

                // Receiverdistrict joins the normalised names with spaces.
                orderDbEntity.Receiverdistrict = mtOrder.Province + " " + mtOrder.City + " " + mtOrder.District;
                var Address = mtOrder.Address;

                // Strips the province, city and district from the street address, using each name
                // as a regular-expression pattern. If a name occurs more than once, everything up
                // to and including its first occurrence is dropped; otherwise every occurrence is
                // removed. Example: '甲省乙市丙区丁路' with 甲省, 乙市 and 丙区 becomes '乙市丙区丁路', then '丙区丁路',
                // then '丁路'.
                if (System.Text.RegularExpressions.Regex.Matches(Address, mtOrder.Province).Count > 1)
                {
                    Address = Address.Substring(Address.IndexOf(mtOrder.Province) + mtOrder.Province.Length, Address.Length - (Address.IndexOf(mtOrder.Province) + mtOrder.Province.Length));
                }
                else
                {
                    Address = Address.Replace(mtOrder.Province, "");
                }

                // The city and district counts are taken on the original mtOrder.Address, while
                // the cut or removal is applied to the partly stripped text.
                if (System.Text.RegularExpressions.Regex.Matches(mtOrder.Address, mtOrder.City).Count > 1)
                {
                    Address = Address.Substring(Address.IndexOf(mtOrder.City) + mtOrder.City.Length, Address.Length - (Address.IndexOf(mtOrder.City) + mtOrder.City.Length));
                }
                else
                {
                    Address = Address.Replace(mtOrder.City, "");
                }

                if (System.Text.RegularExpressions.Regex.Matches(mtOrder.Address, mtOrder.District).Count > 1)
                {
                    Address = Address.Substring(Address.IndexOf(mtOrder.District) + mtOrder.District.Length, Address.Length - (Address.IndexOf(mtOrder.District) + mtOrder.District.Length));
                }
                else
                {
                    Address = Address.Replace(mtOrder.District, "");
                }
                orderDbEntity.Receiverstreetaddress = Address;
                orderDbEntity.PddReceiverStreetAddress = Address;

                // The city switches to 重庆 before the district lookup.
                if (isChongqingCounty)
                {
                    mtOrder.City = "重庆";
                }
                // District spellings are rewritten before the lookup: 其他区 becomes 其它区, and
                // Shenzhen districts containing 坪山, 大鹏, 龙华 or 光明 take the 新区 form.
                if (mtOrder.District.IndexOf("其他区") >= 0)
                {
                    mtOrder.District = "其它区";
                }

                if (mtOrder.City.Contains("深圳") && mtOrder.District.Contains("坪山"))
                {
                    mtOrder.District = "坪山新区";
                }

                if (mtOrder.City.Contains("深圳") && mtOrder.District.Contains("大鹏"))
                {
                    mtOrder.District = "大鹏新区";
                }
                if (mtOrder.City.Contains("深圳") && mtOrder.District.Contains("龙华"))
                {
                    mtOrder.District = "龙华新区";
                }

                if (mtOrder.City.Contains("深圳") && mtOrder.District.Contains("光明"))
                {
                    mtOrder.District = "光明新区";
                }

                // Resolves the district id when all three names are present. The city's children
                // are searched by exact name, then by containment, then with a trailing 区, 县 or 市
                // removed, then through the configured rename table. The first hit sets
                // Receiverdistrictid.
                if ((!string.IsNullOrEmpty(mtOrder.Province)) && (!string.IsNullOrEmpty(mtOrder.City)) && (!string.IsNullOrEmpty(mtOrder.District)))
                {
                    // If nothing is listed under the city's name, a second try drops 盟 from it.
                    IList<Sys_sysDistrict> cityDistrict = ToolServer.BaseData.GetDistrictByParentName(1, mtOrder.City);
                    if ((cityDistrict == null) || (cityDistrict.Count == 0))
                    {
                        cityDistrict = ToolServer.BaseData.GetDistrictByParentName(1, mtOrder.City.Replace("盟", ""));
                    }
                    if ((cityDistrict != null) && (cityDistrict.Count > 0))
                    {
                        // An exact match on the district name comes first, then the first child
                        // whose name contains the district.
                        Sys_sysDistrict d = (cityDistrict as List<Sys_sysDistrict>).Find(p => p.District == mtOrder.District);
                        if (d == null && mtOrder.District != null)
                        {
                            d = (cityDistrict as List<Sys_sysDistrict>).Find(p => p.District.Contains(mtOrder.District));
                        }
                        if (d == null)
                        {
                            if (!string.IsNullOrEmpty(mtOrder.District))
                            {
                                // A final 区, 县 or 市 is dropped only when the name is longer than
                                // two characters: 甲乙区 becomes 甲乙, but 甲区 stays as it is.
                                if ((mtOrder.District.Substring(mtOrder.District.Length - 1, 1) == "区") || (mtOrder.District.Substring(mtOrder.District.Length - 1, 1) == "县") || (mtOrder.District.Substring(mtOrder.District.Length - 1, 1) == "市"))
                                {
                                    if (mtOrder.District.Length > 2)
                                    {
                                        mtOrder.District = mtOrder.District.Substring(0, mtOrder.District.Length - 1);
                                    }
                                }
                            }
                            if (mtOrder.District != null)
                            {
                                d = (cityDistrict as List<Sys_sysDistrict>).Find(p => p.District.Contains(mtOrder.District));
                            }

                        }
                        if (d == null)
                        {
                            // Rename table: a key that contains the city, or is contained in it,
                            // selects its pairs. The first pair whose new name overlaps the
                            // district, directly or with 区, 县 and 市 removed from both, gives an
                            // old name to look for among the city's children. The outer loop ends
                            // at the first district found.
                            Dictionary<string, Dictionary<string, string>> oldAndNewNameDic = GetNewNameDistrictDic();
                            foreach (var item in oldAndNewNameDic.Keys)
                            {
                                //SourceCity级别匹配
                                if ((item.IndexOf(mtOrder.City) >= 0) || (mtOrder.City.IndexOf(item) >= 0))
                                {
                                    Dictionary<string, string> oldAndNewName = oldAndNewNameDic[item];
                                    foreach (var newName in oldAndNewName.Keys)
                                    {
                                        // The inner loop stops at the first overlapping pair even
                                        // when its old name finds no district.
                                        if ((mtOrder.District.IndexOf(newName) >= 0) || (newName.IndexOf(mtOrder.District) >= 0))
                                        {
                                            d = (cityDistrict as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewName[newName]));
                                            break;
                                        }
                                        else if ((mtOrder.District.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0) || (newName.IndexOf(mtOrder.District.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0))
                                        {
                                            d = (cityDistrict as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewName[newName]));
                                            break;
                                        }
                                    }
                                }
                                if (d != null)
                                {
                                    break;
                                }
                            }

                        }
                        // With no district matched, a child whose parent contains the province
                        // name is used, except for 北京, 天津, 上海 and 重庆. Otherwise the city record
                        // itself is used, and the district name is put in front of the street
                        // address.
                        if (d != null)
                        {
                            orderDbEntity.Receiverdistrictid = d.Id;
                        }
                        else
                        {
                            Sys_sysDistrict provinceMini = (cityDistrict as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(mtOrder.Province));
                            if ((provinceMini != null) && (mtOrder.Province.IndexOf("北京") < 0) && (mtOrder.Province.IndexOf("天津") < 0) && (mtOrder.Province.IndexOf("上海") < 0) && (mtOrder.Province.IndexOf("重庆") < 0))
                            {
                                orderDbEntity.Receiverdistrictid = provinceMini.Id;
                            }
                            else
                            {
                                Sys_sysDistrict cityMini = ToolServer.BaseData.GetDistrictByName(1, mtOrder.City);
                                if (cityMini != null)
                                {
                                    orderDbEntity.Receiverdistrictid = cityMini.Id;
                                    orderDbEntity.Receiverstreetaddress = mtOrder.District + orderDbEntity.Receiverstreetaddress;
                                }
                            }

                        }
                    }
                    else
                    {

                        // The city has no children: the province's children are searched for one
                        // containing the city name, which becomes the district id. The district is
                        // then put in front of the street address unless the address already
                        // starts with it or it equals the city.
                        cityDistrict = ToolServer.BaseData.GetDistrictByParentName(1, mtOrder.Province);
                        if ((cityDistrict != null) && (cityDistrict.Count > 0))
                        {
                            Sys_sysDistrict d = (cityDistrict as List<Sys_sysDistrict>).Find(p => p.District.Contains(mtOrder.City));
                            if (d != null)
                            {
                                orderDbEntity.Receiverdistrictid = d.Id;
                                if (orderDbEntity.Receiverstreetaddress.IndexOf(mtOrder.District) != 0)
                                {
                                    if (mtOrder.District != mtOrder.City)
                                    {
                                        orderDbEntity.Receiverstreetaddress = mtOrder.District + orderDbEntity.Receiverstreetaddress;
                                    }
                                }
                            }
                        }

                    }



                }
                else if ((!string.IsNullOrEmpty(mtOrder.Province)) && (!string.IsNullOrEmpty(mtOrder.City)))
                {
                    // Without a district, the province is looked up by name. Only when that lookup
                    // fails is the first child of the province taken, and its id is stored.
                    Sys_sysDistrict pDistrict = ToolServer.BaseData.GetDistrictByName(1, mtOrder.Province);
                    if (pDistrict == null)
                    {
                        IList<Sys_sysDistrict> cityDistrict = ToolServer.BaseData.GetDistrictByParentName(1, mtOrder.Province);
                        if ((cityDistrict != null) && (cityDistrict.Count > 0))
                        {
                            pDistrict = cityDistrict[0];
                        }
                        if (pDistrict != null)
                        {
                            orderDbEntity.Receiverdistrictid = pDistrict.Id;
                        }
                    }
                }

                // Sets Buyerimtype from the row whose tid equals the resolved district id. If
                // several rows match, the last one wins; with no match it stays 0.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (orderDbEntity.Receiverdistrictid == DataConvert.ToInt(dr["tid"].ToString()))
                        {
                            orderDbEntity.Buyerimtype = DataConvert.ToInt(dr["shipcompanyid"].ToString());
                        }
                    }
                }
                int id = 0;
                string orderCode = string.Empty;
                // An Id above zero means the order already exists. The update, the deletion of its
                // old product rows and the insertion of the new ones run in one transaction, which
                // is rolled back on any error.
                if (orderDbEntity.Id > 0)
                {
                    Session session = Session;

                    try
                    {
                        session.BeginTransaction();

                        if (AppConfig.DbType == DbTypeEnum.Oracle)
                        {
                            // Oracle path: find, which by then carries the new values, is written
                            // back only when a compared field differs.
                            if (BillOrderEquel(orderDbEntity, find) == false)
                            {
                                session.UpdateByKey<Bill_order>(find);
                            }

                            // id and orderCode come from find on Oracle and from the entity itself
                            // otherwise; both drive the product delete and inserts.
                            id = find.Id;
                            orderCode = find.Ordercode;
                        }
                        else
                        {
                            session.UpdateByKey<Bill_order>(orderDbEntity);
                            id = orderDbEntity.Id;
                            orderCode = orderDbEntity.Ordercode;
                        }

                        // Single quotes in the order code are doubled because the code sits inside
                        // a quoted SQL literal.
                        string safeOrderCode = orderCode == null ? orderCode : orderCode.Replace("'", "''");
                        string sql = "delete from bill_orderProduct where bill_order_id =" + id + " and ordercode='" + safeOrderCode + "'";
                        Session.ExecuteNonQuery(sql);

                        // Every product row is re-linked to the saved order's id and code before
                        // insertion.
                        foreach (var product in productList)
                        {
                            product.Bill_order_id = id;
                            product.Ordercode = orderCode;

                            session.Insert<Bill_orderProduct>(product);
                        }

                        session.Commit();

                        return true;
                    }
                    catch (Exception ex)
                    {
                        session.Rollback();
                        Log.WriteLog("保存订单" + orderDbEntity.Ordercode + "失败，原因：" + ex.Message);
                        return false;
                    }
                }
                else
                {
                    // New order: the order row is inserted first and its Id is read back to link
                    // the product rows. These inserts are not wrapped in a transaction.
                    Session session = Session;
                    try
                    {
                        session.Insert<Bill_order>(orderDbEntity);//插入主订单
                        id = orderDbEntity.Id;
                        orderCode = orderDbEntity.Ordercode;

                        foreach (var product in productList)
                        {
                            product.Bill_order_id = id;
                            product.Ordercode = orderCode;

                            session.Insert<Bill_orderProduct>(product);
                        }

                        // Only new orders are pushed. The phone falls back to the mobile number
                        // only when it is exactly the empty string, and the trade time is
                        // formatted as yyyy-MM-dd HH:mm:ss.
                        PushOrder(shop.Sysid,
                            shop.Name,
                            mtOrder.Province,
                            mtOrder.City,
                            mtOrder.District,
                            orderDbEntity.Receiverdistrict,
                            orderDbEntity.Receiverstreetaddress,
                            orderDbEntity.Receiverphone == "" ? orderDbEntity.Receivermobile : orderDbEntity.Receiverphone,
                            orderDbEntity.Receivername,
                            orderDbEntity.Productname,
                            orderDbEntity.Totalfee,
                            orderDbEntity.Nums,
                            orderDbEntity.Tradetime.ToString("yyyy-MM-dd HH:mm:ss")
                            );//推送主订单

                        return true;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("保存订单" + orderDbEntity.Ordercode + "失败，原因：" + ex.Message);
                        return false;
                    }
                }
                

            }
            catch (Exception ex)
            {
                // Errors outside the two save blocks land here with the full exception logged, for
                // example during address parsing or district lookup.
                Log.WriteLog("保存订单失败,原因：" + ex);
                return false;
            }
        }

        /// <summary>
        /// 获取区县与物流公司的对应关系
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            ShipSortingDao shipDao = new ShipSortingDao();
            // Delegates entirely to a new ShipSortingDao.
            return shipDao.GetDistrictIdAndCompanyId();
        }
        

        /// <summary>
        /// 获取物流公司ID
        /// </summary>
        /// <param name="name">物流公司名称</param>
        /// <returns></returns>
        private int GetLogisticsCompanyid(string name)
        {
            // Returns the id of the first company whose name contains the given text, else the
            // company named 其他, else 0. An empty name matches the first company, because every
            // string contains the empty string.
            IList<Sys_shipCompany> shiplist = ToolServer.BaseData.GetShipCompanyList();
            if (shiplist != null && shiplist.Count > 0)
            {
                var shipinfo = (shiplist as List<Sys_shipCompany>).FindAll(p => p.Name.Contains(name));
                if (shipinfo != null && shipinfo.Count > 0)
                {
                    return shipinfo[0].Id;
                }
                else
                {
                    var shipinfo1 = (shiplist as List<Sys_shipCompany>).Find(p => p.Name == "其他");
                    if (shipinfo1 != null)
                    {
                        return shipinfo1.Id;
                    }
                }
            }
            return 0;
        }

        #region 工具基本信息

        /// <summary>
        /// 获取或设置工具标识
        /// </summary>
        private string _toolCode = string.Empty;
        /// <summary>
        /// 获取或设置工具标识
        /// </summary>
        public string ToolCode
        {
            get
            {
                // An empty value, whether never set or assigned, falls back to the default tool
                // code on the next read.
                if (_toolCode == string.Empty)
                {
                    _toolCode = "IxvonexOrderPrint";
                }
                return _toolCode;
            }
            set
            {
                _toolCode = value;
            }
        }
        #endregion

        #region 数据转换及其它方法

        /// <summary>
        /// 评价状态转换
        /// </summary>
        /// <returns>3互评，2买家评，1卖家评,0未评</returns>
        private int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
            //0未知，1好评，4中性，5差评
            if (sellerRate == 4 && buyerRate == 4)
            {
                // Returns 3 when both rates are 4, 2 for seller 4 with buyer 5, and 1 for buyer 4
                // with seller 5. Every other pair gives 0, including unknown 0 values.
                return 3;
            }
            else if (sellerRate == 4 && buyerRate == 5)
            {
                return 2;
            }
            else if (buyerRate == 4 && sellerRate == 5)
            {
                return 1;
            }
            else
            {
                return 0;
            }

        }
        /// <summary>
        /// 支付方式转换
        /// </summary>
        /// <param name="tradeType">接口支付方式</param>
        /// <returns></returns>
        private int PayTypeConvert(string tradeType)
        {
            //NATIVE/JSAPI/APP/UNIFY/STEPAY/OTHERPAY/COD/CREDIT
            if (tradeType == "UNIFY")
            {
                // The comparison is exact and case-sensitive; any other text, including null,
                // gives 9.
                return 6;
            }
            else if (tradeType == "STEPPAY")
            {
                return 7;
            }
            else if (tradeType == "COD")
            {
                return 8;
            }
            else
            {
                return 9;
            }
        }
        /// <summary>
        /// 订单配送方式转换
        /// </summary>
        /// <param name="apiShipWay">接口配送方式</param>
        /// <returns></returns>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // Trim runs first, so a null argument throws. 'virtual' and any unknown value both map
            // to 0.
            switch (apiShipWay.Trim())
            {
                case "free":
                    return 1;
                case "post":
                    return 2;
                case "express":
                    return 3;
                case "ems":
                    return 4;
                case "virtual":
                    return 0;
                default:
                    return 0;
            }

        }
        /// <summary>
        /// 订单状态转换
        /// </summary>
        /// <param name="apiOrderState">接口订单状态</param>
        /// <returns></returns>
        private int OrderStateConvert(string apiOrderState)
        {
            // Accepts both the upper-case or Chinese codes and the lower-case ones. Unmatched text
            // after trimming maps to 0, the same as waiting for payment, and null throws.
            switch (apiOrderState.Trim())
            {
                case "等待付款":
                    return 0;
                case "WAIT_SELLER_SEND":
                    return 1;
                case "WAIT_BUYER_RECEIVE":
                    return 2;
                case "SUCCESS":
                    return 3;
                case "CANCEL":
                    return 4;
                //以上为原定义  以下为现定义  使用时会出错，只能添加一项原定义，屏蔽新定义，再执行添加
                case "waitbuyerpay":
                    return 0;
                case "waitsellersend":
                    return 1;
                case "waitbuyerreceive":
                    return 2;
                case "success":
                    return 3;
                case "cancel":
                    return 4;
                default:
                    return 0;

            }
        }
        /// <summary>
        /// 订单商品状态转换
        /// 0：交易未付款； 4：交易已付款； 8：交易退款中； 5：交易成功； 1：交易关闭； -1未知；
        /// </summary>
        /// <param name="apiOrderState">接口订单状态</param>
        /// <returns></returns>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Unlisted codes give -1, and null throws on Trim.
            switch (apiOrderState.Trim())
            {
                case "等待付款":
                    return 0;
                case "TRADE_NO_CREATE_PAY":
                    return 0;
                case "等待发货":
                    return 1;
                case "等待确认收货":
                    return 4;
                case "交易关闭":
                    return 8;
                case "交易关闭_BY_TAOBAO":
                    return 8;
                case "TRADE_BUYER_SIGNED":
                    return 5;
                case "交易成功":
                    return 5;
                default:
                    return -1;
            }
        }
        /// <summary>
        ///退款状态转换
        ///退款状态。 可选值：退款审核中，退款处理中，退款关闭，退款取消，退款成功，已拒绝退款
        /// </summary>
        /// <param name="apiRefundState">接口商品退款状态</param>
        /// <returns></returns>
        private int RefundStateConvert(string apiRefundState)
        {
            // Unlisted refund texts give -1, and null throws on Trim.
            switch (apiRefundState.Trim())
            {
                case "退款审核中":
                    return 0;
                case "退款处理中":
                    return 2;
                case "退款关闭":
                    return 3;
                case "退款取消":
                    return 5;
                case "退款成功":
                    return 4;
                case "已拒绝退款":
                    return 6;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 提取颜色信息
        /// </summary>
        /// <param name="strColor"></param>
        /// <returns>判断颜色</returns>
        private bool CheckColor(string strColor)
        {
            // True when the text contains any listed colour word anywhere, so '浅蓝色' matches 蓝. The
            // scan stops at the first hit, and null throws on Contains.
            bool isRight = false;
            string[] strArr = new string[] { "白", "灰", "银", "黑", "红", "藕", "卡其", "姜", "黄", "杏", "桔", "金", "香槟", "绿", "青", "蓝", "藏青", "紫", "咖啡", "巧克力", "栗", "棕", "褐", "驼", "花", "透明" };
            foreach (string item in strArr)
            {
                if (strColor.Contains(item))
                {
                    isRight = true;
                    break;
                }
            }
            return isRight;
        }


        /// <summary>
        /// 比较订单
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns>相同true不同false</returns>
        public bool BillOrderEquel(Bill_order obj1, Bill_order obj2)//参数为需要比较的两个对象
        {
            // Compares two orders and, through CheckObject, copies each differing value from obj1
            // onto obj2. It returns true only when nothing differed. Properties are paired by
            // index, which lines up because SaveOrderDetail passes two Bill_order objects.
            Type myobj1 = obj1.GetType();
            Type myobj2 = obj2.GetType();

            PropertyInfo[] properties1 = myobj1.GetProperties();
            PropertyInfo[] properties2 = myobj2.GetProperties();

            bool IsMatch = true;//用来记录匹配结果

            // i starts at 1, so the first property returned by GetProperties is never compared.
            for (int i = 1; i < properties1.Length; i++)//循环遍历对象所有属性
            {
                object oneValue = properties1[i].GetValue(obj1, null);
                object twoValue = properties2[i].GetValue(obj2, null);

                var basicType = properties1[i].PropertyType.Name;
                var fileName = properties1[i].Name;
                // A property is compared only when its lower-cased name occurs inside this
                // comma-separated text. Matching is by substring, so a name that forms part of a
                // longer listed name also qualifies.
                string excludeStr = "payment,tradetime,buyermessage,postfee,paytime,coupons,orderremark,logisticscompany,logisticscompanyid,logisticsno,receiverzip,receivername,buyername,receivermobile,buyeraddress,buyerimtype,receiverdistrict,receiverstreetaddress,receiverdistrictid";

                if (excludeStr.Contains(fileName.ToLower()))
                {
                    CheckObject(obj2, oneValue, twoValue, basicType, fileName, properties1, i, ref IsMatch);
                }
            }

            return IsMatch;
        }
        /// <summary>
        /// Normalises both values by the property's type name. If they then differ, it writes the
        /// normalised obj1 into property i of obj and clears IsMatch. Any conversion or assignment
        /// error is logged and also clears IsMatch.
        /// </summary>
        private void CheckObject(object obj, object obj1, object obj2, string typeName, string fileName, PropertyInfo[] properties1, int i, ref bool IsMatch)
        {
            try
            {
                // The switch uses the CLR type name, such as Decimal, Int32, String or DateTime.
                // Other names, including Nullable`1 for nullable properties, are compared as
                // strings.
                switch (typeName.ToLower())
                {
                    case "decimal":
                    case "float":
                        obj1 = DataConvert.ToDecimal(obj1);
                        obj2 = DataConvert.ToDecimal(obj2);
                        break;
                    case "bool":
                    case "boolean":
                        obj1 = DataConvert.ToBoolean(obj1);
                        obj2 = DataConvert.ToBoolean(obj2);
                        break;
                    case "int32":
                        obj1 = DataConvert.ToInt(obj1);
                        obj2 = DataConvert.ToInt(obj2);
                        break;
                    case "long":
                        obj1 = DataConvert.ToLong(obj1);
                        obj2 = DataConvert.ToLong(obj2);
                        break;
                    case "string":
                        obj1 = DataConvert.ToString(obj1);
                        obj2 = DataConvert.ToString(obj2);
                        break;
                    case "double":
                        obj1 = DataConvert.ToDouble(obj1);
                        obj2 = DataConvert.ToDouble(obj2);
                        break;
                    case "datetime":
                        obj1 = DataConvert.ToDateTime(obj1);
                        obj2 = DataConvert.ToDateTime(obj2);
                        break;
                    default:
                        obj1 = DataConvert.ToString(obj1);
                        obj2 = DataConvert.ToString(obj2);
                        break;
                }

                // Equals compares the boxed converted values, so the two sides match only when
                // they were converted to the same type with the same value.
                if (!obj1.Equals(obj2))
                {
                    properties1[i].SetValue(obj, obj1, null);
                    IsMatch = false;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("对比赋值出错,原因：" + ex.Message + ",值：" + obj1 + " " + obj2);
                IsMatch = false;
            }
        }

        /// <summary>
        /// True only for a non-empty string of ASCII digits 0–9; signs, spaces and decimal points
        /// all fail.
        /// </summary>
        private bool IsNumber(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            string pattern = "^[0-9]*$";
            Regex r = new Regex(pattern);
            return r.IsMatch(s);
        }

        /// <summary>
        /// Queues a JSON summary of a new order and makes sure a sender thread is running.
        /// </summary>
        private void PushOrder(int sysId,
                       string shopName,
                       string province,
                       string city,
                       string district,
                       string area,
                       string address,
                       string phone,
                       string name,
                       string productName,
                       decimal totalPrice,
                       int productNum,
                       string orderTime)
        {
            // Pushing is on by default; setting OrderInfoPush to a false value turns it off and
            // nothing is queued.
            bool isOpen = DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));
            if (!isOpen)
            {
                return;
            }

            // The JSON is built by concatenation: text fields are quoted, while sysId, totalPrice
            // and productNum are written bare.
            string jsonStr = "{\"sysId\":" + sysId +
                             ",\"shopName\":\"" + shopName +
                             "\",\"province\":\"" + province +
                             "\",\"city\":\"" + city +
                             "\",\"district\":\"" + district +
                             "\",\"area\":\"" + area +
                             "\",\"address\":\"" + address +
                             "\",\"phone\":\"" + phone +
                             "\",\"name\":\"" + name +
                             "\",\"productName\":\"" + productName +
                             "\",\"totalPrice\":" + totalPrice +
                             ",\"productNum\":" + productNum +
                             ",\"orderTime\":\"" + orderTime + "\"}";

            // The list is created on first use.
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(jsonStr);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(jsonStr);
                }
            }

            // A new background thread starts only when none is recorded. The thread exits once the
            // queue is empty, so a later order starts another one.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        private void StartPush()
        {
            // Sends queued summaries oldest first until the queue is found empty.
            bool hasPush = true;
            try
            {
                while (hasPush)
                {
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        string pushStr = _pushOrderList[0];
                        // Each summary is encrypted with the fixed key and IV, then sent through
                        // KdSDK's PushOrderInfo.
                        RijndaelCryptThreaSafe encode = new RijndaelCryptThreaSafe("PUSH_ENCRYPT_KEY_PLACEHOLDER", "PUSH_IV_PLACEHOLDER");
                        pushStr = encode.EncryptTo(pushStr);
                        var response = KdSDK.GetKdExpressMessage.PushOrderInfo(pushStr);
                        if (response != null)
                        {
                            // A reply whose Success reads 'false' in any letter case has its
                            // ErrMessage logged; a null reply is ignored.
                            if (response.Success.ToLower() == "false")
                            {
                                Log.WriteLog(response.ErrMessage);
                            }
                        }
                        // The head is removed whether or not the send succeeded, so a rejected
                        // push is not retried. A 5 ms pause follows each item.
                        lock (_lockPush)
                        {
                            _pushOrderList.RemoveAt(0);
                        }
                        Thread.Sleep(5);
                    }
                    else
                    {
                        // On an empty queue the loop ends after a 500 ms pause.
                        hasPush = false;
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the thread. The item being sent stays at the head and is sent
                // again by the next worker that PushOrder starts.
                Log.WriteLog(ex);
            }
            finally
            {
                // Clearing the field lets the next PushOrder call start a new worker.
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
        }

        #endregion
    }
}
