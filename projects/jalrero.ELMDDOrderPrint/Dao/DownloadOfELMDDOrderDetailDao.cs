/*
 * Converts one order detail from the ELM SDK into a local order row plus one row per product, and
 * saves them together in a single transaction. ELMDDData is built first: it flattens the nested
 * product lists and maps status codes, and it divides fees and prices by 100 and weights by 1000.
 * SaveOrderDetail then does several lookups before the save. An order in state 1 asks a remote
 * handler for express data, a partial refund triggers a refund query, short titles come from a
 * static cache or the short-name table, and district tables resolve the receiver ids. When the
 * structured fields fail, getDistrictID parses the free-text address instead. The short-name cache
 * and its lock are static, so every instance and thread shares them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using ELMSDK.Response;
using ELMSDK.Request;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DeliveryTmp;
namespace jalrero.ELMDDOrderPrint.Dao
{
    /// <summary>
    /// Persists downloaded orders for the tool code below. A lookup by order code decides whether
    /// the save updates an existing order or inserts a new one.
    /// </summary>
    public class DownloadOfELMDDOrderDetailDao : CommonBaseDao, IDownloadOfELMDDDetailDao
    {

        #region 公共属性

        /// <summary>
        /// 是工具编码
        /// </summary>
        private string _toolCode = string.Empty;
        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode
        {
            // A field holding the empty string reads back as the default code, so assigning ""
            // restores the default. A null assignment is returned as null, because only the empty
            // string is tested.
            get
            {
                if (_toolCode == string.Empty)
                {
                    _toolCode = "ELMDDOrderPrint";
                }
                return _toolCode;
            }
            set { _toolCode = value; }
        }

        #endregion 公共属性

        /// <summary>
        /// Swaps in a new, empty short-name cache. The field is static, so every instance loses its
        /// cached names, not just this one.
        /// </summary>
        public void InitInfo()
        {
            _shortNameDic = new ConcurrentDictionary<string, string>();
        }


        /// <summary>
        /// 订单下载
        /// </summary>
        /// <param name="orderdetail"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        public bool SaveOrderDetail(ELMSDK.Response.OrderDetailData orderdetail, Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            // With either argument missing, nothing is read or written and the caller gets false.
            if (orderdetail == null || shop == null) return false;
            // Clone(t) on a throwaway instance builds a converted copy. After this, money is in
            // whole units rather than hundredths, and the status has gone through the ELMDDData
            // mapping.
            ELMDDData orderet = (ELMDDData)new ELMDDData().Clone(orderdetail);
            ELMSDK.Response.Order order = orderet.Orderdata;
            List<ELMSDK.Response.ProductsItemItem> ProductsList = orderet.ProductsData;
            ELMSDK.Response.User user = orderet.UserData;
            ELMSDK.Response.Shop ShopData = orderet.ShopData;

            // Matching is on the order code only. A second download of the same order loads the
            // stored row, so the save further down becomes an update rather than a duplicate
            // insert.
            Bill_order orderEntity = Session.GetFristEntityByWhere<Bill_order>("orderCode={0}", new object[] { DataConvert.ToString(order.OrderId) });
            // Only new rows get Isdelete 0. An existing row keeps its stored delete flag.
            if (orderEntity == null)
            {
                orderEntity = new Bill_order();
                orderEntity.Isdelete = 0;
            }
            orderEntity.Billtype = 0;

            #region  主表
            orderEntity.Shopid = shop.Id;
            if (order != null)
            {
                orderEntity.State = order.Status;
                // State 1 comes from source status 5 in ELMDDData. Only these orders are checked
                // for an express record that already exists.
                if (orderEntity.State == 1)
                {
                    List<ShippedOrderEntity> orderList = new List<ShippedOrderEntity>();
                    ShippedOrderEntity tmp = new ShippedOrderEntity { ShopId = shop.Username.ToString(), OrderId = order.OrderId };
                    orderList.Add(tmp);
                    // The remote handler returns raw text that is parsed as JSON. A parse failure
                    // or a network failure here is thrown out of the method, because the save's
                    // try block starts much later.
                    string json = GetShipOrderList(orderList);
                    JObject deliveryObj = JObject.Parse(json);
                    // Any response whose text contains "errMsg" leaves the state at 1. Otherwise
                    // the first element of "data" is read, so the response must hold at least one
                    // entry.
                    if (deliveryObj != null && !deliveryObj.ToString().Contains("errMsg"))
                    {
                        string ExpressId = deliveryObj["data"][0]["ExpressId"].ToString();
                        string ExpressNo = deliveryObj["data"][0]["ExpressNo"].ToString();
                        // A found express record moves the order to state 2 and fills in the
                        // carrier id, carrier name, tracking number and ship time.
                        orderEntity.State = 2;
                        orderEntity.Logisticscompanyid = DataConvert.ToInt(ExpressId);
                        orderEntity.Logisticscompany = deliveryObj["data"][0]["ExpressName"].ToString();
                        orderEntity.Logisticsno = ExpressNo;
                        // This ship time can be replaced a few lines below, when the order also
                        // carries a positive DeliveryTime.
                        orderEntity.Deliverytime = Convert.ToDateTime(deliveryObj["data"][0]["CreateTime"]);
                    }
                }
                orderEntity.Ordercode = order.OrderId;
                orderEntity.Payacounttype = order.PayType;
                // Only a positive CreateTime sets the trade and pay times, so a missing value
                // leaves the stored times as they were. Both times get the same value.
                if (DataConvert.ToDouble(order.CreateTime) > 0)
                {
                    //1970-01-01 00:00:00
                    //elm返回的时间格式，传入的是UTC时间戳，记得加
                    //https://sh.ele.me/developer/tutorial.html#fn:1
                    DateTime timebase = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
                    // The base is the epoch converted to local time, so adding the seconds gives a
                    // local timestamp. At UTC+8 the base is 08:00 on 1 Jan 1970, and 86400 seconds
                    // gives 08:00 on 2 Jan 1970.
                    orderEntity.Tradetime = timebase.AddSeconds(DataConvert.ToDouble(order.CreateTime));//添加秒，添加的秒数会转化为天数进行添加算出时间
                    orderEntity.Paytime = timebase.AddSeconds(DataConvert.ToDouble(order.CreateTime));//添加秒，添加的秒数会转化为天数进行添加算出时间

                }
                orderEntity.Modifytime = DateTime.Now;

                // UserFee was already divided by 100 in ELMDDData.
                orderEntity.Payment = order.UserFee;
                // When DeliveryTime is positive, it overrides any ship time taken from the express
                // lookup above.
                if (DataConvert.ToDouble(order.DeliveryTime) > 0)
                {
                    DateTime time1970 = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
                    orderEntity.Deliverytime = time1970.AddSeconds(DataConvert.ToDouble(order.DeliveryTime));//添加秒，添加的秒数会转化为天数进行添加算出时间
                }
                if (DataConvert.ToDouble(order.FinishedTime) > 0)
                {
                    DateTime time1970 = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
                    orderEntity.Receipttime = time1970.AddSeconds(DataConvert.ToDouble(order.FinishedTime));//添加秒，添加的秒数会转化为天数进行添加算出时间
                }

                orderEntity.Downloadtime = DateTime.Now;
                // The same shop identifier is written again on each product row in the loop below.
                orderEntity.Outercode = ShopData.BaiduShopId;//店铺的标识

                orderEntity.Buyermessage = order.Remark;

                // The logistics type and the express state are reset on every download, including
                // for an order just moved to state 2.
                orderEntity.Logisticstype = 0;
                orderEntity.ExpressState = -1;
                orderEntity.Downloadtime = DateTime.Now;

            }
            #endregion
            #region 子表
            // These accumulators collect totals over all products for the order row: item count,
            // weight, the joined properties and the joined names.
            int nums = 0; decimal weight = 0; string ProductSellPropertys = ""; string productName = "";
            IList<Bill_orderProduct> bill_orderProductList = new List<Bill_orderProduct>();
            if (ProductsList != null && ProductsList.Count > 0)
            {
                // Stays -1 when neither status below is set. It is applied to every product only
                // when no per-sub-order statuses were collected.
                int PartRefundStatus = -1;
                Dictionary<string, int> SubBiz = new Dictionary<string, int>();
                #region 开始查询局部退款和取消单查询
                // An online cancel status takes priority over a partial refund. Codes 10, 20, 40
                // and 60 give 2, codes 30, 50 and 70 give 5, and any other non-zero code leaves
                // -1.
                if (!string.IsNullOrEmpty(order.Ext.OnlineCancelStatus.ToString()) && order.Ext.OnlineCancelStatus != 0)
                {
                    var stateOnlin = order.Ext.OnlineCancelStatus;
                    switch (stateOnlin)
                    {
                        case 10: PartRefundStatus = 2; break;
                        case 20: PartRefundStatus = 2; break;
                        case 30: PartRefundStatus = 5; break;
                        case 40: PartRefundStatus = 2; break;
                        case 50: PartRefundStatus = 5; break;
                        case 60: PartRefundStatus = 2; break;
                        case 70: PartRefundStatus = 5; break;
                    }
                }
                else if (!string.IsNullOrEmpty(order.Ext.PartRefundStatus.ToString()) && order.Ext.PartRefundStatus != 0)
                {
                    // A partial refund status needs an extra query, which fetches per-sub-order
                    // refund statuses for this order.
                    OrderPartRefundGetRequest findRequst = new OrderPartRefundGetRequest();
                    findRequst.OrderId = order.OrderId;
                    ELMSDK.Response.OrderPartRefundGetResponse PartRefundStatusResult = ToolServer.ELM.Order.OrderPartRefundGet(shop.Id, findRequst);
                    // When the query returns no data, SubBiz stays empty, and every product falls
                    // back to PartRefundStatus, which is still -1 here.
                    if (PartRefundStatusResult.body.Data != null)
                    {
                        foreach (var item in PartRefundStatusResult.body.Data.RefundDetail)
                        {
                            // A sub-order id that also appears in the history list keeps its
                            // status from the current list. This runs outside the save try block.
                            SubBiz[item.SubBizOrderId] = item.Status;
                        }
                        // History entries are nested lists, and each one is added only for
                        // sub-orders not already present.
                        foreach (var item in PartRefundStatusResult.body.Data.HistoryRefundDetail)
                        {
                            foreach (var items in item)
                            {
                                if (!SubBiz.ContainsKey(items.SubBizOrderId))
                                    SubBiz.Add(items.SubBizOrderId, items.Status);
                            }
                        }
                    }
                }
                #endregion
                foreach (ELMSDK.Response.ProductsItemItem product in ProductsList)
                {
                    Bill_orderProduct bill_orderProductEntity = new Bill_orderProduct();
                    decimal ToTalPrice;
                    // When per-sub-order statuses exist, a product is matched by its sub-order id.
                    // Codes 10 and 30 give 2, 20 gives 4, and 40 and 50 give 5. An unmatched
                    // product or any other code keeps the entity's default Refundstate.
                    if (SubBiz.Count > 0)
                    {
                        foreach (var item in SubBiz)
                        {
                            if (product.SubBizOrderId == item.Key)
                            {
                                var state = item.Value;
                                switch (state)
                                {
                                    case 10:
                                    case 30:
                                        bill_orderProductEntity.Refundstate = 2; break;
                                    case 20://拒绝
                                        bill_orderProductEntity.Refundstate = 4; break;
                                    case 40://退款成功
                                    case 50:
                                        bill_orderProductEntity.Refundstate = 5; break;
                                }
                            }

                        }
                    }
                    else
                        bill_orderProductEntity.Refundstate = PartRefundStatus;
                    bill_orderProductEntity.Skuoutercode = product.CustomSkuId;
                    bill_orderProductEntity.Outercode = ShopData.BaiduShopId;
                    bill_orderProductEntity.Productonlinekey = product.BaiduProductId; ;
                    bill_orderProductEntity.Productname = product.ProductName;
                    // Property values are appended one after another with no separator, into a
                    // field that starts empty on a fresh entity.
                    if (product.Properties != null && product.Properties.Count > 0)
                    {
                        for (int i = 0; i < product.Properties.Count; i++)
                        {
                            bill_orderProductEntity.Productsellproperty += product.Properties[i].PropertyValue;
                        }

                    }
                    bill_orderProductEntity.Nums = product.ProductAmount;
                    bill_orderProductEntity.Skuonlinekey = product.Upc;//店铺的标识(供应商库存编码)
                    bill_orderProductEntity.Price = product.ProductPrice;
                    bill_orderProductEntity.Weight = product.TotalWeight;
                    // The subsidy discount is divided by 100 here, as prices are in the ELMDDData
                    // constructor.
                    bill_orderProductEntity.Discount = product.ProductSubsidy.Discount / 100;
                    bill_orderProductEntity.Modifytime = DateTime.Now;
                    bill_orderProductEntity.ChildOrderCode = product.SubBizOrderId;
                    // The price is already per unit after the division by 100. For example, a
                    // price of 12.5 with 2 items gives a total of 25.
                    ToTalPrice = bill_orderProductEntity.Price * bill_orderProductEntity.Nums;
                    bill_orderProductEntity.Totalprice = ToTalPrice;
                    //查找商品简称
                    #region 匹配商品简称
                    string cachedShortName;
                    // When a SKU key exists, the cache is checked under the SKU key first and then
                    // under the product key. On a miss, the table is queried by SKU key.
                    if (!string.IsNullOrEmpty(bill_orderProductEntity.Skuonlinekey))
                    {
                        if (_shortNameDic.TryGetValue(bill_orderProductEntity.Skuonlinekey, out cachedShortName))
                        {
                            bill_orderProductEntity.Shorttitle = cachedShortName;
                        }
                        else if (_shortNameDic.TryGetValue(bill_orderProductEntity.Productonlinekey, out cachedShortName))
                        {
                            bill_orderProductEntity.Shorttitle = cachedShortName;
                        }
                        else
                        {
                            // The item short name wins and is cached under the SKU key. The main
                            // short name comes next and is cached under the product key, which the
                            // second cache probe above can find. When a row exists with neither
                            // name, an empty string is cached under the SKU key, so later products
                            // hit the cache instead of the table. When no row matches, nothing is
                            // cached and the table is queried again next time.
                            string shortSql = "onlinekey={0}";
                            Bill_itemShortName itemShort = Session.GetFristEntityByWhere<Bill_itemShortName>(shortSql, new object[] { bill_orderProductEntity.Skuonlinekey });

                            if (itemShort != null)
                            {
                                if (!string.IsNullOrEmpty(itemShort.Itemshortname))
                                {
                                    bill_orderProductEntity.Shorttitle = itemShort.Itemshortname;
                                    ///做线程安全的互斥读取,防止在并发情况下对同一个资源读取出现的并发
                                    /// 就是在写入之前,当前数据不一致的情况(防止出现2024的错误)
                                    lock (_lockDown)
                                    {
                                        //检查一下当前的数据中是否存在
                                        //1，如果存在就不操作
                                        //2，防止在并发操作中当前的数据时脏数据
                                        if (!_shortNameDic.ContainsKey(bill_orderProductEntity.Skuonlinekey))
                                        {
                                            // The lock, together with the presence check, makes
                                            // the first writer's value stick. Later threads that
                                            // queried the same key do not overwrite it.
                                            _shortNameDic[bill_orderProductEntity.Skuonlinekey] = itemShort.Itemshortname;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(itemShort.itemMainShortName))
                                {
                                    bill_orderProductEntity.Shorttitle = itemShort.itemMainShortName;
                                    ///做线程安全的互斥读取,防止在并发情况下对同一个资源读取出现的并发
                                    /// 就是在写入之前,当前数据不一致的情况(防止出现2024的错误)
                                    lock (_lockDown)
                                    {
                                        //检查一下当前的数据中是否存在
                                        //1，如果存在就不操作
                                        //2，防止在并发操作中当前的数据时脏数据
                                        if (!_shortNameDic.ContainsKey(bill_orderProductEntity.Productonlinekey))
                                        {
                                            _shortNameDic[bill_orderProductEntity.Productonlinekey] = itemShort.itemMainShortName;
                                        }
                                    }
                                }
                                else
                                {
                                    ///做线程安全的互斥读取,防止在并发情况下对同一个资源读取出现的并发
                                    /// 就是在写入之前,当前数据不一致的情况(防止出现2024的错误)
                                    lock (_lockDown)
                                    {
                                        //检查一下当前的数据中是否存在
                                        //1，如果存在就不操作
                                        //2，防止在并发操作中当前的数据时脏数据
                                        if (!_shortNameDic.ContainsKey(bill_orderProductEntity.Skuonlinekey))
                                        {
                                            // An empty cached value makes later lookups set
                                            // Shorttitle to "" without querying the table.
                                            _shortNameDic[bill_orderProductEntity.Skuonlinekey] = "";
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no SKU key, only the product key is used. The table is queried by
                        // productId, and only the main short name is read, never the item short
                        // name.
                        if (_shortNameDic.TryGetValue(bill_orderProductEntity.Productonlinekey, out cachedShortName))
                        {
                            bill_orderProductEntity.Shorttitle = cachedShortName;
                        }
                        else
                        {
                            string shortSql = "productId={0}";
                            Bill_itemShortName itemShort = Session.GetFristEntityByWhere<Bill_itemShortName>(shortSql, new object[] { bill_orderProductEntity.Productonlinekey });
                            if (itemShort != null)
                            {
                                if (!string.IsNullOrEmpty(itemShort.itemMainShortName))
                                {
                                    bill_orderProductEntity.Shorttitle = itemShort.itemMainShortName;
                                    ///做线程安全的互斥读取,防止在并发情况下对同一个资源读取出现的并发
                                    /// 就是在写入之前,当前数据不一致的情况(防止出现2024的错误)
                                    lock (_lockDown)
                                    {
                                        //检查一下当前的数据中是否存在
                                        //1，如果存在就不操作
                                        //2，防止在并发操作中当前的数据时脏数据
                                        if (!_shortNameDic.ContainsKey(bill_orderProductEntity.Productonlinekey))
                                        {
                                            _shortNameDic[bill_orderProductEntity.Productonlinekey] = itemShort.itemMainShortName;
                                        }
                                    }
                                }
                                else
                                {
                                    ///做线程安全的互斥读取,防止在并发情况下对同一个资源读取出现的并发
                                    /// 就是在写入之前,当前数据不一致的情况(防止出现2024的错误)
                                    lock (_lockDown)
                                    {
                                        //检查一下当前的数据中是否存在
                                        //1，如果存在就不操作
                                        //2，防止在并发操作中当前的数据时脏数据
                                        if (!_shortNameDic.ContainsKey(bill_orderProductEntity.Productonlinekey))
                                        {
                                            // An empty string is cached under the product key so
                                            // the next product with this key skips the query.
                                            _shortNameDic[bill_orderProductEntity.Productonlinekey] = "";
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    // Only this loop feeds the totals, so an order with no products gets 0 items,
                    // 0 weight and no name text.
                    nums = nums + bill_orderProductEntity.Nums;
                    weight = weight + bill_orderProductEntity.Weight;
                    ProductSellPropertys += bill_orderProductEntity.Productsellproperty + ",";
                    // The length check runs before each append, so the joined names can go past
                    // 400 characters by one name.
                    if (productName.Length < 400)
                    {
                        productName += bill_orderProductEntity.Productname + ",";
                    }
                    bill_orderProductList.Add(bill_orderProductEntity);
                }
            }

            #endregion

            #region  订单创建完毕

            // Fees were already divided by 100 in ELMDDData.
            orderEntity.Nums = nums;
            orderEntity.Totalfee = order.TotalFee;
            orderEntity.Weight = weight;
            orderEntity.Postfee = order.SendFee;
            // The trailing comma is trimmed, and a comma left after the first character means
            // several names. "A,B," becomes "【多件】A,B", while "A," becomes just "A".
            if (!string.IsNullOrEmpty(productName)) orderEntity.Productname = productName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productName.Trim(',') : productName.Trim(',');
            if (!string.IsNullOrEmpty(ProductSellPropertys)) orderEntity.ProductSellPropertys = ProductSellPropertys.Trim(',');
            orderEntity.Buyerimtype = 0;

            #region 收货人信息，为空的问题如何解决
            // Name and phone are copied only when present, so an updated order keeps its earlier
            // values when the feed sends them empty.
            if (!string.IsNullOrEmpty(user.Name))
            {
                orderEntity.Receivername = user.Name;
                orderEntity.Buyername = user.Name;
            }
            if (!string.IsNullOrEmpty(user.Phone))
            {
                orderEntity.Receivermobile = user.Phone;
                orderEntity.Receiverphone = user.Phone;
            }

            // Structured resolution runs only when both province and city are present. Otherwise
            // the ids stay as loaded, and the free-text parse below takes over if the district id
            // is 0.
            if (!string.IsNullOrEmpty(user.Province) && !string.IsNullOrEmpty(user.City))
            {
                #region 收货地址和ID
                // A Chongqing city value containing 县 is collapsed to the city itself, which
                // matches the two-level form of the district table.
                if (user.Province.IndexOf("重庆") >= 0 && user.City.IndexOf("县") >= 0)//20161030直辖市两层 重庆市市 区 县或者重庆市 市 区 形式 
                {
                    user.City = "重庆市";
                }
                //其他区不匹配
                if (user.District != null && user.District.IndexOf("其他区") >= 0)
                {
                    user.District = "其它区";
                }
                // Shenzhen districts that contain these fragments are rewritten to their full
                // new-district names before the lookup.
                if (user.City.Contains("深圳") && user.District != null && user.District.Contains("大鹏"))
                {
                    user.District = "大鹏新区";
                }
                if (user.City.Contains("深圳") && user.District != null && user.District.Contains("光明"))
                {
                    user.District = "光明新区";
                }
                if (!string.IsNullOrEmpty(user.Province))
                {
                    // The display text joins province, city and district with single spaces. A
                    // null district leaves a trailing space.
                    orderEntity.Receiverdistrict = user.Province + " " + user.City + " " + user.District;
                }

                orderEntity.Receiverstreetaddress = user.Address;
                orderEntity.Buyeraddress = user.Address;

                #region 可以使用区名称找到最后的一级（或者去匹配地址类型还可以解决已经确定）
                if (!string.IsNullOrEmpty(user.District))//区
                {
                    // The district name is looked up with level 1. The first candidate whose
                    // Parent text appears inside the city name is taken.
                    IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictListByName(1, user.District);
                    if (districtList != null && districtList.Count > 0)
                    {
                        foreach (Sys_sysDistrict item in districtList)
                        {
                            if (user.City.IndexOf(item.Parent) >= 0)
                            {
                                #region 区
                                // An empty Parent also passes the IndexOf test above, since it
                                // matches at 0. This check skips such entries so the loop moves on
                                // to the next candidate.
                                if (!string.IsNullOrEmpty(item.Parent))
                                {
                                    orderEntity.Receiverdistrictid = item.Id;
                                    orderEntity.Receivercityid = item.Parentid;
                                    Sys_sysDistrict provinceModel = ToolServer.BaseData.GetDistrictById(item.Parentid);
                                    // When the parent has its own parent, the match is a true
                                    // district and its grandparent is the province. Otherwise the
                                    // parent is top level, so the match is treated as a city: the
                                    // city id becomes the match and the province becomes its
                                    // parent. The district id stays the match in both cases.
                                    if (provinceModel != null && provinceModel.Parentid != 0)
                                    {
                                        orderEntity.Receiverprovinceid = provinceModel.Parentid;
                                        break;

                                    }
                                    else
                                    {
                                        orderEntity.Receivercityid = item.Id;
                                        orderEntity.Receiverprovinceid = item.Parentid;
                                        break;
                                    }

                                }
                                #endregion
                            }
                        }

                    }

                }
                #endregion
                // When the district name gave no id, the city name is tried instead, with the
                // province text as the parent test. A hit sets both the district id and the city
                // id to the city.
                if (orderEntity.Receiverdistrictid == 0)
                {
                    IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictListByName(1, user.City);
                    if (districtList != null && districtList.Count > 0)//城市
                    {
                        foreach (Sys_sysDistrict item in districtList)
                        {
                            if (user.Province.IndexOf(item.Parent) >= 0)
                            {
                                #region 城市
                                if (!string.IsNullOrEmpty(item.Parent))
                                {
                                    orderEntity.Receiverdistrictid = item.Id;
                                    orderEntity.Receivercityid = item.Id;
                                    orderEntity.Receiverprovinceid = item.Parentid;
                                    break;
                                }
                                #endregion
                            }

                        }

                    }
                }
                #endregion
            }

            // When all structured lookups fail, or province and city were missing, the district is
            // taken from the free-text address.
            if (orderEntity.Receiverdistrictid == 0)
            {
                string address = user.Address;
                if (!string.IsNullOrEmpty(address))
                {
                    bool isSpecialAddress = false;
                    string distrits = string.Empty;//最后地区
                    string stressaddress = string.Empty;//详细地址

                    #region 正则匹配地区添加地址

                    // isSpecialAddress starts false and is set only when getDistrictID matched a
                    // province pattern.
                    int districtId = getDistrictID(address, ref isSpecialAddress);
                    if (districtId != 0)
                    {
                        orderEntity.Receiverdistrictid = districtId;
                        Sys_sysDistrict districtModel = ToolServer.BaseData.GetDistrictById(districtId);

                        // The city record is the district's parent. Its own parent, when non-zero,
                        // becomes the province id, and a zero parent sends control to the branch
                        // below.
                        Sys_sysDistrict cityModel = ToolServer.BaseData.GetDistrictById(districtModel.Parentid);
                        orderEntity.Receivercityid = districtModel.Parentid;
                        orderEntity.Receiverprovinceid = 0;

                        string tmpdistrict = string.Empty;

                        if (cityModel != null && cityModel.Parentid != 0)
                        {
                            orderEntity.Receiverprovinceid = cityModel.Parentid;
                            // For a special address, the display text is parent and district, plus
                            // any text from the end of the district name up to the first 镇 or 区
                            // after it. For example, with the name ending at index 6 and the first
                            // 镇 at index 9, Substring(6, 4) is appended.
                            if (isSpecialAddress)
                            {
                                distrits = districtModel.Parent + " " + districtModel.District;
                                int xpos = address.IndexOf(districtModel.District) + districtModel.District.Length;
                                foreach (char c in new char[] { '镇', '区' })
                                {
                                    if (address.IndexOf(districtModel.District) >= 0 && address.IndexOf(c) >= xpos)
                                    {
                                        tmpdistrict = address.Substring(xpos, address.IndexOf(c) + 1 - xpos);
                                        distrits = distrits + " " + tmpdistrict;
                                        break;
                                    }
                                }


                            }
                            else
                            {
                                // For a normal address, the display text is province, city and
                                // district, taken from the city record's parent and name plus the
                                // district name.
                                tmpdistrict = districtModel.District;

                                distrits = cityModel.Parent + " " + cityModel.District + " " + districtModel.District;
                            }

                        }
                        else
                        {
                            // When the parent has no parent of its own, the district record is
                            // treated as the city, and its parent is the province.
                            orderEntity.Receivercityid = districtModel.Id;
                            orderEntity.Receiverprovinceid = districtModel.Parentid;
                            if (isSpecialAddress)
                            {
                                distrits = districtModel.Parent + " " + districtModel.District;
                                int xpos = address.IndexOf(districtModel.District) + districtModel.District.Length;
                                foreach (char c in new char[] { '镇', '区' })
                                {
                                    if (address.IndexOf(districtModel.District) >= 0 && address.IndexOf(c) >= xpos)
                                    {
                                        tmpdistrict = address.Substring(xpos, address.IndexOf(c) + 1 - xpos);
                                        distrits = distrits + " " + tmpdistrict;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                tmpdistrict = districtModel.District;
                                // Here the display text is the parent name followed by the
                                // district name twice, since tmpdistrict equals the district name.
                                distrits = districtModel.Parent + " " + districtModel.District + " " + tmpdistrict;
                            }
                        }

                        if (string.IsNullOrEmpty(tmpdistrict))
                        {
                            // With no sub-level text, the street address is whatever follows the
                            // district name in the address.
                            int dpos = address.IndexOf(districtModel.District);
                            stressaddress = dpos >= 0 ? address.Substring(dpos + districtModel.District.Length).Trim() : address;
                        }
                        else
                        {
                            // The street part is whatever follows tmpdistrict. It falls back to
                            // the whole address when tmpdistrict is missing or sits at position 0.
                            if (address.IndexOf(tmpdistrict) > 0)
                            {
                                int xpos = address.IndexOf(tmpdistrict) + tmpdistrict.Length;
                                stressaddress = address.Substring(xpos, address.Length - xpos).Trim();
                            }
                            else
                            {
                                stressaddress = address;
                            }
                        }
                    }
                    else
                    {
                        // With no district found, all three ids are 0, and both the display text
                        // and the street use the whole address.
                        orderEntity.Receiverdistrictid = districtId;
                        orderEntity.Receivercityid = districtId;
                        orderEntity.Receiverprovinceid = districtId;
                        distrits = address;
                        stressaddress = address;
                    }

                    // Parsed text replaces the display and street fields only when the province
                    // was missing or no display text was set. Otherwise the feed's own text stays,
                    // and only the ids come from parsing.
                    if (string.IsNullOrEmpty(user.Province) || string.IsNullOrEmpty(orderEntity.Receiverdistrict))
                    {
                        orderEntity.Receiverdistrict = distrits;
                        orderEntity.Receiverstreetaddress = stressaddress;
                        orderEntity.Buyeraddress = stressaddress;
                    }
                    #endregion
                }
            }
            #endregion

            #endregion

            // The order row and all of its product rows are written in one transaction, so a
            // failure leaves neither changed.
            Session DaoSession = this.Session;
            DaoSession.BeginTransaction();
            try
            {
                // An existing order is updated, and its product rows are deleted and then
                // re-inserted. A product missing from a new download therefore disappears from the
                // stored order.
                if (orderEntity.Id > 0)
                {
                    DaoSession.UpdateByKey<Bill_order>(orderEntity);
                    DaoSession.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", new object[] { orderEntity.Id });
                }
                else
                {
                    DaoSession.Insert<Bill_order>(orderEntity);
                }


                // Each product takes the order's Id and code here, after the order row has been
                // written.
                foreach (var orderProduct in bill_orderProductList)
                {

                    orderProduct.Bill_order_id = orderEntity.Id;
                    orderProduct.Ordercode = orderEntity.Ordercode;

                    DaoSession.Insert<Bill_orderProduct>(orderProduct);
                }

                DaoSession.Commit();
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("新增或更新订单失败，" + ex);
                // The error is logged with the exception and the transaction is rolled back, so
                // the caller sees false instead of an exception.
                DaoSession.Rollback();
                return false;
            }
        }

        /// <summary>
        /// 获取特殊地区的处理方式
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // Read from configuration on every call. Entries are separated by ';', a city is split
            // from its list by '|', pairs by ',', and the old name from the new name by ':'.
            string value = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> resultList = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(value))
            {
                foreach (var item in value.Split(';'))//西安市|新市区:新市,莲湖区:桃园路
                {
                    // An entry without exactly one '|' is skipped, and so is a pair without
                    // exactly one ':'. A repeated city or old name keeps the last value.
                    var tmpitem = item.Split('|');
                    if (tmpitem.Length == 2)
                    {
                        Dictionary<string, string> tmpvalue = new Dictionary<string, string>();
                        foreach (var tmpstr in tmpitem[1].Split(','))
                        {
                            var tmps = tmpstr.Split(':');
                            if (tmps.Length == 2)
                                tmpvalue[tmps[0]] = tmps[1];
                        }

                        resultList[tmpitem[0]] = tmpvalue;
                    }
                }
                return resultList;
            }
            return resultList;
        }
        /// <summary>
        /// Finds a district id in free-text address text. Old district names are rewritten first,
        /// then four pattern passes run in order, and the first match wins. Returns 0 when nothing
        /// matches, and sets isSpecialAddress only on a match from the last pass.
        /// </summary>
        private int getDistrictID(string receiverAddress, ref bool isSpecialAddress)
        {
            /**转换新市区**/
            string name = string.Empty;
            // A city key must appear after the first character. Inside it, the first old name that
            // matches is rewritten to its new name plus 区, and the rest are skipped.
            var newNameList = GetNewNameDistrictDic();
            foreach (var cityStr in newNameList.Keys)
            {
                if (receiverAddress.IndexOf(cityStr) > 0)
                {
                    var districtList = newNameList[cityStr];
                    foreach (var disStr in districtList.Keys)
                    {
                        //default
                        if (receiverAddress.IndexOf(disStr) > 0)
                        {
                            //新市->新市区
                            receiverAddress = receiverAddress.Replace(disStr, districtList[disStr] + "区");
                            break;
                        }

                        //extra
                        if (receiverAddress.IndexOf(disStr.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                        {
                            receiverAddress = receiverAddress.Replace(disStr, districtList[disStr] + "区");
                            break;
                        }
                    }
                }
            }

            /**普通正则转换**/
            var tempStrs = new string[] {"市 区","市 县","市 镇","市 乡","市 场","市 旗","市 岛" ,"市 道" ,"州 区","州 县","盟 县","州 市",
                "县 市","县 区","县 镇","县 乡","区 市","区 县","盟 区","盟 县","盟 市","盟 旗" };

            // Each pair is two suffix characters. When the second occurs after the first, the text
            // between them, with the second suffix kept, is the candidate name. For example, 市 at
            // 2 and 区 at 5 gives Substring(3, 3).
            for (int i = 0; i < tempStrs.Length; i++)
            {
                string firstStr = tempStrs[i].Split(' ')[0];
                string lastStr = tempStrs[i].Split(' ')[1];
                if (receiverAddress.IndexOf(firstStr) >= 0 && receiverAddress.IndexOf(lastStr) >= 0 && receiverAddress.IndexOf(lastStr) > receiverAddress.IndexOf(firstStr))
                {
                    int xpos1 = receiverAddress.IndexOf(firstStr);
                    int xpos2 = receiverAddress.IndexOf(lastStr);
                    //重庆市沙坪坝区石井坡街道  重庆市 直辖县挺特殊为重庆市市XX镇的格式
                    if (receiverAddress.Contains("上海") || receiverAddress.Contains("天津") || receiverAddress.Contains("重庆"))
                    {
                        // For these municipalities the last occurrence of the first suffix is
                        // used, so a repeated 市 does not swallow the district. When that
                        // occurrence falls after the second suffix, the length goes negative and
                        // the pair is skipped.
                        xpos1 = receiverAddress.LastIndexOf(firstStr);
                    }
                    if (xpos2 - xpos1 >= 0)
                    {
                        // Spaces and full-width spaces are removed before the name is looked up at
                        // level 1.
                        name = receiverAddress.Substring(xpos1 + 1, xpos2 - xpos1).Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                        IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictListByName(1, name);
                        if (districtList != null && districtList.Count > 0)
                        {
                            foreach (Sys_sysDistrict item in districtList)
                            {
                                // A candidate is accepted only when its non-empty parent name
                                // appears somewhere in the address.
                                if (receiverAddress.IndexOf(item.Parent) >= 0 && !string.IsNullOrEmpty(item.Parent))
                                {
                                    return item.Id;
                                }
                            }
                        }
                    }
                }
            }

            /**特殊正则**/
            foreach (char s in new char[] { '市', '县', '区' })
            {
                // The split needs at least two separators. The text between the first and the
                // second one, with the separator appended, becomes the candidate name. 市 is tried
                // before 县 and before 区.
                string[] str = receiverAddress.Split(s);
                if (str.Length > 2)
                {
                    name = (str[1] + s).Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictListByName(1, name);
                    if (districtList != null && districtList.Count > 0)
                    {
                        foreach (Sys_sysDistrict item in districtList)
                        {
                            if (receiverAddress.IndexOf(item.Parent) >= 0 && !string.IsNullOrEmpty(item.Parent))
                            {
                                return item.Id;

                            }
                        }

                    }
                }
            }

            // Province-level patterns are tried last, and a match here marks the address as
            // special, which changes how the caller builds the display text.
            var tempStrs1 = new string[] { "省 市", "省 州", "省 县", "省 区", "区 州" };

            for (int i = 0; i < tempStrs1.Length; i++)
            {
                string firstStr = tempStrs1[i].Split(' ')[0];
                string lastStr = tempStrs1[i].Split(' ')[1];
                if (receiverAddress.IndexOf(firstStr) >= 0 && receiverAddress.IndexOf(lastStr) >= 0 && receiverAddress.IndexOf(lastStr) > receiverAddress.IndexOf(firstStr))
                {
                    int xpos1 = receiverAddress.IndexOf(firstStr);
                    int xpos2 = receiverAddress.IndexOf(lastStr);
                    if (xpos2 - xpos1 >= 0)
                    {
                        name = receiverAddress.Substring(xpos1 + 1, xpos2 - xpos1).Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                        IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictListByName(1, name);
                        if (districtList != null && districtList.Count > 0)
                        {
                            foreach (Sys_sysDistrict item in districtList)
                            {
                                if (receiverAddress.IndexOf(item.Parent) >= 0 && !string.IsNullOrEmpty(item.Parent))
                                {
                                    //省就不要了，特殊地址
                                    isSpecialAddress = true;
                                    return item.Id;
                                }
                            }
                        }
                    }
                }
            }

            return 0;
        }
      
        /// <summary>获取门店发单的详情</summary>
        public string GetShipOrderList(List<ShippedOrderEntity> shipEntity)
        {
            // Posts a form with the encrypted password, the request type and the shipped-order
            // list serialized as JSON. The raw response text is returned for the caller to parse.
            Dictionary<string, string> parameterList = new Dictionary<string, string>();
            string result = GetResponse.GetSszgpassword();
            parameterList.Add("renrafenPassword",result );//加密后值
            parameterList.Add("type", "GetExpressList");
            parameterList.Add("info", JsonConvert.SerializeObject(shipEntity));
            // The endpoint comes from SdkSupport.MarketUrl.Of under the "eleme" key, with the
            // given URL as the default value.
            return GetResponse.DoPost(SdkSupport.MarketUrl.Of("eleme", "http://pdd.example/api/ELMExpressInfoHandler.ashx"), parameterList);
        }
        /// <summary>
        /// Serializes check-then-write updates to the short-name cache across all instances and
        /// threads.
        /// </summary>
        private static readonly Object _lockDown = new Object();
        /// <summary>
        /// A static cache from SKU or product key to short title. An empty value marks a key whose
        /// table row had no usable name. It is replaced wholesale by InitInfo.
        /// </summary>
        private static IDictionary<string, string> _shortNameDic = new ConcurrentDictionary<string, string>();
    }

    /// <summary>
    /// Holds the converted order, the flattened products, the receiver and the shop, built from the
    /// SDK order detail for SaveOrderDetail.
    /// </summary>
    public class ELMDDData : ICloneable
    {
        public ELMDDData()
        { }
        public Order Orderdata { get; set; }

        public List<ProductsItemItem> ProductsData { get; set; }

        public User UserData { get; set; }

        public Shop ShopData { get; set; }

        public ELMDDData(OrderDetailData OrderList)
        {
            var OrderStatus = -1;
            // Source statuses 5, 9, 10 and 15 map to 1, 3, 4 and 5. Any other status becomes -1.
            switch (OrderList.Order.Status)//在第三方存储成文本
            {
                case 5:
                    OrderStatus = 1; break;
                case 9:
                    OrderStatus = 3; break;
                case 10:
                    OrderStatus = 4; break;
                case 15:
                    OrderStatus = 5; break;
            }
            // Fees are divided by 100, and a remark of "0" is treated as no remark. Ext is the
            // same object as in the source.
            Orderdata = new Order
            {
                Status = OrderStatus,
                OrderId = OrderList.Order.OrderId,
                Ext = OrderList.Order.Ext,
                TotalFee = OrderList.Order.TotalFee / 100,
                UserFee = OrderList.Order.UserFee / 100,
                SendFee = OrderList.Order.SendFee / 100,
                CreateTime = OrderList.Order.CreateTime,
                DeliveryTime = OrderList.Order.DeliveryTime,
                FinishedTime = OrderList.Order.FinishedTime,
                Remark = (OrderList.Order.Remark == "0" ? "" : OrderList.Order.Remark),
                PayType = OrderList.Order.PayType
            };
            ProductsData = new List<ProductsItemItem>();
            foreach (var orderPard in OrderList.Products)
            {
                // Products arrive as a list of lists and are flattened in order into one list.
                foreach (var item in orderPard)
                {
                    ProductsItemItem tmpP = new ProductsItemItem();
                    tmpP.BaiduProductId = item.BaiduProductId;
                    tmpP.Upc = item.Upc;
                    tmpP.CustomSkuId = item.CustomSkuId;
                    tmpP.ProductName = item.ProductName;
                    tmpP.Properties = item.Properties;
                    tmpP.ProductAmount = item.ProductAmount;
                    // Price is divided by 100 and total weight by 1000 before SaveOrderDetail
                    // multiplies and sums them.
                    tmpP.ProductPrice = item.ProductPrice / 100;
                    tmpP.TotalWeight = item.TotalWeight / 1000;
                    tmpP.SubBizOrderId = item.SubBizOrderId;
                    // The subsidy is copied only when present. Otherwise the new item keeps
                    // whatever its constructor set.
                    if (item.ProductSubsidy != null)
                    {
                        tmpP.ProductSubsidy = item.ProductSubsidy;
                    }
                    ProductsData.Add(tmpP);
                }
            }
            // Only the name, phone and address fields of the receiver are copied.
            UserData = new User
            {
                Name = OrderList.User.Name,
                Phone = OrderList.User.Phone,
                Address = OrderList.User.Address,
                Province = OrderList.User.Province,
                City = OrderList.User.City,
                District = OrderList.User.District
            };
            ShopData = new Shop
            {
                BaiduShopId = OrderList.Shop.BaiduShopId,
                Id = OrderList.Shop.Id,
                Name = OrderList.Shop.Name
            };

        }
        /// <summary>
        /// Returns an empty instance with every property null. SaveOrderDetail uses the Clone
        /// overload that takes an order detail instead.
        /// </summary>
        public object Clone()
        {
            return new ELMDDData();
        }
        public object Clone(OrderDetailData t)
        {
            return new ELMDDData(t);
        }
    }

}
