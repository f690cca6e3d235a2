/*
 * Turns one downloaded C2M order, made of base info and product items, into a Bill_order row and
 * its Bill_orderProduct rows. If a row with the same order code exists it is updated, otherwise a
 * new row is inserted. SaveOrderDetail maps buyer and receiver fields, parses timestamps, resolves
 * district ids through ToolServer.BaseData, picks a shipping company from the DataTable it is
 * given, converts status codes with the private converters and totals the product lines. Only a
 * new insert queues a JSON summary through PushOrder, and a background thread running StartPush
 * drains that queue, encrypting and sending each entry. The queue and thread fields belong to each
 * instance, while both locks are static.
 */
namespace jalrero.AliC2MOrderPrint.Dao {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Threading;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using Renrafen.ToolBox.ToolRunner;
    using jalrero.Common;
    using jalrero.DbEntity;
    using jalrero.AliC2MOrderPrint.DbEntity;
    using jalrero.AliC2MOrderPrint.IDao;
    using Jalrero.OrderCommon.Common;
    using Jalrero.OrderCommon.DeliveryTmp;
    using Jalrero.OrderCommon.LogisticsTmp;
    using Jalrero.OrderCommon.DzmdInfo.Dao;
    using DalreTro;
    using KD.Api.Response;
    using KdSDK;
    using Ixvonex.Api;
    using Ixvonex.Api.Response;
    using DalreTro.Domain.C2M;
    /// <summary>
    /// AliC2M下载订单明细Dao
    /// </summary>
    public class DownloadOfAliC2MOrderDetailDao : CommonBaseDao,IDownloadOfAliC2MOrderDetailDao {
        //添加防止多线程多个订单保存导致ID重复
        private static readonly object _lockPush = new object();
        /// <summary>
        /// Pending order summaries, in first-in first-out order. PushOrder creates the list lazily
        /// and appends to it; StartPush takes entries from the front; both do so under _lockPush.
        /// </summary>
        private IList<string> _pushOrderList;
        /// <summary>
        /// The thread that drains the queue. It is non-null while StartPush runs, and StartPush
        /// sets it back to null when it exits so that the next PushOrder starts a new thread.
        /// </summary>
        private Thread _pushOrderThread;
        /// <summary>
        /// Static, so order-code lookups from every instance of this class run one at a time.
        /// </summary>
        private static readonly object _lockQuery = new object();  
        /// <summary>
        /// 将订单明细保存到数据库
        /// </summary>
        /// <param name="orderModel">子订单集</param>
        /// <param name="shopId">店铺Id</param>
        /// <param name="isCover">是否覆盖</param>
        public bool SaveOrderDetail(AscpOrderListResultChild orderModel, int shopId, bool isCover, DataTable dt) {
            // Nothing is written and false is returned when orderModel, its baseInfo or its
            // productItems is null, or when there are no product items.
            AscpBaseInfo model = null;
            IList<AscpProductItem> items = null;
            if (orderModel != null) {
                model = orderModel.baseInfo;
                items = orderModel.productItems;
            }
            if (model == null || items == null || items.Count <= 0) {
                return false;
            }
            // This placeholder is replaced by the lookup result on the next statement.
            Bill_order iModel = new Bill_order();
            lock (_lockQuery) {
            // The order code is the string form of baseInfo.id. A found row carries a positive Id,
            // which later sends the save down the update branch instead of the insert branch.
            iModel = Session.GetFristEntityByWhere<Bill_order>("orderCode={0}", new object[] { DataConvert.ToString(model.id) });
            }
            if (iModel == null) {
                iModel = new Bill_order();
                // New orders start not deleted. An existing row keeps its stored value for every
                // field this method does not overwrite.
                iModel.Isdelete = 0;
            }
            else {
                iModel.Id = iModel.Id;
            }
            // Reset on every save and set again from the dt rows further down, so an existing
            // order's value is recomputed each time.
            iModel.Buyerimtype = 0;
            
            // OAID is only overwritten when the new value is non-empty, so a previously stored
            // value survives an empty download.
            if (!string.IsNullOrEmpty(orderModel.baseInfo.buyerContact.oaid)) {
                iModel.OAID = orderModel.baseInfo.buyerContact.oaid;
            }
            string caid = orderModel.baseInfo.buyerContact.caid;
            if (!string.IsNullOrEmpty(caid)) {
                // The caid is split at its first '-'. For example, "ab-cd-ef" gives BaseCode "ab"
                // and ExtCode "cd-ef".
                iModel.BaseCode = caid.Substring(0, (caid.IndexOf("-")));
                iModel.ExtCode = caid.Substring(caid.IndexOf("-") + 1, (caid.Length - caid.IndexOf("-") - 1));
            }
            if (!string.IsNullOrEmpty(orderModel.baseInfo.buyerContact.address)) {
                // Straight double quotes in the address are swapped for the full-width “ in
                // Buyeraddress only; Receiverstreetaddress below keeps the raw text.
                if (orderModel.baseInfo.buyerContact.address.Contains("\"")) {
                    iModel.Buyeraddress = orderModel.baseInfo.buyerContact.address.Replace('"', '“');
                }
                else {
                    iModel.Buyeraddress = orderModel.baseInfo.buyerContact.address;
                }
            }
            else {
                iModel.Buyeraddress = orderModel.baseInfo.buyerContact.address;
            }
            iModel.Buyername = orderModel.baseInfo.buyerContact.name;
            iModel.Buyernick = orderModel.baseInfo.buyerContact.name;
            iModel.Buyerphone = orderModel.baseInfo.buyerContact.phone;
            iModel.Receiverstreetaddress = orderModel.baseInfo.buyerContact.address;
            // Mobile falls back to phone here and phone falls back to mobile below, so both fields
            // are filled when either one is present.
            iModel.Receivermobile = (string.IsNullOrEmpty(orderModel.baseInfo.buyerContact.mobile) ? orderModel.baseInfo.buyerContact.phone : orderModel.baseInfo.buyerContact.mobile);
            iModel.Receivername = orderModel.baseInfo.buyerContact.name;
            iModel.Receiverphone = (string.IsNullOrEmpty(orderModel.baseInfo.buyerContact.phone) ? orderModel.baseInfo.buyerContact.mobile : orderModel.baseInfo.buyerContact.phone);
            if (!string.IsNullOrEmpty(orderModel.baseInfo.allDeliveredTime)) {
                // A '+' after the first character marks a 17-digit yyyyMMddHHmmssfff stamp
                // followed by an offset. The offset is dropped and the digits are read as given.
                // Any other text goes to DataConvert.ToDateTime. The same rule is used for
                // payTime, receivingTime and createTime.
                if (orderModel.baseInfo.allDeliveredTime.IndexOf('+') > 0) {
                    iModel.Deliverytime = DateTime.ParseExact(orderModel.baseInfo.allDeliveredTime.Substring(0, orderModel.baseInfo.allDeliveredTime.IndexOf('+')), "yyyyMMddHHmmssfff", CultureInfo.CurrentCulture);
                }
                else {
                    iModel.Deliverytime = DataConvert.ToDateTime(orderModel.baseInfo.allDeliveredTime);
                }
            }
            iModel.Detailurl = "http://trade.taobao.com/trade/detail/trade_item_detail.htm?biz_order_id=" + orderModel.baseInfo.id + "&his=false";
            iModel.Downloadtime = DateTime.Now;
            iModel.Modifytime = DateTime.Now;
            iModel.Ordercode = DataConvert.ToString(orderModel.baseInfo.id);
            iModel.Orderremark = orderModel.baseInfo.remark;
            // Amounts arrive in the smallest currency unit, so 12345 becomes 123.45.
            iModel.Payment = DataConvert.ToDecimal(orderModel.baseInfo.totalAmount) / 100;
            if (!string.IsNullOrEmpty(orderModel.baseInfo.payTime)) {
                if (orderModel.baseInfo.payTime.IndexOf('+') > 0) {
                    iModel.Paytime = DateTime.ParseExact(orderModel.baseInfo.payTime.Substring(0, orderModel.baseInfo.payTime.IndexOf('+')), "yyyyMMddHHmmssfff", CultureInfo.CurrentCulture);
                }
                else {
                    iModel.Paytime = DataConvert.ToDateTime(orderModel.baseInfo.payTime);
                }
            }
            // The shipping fee is divided by 100 in the same way.
            iModel.Postfee = DataConvert.ToDecimal(orderModel.baseInfo.shippingFee) / 100;
            if (!string.IsNullOrEmpty(orderModel.baseInfo.receivingTime)) {
                if (orderModel.baseInfo.receivingTime.IndexOf('+') > 0) {
                    iModel.Receipttime = DateTime.ParseExact(orderModel.baseInfo.receivingTime.Substring(0, orderModel.baseInfo.receivingTime.IndexOf('+')), "yyyyMMddHHmmssfff", CultureInfo.CurrentCulture);
                }
                else {
                    iModel.Receipttime = DataConvert.ToDateTime(orderModel.baseInfo.receivingTime);
                }
            }
            // Built before the area renaming below and built again after the district lookup, so
            // the stored text ends up with the renamed area.
            iModel.Receiverdistrict = orderModel.baseInfo.buyerContact.province + " " + orderModel.baseInfo.buyerContact.city + " " + orderModel.baseInfo.buyerContact.area;
            // When the city contains 深圳, an area containing one of four names is replaced with the
            // matching 新区 name. This changes the caller's orderModel, and the district lookup and
            // the later Receiverdistrict text both use the new name.
            if (!string.IsNullOrEmpty(orderModel.baseInfo.buyerContact.city) && !string.IsNullOrEmpty(orderModel.baseInfo.buyerContact.area)) {
                if (orderModel.baseInfo.buyerContact.city.Contains("深圳") && orderModel.baseInfo.buyerContact.area.Contains("坪山")) {
                    orderModel.baseInfo.buyerContact.area = "坪山新区";
                }
                if (orderModel.baseInfo.buyerContact.city.Contains("深圳") && orderModel.baseInfo.buyerContact.area.Contains("大鹏")) {
                    orderModel.baseInfo.buyerContact.area = "大鹏新区";
                }
                if (orderModel.baseInfo.buyerContact.city.Contains("深圳") && orderModel.baseInfo.buyerContact.area.Contains("龙华")) {
                    orderModel.baseInfo.buyerContact.area = "龙华新区";
                }
                if (orderModel.baseInfo.buyerContact.city.Contains("深圳") && orderModel.baseInfo.buyerContact.area.Contains("光明")) {
                    orderModel.baseInfo.buyerContact.area = "光明新区";
                }
            }
            // With no city but an area, the area is looked up by name directly.
            if (string.IsNullOrEmpty(orderModel.baseInfo.buyerContact.city) && !string.IsNullOrEmpty(orderModel.baseInfo.buyerContact.area)) {
                Sys_sysDistrict districtInfo = ToolServer.BaseData.GetDistrictByName(1, orderModel.baseInfo.buyerContact.area);
                if (districtInfo != null) {
                    iModel.Receiverdistrictid = districtInfo.Id;
                }
            }
            else {
                // With a city, its child districts are searched in this order: an exact area
                // match, then a district name containing the area, then a district name containing
                // the area with 县, 区 and 市 removed. For example, area "Xx县" becomes "Xx", which
                // matches a stored "Xx区".
                IList<Sys_sysDistrict> districtByParentName = ToolServer.BaseData.GetDistrictByParentName(1, orderModel.baseInfo.buyerContact.city);
                if (districtByParentName != null && districtByParentName.Count > 0) {
                    Sys_sysDistrict district = ((List<Sys_sysDistrict>)districtByParentName).Find(p => p.District == orderModel.baseInfo.buyerContact.area );
                    if (null == district && orderModel.baseInfo.buyerContact.area != null) {
                        district = ((List<Sys_sysDistrict>)districtByParentName).Find(p => p.District.Contains(orderModel.baseInfo.buyerContact.area));
                    }
                    if (null == district && orderModel.baseInfo.buyerContact.area != null) {
                        district = ((List<Sys_sysDistrict>)districtByParentName).Find(p => p.District.Contains(orderModel.baseInfo.buyerContact.area.Replace("县", "").Replace("区", "").Replace("市", "")));
                    }
                    if (district != null) {
                        iModel.Receiverdistrictid = district.Id;
                    }
                    else {
                        // When none of the matches works, the city's first child is used, so the
                        // order still gets a district id inside that city.
                        Sys_sysDistrict dfirst = districtByParentName[0];
                        if (dfirst != null) {
                            iModel.Receiverdistrictid = dfirst.Id;
                        }
                    }
                }
                else {
                    // When the city has no children, the city itself is looked up among the
                    // province's children, and its id becomes Receiverdistrictid.
                    districtByParentName = ToolServer.BaseData.GetDistrictByParentName(1, orderModel.baseInfo.buyerContact.province);
                    if (districtByParentName != null && districtByParentName.Count > 0) {
                        Sys_sysDistrict district = ((List<Sys_sysDistrict>)districtByParentName).Find(p => p.District == orderModel.baseInfo.buyerContact.city);
                        if (district != null) {
                            iModel.Receiverdistrictid = district.Id;
                        }
                    }
                }
            }
            if (iModel.Receiverdistrictid > 0) {
                iModel.Receiverdistrict = orderModel.baseInfo.buyerContact.province + " " + orderModel.baseInfo.buyerContact.city + " " + orderModel.baseInfo.buyerContact.area;
            }
            else {
                iModel.Receiverdistrict = orderModel.baseInfo.buyerContact.province + " " + orderModel.baseInfo.buyerContact.city + " " + orderModel.baseInfo.buyerContact.area;
            }
            // City and province ids are taken from the matched district's parent chain. For
            // district 3 under city 2 under province 1, where province 1 has Parentid 0, the
            // result is city 2 and province 1. If the match is city 2 itself, its parent 1 has
            // Parentid 0, so the else branch also gives city 2 and province 1.
            if (iModel.Receiverdistrictid != 0) {
                Sys_sysDistrict districtInfo = ToolServer.BaseData.GetDistrictById(iModel.Receiverdistrictid);
                Sys_sysDistrict pDistrict = ToolServer.BaseData.GetDistrictById(districtInfo.Parentid);
                iModel.Receivercityid = districtInfo.Parentid;
                if (pDistrict != null && pDistrict.Parentid != 0) {
                    iModel.Receiverprovinceid = pDistrict.Parentid;
                }
                else {
                    iModel.Receivercityid = districtInfo.Id;
                    iModel.Receiverprovinceid = districtInfo.Parentid;
                }
            }
            iModel.Receiverzip = orderModel.baseInfo.buyerContact.zip;
            // -1 means no refund. The first product with a refund state other than -1 replaces it
            // below.
            iModel.Refundstate = -1;
            iModel.Shopid = shopId;
            // OrderStateConvert matches lowercase codes only. Anything else, including uppercase
            // "CANCEL", maps to 0.
            iModel.State = this.OrderStateConvert(orderModel.baseInfo.status);
            iModel.Tradecode = orderModel.baseInfo.id;
            if (!string.IsNullOrEmpty(orderModel.baseInfo.createTime)) {
                if (orderModel.baseInfo.createTime.IndexOf("+") > 0) {
                    iModel.Tradetime = DateTime.ParseExact(orderModel.baseInfo.createTime.Substring(0, orderModel.baseInfo.createTime.IndexOf('+')), "yyyyMMddHHmmssfff", CultureInfo.CurrentCulture);
                }
                else {
                    iModel.Tradetime = DataConvert.ToDateTime(orderModel.baseInfo.createTime);
                }
            }
            // Each row whose tid equals the receiver district id sets Buyerimtype to its
            // shipcompanyid, so the last matching row wins. If none match, the value stays 0.
            if (dt.Rows.Count > 0) {
                foreach (DataRow r in dt.Rows) {
                    if (iModel.Receiverdistrictid == DataConvert.ToInt(r["tid"].ToString())) {
                        iModel.Buyerimtype = DataConvert.ToInt(r["shipcompanyid"].ToString());
                    }
                }
            }
            decimal totalfee = 0;
            decimal orderNum = 0;
            IList<Bill_orderProduct> orderProducts = new List<Bill_orderProduct>();
            string productName = string.Empty, propertys = string.Empty, outerCodes = string.Empty, srcTc = string.Empty, cStitid = string.Empty, innerTids = string.Empty;
            int productCount = 0;
            if (orderModel.productItems != null && orderModel.productItems.Count > 0) {
                foreach (AscpProductItem product in orderModel.productItems) {
                    Bill_orderProduct orderProduct = null;
                    // A closed or cancelled item is dropped, and any previously stored row with
                    // the same sku for this order is deleted, unless the whole order is itself
                    // CANCEL (case-insensitive). In that case the item is kept like any other.
                    if ((product.status == "TRADE_CLOSED_BY_TAOBAO" || product.status.ToUpper() == "CANCEL")) {
                        if (!string.Equals(orderModel.baseInfo.status, "CANCEL", StringComparison.OrdinalIgnoreCase)) {
                            orderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>("productOnlineKey = {0} and ordercode={1}", new object[] { DataConvert.ToString(product.skuID), orderModel.baseInfo.id });
                            if (orderProduct != null) {
                                Log.WriteLog("阿里C2M删除商品，订单编号：" + iModel.Ordercode);
                                Session.DeleteByKey<Bill_orderProduct>(orderProduct);
                            }
                            continue;
                        }
                    }
                    orderProduct = new Bill_orderProduct();
                    // cargoNumber is used first, with productCargoNumber as the fallback, and the
                    // result is cut to 50 characters.
                    orderProduct.Outercode = string.IsNullOrEmpty(product.cargoNumber) ? product.productCargoNumber : product.cargoNumber;
                    if (orderProduct.Outercode.Length > 50) {
                        orderProduct.Outercode = orderProduct.Outercode.Substring(0, 50);
                    }
                    orderProduct.ChildOrderCode = product.subItemID;
                    orderProduct.Modifytime = DateTime.Now;
                    double qty = Convert.ToDouble(product.quantity);
                    // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                    // number, so a quantity of 2.5 becomes 2 and 3.5 becomes 4.
                    orderProduct.Nums = Convert.ToInt32(qty);
                    IList<string> thumbnail = product.productImgUrl;
                    if (thumbnail != null && thumbnail.Count > 0) {
                        // Every URL is assigned in turn, so Photo ends up holding the last image
                        // in the list.
                        foreach (string val in thumbnail) {
                            orderProduct.Photo = val;
                        }
                    }
                    // Divided by 100 like the order amounts. It is treated as a unit price,
                    // because it is multiplied by Nums when the line total is computed.
                    orderProduct.Price = DataConvert.ToDecimal(product.itemAmount) / 100;
                    orderProduct.Productname = product.name;
                    orderProduct.Productonlinekey = product.skuID;
                    IList<AscpSkuInfos> skuInfos = product.skuInfos;
                    string pvname = string.Empty;
                    // This setting is read once per product. When it is empty, property names are
                    // included.
                    string propertyName = ToolServer.ConfigData.GetUserConfig("IxvoNexDownload", "AliNeedSellProName", "AliNeedSellProName", "");
                    bool isContainPropertyName = true;
                    if (!string.IsNullOrEmpty(propertyName)) {
                        isContainPropertyName = DataConvert.ToBoolean(propertyName);
                    }
                    if (skuInfos != null) {
                        // Pairs are joined with commas and no trailing comma. For example,
                        // [(Color,Red),(Size,L)] gives "Color:Red,Size:L", or "Red,L" when names
                        // are excluded.
                        for (int i = 0; i < skuInfos.Count; i++) {
                            if (i == skuInfos.Count - 1) {
                                if (isContainPropertyName) {
                                    pvname += skuInfos[i].name + ":" + skuInfos[i].value;
                                }
                                else {
                                    pvname += skuInfos[i].value;
                                }
                            }
                            else if (isContainPropertyName) {
                                pvname += skuInfos[i].name + ":" + skuInfos[i].value + ",";
                            }
                            else {
                                pvname += skuInfos[i].value + ",";
                            }
                        }
                    }
                    orderProduct.Productsellproperty = pvname;
                    // The product state uses the same lowercase order-status mapping as the order,
                    // not OrderProductStateConvert.
                    orderProduct.Productstate = OrderStateConvert(product.status);
                    // The first product refund state other than -1 becomes the order's refund
                    // state. Any product with refund state 0, 2 or 3 forces the order State to 5.
                    if (product.refundStatus != null) {
                        orderProduct.Refundstate = RefundStateConvert(product.refundStatus);
                        if (iModel.Refundstate == -1 && orderProduct.Refundstate != -1) {
                            iModel.Refundstate = orderProduct.Refundstate;
                        }
                        if (iModel.State != 5) {
                            if (orderProduct.Refundstate == 2 || orderProduct.Refundstate == 0 || orderProduct.Refundstate == 3) {
                                iModel.State = 5;
                            }
                        }
                    }
                    // The short title comes from the item short-name table keyed by outer code;
                    // failing that, it is copied from an earlier order product that has a short
                    // title and the same outer code. Products without an outer code are matched by
                    // product name instead.
                    if (!string.IsNullOrEmpty(orderProduct.Outercode)) {
                        string where = "itemshortname is not null and code={0}";
                        Bill_itemShortName isItem = Session.GetFristEntityByWhere<Bill_itemShortName>(where, new object[] { orderProduct.Outercode }, true);
                        if (isItem != null) {
                            orderProduct.Shorttitle = isItem.Itemshortname;
                        }
                        else {
                            where = "shortTitle is not null and outerCode={0}";
                            Bill_orderProduct tOrderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(where, new object[] { orderProduct.Outercode });
                            if (tOrderProduct != null) {
                                orderProduct.Shorttitle = tOrderProduct.Shorttitle;
                            }
                        }
                    }
                    else {
                        string where = "itemshortname is not null and itemname={0}";
                        Bill_itemShortName isItem = Session.GetFristEntityByWhere<Bill_itemShortName>(where, new object[] { orderProduct.Productname }, true);
                        if (isItem != null) {
                            orderProduct.Shorttitle = isItem.Itemshortname;
                        }
                        else {
                            where = "shortTitle is not null and productName={0}";
                            Bill_orderProduct tOrderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(where, new object[] { orderProduct.Productname }, true);
                            if (tOrderProduct != null) {
                                orderProduct.Shorttitle = tOrderProduct.Shorttitle;
                            }
                        }
                    }
                    orderProduct.Skuonlinekey = DataConvert.ToString(product.skuID);
                    // The line total is unit price times quantity plus Adjustfee. For example,
                    // 12.50 × 2 with no adjustment gives 25.00, which is also added to the order's
                    // Totalfee.
                    decimal tPrice = orderProduct.Price * orderProduct.Nums + orderProduct.Adjustfee;
                    totalfee += tPrice;
                    orderProduct.Totalprice = tPrice;
                    orderProducts.Add(orderProduct);
                    // Names are appended only while the list is shorter than 400 characters, so
                    // the last name appended can push it past 400.
                    if (productName.Length < 400) {
                        productName += orderProduct.Productname + ",";
                    }
                    // Outer codes, quantities and sell properties are collected for every kept
                    // product, with no length check at this point.
                    outerCodes += orderProduct.Outercode + ",";
                    productCount += orderProduct.Nums;
                    propertys += orderProduct.Productsellproperty + ",";
                }
            }
            iModel.Totalfee = totalfee;
            // With two or more names, the comma-trimmed list gets the 【多件】 prefix, so "A,B,"
            // becomes "【多件】A,B". A single name stays exactly as built, for example "A,".
            iModel.Productname = productName.Trim(new char[] {
                ','
            }).IndexOf(',') > 0 ? "【多件】" + productName.Trim(new char[] {
                ','
            }) : productName;
            // The joined outer codes are cut to 90 characters before the edge commas are trimmed.
            if (outerCodes.Length >= 90) {
                iModel.Outercode = outerCodes.Substring(0, 90).Trim(new char[] {
                    ','
                });
            }
            else {
                iModel.Outercode = outerCodes.Trim(new char[] {
                    ','
                });
            }
            iModel.Nums = productCount;
            if (!string.IsNullOrEmpty(propertys)) {
                iModel.ProductSellPropertys = propertys.Trim(new char[] {
                    ','
                });
            }
            int orderId = 0;
            string orderCode = string.Empty;
            // A positive Id means the row already exists. It is updated, all of its product rows
            // are deleted, and the current items are inserted fresh, so items no longer in the
            // download disappear.
            if (iModel.Id > 0) {
                try {
                    Session.UpdateByKey<Bill_order>(iModel);
                    orderId = iModel.Id;
                    orderCode = iModel.Ordercode;
                    string delSql = "delete from bill_orderproduct where bill_order_id=" + orderId.ToString();
                    Session.ExecuteNonQuery(delSql);
                    foreach (Bill_orderProduct product in orderProducts) {
                        product.Bill_order_id = orderId;
                        product.Ordercode = orderCode;
                        Session.Insert<Bill_orderProduct>(product);
                    }
                    return true;
                }
                catch (Exception x) {
                    // Any exception in the update path is logged and the method returns false.
                    Log.WriteLog("更新订单失败，" + x);
                    return false;
                }
            }
            else {
                try {
                    Session.Insert<Bill_order>(iModel);
                    // orderId is read from iModel.Id after the insert and stamped on every product
                    // row together with the order code.
                    orderId = iModel.Id;
                    orderCode = iModel.Ordercode;
                    foreach (Bill_orderProduct product in orderProducts) {
                        product.Bill_order_id = orderId;
                        product.Ordercode = orderCode;
                        Session.Insert<Bill_orderProduct>(product);
                    }
                    try {
                        Sys_shop s = ToolServer.ShopData.GetShopById(shopId);
                        string shopName = "";
                        if (s != null) {
                            shopName = s.Name;
                        }
                        // Only newly inserted orders are pushed. Province, city and district are
                        // sent empty, the combined district text goes in "area", and the phone
                        // falls back to mobile when it is an empty string. A failure here is
                        // logged and the method still returns true.
                        PushOrder(51, shopName, "", "", "", iModel.Receiverdistrict, iModel.Receiverstreetaddress, iModel.Receiverphone == "" ? iModel.Receivermobile : iModel.Receiverphone, iModel.Receivername, iModel.Productname, iModel.Totalfee, iModel.Nums, iModel.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    catch (Exception x) {
                        Log.WriteLog(x.Message);
                    }
                    return true;
                }
                catch (Exception x) {
                    // Any exception while inserting the order or its products is logged and the
                    // method returns false.
                    Log.WriteLog("新增订单失败，" + x);
                    return false;
                }
            }
        }

        /// <summary>
        /// 通过收件人市级行政ID获取配送公司
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId() {
            // 51 is the same id that SaveOrderDetail passes to PushOrder. SaveOrderDetail reads
            // the tid and shipcompanyid columns from whatever table it receives.
            ShipSortingDao o = new ShipSortingDao();
            return o.GetDistrictIdAndCompanyId(51);

        }

        /// <summary>
        /// 通过物流公司名称查询物流公司数据ID
        /// </summary>
        /// <param name="name">物流公司名称</param>
        /// <returns></returns>
        private int GetLogisticsCompanyid(string name) {
            // Returns the first company whose name contains the given name, otherwise the one
            // named "其他", and otherwise 0, which includes the case of an empty company list.
            IList<Sys_shipCompany> shipList = ToolServer.BaseData.GetShipCompanyList();
            if (shipList != null && shipList.Count > 0) {
                // 先以名称匹配，如果没有则返回 其他
                List<Sys_shipCompany> shipFList = ((List<Sys_shipCompany>)shipList).FindAll(p => p.Name.Contains(name));
                if (shipFList != null && shipFList.Count > 0) {
                    return shipFList[0].Id;
                }
                else {
                    Sys_shipCompany ship = ((List<Sys_shipCompany>)shipList).Find(p => p.Name == "其他");
                    if (ship != null) {
                        return ship.Id;
                    }
                }
            }
            return 0;
        }
        #region --ERP

        private Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        private string _toolCode = string.Empty;
        /// <summary>
        /// An empty value falls back to "AliC2MOrderPrint" on read, so setting an empty string
        /// restores the default.
        /// </summary>
        public string ToolCode {
            get {
                if (_toolCode == string.Empty)
                    _toolCode = "AliC2MOrderPrint";
                return _toolCode;
            }
            set { _toolCode = value; }
        }
        /// <summary>
        /// Going by the comments, 4 means not rated and 5 means a good rating. Both unrated gives
        /// 3, seller good with buyer unrated gives 2, buyer good with seller unrated gives 1, and
        /// every other pair gives 0.
        /// </summary>
        private int AppraiseStateConvert(long sellerRate, long buyerRate) {
            // 买/卖家未评
            if (sellerRate == 4L && buyerRate == 4L)
                return 3;
            // 买家未评，卖家好评
            if (sellerRate == 4L && buyerRate == 5L)
                return 2;
            // 买家好评，卖家未评
            if (buyerRate == 4L && sellerRate == 5L)
                return 1;
            return 0;
        }
        /// <summary>
        /// 订单类型转换： apiPayType
        /// </summary>
        /// <param name="tradeType">平台的订单类型</param>
        /// <returns></returns>
        private int PayTypeConvert(string tradeType) {
            // 全额款
            if (tradeType == "UNIFY")
                return 6;
            // 订金和尾款
            if (tradeType == "STEPPAY")
                return 7;
            // 担保交易
            if (tradeType == "COD")
                return 8;
            // Any other trade type, including null, maps to 9.
            return 9;
        }
        /// <summary>
        /// 订单物流方式转换： apiShipWay
        /// </summary>
        /// <param name="apiShipWay">平台的订单类型</param>
        /// <returns></returns>
        private int OrderShipWayConvert(string apiShipWay) {
            // Matching is case-sensitive after trimming. "virtual" and unknown values both map to
            // 0.
            switch (apiShipWay.Trim()) {
                case "free":
                    return 1;
                case "post":
                    return 2;
                case "express":
                    // 快递：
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
        /// 订单状态状态转换： apiOrderStatus
        /// </summary>
        /// <param name="apiOrderState">平台的订单状态</param>
        /// <returns></returns>
        private int OrderStateConvert(string apiOrderState) {
            // Null or empty input gives 0, the same code as waitbuyerpay and as any unknown
            // status.
            if (string.IsNullOrEmpty(apiOrderState)) {
                return 0;
            }
            switch (apiOrderState.Trim()) {
                // waitbuyerpay：等待买家付款 -> 0
                case "waitbuyerpay":
                    return 0;
                // waitsellersend：买家已付款，等待卖家发货 -> 1
                case "waitsellersend":
                    return 1;
                // waitbuyerreceive：卖家已发货，等待买家确认 -> 2
                case "waitbuyerreceive":
                    return 2;
                // success：交易成功 -> 3
                case "success":
                    return 3;
                // cancel：交易取消 -> 4
                case "cancel":
                    return 4;
                default:
                    // other
                    break;
            }
            // 未知 -> 0
            return 0;
        }
        /// <summary>
        /// Uppercase product status codes are mapped here. Both closed codes give 8, signed and
        /// finished give 5, and empty or unknown input gives -1.
        /// </summary>
        private int OrderProductStateConvert(string apiOrderState) {
            if (string.IsNullOrEmpty(apiOrderState)) {
                return -1;
            }
            switch (apiOrderState.Trim()) {
                // 等待买家付款：WAIT_BUYER_PAY
                case "WAIT_BUYER_PAY":
                    return 0;
                // 没有创建支付宝交易：TRADE_NO_CREATE_PAY
                case "TRADE_NO_CREATE_PAY":
                    return 0;
                // 等待卖家发货：WAIT_SELLER_SEND_GOODS
                case "WAIT_SELLER_SEND_GOODS":
                    return 1;
                // 等待买家确认收货：WAIT_BUYER_CONFIRM_ GOODS
                case "WAIT_BUYER_CONFIRM_GOODS":
                    return 4;
                // 付款关闭：交易关闭，交易款项将原返还给付款方(付款后买家退款成功时)：TRADE_CLOSED
                case "TRADE_CLOSED":
                    return 8;
                // 交易被淘宝关闭：付款以后用户退款成功，交易自动关闭：TRADE_CLOSED_BY_TAOBAO
                case "TRADE_CLOSED_BY_TAOBAO":
                    return 8;
                // 买家已签收货物：TRADE_BUYER_SIGNED
                case "TRADE_BUYER_SIGNED":
                    return 5;
                // 交易成功：TRADE_FINISHED
                case "TRADE_FINISHED":
                    return 5;
                default:
                    // other
                    break;
            }
            // 未知 -> -1
            return -1;
        }

        /// <summary>
        /// SaveOrderDetail calls this only after checking for null. Unknown codes give -1, which
        /// leaves the order's refund state as it is.
        /// </summary>
        private int RefundStateConvert(string apiRefundState) {
            switch (apiRefundState.Trim()) {
                case "WAIT_SELLER_AGREE":
                    return 0;
                case "WAIT_BUYER_SEND":
                    return 2;
                case "WAIT_SELLER_RECEIVE":
                    return 3;
                case "REFUND_CLOSED":
                    return 5;
                case "REFUND_SUCCESS":
                    return 4;
                case "WAIT_BUYER_MODIFY":
                    return 6;
                default:
                    break;
            }
            return -1;
        }

        #endregion

        #region --联系拥堵牛秘----
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic() {
            // The expected format is "key|old:new,old:new;key|...". For example, "P|x:y,z:w" gives
            // {P: {x: y, z: w}}. Segments without exactly one '|', and pairs without exactly one
            // ':', are skipped, and a repeated key overwrites the earlier one. An empty setting
            // gives an empty dictionary.
            string newNameDistrictStr = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> tNewNameDistrictDic = new Dictionary<string, Dictionary<string, string>>();
            // 需要名称替换的区域
            if (!string.IsNullOrEmpty(newNameDistrictStr)) {
                foreach (string tdic in newNameDistrictStr.Split(';')) {
                    string[] arrTdic = tdic.Split('|');
                    if (arrTdic.Length == 2) {
                        Dictionary<string, string> arrNewTdic = new Dictionary<string, string>();
                        foreach (string kv in arrTdic[1].Split(',')) {
                            string[] arrKv = kv.Split(':');
                            if (arrKv.Length == 2) {
                                arrNewTdic[arrKv[0]] = arrKv[1];
                            }
                        }
                        tNewNameDistrictDic[arrTdic[0]] = arrNewTdic;
                    }
                }
                return tNewNameDistrictDic;
            }
            else {
                return tNewNameDistrictDic;
            }
        }
        #endregion

        #region --快递鸟推送订单---
        private void PushOrder(int sysId, string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime) {
            // 订单推送开关
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"))) {
                return;
            }
            // The JSON is built by plain concatenation. Numbers go in unquoted using the current
            // culture's ToString, and the text values are inserted as they are.
            string orderJson = "{\"sysId\":" + sysId.ToString() + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice.ToString() + ",\"productNum\":" + productNum.ToString() + ",\"orderTime\":\"" + orderTime + "\"}";
            // The list is created on first use, and all appends happen under the same lock that
            // StartPush uses to take entries.
            lock (_lockPush) {
                if (_pushOrderList != null) {
                    _pushOrderList.Add(orderJson);
                }
                else {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(orderJson);
                }
            }
            // A drain thread is started only when none is recorded. As a background thread, it
            // does not keep the process alive.
            if (_pushOrderThread == null) {
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }
        /// <summary>
        /// 推送订单线程
        /// </summary>
        private void StartPush() {
            // Each pass takes the front entry under the lock, encrypts it, sends it, and pauses 5
            // ms. The loop stops once the queue is empty, after a final 500 ms sleep.
            bool tHasPushOrder = true;
            try {
                while (tHasPushOrder) {
                    string orderJson = "";
                    lock (_lockPush) {
                        if (_pushOrderList != null && _pushOrderList.Count > 0) {
                            orderJson = _pushOrderList[0];
                            _pushOrderList.RemoveAt(0);
                        }
                    }
                    if (!string.IsNullOrEmpty(orderJson)) {
                        // 推送订单信息
                        orderJson = new RijndaelCryptThreaSafe("YOUR_PUSH_AES_KEY", "YOUR_PUSH_AES_IV").EncryptTo(orderJson);
                        PushOrderInfoResponse pushResponse = GetKdExpressMessage.PushOrderInfo(orderJson);
                        // Only a response whose Success is "false", compared case-insensitively,
                        // is logged with its ErrMessage. A null response is ignored.
                        if (pushResponse != null && pushResponse.Success.ToLower() == "false") {
                            Log.WriteLog(pushResponse.ErrMessage);
                        }
                        Thread.Sleep(5);
                    }
                    else {
                        tHasPushOrder = false;
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception x) {
                // An exception ends the loop. Entries still queued stay in the list until a later
                // PushOrder starts a new thread.
                Log.WriteLog(x);
            }
            finally {
                // Clearing the field lets the next PushOrder call start a new drain thread.
                if (_pushOrderThread != null) {
                    _pushOrderThread = null;
                }
            }
        }
        #endregion

    }
}
