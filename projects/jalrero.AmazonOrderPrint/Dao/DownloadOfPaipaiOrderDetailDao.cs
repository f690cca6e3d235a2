/*
 * Turns an order downloaded from the Paipai API into one Bill_order row and its Bill_orderProduct
 * rows. It updates the rows already stored under the same order code, or inserts new ones. Two
 * SaveOrderDetail overloads accept different API shapes, DealDetailResponse with ItemList and Deal
 * with ItemListNew, and both run the same steps. They copy the buyer, payment and time fields,
 * then split the receiver address into province, city, district and street using the district
 * lookups on ToolServer.BaseData. Each item is folded into a product row while order totals and
 * flags accumulate, and everything is written through Session. Private converters map API status
 * strings to the integer codes stored on the rows.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity;
using System.Data;

using jalrero.AmazonOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Text.RegularExpressions;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.DataUtil;


namespace jalrero.AmazonOrderPrint.Dao
{
    /// <summary>
    /// Session and ToolServer come from CommonBaseDao. The two SaveOrderDetail overloads repeat the
    /// same logic almost line for line, apart from the input type, the item list they read and a
    /// few fields noted at the second overload.
    /// </summary>
    public class DownloadOfPaipaiOrderDetailDao : CommonBaseDao,IDownloadOfPaipaiOrderDetailDao
    {
        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="trade">订单详情</param>
        /// <param name="shopId">店铺id</param>
        public void SaveOrderDetail(DealDetailResponse trade,int shopId)
        {
            #region 赋值
            //订单主体
            Bill_order di = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", trade.DealCode);
            // Looks up an existing order by its order code. When none is found, a new entity is
            // built with Isdelete 0. Otherwise the stored entity is overwritten field by field and
            // later saved with UpdateByKey, because its Id is above 0.
            if (di == null)
            {
                di = new Bill_order();
                di.Isdelete = 0;
            }
            else
            {
                di.Id = di.Id;
            }
            // AppraiseStateConvert turns the rating state string into 0 to 3. ArriveDays and
            // Billtype are fixed values for every order saved here.
            di.Appraisestate = AppraiseStateConvert(trade.DealRateState);
            di.ArriveDays = 3;
            di.Billtype = 0;

            // The buyer identifier fills the buyer account, the instant-message account and,
            // further down, the pay account.
            di.Buyeraccount = DataConvert.ToString(trade.BuyerUin);
            di.Buyeraddress = trade.ReceiverAddress;
            di.Buyerimaccount = DataConvert.ToString(trade.BuyerUin);
            di.Buyerimtype = 0;
            di.Buyermessage = trade.BuyerRemark;
            di.Buyername = trade.ReceiverName;
            di.Buyernick = trade.BuyerName;
            // Uses the receiver's phone, and falls back to the mobile number when the phone is
            // null or empty.
            di.Buyerphone = string.IsNullOrEmpty(trade.ReceiverPhone) ? trade.ReceiverMobile : trade.ReceiverPhone;
            // A consignment time that contains 1970 is treated as not set. On an existing order
            // Deliverytime then keeps its stored value, and on a new order it stays unset.
            if (!string.IsNullOrEmpty(trade.SellerConsignmentTime) && !trade.SellerConsignmentTime.Contains("1970"))
            {
                di.Deliverytime = DataConvert.ToDateTime(trade.SellerConsignmentTime);
            }
            di.Detailurl = trade.DealDetailLink;
            di.Discountfee = DataConvert.ToDecimal(trade.CouponFee);
            di.Downloadtime = System.DateTime.Now;
            di.Invoicename = trade.InvoiceTitle;
            // The logistics company is mapped through ConvertShipCompanyBySysIdAndName with system
            // id 2. When that returns null, the company id and name keep their previous values.
            if (!string.IsNullOrEmpty(trade.WuliuCompany))
            {
                var shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(2, trade.WuliuCompany);
                if (shipCompany != null)
                {
                    di.Logisticscompanyid = shipCompany.Id;
                    di.Logisticscompany = shipCompany.Name;
                }
            }
            // Logisticstype starts at 0 here and is changed to 1 after the item loop if any item's
            // property mask carries the token 64.
            di.Logisticsno = trade.WuliuCode;
            di.Logisticstype = 0;
            di.Modifytime = System.DateTime.Now;
            di.Ordercode = trade.DealCode;
            di.Orderremark = trade.DealNote;
            // OrderFlagConvert maps the colour flag name to 1 to 5, and to 0 when there is no flag
            // or the value is unknown.
            di.Orderremarkflag = OrderFlagConvert(trade.DealNoteType);
            di.Payacount = DataConvert.ToString(trade.BuyerUin);
            di.Payacounttype = 1;
            // Payment and Postfee are the API values divided by 100. A DealPayFeeTotal of 12550
            // gives a Payment of 125.50, and a Freight of 1000 gives a Postfee of 10.00.
            di.Payment = DataConvert.ToDecimal(trade.DealPayFeeTotal) / 100;
            di.Postfee = DataConvert.ToDecimal(trade.Freight) / 100;
            // Pay and receipt times are copied only when the parsed pay time is strictly later
            // than the parsed creation time. Within that, each time is skipped when its own string
            // is empty, and the receipt time must also be later than creation.
            if (DataConvert.ToDateTime(trade.PayTime).CompareTo(DataConvert.ToDateTime(trade.CreateTime)) > 0)
            {
                if (!string.IsNullOrEmpty(trade.PayTime))
                {
                    di.Paytime = DataConvert.ToDateTime(trade.PayTime);
                }
                if (DataConvert.ToDateTime(trade.DealEndTime).CompareTo(DataConvert.ToDateTime(trade.CreateTime)) > 0 && !string.IsNullOrEmpty(trade.DealEndTime))
                {
                    di.Receipttime = DataConvert.ToDateTime(trade.DealEndTime);
                }
            }
            DataTable distTmp = new DataTable();
            DataTable cityTmp = new DataTable();
            DataTable proinceTmp = new DataTable();
            string city = null; string district = null; string proince = null;

            string straddr = string.Empty;
            // Runs of whitespace in the receiver address are collapsed to one space and the result
            // is trimmed, so tokens are separated by exactly one space. A null address becomes an
            // empty string, and splitting it yields one empty token.
            Regex re = new Regex(@"\s{1,}", RegexOptions.IgnoreCase);
            string strFromTextBox1 = re.Replace((trade.ReceiverAddress ?? string.Empty).Trim(), " ").Trim();
            string[] arrayCode = strFromTextBox1.Split(' ');
            Sys_sysDistrict sysDistrict = new Sys_sysDistrict();
            // With three or more tokens, the address is read as province, city, district, then
            // street. For "甲省 乙市 丙区 丁路5号", the entries whose parent is 乙市 are fetched and the one
            // named exactly 丙区 sets district. Its parent, looked up by name, then supplies city
            // and province.
            if (arrayCode.Length > 2)
            {
                #region
                // The second token is the parent name, with level argument 2. An empty or null
                // result goes to the else branch further down, which searches with the first token
                // and level argument 1.
                IList<Sys_sysDistrict> list = ToolServer.BaseData.GetDistrictByParentName(2, arrayCode[1]);
                if (list != null && list.Count > 0)
                {
                    var workinout = (list as List<Sys_sysDistrict>).Find(p => p.District == arrayCode[2]);
                    if (workinout != null)
                    {
                        string districtCode = workinout.Districtcode;
                        district = workinout.District;
                        var workinout2 = ToolServer.BaseData.GetDistrictByName(2, workinout.Parent);
                        if (workinout2 != null)
                        {
                            string cityCode = workinout2.Districtcode;
                            city = workinout2.District;
                            proince = workinout2.Parent;
                        }
                    }
                    else
                    {
                        // The third token is not an exact child name, so the first entry in the
                        // same list whose Parent contains the first token is taken. Its District
                        // becomes city and its Parent becomes province, and district stays null.
                        var workinout2 = (list as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(arrayCode[0]));
                        if (workinout2 != null)
                        {
                            city = workinout2.District;
                            string cityCode = workinout2.Districtcode;
                            proince = workinout2.Parent;
                        }
                        else
                        {
                            // As a last resort, the second token is looked up directly by name,
                            // and its District and Parent become city and province.
                            var workinout3 = ToolServer.BaseData.GetDistrictByName(2, arrayCode[1]);
                            if (workinout3 != null)
                            {
                                city = workinout3.District;
                                string cityCode = workinout3.Districtcode;
                                proince = workinout3.Parent;
                            }
                        }
                    }
                }
                else
                {
                    // Nothing is listed under the second token, so the first token is used as the
                    // parent with level argument 1. The first child whose name contains the second
                    // token supplies city and province, which lets a token like "乙" match "乙市".
                    IList<Sys_sysDistrict> list2 = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[0]);
                    if (list2 != null && list2.Count > 0)
                    {
                        var wrkinout = (list2 as List<Sys_sysDistrict>).Find(p => p.District.Contains(arrayCode[1]));
                        if (wrkinout != null)
                        {
                            city = wrkinout.District;
                            string cityCode = wrkinout.Districtcode;
                            proince = wrkinout.Parent;
                        }
                    }
                }
                #endregion
            }
            else
            {
                // Exactly two tokens: the first token is looked up by name, and failing that the
                // first entry listed under it is taken. district is never set in this branch. A
                // single token, including an empty address, skips every lookup and leaves
                // province, city and district null.
                if (arrayCode.Length > 1)
                {
                    #region
                    Sys_sysDistrict wrkin = ToolServer.BaseData.GetDistrictByName(2, arrayCode[0]);
                    if (wrkin == null)
                    {
                        IList<Sys_sysDistrict> listTmp = ToolServer.BaseData.GetDistrictByParentName(2, arrayCode[0]);
                        if (listTmp != null && listTmp.Count > 0)
                        {
                            wrkin = listTmp[0];
                        }
                    }
                    if (wrkin != null)
                    {
                        // These values are read from wrkin.
                        proince = wrkin.Parent;
                        string distrctCode = wrkin.Districtcode;
                        city = wrkin.District;
                    }
                    #endregion
                }
            }
            // The street part is whatever follows the first occurrence of the district name, or of
            // the city name when no district was found. For "甲省 乙市 丙区 丁路5号" with district 丙区, this
            // gives " 丁路5号", leading space included.
            if (!string.IsNullOrEmpty(district))
            {
                if (strFromTextBox1.IndexOf(district) >= 0)
                {
                    int index1 = strFromTextBox1.IndexOf(district);
                    straddr = strFromTextBox1.Substring(index1 + district.Length);
                }
            }
            else if (!string.IsNullOrEmpty(city) && strFromTextBox1.IndexOf(city) >= 0)
            {
                int index2 = strFromTextBox1.IndexOf(city);
                straddr = strFromTextBox1.Substring(index2 + city.Length);
            }
            // When no street part was found after district or city, the fallbacks below apply. An
            // empty address runs none of them and leaves Receiverstreetaddress unchanged.
            if (!string.IsNullOrEmpty(straddr))
            {
                di.Receiverstreetaddress = straddr;
            }
            else if (!string.IsNullOrEmpty(strFromTextBox1))
            {
                // First fallback: every occurrence of the last token is removed, then 区 or else 县
                // is searched for at a position above 0. The text that follows that position in
                // the full string becomes the street part. An address whose only such character is
                // at position 0 goes to the next fallback instead.
                if (strFromTextBox1.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("区") > 0 || strFromTextBox1.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("县") > 0)
                {
                    int stradd = strFromTextBox1.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("区");
                    if (stradd > 0)
                    {
                        straddr = strFromTextBox1.Substring(stradd + 1);
                    }
                    else
                    {
                        stradd = strFromTextBox1.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("县");
                        straddr = strFromTextBox1.Substring(stradd + 1);
                    }
                    di.Receiverstreetaddress = straddr;
                }
                else
                {
                    // With more than three tokens, the street part is everything after the third
                    // token and the following space. If that token is not found after position 0,
                    // nothing is assigned. With three or fewer tokens, the street part is the last
                    // token alone.
                    if (arrayCode != null && arrayCode.Length > 0)
                    {
                        if (arrayCode.Length > 3)
                        {
                            if (strFromTextBox1.IndexOf(arrayCode[2]) > 0)
                            {
                                int stradd = strFromTextBox1.IndexOf(arrayCode[2]);
                                straddr = strFromTextBox1.Substring(stradd + arrayCode[2].Length + 1);
                                di.Receiverstreetaddress = straddr;
                            }
                        }
                        else
                        {
                            di.Receiverstreetaddress = arrayCode[arrayCode.Length - 1];
                        }
                    }
                    else
                    {
                        di.Receiverstreetaddress = trade.ReceiverAddress;
                    }
                }
            }
            // Receiverdistrict is the plain concatenation of province, city and district, where
            // null parts add nothing. When all three are null the result is empty, and the whole
            // raw address is then stored as the street address.
            di.Receiverdistrict = proince + city + district;
            if (string.IsNullOrEmpty(di.Receiverdistrict))
            {
                di.Receiverstreetaddress = trade.ReceiverAddress;
            }
            // Resolves Receiverdistrictid. The entries under the city (level argument 2) are
            // searched for the exact district name, and failing that for an entry whose parent
            // equals the province. Only a null list moves on to the province-level search for the
            // city; an empty list finds nothing. With no match, the id keeps its earlier value.
            IList<Sys_sysDistrict> listSys_sysDistrict = ToolServer.BaseData.GetDistrictByParentName(2, city);
            if (listSys_sysDistrict != null)
            {
                var lsysDist = (listSys_sysDistrict as List<Sys_sysDistrict>).Find(p => p.District == district);
                if (lsysDist != null)
                {
                    di.Receiverdistrictid = lsysDist.Id;
                }
                else
                {
                    var hlsysDist = (listSys_sysDistrict as List<Sys_sysDistrict>).Find(p => p.Parent == proince);
                    if (hlsysDist != null)
                    {
                        di.Receiverdistrictid = hlsysDist.Id;
                    }
                }
            }
            else
            {
                listSys_sysDistrict = ToolServer.BaseData.GetDistrictByParentName(1, proince);
                if (listSys_sysDistrict != null && listSys_sysDistrict.Count > 0)
                {
                    var lsysDist = (listSys_sysDistrict as List<Sys_sysDistrict>).Find(p => p.District == city);
                    if (lsysDist != null)
                    {
                        di.Receiverdistrictid = lsysDist.Id;
                    }
                }
            }
            di.Receivermobile = trade.ReceiverMobile;
            di.Receivername = trade.ReceiverName;
            di.Receiverphone = trade.ReceiverPhone;
            di.Receiverzip = trade.ReceiverPostcode;
            // -1 means no refund has been seen. The item loop replaces it with the first converted
            // item refund code that is not -1.
            di.Refundstate = -1;
            di.Shippingtype = OrderShipWayConvert(trade.TransportType);
            di.Shopid = shopId;
            // The order state comes from the API deal state, and item refund states in the loop
            // below may raise it to 5.
            di.State = OrderStateConvert(trade.DealState);
            decimal ordertotalfee = 0;
            #region 子订单
            // Totalfee sums price times count over the items where both are present, then divides
            // by 100. Items at 1500×2 and 800×1 give 3800, stored as 38.00. Adjust prices do not
            // enter this sum, although they do enter each product's Totalprice.
            foreach (ItemDetail typeitem in trade.ItemList)
            {
                if ((typeitem.ItemDealPrice != null) && (typeitem.ItemDealCount != null))
                {
                    ordertotalfee = ordertotalfee + (decimal)typeitem.ItemDealPrice * (decimal)typeitem.ItemDealCount;
                }
            }
            di.Totalfee = ordertotalfee / 100;
            di.Tradecode = trade.TenpayCode;
            if (!string.IsNullOrEmpty(trade.CreateTime))
            {
                di.Tradetime = DataConvert.ToDateTime(trade.CreateTime);
            }
            // Accumulators filled by the item loop: the product rows to persist, a comma-joined
            // name list, a comma-joined outer-code list, the total quantity, the latest refund
            // description, and two flags read from each item's property mask.
            IList<Bill_orderProduct> ProductList = new List<Bill_orderProduct>();
            string productname = string.Empty;
            string outercode = string.Empty;
            int nums = 0;
            string RefundState = string.Empty;
            bool islinereceipt = false;
            string payacounttype = string.Empty;
            if (trade.ItemList != null && trade.ItemList.Count > 0)
            {
                foreach (ItemDetail item in trade.ItemList)
                {
                    Bill_orderProduct orderProduct = null;
                    // Overwritten on every item, so Refundremark ends up holding the last item's
                    // refund description.
                    RefundState = item.RefundStateDesc;
                    orderProduct = new Bill_orderProduct();
                    // Adjustfee and Price are divided by 100, as the order amounts are, and a null
                    // API value becomes 0.
                    orderProduct.Adjustfee = item.ItemAdjustPrice != null ? DataConvert.ToDecimal(item.ItemAdjustPrice) / 100 : 0;
                    orderProduct.ChildOrderCode = item.DealSubCode;
                    orderProduct.Modifytime = DateTime.Now;
                    // Nums is the converted item count and is also added into the order's total
                    // quantity further down.
                    orderProduct.Nums = DataConvert.ToInt(item.ItemDealCount);
                    orderProduct.Outercode = item.ItemLocalCode;
                    // The item picture is downloaded, and the returned local path goes to
                    // TransPicture along with the code "OrderPrint" and the sub-order code. The
                    // result is stored as Photo. An empty path leaves Photo unset.
                    ImageOperator ieg = new ImageOperator();
                    if (!string.IsNullOrEmpty(item.ItemPic80))
                    {
                        string DPicDir = ieg.DownLoadPicture(item.ItemPic80, null, 60000, 60000);
                        if (!string.IsNullOrEmpty(DPicDir))
                        {
                            string pid = ieg.TransPicture(DPicDir, "OrderPrint", orderProduct.ChildOrderCode);
                            orderProduct.Photo = pid;
                        }
                    }
                    orderProduct.Price = item.ItemDealPrice != null ? DataConvert.ToDecimal(item.ItemDealPrice) / 100 : 0;
                    orderProduct.Productname = item.ItemName;
                    orderProduct.Productonlinekey = DataConvert.ToString(item.ItemCode);
                    orderProduct.Productsellproperty = item.StockAttr;
                    orderProduct.Productstate = OrderProductStateConvert(item.ItemDealState);
                    // A non-empty refund state affects the whole order. The first converted code
                    // that is not -1 becomes the order's Refundstate, and codes 0 to 3 force the
                    // order state to 5. Since RefundStateConvert returns 0 for strings it does not
                    // list, any unrecognised non-empty value also sets state 5.
                    if (!string.IsNullOrEmpty(item.RefundState))
                    {
                        int state = RefundStateConvert(item.RefundState);
                        if (di.Refundstate == -1 && state != -1)
                        {
                            di.Refundstate = state;
                        }
                        if (di.State != 5)
                        {
                            if (state == 2 || state == 1 || state == 0 || state == 3)
                            {
                                di.State = 5;
                            }
                        }
                        orderProduct.Refundstate = RefundStateConvert(item.RefundState);
                    }
                    // Copies the short title from a stored product row with the same online key
                    // and a non-null short title. Titles entered earlier therefore carry over to
                    // later downloads of the same product.
                    if (!string.IsNullOrEmpty(orderProduct.Productonlinekey))
                    {
                        string whereSql = string.Empty;
                        string whereSql1 = "shortTitle is not null and productOnlineKey={0}";
                        Bill_orderProduct bill_OrderProductEntity = Session.GetFristEntityByWhere<Bill_orderProduct>(whereSql1, orderProduct.Productonlinekey);
                        if (bill_OrderProductEntity != null)
                        {
                            orderProduct.Shorttitle = bill_OrderProductEntity.Shorttitle;
                        }
                    }
                    orderProduct.Skuoutercode = DataConvert.ToString(item.StockLocalCode);
                    // The line total is price × count, plus the adjust price when present, divided
                    // by 100: 1500 × 2 + (-500) = 2500, stored as 25.00. A missing price or count
                    // gives 0, and a zero total leaves Totalprice unset.
                    decimal totolprice = 0;
                    if (item.ItemDealPrice != null)
                    {
                        if (item.ItemDealCount != null)
                        {
                            totolprice = (decimal)item.ItemDealPrice * (decimal)item.ItemDealCount;
                            if (item.ItemAdjustPrice != null)
                            {
                                totolprice = totolprice + (decimal)item.ItemAdjustPrice;
                            }
                        }
                    }
                    if (totolprice != 0)
                    {
                        orderProduct.Totalprice = totolprice / 100;
                    }
                    ProductList.Add(orderProduct);
                    // Names are appended only while the text is under 400 characters, so the last
                    // name added can carry it past 400.
                    if (productname.Length < 400)
                    {
                        productname = productname + orderProduct.Productname + ",";
                    }
                    // Outer codes are appended without a limit here and are cut to 90 characters
                    // after the loop.
                    outercode = outercode + orderProduct.Outercode + ",";
                    nums = nums + orderProduct.Nums;
                    // The property mask is split on underscores. A token "16384" sets the pay
                    // account type to 3, and a token "64" sets the logistics flag; one item
                    // carrying a token is enough for the whole order.
                    string[] paytype = item.TradePropertymask.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                    if (paytype.Length > 0)
                    {
                        foreach (string items in paytype)
                        {
                            if (items == "16384")
                            {
                                payacounttype = "3";
                            }
                            else if (items == "64")
                            {
                                islinereceipt = true;
                            }
                        }
                    }
                }
            }
            #endregion
            // Payacounttype stays at 1 unless some item carried the 16384 token.
            if (!string.IsNullOrEmpty(payacounttype))
            {
                di.Payacounttype = DataConvert.ToInt(payacounttype);
            }
            if (islinereceipt)
            {
                di.Logisticstype = 1;
            }
            //赋值商品概要
            di.Productname = productname.Trim(',').IndexOf(',') > 0 ? "【多件】" + productname.Trim(',') : productname;
            // Only the first 90 characters of the outer-code list are kept before commas are
            // trimmed from both ends, so a code cut at the boundary remains partial.
            if (outercode.Length >= 90)
            {
                di.Outercode = outercode.Substring(0, 90).Trim(',');
            }
            else
            {
                di.Outercode = outercode.Trim(',');
            }
            di.Nums = nums;
            di.Refundremark = RefundState;
            int orderid = 0;
            string orderCode = string.Empty;
            // Existing order: the header is updated, then each new product is matched to a stored
            // row by order id and online key, plus sell property when it is non-empty. Matches are
            // updated in place by copying the stored Id onto the new row.
            if (di.Id > 0)
            {
                Session.UpdateByKey<Bill_order>(di);
                orderid = di.Id;
                orderCode = di.Ordercode;
                bool IsAddNew = false;
                foreach (Bill_orderProduct newitem in ProductList)
                {
                    Bill_orderProduct item = null;
                    if (string.IsNullOrEmpty(newitem.Productsellproperty))
                    {
                        item = Session.GetFristEntityByWhere<Bill_orderProduct>("bill_order_id = {0} and productOnlineKey = {1}", orderid, newitem.Productonlinekey);
                    }
                    else
                    {
                        item = Session.GetFristEntityByWhere<Bill_orderProduct>("bill_order_id = {0} and productOnlineKey = {1} and Productsellproperty ={2}", orderid, newitem.Productonlinekey, newitem.Productsellproperty);
                    }
                    if (item != null)
                    {
                        newitem.Id = item.Id;
                        Session.UpdateByKey<Bill_orderProduct>(newitem);
                    }
                    else
                    {
                        // The first product with no stored match stops the matching. All product
                        // rows of the order are then deleted and the full list is reinserted,
                        // including rows already updated earlier in this loop.
                        IsAddNew = true;
                        break;
                    }
                }
                if (IsAddNew)
                {
                    Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", orderid);
                    foreach (Bill_orderProduct item in ProductList)
                    {
                        item.Bill_order_id = orderid;
                        item.Ordercode = orderCode;
                        Session.Insert<Bill_orderProduct>(item);
                    }
                }
            }
            else
            {
                // New order: the header is inserted first, and di.Id is read afterwards to link
                // every product row through Bill_order_id and Ordercode.
                Session.Insert<Bill_order>(di);
                orderid = di.Id;
                orderCode = di.Ordercode;
                foreach (Bill_orderProduct item in ProductList)
                {
                    item.Bill_order_id = orderid;
                    item.Ordercode = orderCode;
                    Session.Insert<Bill_orderProduct>(item);
                }
            }
            return;
            #endregion
        }

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="trade">订单</param>
        /// <param name="shopId">店铺id</param>
        public void SaveOrderDetail(Deal trade,int shopId)
        {
            #region 赋值
            //订单主体
            Bill_order di = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", trade.DealCode);
            // Same lookup as the other overload: reuse the row stored under this order code, or
            // build a new one with Isdelete 0.
            if (di == null)
            {
                di = new Bill_order();
                di.Isdelete = 0;
            }
            else
            {
                di.Id = di.Id;
            }
            di.Appraisestate = AppraiseStateConvert(trade.DealRateState);
            di.ArriveDays = 3;
            di.Billtype = 0;

            // Unlike the DealDetailResponse overload, this one does not set Invoicename,
            // Logisticsno, the logistics company or Refundremark. On an existing order those
            // fields keep their stored values.
            di.Buyeraccount = DataConvert.ToString(trade.BuyerUin);
            di.Buyeraddress = trade.ReceiverAddress;
            di.Buyerimaccount = DataConvert.ToString(trade.BuyerUin);
            di.Buyerimtype = 0;
            di.Buyermessage = trade.BuyerRemark;
            di.Buyername = trade.ReceiverName;
            di.Buyernick = trade.BuyerName;
            di.Buyerphone = string.IsNullOrEmpty(trade.ReceiverPhone) ? trade.ReceiverMobile : trade.ReceiverPhone;
            // Refundstate is set to -1 here and again just before the item loop, and the loop
            // works from that later value.
            di.Refundstate = -1;
            if (!string.IsNullOrEmpty(trade.SellerConsignmentTime) && !trade.SellerConsignmentTime.Contains("1970"))
            {
                di.Deliverytime = DataConvert.ToDateTime(trade.SellerConsignmentTime);
            }
            di.Detailurl = trade.DealDetailLink;
            di.Discountfee = DataConvert.ToDecimal(trade.CouponFee);
            di.Downloadtime = System.DateTime.Now;
            di.Logisticstype = 0;
            di.Modifytime = System.DateTime.Now;
            di.Ordercode = trade.DealCode;
            di.Orderremark = trade.DealNote;
            di.Orderremarkflag = OrderFlagConvert(trade.DealNoteType);
            di.Payacount = DataConvert.ToString(trade.BuyerUin);
            di.Payacounttype = 1;
            // As in the other overload, Payment and Postfee are the API values divided by 100.
            di.Payment = DataConvert.ToDecimal(trade.DealPayFeeTotal) / 100;
            di.Postfee = DataConvert.ToDecimal(trade.Freight) / 100;
            // Pay and receipt times are copied only when the pay time parses later than the
            // creation time. The receipt time must also be later than creation and non-empty.
            if (DataConvert.ToDateTime(trade.PayTime).CompareTo(DataConvert.ToDateTime(trade.CreateTime)) > 0)
            {
                if (!string.IsNullOrEmpty(trade.PayTime))
                {
                    di.Paytime = DataConvert.ToDateTime(trade.PayTime);
                }
                if (DataConvert.ToDateTime(trade.DealEndTime).CompareTo(DataConvert.ToDateTime(trade.CreateTime)) > 0 && !string.IsNullOrEmpty(trade.DealEndTime))
                {
                    di.Receipttime = DataConvert.ToDateTime(trade.DealEndTime);
                }
            }
            DataTable distTmp = new DataTable();
            DataTable cityTmp = new DataTable();
            DataTable proinceTmp = new DataTable();
            string city = null; string district = null; string proince = null;
            string straddr = string.Empty;
            Regex re = new Regex(@"\s{1,}", RegexOptions.IgnoreCase);
            // The address clean-up, splitting and province, city and district lookups below repeat
            // the DealDetailResponse overload step for step, including every fallback branch.
            string strFromTextBox1 = re.Replace((trade.ReceiverAddress ?? string.Empty).Trim(), " ").Trim();
            string[] arrayCode = strFromTextBox1.Split(' ');
            Sys_sysDistrict sysDistrict = new Sys_sysDistrict();
            // Three or more tokens: second token as city, third as district. When the city has no
            // children, the first token is searched as a province instead.
            if (arrayCode.Length > 2)
            {
                #region
                IList<Sys_sysDistrict> list = ToolServer.BaseData.GetDistrictByParentName(2, arrayCode[1]);
                if (list != null && list.Count > 0)
                {
                    var workinout = (list as List<Sys_sysDistrict>).Find(p => p.District == arrayCode[2]);
                    if (workinout != null)
                    {
                        string districtCode = workinout.Districtcode;
                        district = workinout.District;
                        var workinout2 = ToolServer.BaseData.GetDistrictByName(2, workinout.Parent);
                        if (workinout2 != null)
                        {
                            string cityCode = workinout2.Districtcode;
                            city = workinout2.District;
                            proince = workinout2.Parent;
                        }
                    }
                    else
                    {
                        var workinout2 = (list as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(arrayCode[0]));
                        if (workinout2 != null)
                        {
                            city = workinout2.District;
                            string cityCode = workinout2.Districtcode;
                            proince = workinout2.Parent;
                        }
                        else
                        {
                            var workinout3 = ToolServer.BaseData.GetDistrictByName(2, arrayCode[1]);
                            if (workinout3 != null)
                            {
                                city = workinout3.District;
                                string cityCode = workinout3.Districtcode;
                                proince = workinout3.Parent;
                            }
                        }
                    }
                }
                else
                {
                    IList<Sys_sysDistrict> list2 = ToolServer.BaseData.GetDistrictByParentName(1, arrayCode[0]);
                    if (list2 != null && list2.Count > 0)
                    {
                        var wrkinout = (list2 as List<Sys_sysDistrict>).Find(p => p.District.Contains(arrayCode[1]));
                        if (wrkinout != null)
                        {
                            city = wrkinout.District;
                            string cityCode = wrkinout.Districtcode;
                            proince = wrkinout.Parent;
                        }
                    }
                }
                #endregion
            }
            else
            {
                // Two tokens: the first is looked up by name, or else the first entry under it is
                // used. district stays null in this branch.
                if (arrayCode.Length > 1)
                {
                    #region
                    Sys_sysDistrict wrkin = ToolServer.BaseData.GetDistrictByName(2, arrayCode[0]);
                    if (wrkin == null)
                    {
                        IList<Sys_sysDistrict> listTmp = ToolServer.BaseData.GetDistrictByParentName(2, arrayCode[0]);
                        if (listTmp != null && listTmp.Count > 0)
                        {
                            wrkin = listTmp[0];
                        }
                    }
                    if (wrkin != null)
                    {
                        proince = wrkin.Parent;
                        string distrctCode = wrkin.Districtcode;
                        city = wrkin.District;
                    }
                    #endregion
                }
            }
            // The street part follows the district name, or the city name when no district was
            // found.
            if (!string.IsNullOrEmpty(district))
            {
                if (strFromTextBox1.IndexOf(district) >= 0)
                {
                    int index1 = strFromTextBox1.IndexOf(district);
                    straddr = strFromTextBox1.Substring(index1 + district.Length);
                }
            }
            else if (!string.IsNullOrEmpty(city) && strFromTextBox1.IndexOf(city) >= 0)
            {
                int index2 = strFromTextBox1.IndexOf(city);
                straddr = strFromTextBox1.Substring(index2 + city.Length);
            }
            if (!string.IsNullOrEmpty(straddr))
            {
                di.Receiverstreetaddress = straddr;
            }
            else if (!string.IsNullOrEmpty(strFromTextBox1))
            {
                // Fallback when neither name located the street: cut after the first 区 or 县 found
                // past position 0 with the last token removed.
                if (strFromTextBox1.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("区") > 0 || strFromTextBox1.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("县") > 0)
                {
                    int stradd = strFromTextBox1.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("区");
                    if (stradd > 0)
                    {
                        straddr = strFromTextBox1.Substring(stradd + 1);
                    }
                    else
                    {
                        stradd = strFromTextBox1.Replace(arrayCode[arrayCode.Length - 1], "").IndexOf("县");
                        straddr = strFromTextBox1.Substring(stradd + 1);
                    }
                    di.Receiverstreetaddress = straddr;
                }
                else
                {
                    if (arrayCode != null && arrayCode.Length > 0)
                    {
                        // More than three tokens: take the text after the third token. Otherwise
                        // the last token alone becomes the street address.
                        if (arrayCode.Length > 3)
                        {
                            if (strFromTextBox1.IndexOf(arrayCode[2]) > 0)
                            {
                                int stradd = strFromTextBox1.IndexOf(arrayCode[2]);
                                straddr = strFromTextBox1.Substring(stradd + arrayCode[2].Length + 1);
                                di.Receiverstreetaddress = straddr;
                            }
                        }
                        else
                        {
                            di.Receiverstreetaddress = arrayCode[arrayCode.Length - 1];
                        }
                    }
                    else
                    {
                        di.Receiverstreetaddress = trade.ReceiverAddress;
                    }
                }
            }
            // With no province, city or district found, the whole raw address becomes the street
            // address.
            di.Receiverdistrict = proince + city + district;
            if (string.IsNullOrEmpty(di.Receiverdistrict))
            {
                di.Receiverstreetaddress = trade.ReceiverAddress;
            }
            // District id: exact district under the city first, then an entry whose parent equals
            // the province. A null list falls back to the city under the province.
            IList<Sys_sysDistrict> listSys_sysDistrict = ToolServer.BaseData.GetDistrictByParentName(2, city);
            if (listSys_sysDistrict != null)
            {
                var lsysDist = (listSys_sysDistrict as List<Sys_sysDistrict>).Find(p => p.District == district);
                if (lsysDist != null)
                {
                    di.Receiverdistrictid = lsysDist.Id;
                }
                else
                {
                    var hlsysDist = (listSys_sysDistrict as List<Sys_sysDistrict>).Find(p => p.Parent == proince);
                    if (hlsysDist != null)
                    {
                        di.Receiverdistrictid = hlsysDist.Id;
                    }
                }
            }
            else
            {
                listSys_sysDistrict = ToolServer.BaseData.GetDistrictByParentName(1, proince);
                if (listSys_sysDistrict != null && listSys_sysDistrict.Count > 0)
                {
                    var lsysDist = (listSys_sysDistrict as List<Sys_sysDistrict>).Find(p => p.District == city);
                    if (lsysDist != null)
                    {
                        di.Receiverdistrictid = lsysDist.Id;
                    }
                }
            }
            di.Receivermobile = trade.ReceiverMobile;
            di.Receivername = trade.ReceiverName;
            di.Receiverphone = trade.ReceiverPhone;
            di.Receiverzip = trade.ReceiverPostcode;
            // Reset so that the item loop records the first item refund code that is not -1.
            di.Refundstate = -1;
            di.Shippingtype = OrderShipWayConvert(trade.TransportType);
            di.Shopid = shopId;
            di.State = OrderStateConvert(trade.DealState);
            decimal ordertotalfee = 0;
            #region 子订单
            // This overload reads ItemListNew; price × count is summed over items that have both
            // and then divided by 100.
            foreach (ItemDetail typeitem in trade.ItemListNew)
            {
                if ((typeitem.ItemDealPrice != null) && (typeitem.ItemDealCount != null))
                {
                    ordertotalfee = ordertotalfee + (decimal)typeitem.ItemDealPrice * (decimal)typeitem.ItemDealCount;
                }
            }
            di.Totalfee = ordertotalfee / 100;
            di.Tradecode = trade.TenpayCode;
            if (!string.IsNullOrEmpty(trade.CreateTime))
            {
                di.Tradetime = DataConvert.ToDateTime(trade.CreateTime);
            }
            IList<Bill_orderProduct> ProductList = new List<Bill_orderProduct>();
            string productname = string.Empty;
            string outercode = string.Empty;
            int nums = 0;
            bool islinereceipt = false;
            string payacounttype = string.Empty;
            if (trade.ItemListNew != null && trade.ItemListNew.Count > 0)
            {
                // Per-item handling matches the other overload, except that no refund description
                // is collected here.
                foreach (ItemDetail item in trade.ItemListNew)
                {
                    Bill_orderProduct orderProduct = null;
                    orderProduct = new Bill_orderProduct();
                    orderProduct.Adjustfee = item.ItemAdjustPrice != null ? DataConvert.ToDecimal(item.ItemAdjustPrice) / 100 : 0;
                    orderProduct.ChildOrderCode = item.DealSubCode;
                    orderProduct.Modifytime = DateTime.Now;
                    orderProduct.Nums = DataConvert.ToInt(item.ItemDealCount);
                    orderProduct.Outercode = item.ItemLocalCode;
                    ImageOperator ieg = new ImageOperator();
                    if (!string.IsNullOrEmpty(item.ItemPic80))
                    {
                        string DPicDir = ieg.DownLoadPicture(item.ItemPic80, null, 60000, 60000);
                        if (!string.IsNullOrEmpty(DPicDir))
                        {
                            // The code passed to TransPicture comes from ToolCode, which reads as
                            // "OrderPrint" unless another value has been set.
                            string pid = ieg.TransPicture(DPicDir, ToolCode, orderProduct.ChildOrderCode);
                            orderProduct.Photo = pid;
                        }
                    }
                    orderProduct.Price = item.ItemDealPrice != null ? DataConvert.ToDecimal(item.ItemDealPrice) / 100 : 0;
                    orderProduct.Productname = item.ItemName;
                    orderProduct.Productonlinekey = DataConvert.ToString(item.ItemCode);
                    orderProduct.Productsellproperty = item.StockAttr;
                    orderProduct.Productstate = OrderProductStateConvert(item.ItemDealState);
                    // The first converted refund code that is not -1 becomes the order's
                    // Refundstate, and codes 0 to 3 set the order state to 5.
                    if (!string.IsNullOrEmpty(item.RefundState))
                    {
                        int state = RefundStateConvert(item.RefundState);
                        if (di.Refundstate == -1 && state != -1)
                        {
                            di.Refundstate = state;
                        }
                        if (di.State != 5)
                        {
                            if (state == 2 || state == 1 || state == 0 || state == 3)
                            {
                                di.State = 5;
                            }
                        }
                        orderProduct.Refundstate = RefundStateConvert(item.RefundState);
                    }
                    if (!string.IsNullOrEmpty(orderProduct.Productonlinekey))
                    {
                        string whereSql = string.Empty;
                        string whereSql1 = "shortTitle is not null and productOnlineKey={0}";
                        Bill_orderProduct bill_OrderProductEntity = Session.GetFristEntityByWhere<Bill_orderProduct>(whereSql1, orderProduct.Productonlinekey);
                        if (bill_OrderProductEntity != null)
                        {
                            orderProduct.Shorttitle = bill_OrderProductEntity.Shorttitle;
                        }
                    }
                    orderProduct.Skuoutercode = DataConvert.ToString(item.StockLocalCode);
                    // Price × count plus adjust, divided by 100, stored only when non-zero.
                    decimal totolprice = 0;
                    if (item.ItemDealPrice != null)
                    {
                        if (item.ItemDealCount != null)
                        {
                            totolprice = (decimal)item.ItemDealPrice * (decimal)item.ItemDealCount;
                            if (item.ItemAdjustPrice != null)
                            {
                                totolprice = totolprice + (decimal)item.ItemAdjustPrice;
                            }
                        }
                    }
                    if (totolprice != 0)
                    {
                        orderProduct.Totalprice = totolprice / 100;
                    }
                    ProductList.Add(orderProduct);
                    if (productname.Length < 400)
                    {
                        productname = productname + orderProduct.Productname + ",";
                    }
                    outercode = outercode + orderProduct.Outercode + ",";
                    nums = nums + orderProduct.Nums;
                    // The mask tokens "16384" and "64" set the pay account type to 3 and the
                    // logistics type to 1, applied after the loop.
                    string[] paytype = item.TradePropertymask.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                    if (paytype.Length > 0)
                    {
                        foreach (string items in paytype)
                        {
                            if (items == "16384")
                            {
                                payacounttype = "3";
                            }
                            else if (items == "64")
                            {
                                islinereceipt = true;
                            }
                        }
                    }
                }
            }
            #endregion
            if (!string.IsNullOrEmpty(payacounttype))
            {
                di.Payacounttype = DataConvert.ToInt(payacounttype);
            }
            if (islinereceipt)
            {
                di.Logisticstype = 1;
            }
            //赋值商品概要
            di.Productname = productname.Trim(',').IndexOf(',') > 0 ? "【多件】" + productname.Trim(',') : productname;
            if (outercode.Length >= 90)
            {
                di.Outercode = outercode.Substring(0, 90).Trim(',');
            }
            else
            {
                di.Outercode = outercode.Trim(',');
            }
            di.Nums = nums;
            int orderid = 0;
            string orderCode = string.Empty;
            // Existing order: update the header, then the products matched by order id, online key
            // and sell property. One unmatched product triggers delete-and-reinsert of every
            // product row.
            if (di.Id > 0)
            {
                Session.UpdateByKey<Bill_order>(di);
                orderid = di.Id;
                orderCode = di.Ordercode;
                bool IsAddNew = false;
                foreach (Bill_orderProduct newitem in ProductList)
                {
                    Bill_orderProduct item = null;
                    if (string.IsNullOrEmpty(newitem.Productsellproperty))
                    {
                        item = Session.GetFristEntityByWhere<Bill_orderProduct>("bill_order_id = {0} and productOnlineKey = {1}", orderid, newitem.Productonlinekey);
                    }
                    else
                    {
                        item = Session.GetFristEntityByWhere<Bill_orderProduct>("bill_order_id = {0} and productOnlineKey = {1} and Productsellproperty ={2}", orderid, newitem.Productonlinekey, newitem.Productsellproperty);
                    }
                    if (item != null)
                    {
                        newitem.Id = item.Id;
                        Session.UpdateByKey<Bill_orderProduct>(newitem);
                    }
                    else
                    {
                        IsAddNew = true;
                        break;
                    }
                }
                if (IsAddNew)
                {
                    Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", orderid);
                    foreach (Bill_orderProduct item in ProductList)
                    {
                        item.Bill_order_id = orderid;
                        item.Ordercode = orderCode;
                        Session.Insert<Bill_orderProduct>(item);
                    }
                }
            }
            else
            {
                // New order: insert the header, then every product linked through the Id read back
                // from di.
                Session.Insert<Bill_order>(di);
                orderid = di.Id;
                orderCode = di.Ordercode;
                foreach (Bill_orderProduct item in ProductList)
                {
                    item.Bill_order_id = orderid;
                    item.Ordercode = orderCode;
                    Session.Insert<Bill_orderProduct>(item);
                }
            }
            return;
            #endregion
        }

        /// <summary>
        /// _toolCode starts empty, so ToolCode reads as "OrderPrint" until it is set. Setting an
        /// empty string restores that default on the next read, while setting null returns null,
        /// because null does not equal string.Empty.
        /// </summary>
        private string _toolCode = string.Empty;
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
            set
            {
                _toolCode = value;
            }
        }
        #region 物流公司
        /// <summary>
        /// 物流id转换
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private int GetLogisticsCompanyid(string name)
        {
            // Returns the id of the first ship company whose name contains the given text, else
            // the id of the entry named 其他, else 0 when neither exists or the list is null or
            // empty. An empty name matches every entry through Contains and gives the first
            // company's id.
            var sysPropertyIEnumerable = ToolServer.BaseData.GetShipCompanyList();
            if (sysPropertyIEnumerable != null && sysPropertyIEnumerable.Count > 0)
            {
                List<Sys_shipCompany> sysPropertyList = (sysPropertyIEnumerable as List<Sys_shipCompany>).FindAll(p => p.Name.Contains(name));
                if (sysPropertyList != null && sysPropertyList.Count > 0)
                {
                    int id = sysPropertyList[0].Id;
                    return id;
                }
                else
                {
                    Sys_shipCompany sysProperty = (sysPropertyIEnumerable as List<Sys_shipCompany>).Find(p => p.Name == "其他");
                    if (sysProperty != null)
                    {
                        int id = sysProperty.Id;
                        return id;
                    }
                }
            }
            return 0;
        }
        #endregion

        #region 评价状态
        /// <summary>
        /// 评价状态转换
        /// </summary>
        /// <param name="appraiseState"></param>
        /// <returns></returns>
        private int AppraiseStateConvert(string appraiseState)
        {
            // Maps the rating state to 0 to 3 according to which side has rated: neither, the
            // buyer, the seller, or both. Any other value, null included, gives 0.
            switch (appraiseState)
            {
                case "DEAL_RATE_BUYER_NO_SELLER_NO": return 0;
                case "DEAL_RATE_BUYER_DONE_SELLER_NO": return 1;
                case "DEAL_RATE_BUYER_NO_SELLER_DONE": return 2;
                case "DEAL_RATE_BUYER_DONE_SELLER_DONE": return 3;
            }
            return 0;
        }
        #endregion

        #region 订单标记
        /// <summary>
        /// 订单标记
        /// </summary>
        /// <param name="apiOrderFlag"></param>
        /// <returns></returns>
        private int OrderFlagConvert(string apiOrderFlag)
        {
            // Maps the colour flags RED through PINK to 1 to 5. UN_LABEL, unknown values and null
            // give 0.
            switch (apiOrderFlag)
            {
                case "RED": return 1;
                case "YELLOW": return 2;
                case "GREEN": return 3;
                case "BLUE": return 4;
                case "PINK": return 5;
                case "UN_LABEL": return 0;
                default: return 0;
            }
        }
        #endregion

        #region 订单配送方式转换
        /// <summary>
        /// 订单配送方式转换
        /// </summary>
        /// <param name="apiShipWay"></param>
        /// <returns></returns>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // TRANSPORT_MAIL and TRANSPORT_EMS both map to 4, TRANSPORT_EXPRESS to 3 and
            // TRANSPORT_NONE to 1. Anything else gives 0.
            switch (apiShipWay)
            {
                case "TRANSPORT_NONE": return 1;
                case "TRANSPORT_MAIL": return 4;
                case "TRANSPORT_EXPRESS": return 3;
                case "TRANSPORT_EMS": return 4;
                case "TRANSPORT_UNKNOWN": return 0;
            }
            return 0;
        }
        #endregion

        #region 订单状态转换
        /// <summary>
        /// 订单状态转换
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderStateConvert(string apiOrderState)
        {
            // Collapses the API deal, refund and COD states into the codes 0 to 4 stored on
            // Bill_order.State, and unrecognised values give 0. Code 5 never comes from here; only
            // the item refund handling in SaveOrderDetail sets it.
            switch (apiOrderState)
            {
                case "DS_WAIT_BUYER_PAY": return 0; //订单创建成功，等待买家付款
                case "DS_WAIT_SELLER_DELIVERY": return 1; //订单创建成功且已付款等待发货
                case "DS_BUYER_PAID_CFT": return 1; //买家已经对担保交易付款
                case "DS_WAIT_BUYER_RECEIVE": return 2; //卖家已经发货，等待买家收货、
                case "DS_DEAL_CANCELLED": return 4; //交易取消
                case "DS_DEAL_REFUNDING": return 2; //买家已申请退款且已发货等待收货(买家提交退款申请后与卖家协商或等待卖家操作(确认退款或拒绝退款过程中订单状态为此项值)
                case "DS_DEAL_SHIPPING_PREPARE": return 1; //对于cod订单，代表订单的配送商已接单,等待发货
                case "DS_DEAL_END_REFUND": return 4; //订单退款成功并结束
                case "DS_DEAL_END_NORMAL": return 3; //正常结束的订单
                case "DS_BUYER_EVALUATED": return 3; //买家已评价
                //维权相关
                case "DS_REFUND_START": return 2; //退款开始
                case "DS_REFUND_WAIT_BUYER_DELIVERY": return 2; //退款等待买家发货
                case "DS_REFUND_WAIT_SELLER_RECEIVE": return 2; //退款等待卖家收货
                case "DS_REFUND_WAIT_SELLER_AGREE": return 2; //退款等待卖家同意
                case "DS_REFUND_OK": return 4; //退款成功
                case "DS_REFUND_CANCEL": return 4; //退款取消

                case "DS_REFUND_ALL_WAIT_SELLER_AGREE": return 2; //全额退款等待卖家同意
                case "DS_REFUND_WAIT_MODIFY": return 2; //退款等待用户修改
                case "DS_REFUND_ALL_CANCEL": return 2; //全额退款取消 （申请后取消）
                case "DS_REFUND_ALL_OK": return 4; //全额退款成功
                case "DS_TIMEOUT_BUYER_RECEIVE": return 2; //买家默认收货
                case "DS_TIMEOUT_SELLER_RECEIVE": return 2; //买家默认退货物流交易成功
                case "DS_TIMEOUT_SELLER_PASS_RETURN": return 2; //买家默认退货物流交易成功
                case "DS_TIMEOUT_SELLER_PASS_REFUND_ALL": return 2; //全额退款默认收款交易成功

                case "DS_CLOSED": return 4; //交易关闭
                case "DS_UNKNOWN": return 0;//未知状态

                //cod状态
                case "STATE_COD_START": return 0; //cod订单开始
                case "STATE_COD_WAIT_SHIP": return 1; //等待配送商揽货
                case "STATE_COD_SHIP_OK": return 2; //已完成揽货以及货物运输等状态为“买家已收货”
                case "STATE_COD_SIGN": return 3; //货物已签收为“买家已评价”
                case "STATE_COD_REFUSE": return 2; //货物被拒收为“买家退款中”
                case "STATE_COD_SUCESS": return 3; //cod配送成功
                case "STATE_COD_CANCEL": return 4; //cod配送取消
                default: return 0;
            }
        }
        #endregion

        #region 商品状态转换
        /// <summary>
        /// 商品状态转换
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Only five deal states have product codes (0, 1, 4, 5 and 8). Every other value,
            // including refund and COD states, gives -1 for Productstate.
            switch (apiOrderState)
            {
                case "DS_WAIT_BUYER_PAY": return 0; //订单创建成功，等待买家付款
                case "DS_WAIT_SELLER_DELIVERY": return 1; //订单创建成功且已付款等待发货
                case "DS_WAIT_BUYER_RECEIVE": return 4; //卖家已经发货，等待买家收货、
                case "DS_DEAL_CANCELLED": return 8; //交易取消
                case "DS_DEAL_END_NORMAL": return 5; //正常结束的订单
            }
            return -1;
        }
        #endregion

        #region 退款状态转换
        /// <summary>
        /// 退款状态转换
        /// </summary>
        /// <param name="apiRefundState"></param>
        /// <returns></returns>
        private int RefundStateConvert(string apiRefundState)
        {
            // Maps refund states to 0 while waiting on the seller or on a modification, 2 or 3 for
            // the return-shipping steps, 4 for success and 5 for cancellation. DS_REFUND_START
            // alone gives -1, which SaveOrderDetail treats as no refund; unknown strings give 0.
            switch (apiRefundState)
            {
                //全额退款相关
                case "DS_REFUND_START": return -1; //维权开始
                case "DS_REFUND_WAIT_BUYER_DELIVERY": return 2; //退款等待买家发货  
                case "DS_REFUND_WAIT_MODIFY_AFTER_SHIP": return 0; //发货之后维权,等待修改  
                case "DS_REFUND_WAIT_MODIFY": return 0; //修改中
                case "DS_REFUND_WAIT_SELLER_RECEIVE": return 3; //待卖家收货  
                case "DS_REFUND_WAIT_SELLER_AGREE": return 0; //退款等待卖家同意  
                case "DS_REFUND_OK": return 4; //退款成功  
                case "DS_REFUND_CANCEL": return 5; //退款取消

                //部分退款相关
                case "DS_FULL_REFUND_WAIT_SELLER_AGREE": return 0; //部分退款等待卖家同意
                case "DS_FULL_REFUND_CANCEL": return 5; //部分退款取消
                case "DS_REFUND_ALL_CANCEL": return 5; //维权取消 cod订单维权

                case "DS_FULL_REFUND_OK": return 4; //部分退款成功
                case "DS_REFUND_ALL_OK": return 4; //维权成功 
                case "UNKNOW": return 0; //UNKNOW
                default: return 0;
            }
        }
        #endregion
    }
}
