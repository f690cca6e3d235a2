/*
 * Turns an Amazon marketplace order and its order items into a local Bill_order row and
 * Bill_orderProduct rows, and saves them through Session. SaveOrderDetail maps the order fields
 * and resolves the receiver's district id from base district data. It then calls GetOrderProduct,
 * which builds the item rows and writes totals back onto the order, and finally updates the
 * existing order or inserts a new one. For a new order it queues a JSON summary in an instance
 * list guarded by a static lock. A background thread sends the queued summaries, encrypted,
 * through KdSDK, unless the OrderInfoPush setting is false. Small helpers translate Amazon status,
 * payment and shipping codes into local codes.
 */
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Threading;
namespace jalrero.AmazonOrderPrint.Dao
{
    public class DownloadOfAmazonOrderDetailDao : CommonBaseDao, IDownloadOfAmazonOrderDetailDao
    {
        #region 保存订单信息
        /// <summary>
        /// Queue of JSON order summaries waiting to be sent. PushOrder creates it on first use and
        /// appends to it under _lockPush, and StartPush sends index 0 before removing it, so items
        /// go out in first-in, first-out order.
        /// </summary>
        private IList<string> _pushOrderList;
        /// <summary>
        /// The worker thread that sends the queue. Null means no worker is running: PushOrder
        /// starts one only when this is null, and StartPush sets it back to null when it ends.
        /// </summary>
        private Thread _pushOrderThread;
        /// <summary>
        /// Backing field for ToolCode; an empty value means "use the default" and is replaced in
        /// the getter.
        /// </summary>
        private string _toolCode = string.Empty;

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="resOrder"></param>
        /// <param name="shopId"></param>
        public void SaveOrderDetail(MarketplaceWebServiceOrders.Model.Order resOrder, int shopId, IList<OrderItem> orderItemList)
        {
            #region 订单信息
            Bill_order order;
            // An order found by AmazonOrderId brings back its database Id. That Id later decides
            // between the update path and the insert path (order.Id > 0).
            order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", DataConvert.ToString(resOrder.AmazonOrderId));
            if (order == null)//表示没有这个订单添加
            {
                // A new entity keeps its default Id, so the save step below takes the insert path
                // and the push to KdSDK happens.
                order = new Bill_order();
                order.Isdelete = 0;
            }
            else//已经这个订单,设置ID
            {
                order.Id = order.Id;
            }
            // Kept outside the if because it is read again below to choose between Paytime and
            // Deliverytime; it stays 0 when Amazon sends no status.
            int billState = 0;
            if (resOrder.IsSetOrderStatus())
            {
                // For example "Shipped" gives 2 and "Canceled" gives 4; an unknown status gives
                // -1.
                billState = ChangeState(resOrder.OrderStatus);
                order.State = billState;
            }
            order.Appraisestate = 0;
            order.ArriveDays = 3;
            order.Billtype = 0;
            order.Buyeraccount = resOrder.BuyerName;
            if (resOrder.ShippingAddress != null)
            {
                #region 处理数据
                // DealType compares the incoming address with the values still held on the loaded
                // order, so this must run before the assignments below overwrite them. It is "0"
                // when the address is unchanged or when no logistics number exists yet. It is "1"
                // only when the address changed and a logistics number has already been recorded.
                if (order.Receiverstreetaddress == "")
                {
                    order.DealType = "0";
                }
                else
                {
                    // String concatenation treats null as empty, so lines "A", "B" and null give
                    // "AB", the same form stored into Receiverstreetaddress below.
                    string ShippingAddress = resOrder.ShippingAddress.AddressLine1 + resOrder.ShippingAddress.AddressLine2 + resOrder.ShippingAddress.AddressLine3;
                    if (ShippingAddress == order.Receiverstreetaddress)
                    {
                        // Built without separators, which matches the form Receiverdistrict is
                        // saved in only when a district id was resolved. When no id was found, the
                        // saved form has spaces between the parts.
                        string ReceiveradDress = resOrder.ShippingAddress.StateOrRegion + resOrder.ShippingAddress.City + resOrder.ShippingAddress.County;
                        if (ReceiveradDress == order.Receiverdistrict)
                        {
                            order.DealType = "0";
                        }
                        else if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.DealType = "0";
                        }
                        else
                        {
                            order.DealType = "1";
                        }
                    }
                    else if (string.IsNullOrEmpty(order.Logisticsno))
                    {
                        order.DealType = "0";
                    }
                    else
                    {
                        order.DealType = "1";
                    }
                }


                // Straight double quotes become the full-width “ in both address fields. This
                // keeps the address from ending the quoted string when PushOrder embeds
                // Receiverstreetaddress in its JSON text.
                string adress = resOrder.ShippingAddress.AddressLine1 + resOrder.ShippingAddress.AddressLine2 + resOrder.ShippingAddress.AddressLine3;
                if (!string.IsNullOrEmpty(adress))
                {
                    if (adress.Contains("\""))
                    {
                        order.Buyeraddress = adress.Replace('"', '“');
                        order.Receiverstreetaddress = adress.Replace('"', '“');
                    }
                    else
                    {
                        order.Buyeraddress = adress;
                        order.Receiverstreetaddress = adress;
                    }

                }
                else
                {
                    // A null or empty address is stored as it is.
                    order.Buyeraddress = adress;
                    order.Receiverstreetaddress = adress;
                }
                order.Buyernick = resOrder.ShippingAddress.Name;
                order.Buyerphone = resOrder.ShippingAddress.Phone;
                order.Receivermobile = resOrder.ShippingAddress.Phone;
                order.Receivername = resOrder.ShippingAddress.Name;
                order.Receiverphone = resOrder.ShippingAddress.Phone;
                order.Receiverzip = resOrder.ShippingAddress.PostalCode;
                //处理省市区县地区匹配
                List<Sys_sysDistrict> districts = ToolServer.BaseData.GetDistrictByParentName(1, resOrder.ShippingAddress.City) as List<Sys_sysDistrict>;
                // The city name is tried as a parent first. When it has child districts, the
                // county is matched against them; otherwise the else branch treats the city itself
                // as the lowest level.
                if (districts != null && districts.Count > 0)
                {
                    Sys_sysDistrict district = districts.Find(delegate(Sys_sysDistrict p)
                                  {
                                      return p.District == resOrder.ShippingAddress.County;
                                  });
                    // Fallback matching runs only when an exact county match failed and a county
                    // name exists.
                    if (district == null && resOrder.ShippingAddress.County != null)
                    {
                        //市区这样子的
                        if (resOrder.ShippingAddress.County.IndexOf("区") >= 0 || resOrder.ShippingAddress.County.IndexOf("县") >= 0)
                        {
                            district = districts.Find(delegate(Sys_sysDistrict p)
                                      {
                                          // Strips 县, 区 and 市 before a Contains match; for example
                                          // a county "朝阳区" becomes "朝阳" and matches any child
                                          // district whose name contains it.
                                          return p.District.Contains(resOrder.ShippingAddress.County.Replace("县", "").Replace("区", "").Replace("市", ""));
                                      });
                        }
                        // Last loose match: any child district whose name contains the full county
                        // text.
                        if (district == null && resOrder.ShippingAddress.County != null)
                        {
                            district = districts.Find(delegate(Sys_sysDistrict p)
                                      {
                                          return p.District.Contains(resOrder.ShippingAddress.County);
                                      });
                        }
                    }
                    if (district == null)
                    {
                        #region 
                        // Configured rename table used when the name-based matches all fail. For
                        // each configured city, a key is compared with the order's county, and the
                        // mapped value is what gets searched for in the district list.
                        Dictionary<string, Dictionary<string, string>> NewNameDistrict = GetNewNameDistrictDic();
                        foreach (string newCityName in NewNameDistrict.Keys)
                        {
                            // The city match works both ways, so "北京" and "北京市" match each other
                            // in either direction.
                            if (newCityName.IndexOf(resOrder.ShippingAddress.City) >= 0 || resOrder.ShippingAddress.City.IndexOf(newCityName) >= 0)
                            {
                                Dictionary<string, string> oldAndNewNameDic = NewNameDistrict[newCityName];
                                foreach (string newName in oldAndNewNameDic.Keys)
                                {
                                    if (!string.IsNullOrEmpty(resOrder.ShippingAddress.County))
                                    {
                                        // Direct containment between the county and the configured
                                        // key is tried first; the else branch retries the same
                                        // comparison with 区, 县 and 市 removed from both sides.
                                        if (resOrder.ShippingAddress.County.IndexOf(newName) >= 0 || newName.IndexOf(resOrder.ShippingAddress.County) >= 0)
                                        {
                                            district = districts.Find(delegate(Sys_sysDistrict p)
                                            {
                                                return p.District.Contains(oldAndNewNameDic[newName]);
                                            });
                                            // Leaves the inner loop after the first matching key
                                            // even if Find returned null; the outer loop then
                                            // moves on to the next configured city.
                                            break;
                                        }
                                        else if (resOrder.ShippingAddress.County.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(resOrder.ShippingAddress.County.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            district = districts.Find(delegate(Sys_sysDistrict p)
                                            {
                                                return p.District.Contains(oldAndNewNameDic[newName]);
                                            });
                                            break;
                                        }
                                    }
                                }
                            }
                            // Stops scanning configured cities once a district is resolved.
                            if (district != null)
                            {
                                break;
                            }
                        }
                        #endregion
                    }
                    if (district != null)
                    {
                        order.Receiverdistrictid = district.Id;
                    }
                    else
                    {
                        //匹配到市一级
                        Sys_sysDistrict citydistrict = ToolServer.BaseData.GetDistrictByName(1, resOrder.ShippingAddress.City);
                        // When no county-level district matches, the order falls back to the
                        // city's own id.
                        if (citydistrict != null)
                        {
                            order.Receiverdistrictid = citydistrict.Id;
                        }
                    }
                }
                else
                {
                    //不是市一级的获取下级
                    districts = ToolServer.BaseData.GetDistrictByParentName(1, resOrder.ShippingAddress.StateOrRegion) as List<Sys_sysDistrict>;
                    // The city is looked up among the children of the province, and only an exact
                    // name match sets the id.
                    if (districts != null && districts.Count > 0)
                    {
                        Sys_sysDistrict district = districts.Find(delegate(Sys_sysDistrict p)
                        {
                            return p.District == resOrder.ShippingAddress.City;
                        });
                        if (district != null)
                        {
                            order.Receiverdistrictid = district.Id;
                        }
                    }
                }
                // The stored district text depends on whether an id was found. "广东省", "深圳市" and
                // "南山区" are joined with no separator when resolved, and with single spaces
                // otherwise.
                if (order.Receiverdistrictid > 0)
                {
                    order.Receiverdistrict = resOrder.ShippingAddress.StateOrRegion + resOrder.ShippingAddress.City + resOrder.ShippingAddress.County;
                }
                else
                {
                    order.Receiverdistrict = resOrder.ShippingAddress.StateOrRegion + " " + resOrder.ShippingAddress.City + " " + resOrder.ShippingAddress.County;
                }
                #endregion


            }
            order.Buyeremail = resOrder.BuyerEmail;
            // Buyerimaccount holds the shipping label from ChangeShippingType ("快递", "平邮", "EMS"
            // or empty), not an account.
            order.Buyerimaccount = ChangeShippingType(resOrder.ShipServiceLevel);
            order.Buyerimtype = 0;
            order.Buyermessage = "";
            order.Buyername = resOrder.BuyerName;
            // The detail link is a fixed URL template with the Amazon order id inserted as
            // biz_order_id.
            order.Detailurl = @"http://trade.taobao.com/trade/detail/trade_item_detail.htm?biz_order_id=" + resOrder.AmazonOrderId + @"&his=false";
            order.Downloadtime = DateTime.Now;
            // Logisticstype and Shippingtype are both taken from FulfillmentChannel through
            // DataConvert.ToInt.
            order.Logisticstype = DataConvert.ToInt(resOrder.FulfillmentChannel);
            order.Modifytime = DateTime.Now;
            order.Ordercode = resOrder.AmazonOrderId;
            order.Payacount = "";
            // For example a PaymentMethod of "COD" maps to 3; "Other" and any unlisted value map
            // to 4.
            order.Payacounttype = ChangePayAcountType(DataConvert.ToString(resOrder.PaymentMethod));
            if (resOrder.OrderTotal != null)
            {
                order.Payment = DataConvert.ToDecimal(resOrder.OrderTotal.Amount);
            }
            if (resOrder.IsSetLastUpdateDate())
            {

                // LastUpdateDate is recorded as the pay time for state 1 and as the delivery time
                // for states 2 and 3. Other states leave both fields as they were.
                if (billState == 1)
                {
                    order.Paytime = resOrder.LastUpdateDate;
                }
                else if (billState == 3 || billState == 2)
                {
                    order.Deliverytime = resOrder.LastUpdateDate;
                }
            }
            // -1 is also given to every product row in GetOrderProduct.
            order.Refundstate = -1;
            if (resOrder.IsSetFulfillmentChannel())
            {
                order.Shippingtype = DataConvert.ToInt(resOrder.FulfillmentChannel);
            }
            order.Shopid = shopId;
            order.Tradecode = "";
            if (resOrder.IsSetPurchaseDate())
            {
                order.Tradetime = resOrder.PurchaseDate;
            }


            #endregion

            #region 保存到商品表
            IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();
            // Must run after Payment is set and before the order is saved. It writes Productname,
            // Postfee, Totalfee (Payment minus shipping), Nums, the invoice fields and Outercode
            // onto the order. The ref argument is replaced by a new list inside the method.
            GetOrderProduct(orderItemList, order, ref orderProductList, shopId);
            #endregion

            int billid = 0;
            string ordercode = string.Empty;
            // Existing order: each new item row is matched to a stored row by order id and ASIN,
            // plus the OrderItemId kept in Productsellproperty when there is one. A matched row
            // takes over the stored Id and is updated in place.
            if (order.Id > 0)
            {
                Session.UpdateByKey<Bill_order>(order);
                billid = order.Id;
                ordercode = order.Ordercode;
                #region 添加订单ID
                bool isNotEqul = false;
                foreach (Bill_orderProduct orderProduct in orderProductList)
                {
                    Bill_orderProduct billorderProduct = null;
                    if (string.IsNullOrEmpty(orderProduct.Productsellproperty))
                    {
                        billorderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>("bill_order_id = {0} and productOnlineKey = {1}", billid, orderProduct.Productonlinekey);
                    }
                    else
                    {
                        billorderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>("bill_order_id = {0} and productOnlineKey = {1} and Productsellproperty ={2}", billid, orderProduct.Productonlinekey, orderProduct.Productsellproperty);
                    }
                    if (billorderProduct != null)
                    {
                        orderProduct.Id = billorderProduct.Id;
                        Session.UpdateByKey<Bill_orderProduct>(orderProduct);
                    }
                    else
                    {
                        // One unmatched item means the item set changed, so matching stops here
                        // and the whole set is rebuilt below.
                        isNotEqul = true;
                        break;
                    }
                }
                if (isNotEqul)//商品级别有变化
                {
                    // All stored item rows of the order are deleted and the new list is inserted,
                    // so rows updated earlier in the loop are replaced too.
                    Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", billid);
                    foreach (Bill_orderProduct orderProduct in orderProductList)
                    {
                        orderProduct.Bill_order_id = billid;
                        orderProduct.Ordercode = ordercode;
                        Session.Insert<Bill_orderProduct>(orderProduct);
                    }

                }
                #endregion
            }
            else
            {

                // billid is read from order.Id after the insert and written into each product row
                // as its order reference.
                Session.Insert<Bill_order>(order);

                billid = order.Id;
                ordercode = order.Ordercode;
                foreach (Bill_orderProduct orderProduct in orderProductList)
                {
                    orderProduct.Bill_order_id = billid;
                    orderProduct.Ordercode = ordercode;
                    Session.Insert<Bill_orderProduct>(orderProduct);
                }
                #region 推送数据到快递鸟
                // Only newly inserted orders are pushed. Any exception here is logged and does not
                // undo the rows already saved.
                try
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    string shopName = "";
                    if (shop != null)
                    {
                        shopName = shop.Name;
                    }
                    // The phone sent is Receiverphone, or Receivermobile when Receiverphone is
                    // empty. Tradetime is formatted as "yyyy-MM-dd HH:mm:ss".
                    PushOrder(5, shopName, resOrder.ShippingAddress.StateOrRegion, resOrder.ShippingAddress.City, resOrder.ShippingAddress.County, order.Receiverdistrict, order.Receiverstreetaddress, (order.Receiverphone == "" ? order.Receivermobile : order.Receiverphone), order.Receivername, order.Productname, order.Totalfee, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                #endregion
            }

        }

        /// <summary>
        /// Builds one Bill_orderProduct for each order item and adds up order-level totals while
        /// doing so: shipping, quantity, names, ASINs, item ids and the last seen invoice data.
        /// After the loop it writes these totals onto the order. The list passed in by ref is
        /// discarded and replaced.
        /// </summary>
        public void GetOrderProduct(IList<OrderItem> orderItemList, Bill_order order, ref IList<Bill_orderProduct> orderProductList, int shopid)
        {
            orderProductList = new List<Bill_orderProduct>();
            string productNameTotal = string.Empty;
            string productSaleProperty = string.Empty;
            string outerCodeTotal = string.Empty;

            int nums = 0;
            decimal totalShipPrice = 0;
            decimal totalPrice = 0;
            string invoiceRequirement = string.Empty;
            string invoiceAttribute = string.Empty;
            string buyerSelectedInvoiceCategory = string.Empty;
            string invoiceTitle = string.Empty;
            string invoiceInformation = string.Empty;
            string asinTotal = string.Empty;
            foreach (OrderItem item in orderItemList)
            {
                // totalPrice holds only the current item's price, so it is reset for each item.
                totalPrice = 0;
                Bill_orderProduct orderProduct = null;
                orderProduct = new Bill_orderProduct();
                orderProduct.Refundstate = -1;
                if (item.IsSetQuantityShipped())
                {
                    // Shipping is counted only when QuantityShipped is present; the item's
                    // shipping goes into Adjustfee and into totalShipPrice, which becomes the
                    // order's Postfee.
                    if (item.ShippingPrice != null && item.ShippingPrice.IsSetAmount())
                    {
                        decimal shipPrice = DataConvert.ToDecimal(item.ShippingPrice.Amount);
                        orderProduct.Adjustfee = shipPrice;
                        totalShipPrice += shipPrice;
                    }
                }
                orderProduct.ChildOrderCode = "";
                orderProduct.Modifytime = DateTime.Now;
                if (item.IsSetQuantityOrdered())
                {
                    orderProduct.Nums = DataConvert.ToInt(item.QuantityOrdered);//填写订单中的货物SKU的原始数量。该值不应小于 <ConfirmedQuantity> 
                }
                orderProduct.Outercode = "";
                // ItemPrice is the total for the line, so the unit price divides it by the
                // quantity; for example 30.00 for 3 pieces gives 10.00. The > 0 test avoids
                // dividing by zero.
                if (item.IsSetItemPrice() && item.ItemPrice.IsSetAmount() && item.IsSetQuantityOrdered() && item.QuantityOrdered > 0)
                {
                    orderProduct.Price = DataConvert.ToDecimal(item.ItemPrice.Amount) / item.QuantityOrdered;//订单中遇到的 SKU 的总项目售价（不包括运费）。 
                }
                if (item.IsSetTitle())
                {
                    orderProduct.Productname = item.Title;
                }

                if (item.IsSetASIN())
                {
                    orderProduct.Productonlinekey = item.ASIN;
                    asinTotal += item.ASIN + ",";
                }

                // Each item sends its own one-ASIN matching-product request, so an order with n
                // items makes n service calls.
                if (item.IsSetASIN())
                {
                    string publish = string.Empty;
                    string price = string.Empty;

                    List<string> codeList = new List<string>();
                    if (!codeList.Contains(item.ASIN))
                    {
                        codeList.Add(item.ASIN);
                    }
                    // publish and price stay empty when the request fails or the product is not a
                    // book.
                    GetPublishAndPriceData(codeList, ref publish, ref price, shopid);
                    orderProduct.Publish = publish;
                    orderProduct.Pricing = DataConvert.ToDecimal(price);
                }
                if (item.IsSetOrderItemId())
                {
                    // OrderItemId is kept in Productsellproperty, which SaveOrderDetail uses to
                    // match stored rows.
                    orderProduct.Productsellproperty = item.OrderItemId;
                }
                if (!string.IsNullOrEmpty(orderProduct.Productonlinekey))
                {
                    // Reuses a short title from any earlier stored row with the same ASIN that has
                    // one.
                    string sqlWhere = "shortTitle is not null and productOnlineKey={0}";
                    Bill_orderProduct product = Session.GetFristEntityByWhere<Bill_orderProduct>(sqlWhere, orderProduct.Productonlinekey);
                    if (product != null)
                    {
                        orderProduct.Shorttitle = product.Shorttitle;
                    }
                }
                orderProduct.Skuoutercode = DataConvert.ToString(item.SellerSKU);
                // Line total is item price plus shipping minus shipping discount, with shipping
                // counted only when QuantityShipped is set. For example 30 + 5 − 2 = 33. A result
                // of 0 leaves Totalprice unset.
                if (item.IsSetItemPrice() && item.IsSetQuantityOrdered())
                {
                    if (item.ItemPrice.IsSetAmount())
                    {
                        //填写使用格式为 CurrencyCode 的数组编号索引指定的信息。<ItemPrice> <Amount> 确切的单位价格（即价格除以该商品货物数量）可能会有些细微偏差。
                        totalPrice = System.Convert.ToDecimal(item.ItemPrice.Amount);
                    }
                    if (item.IsSetQuantityShipped())
                    {
                        //填写使用格式为 CurrencyCode 的数组编号索引指定的信息。 <ShippingPrice> <Amount>
                        if (item.ShippingPrice != null && item.ShippingPrice.IsSetAmount())
                        {
                            totalPrice += System.Convert.ToDecimal(item.ShippingPrice.Amount);
                        }
                        //填入运送价格的扣除。
                        if (item.ShippingDiscount != null && item.ShippingDiscount.IsSetAmount())
                        {
                            totalPrice -= System.Convert.ToDecimal(item.ShippingDiscount.Amount);
                        }
                    }
                }
                if (totalPrice != 0)
                {
                    orderProduct.Totalprice = totalPrice;
                }

                orderProductList.Add(orderProduct);
                // Names are appended only while the text is under 400 characters, so the final
                // append can go past that limit.
                if (productNameTotal.Length < 400)
                {
                    productNameTotal += orderProduct.Productname + ",";
                }
                outerCodeTotal += orderProduct.Outercode + ",";
                // nums adds up the ordered quantities and becomes the order's Nums.
                nums += orderProduct.Nums;
                productSaleProperty += orderProduct.Productsellproperty + ",";

                //获取发票信息
                if (item.IsSetInvoiceData())
                {
                    //填写以下变量中的一个：
                    //Individual：买方想要收据，并且亚马逊建议每项订单分列出发票 
                    //Consolidated：买方想要收据，具体的发票要求需要由卖方决定 
                    //MustNotSend：不要求发票 
                    if (item.InvoiceData.IsSetInvoiceRequirement())
                    {
                        // Amazon codes are replaced with Chinese labels. These locals are
                        // overwritten for each item, so the order ends up with the values of the
                        // last item that had them.
                        invoiceRequirement = item.InvoiceData.InvoiceRequirement.Replace("Consolidated", "开联合发票").Replace("MustNotSend", "无需开发票").Replace("Individual", "每件商品单独开具发票");
                        orderProduct.Invoicerequirement = invoiceRequirement;
                    }
                    //填入买方选择的类别。
                    //例如：填入亚马逊类别的说明"Books"
                    if (item.InvoiceData.IsSetBuyerSelectedInvoiceCategory() && item.InvoiceData.InvoiceRequirement != "MustNotSend")
                    {
                        // Category, title and information are skipped when the requirement is
                        // MustNotSend.
                        buyerSelectedInvoiceCategory = item.InvoiceData.BuyerSelectedInvoiceCategory;
                        orderProduct.Buyerselectedinvoicecategory = buyerSelectedInvoiceCategory;
                    }
                    //为发票添加一个口头通知。
                    if (item.InvoiceData.IsSetInvoiceTitle() && item.InvoiceData.InvoiceRequirement != "MustNotSend")
                    {

                        invoiceTitle = item.InvoiceData.InvoiceTitle;
                        orderProduct.Invoicetitle = invoiceTitle;
                    }
                    //亚马逊建议发票信息中包含的具体分类标识。
                    //填写以下变量中的一个：
                    //BuyerSelectedInvoiceCategory：亚马逊建议买家请求的分类作为发票分类 
                    //ProductTitle：亚马逊你使用商品名称作为发票分类 
                    //NotApplicable：没有任何建议 
                    if (item.InvoiceData.IsSetInvoiceInformation() && item.InvoiceData.InvoiceRequirement != "MustNotSend")
                    {
                        invoiceInformation = item.InvoiceData.InvoiceInformation.Replace("NotApplicable", "").Replace("BuyerSelectedInvoiceCategory", "亚马逊建议买家请求的分类作为发票分类").Replace("ProductTitle", "亚马逊建议你使用商品名称作为发票分类");
                        orderProduct.Invoiceinformation = invoiceInformation;
                    }
                }
            }
            // More than one name gets the 【多件】 prefix with the trailing comma removed: "A,B,"
            // becomes "【多件】A,B". A single name keeps its trailing comma, so "A," stays "A,".
            order.Productname = (productNameTotal.Trim(',').IndexOf(',') <= 0 ? productNameTotal : ("【多件】" + productNameTotal.Trim(',')));
            order.Postfee = totalShipPrice;
            // Goods total excludes shipping; for example a Payment of 35 with 5 shipping gives 30.
            order.Totalfee = order.Payment - totalShipPrice;
            order.Nums = nums;
            order.Invoicerequirement = invoiceRequirement;
            order.Buyerselectedinvoicecategory = buyerSelectedInvoiceCategory;
            if (!string.IsNullOrEmpty(invoiceTitle))
            {
                // Invoice title is cut to at most 100 characters.
                if (invoiceTitle.Length > 100)
                {
                    order.Invoicename = invoiceTitle.Substring(0, 100);
                }
                else
                {
                    order.Invoicename = invoiceTitle;
                }
            }
            order.Invoiceinformation = invoiceInformation;
            // The comma-separated ASIN list is cut to its first 90 characters before trailing
            // commas are trimmed.
            if (asinTotal.Length >= 90)
            {
                order.Outercode = asinTotal.Substring(0, 90).Trim(',');
            }
            else
            {
                order.Outercode = asinTotal.Trim(',');
            }
            if (!string.IsNullOrEmpty(productSaleProperty))
            {
                order.ProductSellPropertys = productSaleProperty.Trim(',');
            }
        }

        /// <summary>
        /// Reads Publisher and ListPrice from the matched product, but only when its
        /// ProductTypeName is "ABIS_BOOK". The first non-book result ends the loop. Any exception
        /// is logged by message only, and the ref outputs keep whatever they held before.
        /// </summary>
        private void GetPublishAndPriceData(List<string> codeList, ref string pulish, ref string price, int shopid)
        {
            #region 获取商品信息出版社和定价
            try
            {
                var matchList = DoneMatchingProduc(codeList, shopid);
                if (matchList != null && matchList.Count > 0)
                {
                    foreach (MarketplaceWebServiceProducts.Model.GetMatchingProductResult result in matchList)
                    {
                        if (result.IsSetProduct())
                        {
                            var product = result.Product;
                            if (product.IsSetAttributeSets()
                                && product.AttributeSets.IsSetItemAttributes())
                            {
                                if (product.AttributeSets.ItemAttributes.ProductTypeName != "ABIS_BOOK")
                                {
                                    //不是图书，不需要获取出版社和定价信息
                                    break;
                                }
                                pulish = product.AttributeSets.ItemAttributes.Publisher;
                                if (product.AttributeSets.ItemAttributes.ListPrice != null)
                                {
                                    price = product.AttributeSets.ItemAttributes.ListPrice.Amount.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }

            #endregion


        }
        /// <summary>
        /// Wraps the ASIN list in a GetMatchingProductRequest and runs it for the shop through
        /// ToolServer.Amazon.Item; the exception returned through the out parameter is not read.
        /// </summary>
        private List<MarketplaceWebServiceProducts.Model.GetMatchingProductResult> DoneMatchingProduc(List<string> codeList, Int32 shopid)
        {
            Exception exception;
            MarketplaceWebServiceProducts.Model.GetMatchingProductRequest request = new MarketplaceWebServiceProducts.Model.GetMatchingProductRequest();
            MarketplaceWebServiceProducts.Model.ASINListType aSINListType = new MarketplaceWebServiceProducts.Model.ASINListType();
            aSINListType.ASIN = codeList;
            request.ASINList = aSINListType;
            return ToolServer.Amazon.Item.GetMatchingProduct(request, shopid, out exception);

        }

        #endregion

        #region 措施

        /// <summary>
        /// Matches substrings of ShipServiceLevel, for example any text containing "Exp CN EMS"
        /// gives "EMS". Null or an unrecognised level gives "".
        /// </summary>
        private string ChangeShippingType(string shippingType)
        {
            if (shippingType == null)
            {
                return "";
            }
            if (shippingType.IndexOf("Std CN D2D") >= 0)
            {
                return "快递";
            }
            else if (shippingType.IndexOf("Std CN Postal") >= 0)
            {
                //平邮
                return "平邮";
            }
            else if (shippingType.IndexOf("Exp CN EMS") >= 0)
            {
                return "EMS";
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// 支付改变
        /// </summary>
        /// <param name="code">子订单code</param>
        /// <returns></returns>
        public int ChangePayAcountType(string code)
        {
            switch (code)
            {
                case "Other": return 4;
                case "COD": return 3;
                case "CVS": return 5;
                default: return 4;
            }
        }

        /// <summary>
        ///  将Amazon开放平台的订单状态转换为本地编码
        /// </summary>
        /// <param name="amazonState">Amazon的订单状态</param>
        /// <returns>翻译后的订单状态</returns>
        public int ChangeState(string amazonState)
        {
            // PartiallyShipped maps to the same code as Unshipped (1). Any status not listed gives
            // -1.
            int orderStateType = -1;
            switch (amazonState)
            {
                case "Pending":
                    orderStateType = 0; //付款中/未付款
                    break;
                case "Unshipped":
                    orderStateType = 1; //已付款
                    break;
                case "PartiallyShipped":
                    orderStateType = 1;//部分发货//已付款
                    break;
                case "Shipped":
                    orderStateType = 2; //已发货
                    break;
                case "InvoiceUnconfirmed":
                    orderStateType = 3; // 确认开发票
                    break;
                case "Canceled":
                    orderStateType = 4; //关闭
                    break;
                default:
                    orderStateType = -1;
                    break;
            }
            return orderStateType;
        }


        /// <summary>
        /// Parses the NewNameDistrict setting into city → (county key → district name). Entries are
        /// split by ';', the city by '|', pairs by ',' and each pair by ':'. For example "X市|A区:B区"
        /// gives result["X市"]["A区"] = "B区". Pieces with the wrong number of parts are skipped, and
        /// a repeated key overwrites the earlier one. An empty setting gives an empty dictionary.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            //这个是为了适应区划调整的
            string content = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            //解析成键值
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(content))
            {
                string[] provinceArray = content.Split(new char[] { ';' });
                foreach (string province in provinceArray)
                {
                    string[] citysArray = province.Split(new char[] { '|' });
                    if (citysArray.Length == 2)
                    {
                        Dictionary<string, string> oldAndNewNameValue = new Dictionary<string, string>();
                        string[] districtArray = citysArray[1].Split(new char[] { ',' });
                        foreach (string distrect in districtArray)
                        {
                            string[] oldAndNewName = distrect.Split(new char[] { ':' });
                            if (oldAndNewName.Length == 2)
                            {
                                oldAndNewNameValue[oldAndNewName[0]] = oldAndNewName[1];
                            }
                        }
                        result[citysArray[0]] = oldAndNewNameValue;
                    }
                }
                return result;
            }
            else
            {
                return result;
            }

        }

        /// <summary>
        /// An empty value is replaced by "OrderPrint" on read, so setting it to an empty string
        /// brings the default back.
        /// </summary>
        public string ToolCode
        {
            get
            {
                if (_toolCode == string.Empty)
                {
                    _toolCode = "OrderPrint";
                }
                return _toolCode;
            }
            set { _toolCode = value; }
        }

        #region 推送订单信息到KD速递鸟

        /// <summary>
        /// Returns at once when OrderInfoPush is false; the setting is read as "true" when it has
        /// no value. Otherwise it builds the JSON text by concatenation, appends it to the queue
        /// under the lock, and starts a background sender when none is running.
        /// </summary>
        private void PushOrder(int sysId, string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            bool pushOrderInfo = DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));
            if (pushOrderInfo == false)
            {
                return;
            }
            // totalPrice and productNum go in unquoted as numbers; every other value is placed
            // between double quotes.
            string json = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(json);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(json);
                }
            }
            //开启线程发送推送
            if (_pushOrderThread == null)
            {
                // A background thread does not keep the process alive when it exits.
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();// 启动线程
            }
        }

        /// <summary>
        /// Static, so one lock is shared by every instance, while the queue and the thread field
        /// belong to each instance.
        /// </summary>
        static readonly object _lockPush = new object();

        /// <summary>
        /// 订单推送处理
        /// </summary>
        private void StartPush()
        {
            // Sends the head of the queue until the queue is empty, then sleeps 500 ms and ends.
            bool isRun = true;
            try
            {
                while (isRun)
                {
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        // The head is read without the lock and removed only after the send, so an
                        // item whose response reports failure is still removed. An exception ends
                        // the loop and leaves that item in the queue.
                        string orderData = _pushOrderList[0];

                        // A new cipher object is created for each item, and only the encrypted
                        // text is sent.
                        RijndaelCryptThreaSafe rijndaelCrypt = new RijndaelCryptThreaSafe(@"YOUR_ENCRYPTION_KEY", @"YOUR_ENCRYPTION_IV");

                        orderData = rijndaelCrypt.EncryptTo(orderData);

                        KD.Api.Response.PushOrderInfoResponse pushOrderInfoResponse = KdSDK.GetKdExpressMessage.PushOrderInfo(orderData);

                        // A failure reply, meaning Success is "false" in any letter case, is only
                        // logged and not retried.
                        if (pushOrderInfoResponse != null && pushOrderInfoResponse.Success.ToLower() == "false")
                        {
                            Log.WriteLog(pushOrderInfoResponse.ErrMessage);
                        }
                        lock (_lockPush)
                        {
                            _pushOrderList.RemoveAt(0);
                        }
                        // Short 5 ms pause between consecutive sends.
                        Thread.Sleep(5);
                    }
                    else
                    {
                        isRun = false;
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Clearing the field lets the next PushOrder call start a new sender thread.
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
        }

        #endregion
    }
}
#endregion
